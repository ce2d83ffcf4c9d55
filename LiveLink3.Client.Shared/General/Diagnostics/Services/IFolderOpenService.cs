namespace LiveLink3.Client.Shared.General.Diagnostics.Services;

/// <summary>
/// Opens a folder in the user's file browser.
/// </summary>
public interface IFolderOpenService
{
    Task OpenFolderAsync(string folderPath, CancellationToken cancellationToken = default);
}
