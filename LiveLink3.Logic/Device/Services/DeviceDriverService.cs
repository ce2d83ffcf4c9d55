/*
 * Asks the installer for the packaged driver and the installed version, and turns the pair into a
 * status that says whether to install, update or do nothing.
 */
using LiveLink3.Logic.Device.Interfaces;
using LiveLink3.Shared.Device.Enums;
using LiveLink3.Shared.Device.Models;

namespace LiveLink3.Logic.Device.Services;

/// <summary>
/// Compares the installed device driver with the package shipped beside the app.
/// </summary>
public sealed class DeviceDriverService(IDeviceDriverInstaller installer)
{
    public DeviceDriverStatus DescribeInstallation()
    {
        var package = installer.FindPackagedDriver();
        if (package is null)
        {
            // Without a package no installed version is looked up, and nothing is offered.
            return new DeviceDriverStatus(null, null, DeviceDriverAction.None);
        }

        var installed = installer.GetInstalledVersion(package);
        // Nothing installed gives Install; an older installed version, such as 1.2 against
        // packaged 1.3, gives Update; an equal or newer one gives None.
        var action = installed is null ? DeviceDriverAction.Install
            : installed < package.Version ? DeviceDriverAction.Update
            : DeviceDriverAction.None;
        return new DeviceDriverStatus(installed, package.Version, action);
    }
}
