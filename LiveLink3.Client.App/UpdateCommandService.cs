/*
 * Turns update checks and installs from IAppUpdateService into user notifications. The manual
 * check reports up to date, a new version or a failure. The silent check runs once per process and
 * stays quiet unless it finds a version the user has not declined; SaveNotifiedVersionAsync stores
 * a declined version under "notified-version" in the control folder. Installing closes the prompt,
 * shows a progress notification, downloads, and then hands over to RestartToApply.
 */
using LiveLink3.Client.Shared.General.Updates.Services;
using LiveLink3.Logic.FileStorage;
using Derive.UI.Notifications.Models;
using Derive.UI.Notifications.Services;
using LiveLink3.Shared.Progress.Models;
using Microsoft.Extensions.Logging;
using MudBlazor;
using NotificationOptions = Derive.UI.Notifications.Models.NotificationOptions;

public sealed partial class UpdateCommandService(
	IAppUpdateService appUpdateService,
	NotificationService notificationService,
	FileStorageService fileStorageService,
	ILogger<UpdateCommandService> logger) : IUpdateCommandService
{
    /// <summary>
    /// Static, so one flag covers every instance in the process. It is set before the silent check
    /// awaits anything, so any call made after that returns early, even if this check fails or
    /// finds nothing.
    /// </summary>
    private static bool isNotificationShownThisSession;
    
    private static readonly string[] controlFolderPath = ["control"];
    private string? updateNotificationId;
    
    public bool IsSupported => appUpdateService.IsSupported;
    
    public Task CheckForUpdatesAsync() => CheckVersionAsync();

    private async Task CheckVersionAsync()
    {
        if (!appUpdateService.IsSupported)
        {
            return;
        }

        try
        {
            var available = await appUpdateService.CheckForUpdateAsync();
            if (available == null)
            {
                notificationService.Show("You are up to date", Severity.Success);
                return;
            }

            ShowNewVersionNotification(available);
        }
        catch (Exception exception)
        {
            logger.LogWarning(exception, "Failed to check for updates");
            notificationService.Show("Could not check for updates", Severity.Warning);
        }
    }

    public async Task CheckSilentlyAsync()
    {
        if (isNotificationShownThisSession || !appUpdateService.IsSupported)
        {
            return;
        }

        isNotificationShownThisSession = true;

        try
        {
            string? available = await appUpdateService.CheckForUpdateAsync();
            if (available == null)
            {
                return;
            }

            // This is an exact text match: declining 1.2.0 hides only 1.2.0, so any later release
            // is offered again.
            string? notified = await fileStorageService.ReadAsync("notified-version", controlFolderPath);
            if (notified == available)
            {
                return;
            }

            ShowNewVersionNotification(available);
        }
        catch (Exception exception)
        {
            // Failures are only logged; nothing is shown to the user.
            logger.LogWarning(exception, "Silent update check failed");
        }
    }
    
    public async Task DownloadAndInstallAsync()
    {
        // Not dismissible and not auto-closing, so the progress stays visible for the whole
        // download.
        string progressId = notificationService.ShowProgress("Downloading update...", Severity.Info, autoClose: false, options: new NotificationOptions { AutoCloseMs = null, Dismissible = false });
        try
        {
            var progress = new SynchronousProgress<int>(percent => notificationService.UpdateProgress(progressId, "Downloading update... {0}%", percent));
            
            await appUpdateService.DownloadAsync(progress);
            notificationService.UpdateProgress(progressId, "Download complete!");
            appUpdateService.RestartToApply();

        }
        catch (Exception exception)
        {
            logger.LogError(exception, "Failed to download and install update");
            // On any failure, including one from RestartToApply, the progress entry is removed as
            // failed and the exception is not rethrown.
            notificationService.Remove(progressId, ProgressOutcome.Failed);
            notificationService.Show("Update failed", Severity.Warning);
        }
    }

    private async Task SaveNotifiedVersionAsync(string oldVersion, string newVersion)
    {
        DismissNewVersionNotification(oldVersion);

        try
        {
            // If this write fails, the version is not recorded, so the silent check may offer it
            // again next session.
            await fileStorageService.WriteAsync("notified-version", newVersion, controlFolderPath);
        }
        catch (Exception exception)
        {
            logger.LogWarning(exception, "Failed to save notified version");
        }
    }

    private async Task InstallVersionAsync(string version)
    {
        // The prompt is closed before the progress notification appears.
        DismissNewVersionNotification(version);
        await DownloadAndInstallAsync();
    }
}
