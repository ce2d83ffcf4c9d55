namespace LiveLink3.Logic.General.Development;

/// <summary>
/// How the fake update drill ends.
/// </summary>
public enum FakeUpdateOutcome
{
    NoUpdate,
    CheckFails,
    DownloadFails,
    DownloadSucceeds,
}
