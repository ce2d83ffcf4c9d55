namespace LiveLink3.Logic.General.Diagnostics.Interfaces;

/// <summary>
/// Tells the user of a fatal error and offers the log folder.
/// </summary>
public interface IFatalErrorPresenter
{
    /// <summary>Shows the message; true when the user asks to open the log folder.</summary>
    bool ShowAndAskToOpenLogs(string message);

    void OpenLogFolder(string folderPath);
}
