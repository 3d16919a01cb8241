/// <summary>
/// Runs the command it was last given.
/// </summary>
internal class Invoker {
	private ICommand command;

	public void SetCommand(ICommand _command) {
		command = _command;
	}

	public void Execute() {
		if (command != null)
			command.Execute();
	}
}
