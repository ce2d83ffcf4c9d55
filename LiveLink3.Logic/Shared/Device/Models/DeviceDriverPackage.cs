namespace LiveLink3.Shared.Device.Models;

/// <summary>
/// A Windows Installer package of the device driver.
/// </summary>
public sealed record DeviceDriverPackage(string Path, string UpgradeCode, Version Version);
