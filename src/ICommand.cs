/// <summary>
/// Declares one parameterless Execute action that implementing types carry out.
/// </summary>
internal interface ICommand
{
    void Execute();
}
