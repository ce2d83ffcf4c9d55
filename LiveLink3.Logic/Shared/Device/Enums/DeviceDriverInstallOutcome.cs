namespace LiveLink3.Shared.Device.Enums;

/// <summary>
/// How an installation of the device driver ended.
/// </summary>
public enum DeviceDriverInstallOutcome
{
    Installed,
    RestartRequired,
    CancelledByUser,
    InstallerBusy,
    PackageMissing,
    TerminalFailure,
}
