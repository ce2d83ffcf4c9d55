namespace Derive.UI.Notifications.Models;

/// <summary>
/// What a progress notification shows: its message, the percentage (null before the first one)
/// and, once it ends, the outcome.
/// </summary>
public sealed class ProgressState(string message)
{
    public string Message { get; private set; } = message;
    public int? Percent { get; private set; }
    public ProgressOutcome? Outcome { get; private set; }

    public event Action? Changed;

    internal void Update(string message, int? percent)
    {
        Message = message;
        Percent = percent ?? Percent;
        Changed?.Invoke();
    }

    internal void End(ProgressOutcome outcome)
    {
        Outcome = outcome;
        Changed?.Invoke();
    }
}
