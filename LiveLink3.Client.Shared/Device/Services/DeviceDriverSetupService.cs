/*
 * Finds the driver package beside the app and installs it when present. It then shows one
 * notification whose severity follows the outcome, and returns the result to the caller.
 */
using Derive.UI.Notifications.Services;
using LiveLink3.Logic.Device.Interfaces;
using LiveLink3.Shared.Device.Enums;
using LiveLink3.Shared.Device.Models;
using MudBlazor;
using Wording = LiveLink3.Client.Shared.Resources.Wording.Update;

namespace LiveLink3.Client.Shared.Device.Services;

/// <summary>
/// Installs the device driver package shipped beside the app and tells the user how it ended.
/// </summary>
public sealed class DeviceDriverSetupService(IDeviceDriverInstaller installer, NotificationService notificationService)
{
    public async Task<DeviceDriverInstallResult> InstallPackagedDriverAsync(CancellationToken cancellationToken = default)
    {
        var package = installer.FindPackagedDriver();
        // A missing package becomes a PackageMissing result with its own wording instead of an
        // exception, so it reaches the same notification.
        var result = package is null
            ? new DeviceDriverInstallResult(DeviceDriverInstallOutcome.PackageMissing, Wording.DriverPackageMissing)
            : await installer.InstallAsync(package, cancellationToken);

        // Any outcome not named in this switch is shown as an error.
        notificationService.Show(result.Message, result.Outcome switch
        {
            DeviceDriverInstallOutcome.Installed => Severity.Success,
            DeviceDriverInstallOutcome.RestartRequired or DeviceDriverInstallOutcome.CancelledByUser => Severity.Info,
            DeviceDriverInstallOutcome.InstallerBusy or DeviceDriverInstallOutcome.PackageMissing => Severity.Warning,
            _ => Severity.Error,
        });
        return result;
    }
}
