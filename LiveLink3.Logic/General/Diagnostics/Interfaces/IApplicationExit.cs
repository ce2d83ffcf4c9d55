namespace LiveLink3.Logic.General.Diagnostics.Interfaces;

/// <summary>
/// Closes the whole app.
/// </summary>
public interface IApplicationExit
{
    void Exit();
}
