namespace LiveLink3.Client.Shared.General.Updates.Services;

/// <summary>
/// The update commands a view offers: check (with or without telling the user when nothing is new)
/// and install.
/// </summary>
public interface IUpdateCommandService
{
    bool IsSupported { get; }
    Task CheckForUpdatesAsync();
    Task CheckSilentlyAsync();
    Task DownloadAndInstallAsync();
}
