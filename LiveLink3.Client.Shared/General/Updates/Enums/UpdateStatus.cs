namespace LiveLink3.Client.Shared.General.Updates.Enums;

/// <summary>
/// Where the app's update stands.
/// </summary>
public enum UpdateStatus
{
    Idle,
    UpToDate,
    Available,
    Downloading,
    ReadyToInstall,
}
