/// <summary>
/// Marks an order whose time has ended as expired.
/// </summary>
internal class SetExpireCommand : ICommand {
	private Orderer order;

	public SetExpireCommand(Orderer _order) {
		order = _order;
	}

	public void Execute() {
	}
}
