/*
 * Fixed English texts for the update prompt and the device driver panel, plus small builders that
 * place versions, a ring label or an exit code into sentences.
 */
namespace LiveLink3.Client.Shared.Resources.Wording;

/// <summary>
/// What the client says about its updates and the device driver. The Windows app also names this
/// class UpdateWording.
/// </summary>
public static class Update
{
    public const string AvailableHeading = "Update available";
    public const string AvailableQuestion = "Do you want to install it now?";
    public const string YesUpdate = "Yes, update";
    public const string Later = "Later";
    public const string No = "No";
    public const string ErrorOffline = "The update server could not be reached.";
    public const string ErrorDownloadFailed = "The update could not be downloaded.";

    public const string DriverHeading = "Device driver";
    /// <summary>
    /// DeviceDriverSetupService uses this as the message when no package is found.
    /// </summary>
    public const string DriverPackageMissing = "No driver package was found beside the app.";
    public const string Refresh = "Refresh";
    public const string InstallDriver = "Install driver";
    public const string DriverInstallDone = "The device driver was installed.";
    public const string DriverInstallNeedsRestart = "The device driver was installed. Restart Windows to finish.";
    public const string DriverInstallCancelled = "The driver installation was cancelled.";
    public const string DriverInstallerBusy = "Another installation is running. Try again when it has finished.";

    /// <summary>
    /// VersionLine("1.2.0") gives "Version 1.2.0".
    /// </summary>
    public static string VersionLine(string version) => $"Version {version}";

    /// <summary>
    /// The ring label goes in parentheses: AppVersionLine("2.0.1", "Test") gives "App version 2.0.1
    /// (Test)".
    /// </summary>
    public static string AppVersionLine(string version, string ringLabel) => $"App version {version} ({ringLabel})";

    /// <summary>
    /// Version.ToString prints only the components the value was built with, so new Version(1, 4)
    /// reads "Version 1.4 is installed and up to date."
    /// </summary>
    public static string DriverInstalled(Version installed) => $"Version {installed} is installed and up to date.";

    public static string DriverNotInstalled(Version packaged) => $"Not installed. Version {packaged} is ready to install.";

    /// <summary>
    /// The code is printed as a plain decimal, so 1603 gives "(Windows Installer code 1603)".
    /// </summary>
    public static string DriverInstallFailed(int exitCode) => $"The driver installation failed (Windows Installer code {exitCode}).";

    public static string DriverUpdatable(Version installed, Version packaged) =>
        $"Version {installed} is installed. Version {packaged} is ready to install.";
}
