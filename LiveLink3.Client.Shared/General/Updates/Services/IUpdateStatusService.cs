using LiveLink3.Client.Shared.General.Updates.Enums;

namespace LiveLink3.Client.Shared.General.Updates.Services;

/// <summary>
/// The update's state for views that follow it.
/// </summary>
public interface IUpdateStatusService
{
    string? AppVersion { get; }
    UpdateStatus Status { get; }
    event Action? OnChange;
}
