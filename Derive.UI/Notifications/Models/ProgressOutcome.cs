namespace Derive.UI.Notifications.Models;

/// <summary>
/// How the work that a progress notification followed ended.
/// </summary>
public enum ProgressOutcome
{
    Completed,
    Failed,
}
