/*
 * Opens a folder path through the operating system shell's default handler and returns an
 * already-completed task, so cancellation is checked only before the launch.
 */
using System.Diagnostics;
using LiveLink3.Client.Shared.General.Diagnostics.Services;

// Opens a folder in the user's shell.
public sealed class FolderOpenService : IFolderOpenService
{
    public Task OpenFolderAsync(string folderPath, CancellationToken cancellationToken = default)
    {
        cancellationToken.ThrowIfCancellationRequested();

        var startInfo = new ProcessStartInfo(folderPath)
        {
            UseShellExecute = true,
        };

        // The process handle is disposed at once; Process.Start can return null, and using accepts
        // null.
        using (Process.Start(startInfo))
        {
            return Task.CompletedTask;
        }
    }
}
