/*
 * Public side of the driver installer. It looks for the .msi beside the running app, reports the
 * installed version for that package's upgrade code, and installs it by running msiexec with a
 * progress bar, then waiting for exit. The Windows Installer calls and the exit-code mapping are
 * in the class's other half. Here, failures to start become results rather than exceptions.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using LiveLink3.Logic.Device.Interfaces;
using LiveLink3.Shared.Device.Enums;
using LiveLink3.Shared.Device.Models;
using Microsoft.Extensions.Logging;

// Installs the packaged device driver through Windows Installer and reports the installed version.
public sealed partial class DeviceDriverInstaller(ILogger<DeviceDriverInstaller> logger) : IDeviceDriverInstaller
{
    /// <summary>
    /// Upper bound on how long StartDriverInstall polls the installer mutex before launching
    /// anyway.
    /// </summary>
    private static readonly TimeSpan WindowsInstallerBusyTimeout = TimeSpan.FromSeconds(25);

    public DeviceDriverPackage? FindPackagedDriver() =>
        FindPackageBesides(AppContext.BaseDirectory, logger);

    public Version? GetInstalledVersion(DeviceDriverPackage package) =>
        ReadInstalledVersion(package.UpgradeCode, logger);

    public async Task<DeviceDriverInstallResult> InstallAsync(
        DeviceDriverPackage package,
        CancellationToken cancellationToken = default)
    {
        // The wait for a busy Windows Installer runs on the thread pool, not the caller's (UI) thread.
        await Task.CompletedTask.ConfigureAwait(ConfigureAwaitOptions.ForceYielding);
        try
        {
            using Process? driverProcess = StartDriverInstall(package, false);

            if (driverProcess is null)
            {
                throw new Win32Exception("Windows Installer did not start the driver package.");
            }

            // Cancelling the token ends the wait with an OperationCanceledException, which is not
            // caught here; the msiexec process itself keeps running.
            await driverProcess.WaitForExitAsync(cancellationToken).ConfigureAwait(false);
            return MsiExitCodes.MapExitCode(driverProcess.ExitCode);
        }
        catch (Win32Exception ex) when (ex.NativeErrorCode == 1223)
        {
            // Native error 1223 is the elevation prompt being declined. It is reported as the user
            // cancelling rather than as a failure.
            return new DeviceDriverInstallResult(
                DeviceDriverInstallOutcome.CancelledByUser,
                "Administrator approval was not granted.");
        }
        catch (Win32Exception ex)
        {
            // Any other start failure, including the one thrown above when no process came back,
            // becomes a terminal failure carrying the exception's message.
            return new DeviceDriverInstallResult(
                DeviceDriverInstallOutcome.TerminalFailure,
                ex.Message);
        }
    }

    /// <summary>
    /// msi.dll entry points used by the Windows Installer half of this class; each returns a
    /// Windows error code, with 0 meaning success.
    /// </summary>
    [DllImport("msi.dll", CharSet = CharSet.Unicode)]
    private static extern uint MsiEnumRelatedProductsW(string lpUpgradeCode, uint dwReserved, uint iProductIndex, StringBuilder lpProductBuf);
    [DllImport("msi.dll", CharSet = CharSet.Unicode)]
    private static extern uint MsiGetProductInfoW(string szProduct, string szProperty, StringBuilder? lpValueBuf, ref uint pcchValueBuf);
    [DllImport("msi.dll", CharSet = CharSet.Unicode)]
    private static extern uint MsiOpenDatabaseW(string szDatabasePath, nint pszPersist, out nint phDatabase);
    [DllImport("msi.dll", CharSet = CharSet.Unicode)]
    private static extern uint MsiDatabaseOpenViewW(nint hDatabase, string szQuery, out nint phView);
    [DllImport("msi.dll")]
    private static extern uint MsiViewExecute(nint hView, nint hRecord);
    [DllImport("msi.dll")]
    private static extern uint MsiViewFetch(nint hView, out nint phRecord);
    [DllImport("msi.dll", CharSet = CharSet.Unicode)]
    private static extern uint MsiRecordGetStringW(nint hRecord, uint iField, StringBuilder? szValueBuf, ref uint cchValueBuf);
    [DllImport("msi.dll")]
    private static extern uint MsiCloseHandle(nint hAny);
}
