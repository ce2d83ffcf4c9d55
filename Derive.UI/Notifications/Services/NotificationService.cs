using System.Collections.Concurrent;
using Derive.UI.Notifications.Components;
using Derive.UI.Notifications.Models;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace Derive.UI.Notifications.Services;

/// <summary>
/// Shows notifications through MudBlazor's snackbar, each under an id that later calls name it by.
/// They render in the app's MudSnackbarProvider.
/// </summary>
public sealed class NotificationService(ISnackbar snackbar)
{
    private readonly ConcurrentDictionary<string, ProgressState> progress = new();

    public string Show(string message, Severity severity, NotificationOptions? options = null)
    {
        var id = NewId();
        snackbar.Add(message, severity, Configure(options, autoClose: true), id);
        return id;
    }

    /// <summary>Shows a component, such as a prompt with buttons, as a notification.</summary>
    public string Show<TComponent>(Dictionary<string, object> parameters, NotificationOptions? options = null)
        where TComponent : IComponent
    {
        var id = NewId();
        snackbar.Add<TComponent>(parameters, Severity.Normal, Configure(options, autoClose: true), id);
        return id;
    }

    public string ShowProgress(string message, Severity severity, bool autoClose, NotificationOptions? options = null)
    {
        var id = NewId();
        var state = progress[id] = new ProgressState(message);
        snackbar.Add<ProgressNotification>(
            new Dictionary<string, object> { [nameof(ProgressNotification.State)] = state },
            severity, Configure(options, autoClose), id);
        return id;
    }

    /// <summary>Shows the percentage, and the message with the percentage put in its {0}.</summary>
    public void UpdateProgress(string id, string messageFormat, int percent)
    {
        if (progress.TryGetValue(id, out var state))
        {
            state.Update(string.Format(messageFormat, percent), percent);
        }
    }

    public void UpdateProgress(string id, string message)
    {
        if (progress.TryGetValue(id, out var state))
        {
            state.Update(message, null);
        }
    }

    /// <summary>Closes a notification; a progress one shows the outcome as it goes.</summary>
    public void Remove(string id, ProgressOutcome outcome = ProgressOutcome.Completed)
    {
        if (progress.TryRemove(id, out var state))
        {
            state.End(outcome);
        }

        snackbar.RemoveByKey(id);
    }

    private static string NewId() => Guid.NewGuid().ToString("N");

    private static Action<SnackbarOptions> Configure(NotificationOptions? options, bool autoClose) => snackbarOptions =>
    {
        var closeAfter = options is null ? snackbarOptions.VisibleStateDuration : options.AutoCloseMs;
        snackbarOptions.RequireInteraction = !autoClose || closeAfter is null;
        snackbarOptions.VisibleStateDuration = closeAfter ?? snackbarOptions.VisibleStateDuration;
        snackbarOptions.ShowCloseIcon = options?.Dismissible ?? true;
    };
}
