/*
 * Tests the device driver card of the rendered client app and the driver logic behind it. The card
 * tests render the app through ClientContext with a WindowsInstallerStandIn that reports a
 * packaged version and returns a fixed install result, then drive it with the Click and WaitFor
 * helpers. The other tests call DeviceDriverService.DescribeInstallation, the msiexec exit-code
 * mapping and the real DeviceDriverInstaller directly. The last test holds the named Windows
 * Installer mutex to show that an install waits for it.
 */
using LiveLink3.Logic.Device.Services;
using LiveLink3.Logic.General.Development;
using LiveLink3.Shared.Device.Enums;
using LiveLink3.Shared.Device.Models;
using Microsoft.Extensions.Logging.Abstractions;
using static LiveLink3.Client.Tests.ClientContext;

namespace LiveLink3.Client.Tests;

public class DriverCardTests
{
    [Fact]
    public async Task Install_runs_the_installer_reports_the_outcome_and_shows_the_new_state()
    {
        var installer = new WindowsInstallerStandIn(null, new Version(2, 1),
            DeviceDriverInstaller.MsiExitCodes.MapExitCode(0));
        await using var context = new ClientContext(FakeUpdateOutcome.NoUpdate, installer);
        var app = context.RenderApp();
        // Installed is null and the package is 2.1, so the card offers Install, matching the
        // second row of the DescribeInstallation theory.
        WaitFor(app, "Not installed. Version 2.1 is ready to install.");

        Click(app, "Install driver");

        WaitFor(app, "The device driver was installed.");
        WaitFor(app, "Version 2.1 is installed and up to date.");
    }

    [Fact]
    public async Task Without_a_package_beside_the_app_the_card_and_install_say_so()
    {
        // The real installer: no Windows Installer package lies beside the test assembly.
        await using var context = new ClientContext(FakeUpdateOutcome.NoUpdate);
        var app = context.RenderApp();
        WaitFor(app, "No driver package was found beside the app.");
        Assert.Contains("App version Development (Development)", app.Markup);

        Click(app, "Install driver");

        // The text must appear exactly twice: once on the card and once in the snackbar raised by
        // the click. A count of 1 would mean the install reported nothing.
        app.WaitForAssertion(() => Assert.Equal(2, app.FindAll(".mud-typography, .mud-snackbar-content-message")
            .Count(e => e.TextContent.Contains("No driver package was found beside the app."))));
    }

    [Fact]
    public async Task Refresh_is_disabled_while_its_check_runs_and_rereads_the_driver()
    {
        var installer = new WindowsInstallerStandIn(null, new Version(2, 1),
            DeviceDriverInstaller.MsiExitCodes.MapExitCode(0));
        await using var context = new ClientContext(FakeUpdateOutcome.NoUpdate, installer);
        var app = context.RenderApp();
        // Lets the drill answer the silent update check, which takes about a second, so the
        // Refresh click below starts a check of its own.
        Thread.Sleep(1500);
        // Queries the markup on every call, so each assertion sees the latest render of the
        // Refresh button.
        bool RefreshDisabled() => app.FindAll("button").First(b => b.TextContent.Contains("Refresh")).HasAttribute("disabled");
        WaitFor(app, "Not installed. Version 2.1 is ready to install.");
        await installer.InstallAsync(installer.FindPackagedDriver()!); // installed outside the app

        Click(app, "Refresh");

        // Checked right after the click, while the drill's check is still pending.
        Assert.True(RefreshDisabled());
        WaitFor(app, "You are up to date");
        app.WaitForAssertion(() => Assert.False(RefreshDisabled()));
        WaitFor(app, "Version 2.1 is installed and up to date.");
    }

    /// <summary>
    /// Rows: nothing installed and no package gives None; no install with a 2.1 package gives
    /// Install; 2.0 against 2.1 gives Update; equal versions give None; an installed 3.0 newer than
    /// the 2.1 package also gives None, so the card never offers a downgrade.
    /// </summary>
    [Theory]
    [InlineData(null, null, null, null, DeviceDriverAction.None)]
    [InlineData(null, "2.1", null, "2.1", DeviceDriverAction.Install)]
    [InlineData("2.0", "2.1", "2.0", "2.1", DeviceDriverAction.Update)]
    [InlineData("2.1", "2.1", "2.1", "2.1", DeviceDriverAction.None)]
    [InlineData("3.0", "2.1", "3.0", "2.1", DeviceDriverAction.None)]
    public void DescribeInstallation_compares_the_installed_driver_with_the_package(
        string? installed, string? packaged, string? expectedInstalled, string? expectedPackaged, DeviceDriverAction action)
    {
        // Maps null to null so theory rows can leave a version out.
        static Version? V(string? text) => text is null ? null : Version.Parse(text);
        var service = new DeviceDriverService(new WindowsInstallerStandIn(V(installed), V(packaged)));

        Assert.Equal(new DeviceDriverStatus(V(expectedInstalled), V(expectedPackaged), action), service.DescribeInstallation());
    }

    /// <summary>
    /// These are the standard msiexec exit codes: 3010 and 1641 both mean a restart is needed, 1602
    /// means the user cancelled, 1618 means another installation is in progress, and 1603 is a
    /// fatal error.
    /// </summary>
    [Theory]
    [InlineData(0, DeviceDriverInstallOutcome.Installed)]
    [InlineData(3010, DeviceDriverInstallOutcome.RestartRequired)]
    [InlineData(1641, DeviceDriverInstallOutcome.RestartRequired)]
    [InlineData(1602, DeviceDriverInstallOutcome.CancelledByUser)]
    [InlineData(1618, DeviceDriverInstallOutcome.InstallerBusy)]
    [InlineData(1603, DeviceDriverInstallOutcome.TerminalFailure)]
    public void Msiexec_exit_codes_map_to_outcomes(int exitCode, DeviceDriverInstallOutcome outcome)
    {
        var result = DeviceDriverInstaller.MsiExitCodes.MapExitCode(exitCode);

        Assert.Equal(outcome, result.Outcome);
        // Each mapped outcome must carry a non-blank message for the user.
        Assert.False(string.IsNullOrWhiteSpace(result.Message));
    }

    [Fact]
    public async Task Install_waits_for_a_busy_Windows_Installer_off_the_callers_thread()
    {
        var installer = new DeviceDriverInstaller(NullLogger<DeviceDriverInstaller>.Instance);
        // The package file does not exist; the test only needs InstallAsync to reach the point
        // where it waits and then fails.
        var package = new DeviceDriverPackage("driver.msi", "{6E3C5A4B-0000-4000-8000-000000000001}", new Version(2, 1));

        Task<DeviceDriverInstallResult> install;
        // Creating the mutex with initial ownership stands in for a running Windows Installer. The
        // install task must still be incomplete while the mutex is held, so the wait does not
        // block the caller. ReleaseMutex must run on the thread that owns the mutex, which is why
        // it stays here on the test thread.
        using (var windowsInstaller = new Mutex(true, @"Global\_MSIExecute"))
        {
            install = installer.InstallAsync(package);
            Assert.False(install.IsCompleted);
            windowsInstaller.ReleaseMutex();
        }

        // Here msiexec cannot start (no "runas" off Windows): the failure comes back as a result.
        Assert.Equal(DeviceDriverInstallOutcome.TerminalFailure, (await install).Outcome);
    }
}
