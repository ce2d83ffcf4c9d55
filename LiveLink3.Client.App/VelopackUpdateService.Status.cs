/*
 * Records a new update status, then raises OnChange so followers can read it.
 */
using LiveLink3.Client.Shared.General.Updates.Enums;

public sealed partial class VelopackUpdateService
{
    private void SetStatus(UpdateStatus newStatus)
    {
        status = newStatus;
        changed?.Invoke();
    }
}
