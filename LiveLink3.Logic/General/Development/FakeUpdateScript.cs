namespace LiveLink3.Logic.General.Development;

/// <summary>
/// What the fake update drill does: how its check and download end, and the version it offers.
/// </summary>
public sealed record FakeUpdateScript(FakeUpdateOutcome Outcome, string Version);
