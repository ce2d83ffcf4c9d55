using System.Reflection;
using LiveLink3.Logic.General.Development;
using Velopack;

/// <summary>
/// What this build is and where its updates come from. Velopack installs each release ring under an
/// app id of its own: a ring's id ends in "-" and the ring's name, the production ring's id has no such end.
/// </summary>
public static class BuildConfiguration
{
    private const string DevelopmentRing = "Development";
    private const string ProductionRing = "Production";

    // Velopack reads the ring's releases from this folder.
    private static readonly Lazy<string> releaseRingPath = new(() =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LiveLink3"));

    private static readonly DeveloperOverrides developerOverrides = DeveloperOverrides.None;

    /// <summary>The Velopack app id this build was installed under, or "Development" when Velopack did not install it.</summary>
    public static string ReleaseRing => CreateUpdateManager()?.AppId ?? DevelopmentRing;

    public static string RingLabel => GetRingLabel(ReleaseRing);

    /// <summary>The fake update drill's script when a developer build asks for the drill, else null.</summary>
    public static FakeUpdateScript? FakeUpdate => developerOverrides.FakeUpdate;

    /// <summary>Velopack's manager of this install, or null when Velopack did not install the app.</summary>
    public static UpdateManager? CreateUpdateManager()
    {
        try
        {
            var manager = new UpdateManager(releaseRingPath.Value);
            return manager.IsInstalled ? manager : null;
        }
        catch (InvalidOperationException)
        {
            // Velopack's startup hook did not run in this process, so it knows of no install.
            return null;
        }
    }

    /// <summary>The build's version, without the source revision the SDK appends.</summary>
    public static string GetAssemblyVersion() =>
        (typeof(BuildConfiguration).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion
            ?? "0.0.0").Split('+')[0];

    public static string GetRingLabel(string? appId)
    {
        if (appId is null || appId == DevelopmentRing)
        {
            return DevelopmentRing;
        }

        var dash = appId.LastIndexOf('-');
        return dash < 0 ? ProductionRing : appId[(dash + 1)..];
    }

    public static bool IsProductionRing(string? appId) => GetRingLabel(appId) == ProductionRing;
}
