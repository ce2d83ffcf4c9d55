namespace LiveLink3.Client.Shared.General.Updates.Services;

/// <summary>
/// Checks for a newer version of the app, downloads it and restarts into it.
/// </summary>
public interface IAppUpdateService
{
    bool IsSupported { get; }
    string DisplayVersion { get; }
    string RingLabel { get; }
    bool IsProduction { get; }

    /// <summary>The newer version's number, or null when the app is up to date.</summary>
    Task<string?> CheckForUpdateAsync();

    Task DownloadAsync(IProgress<int> progress);

    void RestartToApply();
}
