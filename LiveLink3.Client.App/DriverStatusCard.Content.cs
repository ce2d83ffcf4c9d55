/*
 * Builds the driver card's body for DriverStatusCard. The top shows a heading, a driver line
 * chosen from the current status, and the app's version and ring; below are Refresh and Install
 * buttons. It reads the component's status, isRefreshing and isInstalling fields and its
 * AppUpdates and UpdateCommands services at render time. The buttons call RefreshAsync and
 * InstallDriverAsync.
 */
using LiveLink3.Shared.Device.Enums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

public sealed partial class DriverStatusCard
{
    // The driver's state and the app's version and ring, over the Refresh and Install actions,
    // each disabled while it runs.
    private void BuildCardContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudCardContent>(0);
        builder.AddComponentParameter(1, nameof(MudCardContent.ChildContent), (RenderFragment)(content =>
        {
            AddText(content, 0, Typo.h6, UpdateWording.DriverHeading);
            AddText(content, 1, Typo.body1, DescribeDriver());
            AddText(content, 2, Typo.body2, UpdateWording.AppVersionLine(AppUpdates.DisplayVersion, AppUpdates.RingLabel));
        }));
        builder.CloseComponent();

        builder.OpenComponent<MudCardActions>(2);
        builder.AddComponentParameter(3, nameof(MudCardActions.ChildContent), (RenderFragment)(actions =>
        {
            // Refresh is also disabled when the update commands report no support, not only while
            // a refresh is running.
            AddButton(actions, 0, UpdateWording.Refresh, RefreshAsync, isRefreshing || !UpdateCommands.IsSupported);
            AddButton(actions, 1, UpdateWording.InstallDriver, InstallDriverAsync, isInstalling);
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Cases are tried in order: a missing package wins, then a missing installed version. For
    /// example, installed 1.2 with packaged 1.3 and Action Update gives the updatable line; any
    /// other action shows the installed line.
    /// </summary>
    private string DescribeDriver() => status switch
    {
        { PackagedVersion: null } => UpdateWording.DriverPackageMissing,
        { InstalledVersion: null } => UpdateWording.DriverNotInstalled(status.PackagedVersion),
        { Action: DeviceDriverAction.Update } => UpdateWording.DriverUpdatable(status.InstalledVersion, status.PackagedVersion),
        _ => UpdateWording.DriverInstalled(status.InstalledVersion),
    };

    private static void AddText(RenderTreeBuilder builder, int sequence, Typo typo, string text)
    {
        // The region lets the caller's sequence numbers 0, 1 and 2 stay distinct while the inner
        // numbers repeat across calls.
        builder.OpenRegion(sequence);
        builder.OpenComponent<MudText>(0);
        builder.AddComponentParameter(1, nameof(MudText.Typo), typo);
        builder.AddComponentParameter(2, nameof(MudText.ChildContent), (RenderFragment)(b => b.AddContent(0, text)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private void AddButton(RenderTreeBuilder builder, int sequence, string label, Func<Task> onClick, bool disabled)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<MudButton>(0);
        builder.AddComponentParameter(1, nameof(MudButton.Variant), Variant.Filled);
        builder.AddComponentParameter(2, nameof(MudButton.Color), Color.Primary);
        builder.AddComponentParameter(3, nameof(MudButton.Disabled), disabled);
        // Binds the click to onClick with this card as the callback's receiver.
        builder.AddComponentParameter(4, nameof(MudButton.OnClick), EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
        builder.AddComponentParameter(5, nameof(MudButton.ChildContent), (RenderFragment)(b => b.AddContent(0, label)));
        builder.CloseComponent();
        builder.CloseRegion();
    }
}
