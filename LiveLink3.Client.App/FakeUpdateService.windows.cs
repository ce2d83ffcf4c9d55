/*
 * Simulated app update for developer builds, driven by a FakeUpdateScript. After a one-second
 * wait, the check reports no update, fails as if offline, or offers the scripted version. The
 * download then reports progress in steps of 5 every 150 ms. Each Status change raises OnChange so
 * the page can follow along, while RestartToApply only logs.
 */
using LiveLink3.Client.Shared.General.Updates.Enums;
using LiveLink3.Client.Shared.General.Updates.Services;
using LiveLink3.Logic.General.Development;
using Microsoft.Extensions.Logging;

/// <summary>
/// Wires the shared singleton to the fake update drill on Windows, so the page
/// is never stubbed.
/// </summary>
public sealed class FakeUpdateService(FakeUpdateScript script, ILogger<FakeUpdateService> logger)
    : IAppUpdateService, IUpdateStatusService
{
    private static readonly TimeSpan CheckLatency = TimeSpan.FromSeconds(1);
    private static readonly TimeSpan TickInterval = TimeSpan.FromMilliseconds(150);

    public bool IsSupported => true;
    public string DisplayVersion => BuildConfiguration.ReleaseRing;
    public string RingLabel => BuildConfiguration.RingLabel;
    public bool IsProduction => RingLabel == "Production";

    public event Action? OnChange;
    public string? AppVersion => DisplayVersion;
    /// <summary>
    /// Every assignment raises OnChange, even when the value does not change.
    /// </summary>
    public UpdateStatus Status { get; private set { field = value; OnChange?.Invoke(); } } = UpdateStatus.Idle;

    public async Task<string?> CheckForUpdateAsync()
    {
        await Task.Delay(CheckLatency);

        switch (script.Outcome)
        {
            case FakeUpdateOutcome.NoUpdate:
                Status = UpdateStatus.UpToDate;
                return null;
            case FakeUpdateOutcome.CheckFails:
                throw new HttpRequestException(Resources.Wording.Update.ErrorOffline);
        }

        // Any outcome other than NoUpdate or CheckFails offers the scripted version, including
        // DownloadFails, whose failure comes later.
        Status = UpdateStatus.Available;
        return script.Version;
    }

    public async Task DownloadAsync(IProgress<int> progress)
    {
        Status = UpdateStatus.Downloading;

        for (var percent = 0; percent <= 100; percent += 5)
        {
            await Task.Delay(TickInterval);

            // With DownloadFails, the loop reports 0 through 35 and throws at 40, setting Status
            // back to Available as after a successful check.
            if (script.Outcome == FakeUpdateOutcome.DownloadFails && percent >= 40)
            {
                Status = UpdateStatus.Available;
                throw new IOException(Resources.Wording.Update.ErrorDownloadFailed);
            }

            progress.Report(percent);
        }

        Status = UpdateStatus.ReadyToInstall;
    }

    public void RestartToApply()
    {
        logger.LogInformation("Fake Windows update to {Version} complete. The new packages are where the older app will find them on the next launch.", script.Version);
    }
}
