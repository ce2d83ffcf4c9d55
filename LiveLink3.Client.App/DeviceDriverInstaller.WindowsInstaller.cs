/*
 * Windows Installer plumbing behind DeviceDriverInstaller. It finds the driver's .msi in a
 * directory and reads its UpgradeCode and ProductVersion from the package's Property table. It
 * looks up the installed product related to that upgrade code and reads its VersionString. It
 * waits out another running installation before launching msiexec elevated, and maps msiexec's
 * exit code to an install result. The msi.dll calls return error codes, which Check turns into
 * Win32Exception. The database, view and record handles are each closed in finally blocks.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using LiveLink3.Shared.Device.Enums;
using LiveLink3.Shared.Device.Models;
using Microsoft.Extensions.Logging;

public sealed partial class DeviceDriverInstaller
{
    private const uint ErrorSuccess = 0;
    /// <summary>
    /// Passed as the persist argument of MsiOpenDatabaseW so that the package is opened read-only.
    /// </summary>
    private const nint MsiDbOpenReadOnly = 0;

    // Held by Windows Installer while it runs an installation.
    private const string WindowsInstallerMutex = @"Global\_MSIExecute";

    // The driver ships as the Windows Installer package beside the app.
    private static DeviceDriverPackage? FindPackageBesides(string directory, ILogger logger)
    {
        // Only the first .msi the enumeration yields is used, and the enumeration order decides
        // which one that is.
        var path = Directory.EnumerateFiles(directory, "*.msi").FirstOrDefault();
        if (path is null)
        {
            logger.LogInformation("No driver package beside the app in {Directory}", directory);
            return null;
        }

        var properties = ReadPackageProperties(path);
        // Both properties must be present and the version must parse (for example, ProductVersion
        // 2.1.0 gives Version 2.1.0); otherwise the package is treated as absent.
        if (!properties.TryGetValue("UpgradeCode", out var upgradeCode)
            || !Version.TryParse(properties.GetValueOrDefault("ProductVersion"), out var version))
        {
            logger.LogWarning("{Path} names no upgrade code or product version", path);
            return null;
        }

        return new DeviceDriverPackage(path, upgradeCode, version);
    }

    // The version of the installed product that belongs to the package's upgrade code, if any.
    private static Version? ReadInstalledVersion(string upgradeCode, ILogger logger)
    {
        // 39 characters hold a braced product code GUID (38) plus its terminator. Index 0 takes
        // only the first related product, and any nonzero result, including none found, means not
        // installed.
        var productCode = new StringBuilder(39);
        if (MsiEnumRelatedProductsW(upgradeCode, 0, 0, productCode) != ErrorSuccess)
        {
            return null;
        }

        uint length = 0;
        // The first call, with a null buffer, reports the needed length without the terminator.
        // One is added for the terminator before the second call fills the buffer.
        Check(MsiGetProductInfoW(productCode.ToString(), "VersionString", null, ref length));
        var value = new StringBuilder((int)++length);
        Check(MsiGetProductInfoW(productCode.ToString(), "VersionString", value, ref length));

        logger.LogInformation("Driver {ProductCode} {Version} is installed", productCode, value);
        // A VersionString that does not parse yields null, just as if nothing were installed.
        return Version.TryParse(value.ToString(), out var version) ? version : null;
    }

    // Waits up to WindowsInstallerBusyTimeout while Windows Installer is busy with another
    // installation, then asks for elevation and runs the package (quiet: no UI, else a progress bar).
    private static Process? StartDriverInstall(DeviceDriverPackage package, bool quiet)
    {
        var waited = Stopwatch.StartNew();
        // Polls every 500 ms. After the timeout, msiexec is started even if the installer is still
        // busy, and exit code 1618 then reports that.
        while (waited.Elapsed < WindowsInstallerBusyTimeout && IsWindowsInstallerBusy())
        {
            Thread.Sleep(500);
        }

        // UseShellExecute with the runas verb raises the elevation prompt; a refusal surfaces as a
        // Win32Exception from Process.Start.
        return Process.Start(new ProcessStartInfo("msiexec.exe")
        {
            Arguments = $"/i \"{package.Path}\" {(quiet ? "/qn" : "/passive")} /norestart",
            UseShellExecute = true,
            Verb = "runas",
        });
    }

    // The service's mutex may deny a user the modify right that TryOpenExisting asks for; it is held all the same.
    private static bool IsWindowsInstallerBusy()
    {
        try
        {
            // A missing mutex means no installation is running. When the mutex exists, only its
            // presence matters, so the handle is released at once.
            if (!Mutex.TryOpenExisting(WindowsInstallerMutex, out var busy))
            {
                return false;
            }

            busy.Dispose();
            return true;
        }
        catch (UnauthorizedAccessException)
        {
            return true;
        }
    }

    private static Dictionary<string, string> ReadPackageProperties(string packagePath)
    {
        var properties = new Dictionary<string, string>();
        Check(MsiOpenDatabaseW(packagePath, MsiDbOpenReadOnly, out var database));
        try
        {
            Check(MsiDatabaseOpenViewW(database, "SELECT `Property`, `Value` FROM `Property`", out var view));
            try
            {
                Check(MsiViewExecute(view, 0));
                // Rows are fetched until MsiViewFetch returns anything other than success, which
                // includes running out of rows. A later duplicate property name overwrites an
                // earlier one.
                while (MsiViewFetch(view, out var record) == ErrorSuccess)
                {
                    try
                    {
                        properties[ReadField(record, 1)] = ReadField(record, 2);
                    }
                    finally
                    {
                        MsiCloseHandle(record);
                    }
                }
            }
            finally
            {
                MsiCloseHandle(view);
            }
        }
        finally
        {
            MsiCloseHandle(database);
        }

        return properties;
    }

    private static string ReadField(nint record, uint field)
    {
        uint length = 0;
        // Same two-call sizing as in ReadInstalledVersion: probe the length, add one for the
        // terminator, then read.
        Check(MsiRecordGetStringW(record, field, null, ref length));
        var value = new StringBuilder((int)++length);
        Check(MsiRecordGetStringW(record, field, value, ref length));
        return value.ToString();
    }

    private static void Check(uint error)
    {
        if (error != ErrorSuccess)
        {
            throw new Win32Exception((int)error);
        }
    }

    // What msiexec's exit code means for the user.
    internal static class MsiExitCodes
    {
        /// <summary>
        /// 1641 and 3010 both mean success that needs a restart. Any code not listed (for example,
        /// 1603) becomes a terminal failure whose wording carries the code.
        /// </summary>
        public static DeviceDriverInstallResult MapExitCode(int exitCode) => exitCode switch
        {
            0 => new(DeviceDriverInstallOutcome.Installed, UpdateWording.DriverInstallDone),
            1641 or 3010 => new(DeviceDriverInstallOutcome.RestartRequired, UpdateWording.DriverInstallNeedsRestart),
            1602 => new(DeviceDriverInstallOutcome.CancelledByUser, UpdateWording.DriverInstallCancelled),
            1618 => new(DeviceDriverInstallOutcome.InstallerBusy, UpdateWording.DriverInstallerBusy),
            _ => new(DeviceDriverInstallOutcome.TerminalFailure, UpdateWording.DriverInstallFailed(exitCode)),
        };
    }
}
