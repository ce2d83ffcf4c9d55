using LiveLink3.Logic.General.Development;

public static class BuildConfiguration
{
    private static readonly Lazy<string> releaseRingPath = new(() =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LiveLink3"));

    private static readonly DeveloperOverrides developerOverrides = DeveloperOverrides.None;
}
