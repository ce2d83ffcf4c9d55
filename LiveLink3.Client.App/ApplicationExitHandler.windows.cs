using LiveLink3.Logic.General.Diagnostics.Interfaces;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

/// <summary>
/// Closes the whole app. <see cref="Microsoft.Maui.Controls.Application.Quit"/>
/// requests the window to close; if something (a pending dialog) vetoes it, the
/// forced exit is the backstop so the app can never appear to refuse to shut down.
/// </summary>
public sealed class ApplicationExitHandler : IApplicationExit
{
    private static readonly TimeSpan ForceExitDelay = TimeSpan.FromSeconds(5);

    public void Exit()
    {
        _ = Task.Delay(ForceExitDelay).ContinueWith(
            _ => Environment.Exit(0),
            CancellationToken.None,
            TaskContinuationOptions.ExecuteSynchronously,
            TaskScheduler.Default);

        MainThread.BeginInvokeOnMainThread(() => Application.Current?.Quit());
    }
}
