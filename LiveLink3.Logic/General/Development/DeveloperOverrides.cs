namespace LiveLink3.Logic.General.Development;

/// <summary>
/// Switches a developer compiles into a build of their own. Shipped builds use <see cref="None"/>.
/// </summary>
/// <param name="FakeUpdate">When set, the update flow runs the fake drill with this script instead of Velopack.</param>
public sealed record DeveloperOverrides(FakeUpdateScript? FakeUpdate)
{
    public static DeveloperOverrides None { get; } = new((FakeUpdateScript?)null);
}
