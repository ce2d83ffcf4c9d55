using System.Runtime.InteropServices;
using LiveLink3.Client.App.Platforms.Windows;
using LiveLink3.Client.Shared.General.Diagnostics.Services;
using LiveLink3.Logic.General.Diagnostics.Interfaces;

// The native Windows fatal-error dialog: a plain Win32 MessageBoxW asking whether to open the log
// folder. Yes (IDYES = 6) is reported back to the caller, which can then open the folder through
// OpenLogFolder using the cross-platform IFolderOpenService; No declines.
public sealed class FatalErrorPresenter(IFolderOpenService folderOpenService)
    : IFatalErrorPresenter
{
    // MB_YESNO | MB_ICONERROR | MB_SETFOREGROUND | MB_TOPMOST — buttons: Yes/No.
    private const uint MessageBoxFlags = 0x00000004 | 0x00000010 | 0x00010000 | 0x00040000;
    private const int IdYes = 6;

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern int MessageBoxW(nint hWnd, string text, string caption, uint type);

    public bool ShowAndAskToOpenLogs(string message)
    {
        return MessageBoxW(
            nint.Zero, message, WinStrings.FatalError_DialogTitle, MessageBoxFlags) == IdYes;
    }

    public void OpenLogFolder(string folderPath)
    {
        // Synchronous: the process exits straight after this returns.
        folderOpenService.OpenFolderAsync(folderPath).GetAwaiter().GetResult();
    }
}
