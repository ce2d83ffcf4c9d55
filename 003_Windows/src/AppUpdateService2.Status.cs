using LiveLink3.Client.Shared.General.Updates.Enums;

public sealed partial class AppUpdateService2
{
    private void SetStatus(UpdateStatus newStatus)
    {
        status = newStatus;
        changed?.Invoke();
    }
}
