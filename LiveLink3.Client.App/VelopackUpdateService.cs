using LiveLink3.Client.Shared.General.Updates.Enums;
using LiveLink3.Client.Shared.General.Updates.Services;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Velopack;

public sealed partial class VelopackUpdateService : IAppUpdateService, IUpdateStatusService
{
    private readonly ILogger<VelopackUpdateService> logger;

    public VelopackUpdateService(ILogger<VelopackUpdateService> logger)
    {
        this.logger = logger;
        updateManagerLazy = new Lazy<UpdateManager?>(BuildConfiguration.CreateUpdateManager);
    }

    private readonly Lazy<UpdateManager?> updateManagerLazy;

    private UpdateInfo? updateInfo;
    private Action? changed;
    private UpdateStatus status;

    public bool IsSupported => updateManagerLazy.Value is not null;

    // Velopack's own version string, so what the update check reports and what the banner shows can
    // never disagree. When the app isn't update-managed the build's own version is shown instead.
    public string DisplayVersion => updateManagerLazy.Value?.CurrentVersion?.ToString() ?? BuildConfiguration.GetAssemblyVersion();

    public string RingLabel => BuildConfiguration.GetRingLabel(updateManagerLazy.Value?.AppId);

    public bool IsProduction => BuildConfiguration.IsProductionRing(updateManagerLazy.Value?.AppId);

    public event Action? OnChange
    {
        add => changed += value;
        remove => changed -= value;
    }

    public string AppVersion => DisplayVersion;

    public UpdateStatus Status => status;

    public async Task<string?> CheckForUpdateAsync()
    {
        var manager = updateManagerLazy.Value;

        if (manager is null)
        {
            return null;
        }

        updateInfo = await manager.CheckForUpdatesAsync();

        var newVersion = updateInfo?.TargetFullRelease.Version.ToString();
        SetStatus(newVersion is null ? UpdateStatus.UpToDate : UpdateStatus.Available);
        return newVersion;
    }

    public async Task DownloadAsync(IProgress<int> progress)
    {
        // Held through the whole download and left on ReadyToInstall until the app restarts.
        SetStatus(UpdateStatus.Downloading);

        // If anything here throws, fall back to Available rather than wedging on Downloading, so a
        // retry stays possible.
        try
        {
            var manager = updateManagerLazy.Value;

            if (manager is null || updateInfo is null)
            {
                throw new InvalidOperationException("Velopack requires a MAUI Windows application here.");
            }

            await manager.DownloadUpdatesAsync(updateInfo, p => progress.Report(p));
        }
        catch
        {
            SetStatus(UpdateStatus.Available);
            throw;
        }

        SetStatus(UpdateStatus.ReadyToInstall);
    }

    public void RestartToApply()
    {
        var manager = updateManagerLazy.Value;

        if (manager is null || updateInfo is null)
        {
            throw new InvalidOperationException("Velopack requires a MAUI Windows application here.");
        }

        // The operator has accepted the restart: Velopack's updater waits for this process to exit,
        // applies the downloaded update silently and relaunches the app.
        manager.WaitExitThenApplyUpdates(null, silent: true, restart: true);
        logger.LogInformation("Velopack update staged; applying now (operator accepted the restart).");
        MainThread.BeginInvokeOnMainThread(() => Application.Current!.Quit());
    }
}
