using LiveLink3.Shared.Device.Models;

namespace LiveLink3.Logic.Device.Interfaces;

/// <summary>
/// Finds the device driver package shipped with the app, reads the installed driver's version and
/// installs the package.
/// </summary>
public interface IDeviceDriverInstaller
{
    DeviceDriverPackage? FindPackagedDriver();

    Version? GetInstalledVersion(DeviceDriverPackage package);

    Task<DeviceDriverInstallResult> InstallAsync(DeviceDriverPackage package, CancellationToken cancellationToken = default);
}
