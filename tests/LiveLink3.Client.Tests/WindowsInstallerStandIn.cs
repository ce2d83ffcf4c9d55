using LiveLink3.Logic.Device.Interfaces;
using LiveLink3.Shared.Device.Enums;
using LiveLink3.Shared.Device.Models;

namespace LiveLink3.Client.Tests;

/// <summary>
/// Windows Installer for the tests: a package of the given version beside the app (none when null),
/// and an installation that ends with the given result and, when it succeeds, installs the package.
/// </summary>
public sealed class WindowsInstallerStandIn(Version? installed, Version? packaged, DeviceDriverInstallResult? result = null)
    : IDeviceDriverInstaller
{
    public DeviceDriverPackage? FindPackagedDriver() =>
        packaged is null ? null : new DeviceDriverPackage("driver.msi", "{6E3C5A4B-0000-4000-8000-000000000001}", packaged);

    public Version? GetInstalledVersion(DeviceDriverPackage package) => installed;

    public Task<DeviceDriverInstallResult> InstallAsync(DeviceDriverPackage package, CancellationToken cancellationToken = default)
    {
        if (result!.Outcome == DeviceDriverInstallOutcome.Installed)
        {
            installed = package.Version;
        }

        return Task.FromResult(result);
    }
}
