/*
 * A Blazor card component that shows the device driver's installation state and lets the user
 * refresh it or install the packaged driver. The status is read once on initialization, again on
 * each refresh, and again after a successful install. Each action sets its busy flag while it
 * awaits and clears it in a finally block, so the flag is cleared even when the action throws.
 */
using LiveLink3.Client.Shared.Device.Services;
using LiveLink3.Client.Shared.General.Updates.Services;
using LiveLink3.Logic.Device.Services;
using LiveLink3.Shared.Device.Enums;
using LiveLink3.Shared.Device.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

// Card showing the device driver's installation state, with actions to refresh and to install.
public sealed partial class DriverStatusCard : ComponentBase
{
    private bool isRefreshing;
    private bool isInstalling;
    /// <summary>
    /// Starts with null fields and no action, and is replaced in OnInitialized before the first
    /// render.
    /// </summary>
    private DeviceDriverStatus status = new DeviceDriverStatus(null, null, DeviceDriverAction.None);

    [Inject]
    private DeviceDriverSetupService DriverSetup { get; set; } = default!;

    [Inject]
    private DeviceDriverService DriverService { get; set; } = default!;

    [Inject]
    private UpdateCommandService UpdateCommands { get; set; } = default!;

    [Inject]
    private IAppUpdateService AppUpdates { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudCard>(0);
        builder.AddComponentParameter(1, nameof(MudCard.Elevation), 1);
        // The card body is passed as a render fragment, so BuildCardContent runs each time the
        // card renders its content.
        builder.AddAttribute(2, nameof(MudCard.ChildContent), (RenderFragment)BuildCardContent);
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        status = DriverService.DescribeInstallation();
    }

    private async Task RefreshAsync()
    {
        isRefreshing = true;

        try
        {
            // The status is read before the update check, so it is current even if that check
            // throws.
            status = DriverService.DescribeInstallation();
            await UpdateCommands.CheckForUpdatesAsync();
        }
        finally
        {
            isRefreshing = false;
        }
    }

    private async Task InstallDriverAsync()
    {
        isInstalling = true;

        try
        {
            await DriverSetup.InstallPackagedDriverAsync();
            // This runs only after the install finishes; if the install throws, the earlier status
            // stays.
            status = DriverService.DescribeInstallation();
        }
        finally
        {
            isInstalling = false;
        }
    }
}
