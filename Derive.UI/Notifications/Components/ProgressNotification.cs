/*
 * Renders the body of a progress notification from a shared ProgressState: a MudText with the
 * message above a MudProgressLinear. It subscribes to the state's Changed event on initialization
 * and unsubscribes on disposal, so each Update or End call on the state redraws it.
 */
using Derive.UI.Notifications.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace Derive.UI.Notifications.Components;

/// <summary>
/// The body of a progress notification: its message over a bar, drawn again whenever the state changes.
/// </summary>
public sealed class ProgressNotification : ComponentBase, IDisposable
{
    [Parameter, EditorRequired] public ProgressState State { get; set; } = default!;

    protected override void OnInitialized() => State.Changed += Redraw;

    public void Dispose() => State.Changed -= Redraw;

    /// <summary>
    /// Changed can be raised from any thread, so the redraw goes through InvokeAsync onto the
    /// renderer's context, and the returned task is discarded.
    /// </summary>
    private void Redraw() => _ = InvokeAsync(StateHasChanged);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudText>(0);
        builder.AddComponentParameter(1, nameof(MudText.ChildContent), (RenderFragment)(b => b.AddContent(0, State.Message)));
        builder.CloseComponent();
        builder.OpenComponent<MudProgressLinear>(2);
        builder.AddComponentParameter(3, nameof(MudProgressLinear.Value), (double)(State.Percent ?? 0));
        // The bar animates without a value only until a percentage arrives or the work ends; after
        // that it shows Percent, or 0 if none came.
        builder.AddComponentParameter(4, nameof(MudProgressLinear.Indeterminate), State.Percent is null && State.Outcome is null);
        builder.AddComponentParameter(5, nameof(MudProgressLinear.Color), State.Outcome == ProgressOutcome.Failed ? Color.Error : Color.Primary);
        builder.CloseComponent();
    }
}
