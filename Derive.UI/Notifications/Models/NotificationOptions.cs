namespace Derive.UI.Notifications.Models;

/// <summary>
/// How long a notification stays and whether the user can close it.
/// </summary>
public sealed class NotificationOptions
{
    /// <summary>Milliseconds until it closes by itself; null keeps it until it is removed.</summary>
    public int? AutoCloseMs { get; init; } = 5000;

    /// <summary>Whether it shows a close button.</summary>
    public bool Dismissible { get; init; } = true;
}
