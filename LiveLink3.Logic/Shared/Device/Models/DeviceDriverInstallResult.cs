using LiveLink3.Shared.Device.Enums;

namespace LiveLink3.Shared.Device.Models;

/// <summary>
/// How an installation ended, with the message for the user.
/// </summary>
public sealed record DeviceDriverInstallResult(DeviceDriverInstallOutcome Outcome, string Message);
