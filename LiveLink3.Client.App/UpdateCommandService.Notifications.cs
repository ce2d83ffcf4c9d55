/*
 * Manages the single new-version prompt. Showing a prompt first removes any prompt already open,
 * then stores the new prompt's id in updateNotificationId. Every button ends in
 * DismissNewVersionNotification, either directly or through InstallVersionAsync or
 * SaveNotifiedVersionAsync, and that call removes the prompt and clears the id.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using NotificationOptions = Derive.UI.Notifications.Models.NotificationOptions;

public sealed partial class UpdateCommandService
{
    // The prompt for a new version: Yes installs it, Later closes the prompt, No closes it and
    // remembers the version so the silent check never offers it again.
    private void ShowNewVersionNotification(string version)
    {
        if (updateNotificationId is not null)
        {
            DismissNewVersionNotification(version);
        }

        // With no auto-close and no dismiss control, the prompt stays until one of its three
        // buttons is pressed.
        updateNotificationId = notificationService.Show<UpdateDialog>(
            new Dictionary<string, object>
            {
                [nameof(UpdateDialog.Version)] = version,
                [nameof(UpdateDialog.OnYes)] = EventCallback.Factory.Create(this, () => InstallVersionAsync(version)),
                [nameof(UpdateDialog.OnLater)] = EventCallback.Factory.Create(this, () => DismissNewVersionNotification(version)),
                [nameof(UpdateDialog.OnNo)] = EventCallback.Factory.Create(this, () => SaveNotifiedVersionAsync(version, version)),
            },
            new NotificationOptions { AutoCloseMs = null, Dismissible = false });
    }

    private void DismissNewVersionNotification(string version)
    {
        // A second call, such as one after the prompt was already closed, returns without touching
        // the notification service.
        if (updateNotificationId is null)
        {
            return;
        }

        notificationService.Remove(updateNotificationId);
        updateNotificationId = null;
        logger.LogDebug("Closed the prompt for version {Version}", version);
    }
}
