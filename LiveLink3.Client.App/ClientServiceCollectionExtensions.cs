/*
 * Registers the LiveLink client's services on one IServiceCollection: MudBlazor, logging,
 * notifications, update commands, file storage, driver installation and setup, folder opening,
 * fatal-error and exit handling, and one update service. AddUpdateServices chooses between the
 * fake drill and Velopack. Whichever it chooses is a single singleton exposed under both
 * IAppUpdateService and IUpdateStatusService.
 */
using Derive.UI.Notifications.Services;
using LiveLink3.Client.Shared.Device.Services;
using LiveLink3.Client.Shared.General.Diagnostics.Services;
using LiveLink3.Client.Shared.General.Updates.Services;
using LiveLink3.Logic.Device.Interfaces;
using LiveLink3.Logic.Device.Services;
using LiveLink3.Logic.FileStorage;
using LiveLink3.Logic.General.Development;
using LiveLink3.Logic.General.Diagnostics.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor.Services;

/// <summary>
/// The client's one registration, which the Windows start and the stand-in host both call.
/// </summary>
public static class ClientServiceCollectionExtensions
{
    public static IServiceCollection AddLiveLinkClient(this IServiceCollection services)
    {
        services.AddMudServices();
        services.AddLogging();

        services.AddScoped<NotificationService>();
        services.AddScoped<UpdateCommandService>();
        // Forwards the interface to the same scoped instance, so within one scope both
        // registrations resolve to one object rather than two.
        services.AddScoped<IUpdateCommandService>(sp => sp.GetRequiredService<UpdateCommandService>());
        // The storage root is fixed at registration time as a LiveLink3 folder inside the user's
        // local application data folder.
        services.AddSingleton(new FileStorageService(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LiveLink3")));

        services.AddSingleton<IDeviceDriverInstaller, DeviceDriverInstaller>();
        services.AddSingleton<DeviceDriverService>();
        services.AddScoped<DeviceDriverSetupService>();

        services.AddSingleton<IFolderOpenService, FolderOpenService>();
        services.AddSingleton<IFatalErrorPresenter, FatalErrorPresenter>();
        services.AddSingleton<IApplicationExit, ApplicationExitHandler>();

        // A null BuildConfiguration.FakeUpdate selects Velopack.
        return services.AddUpdateServices(BuildConfiguration.FakeUpdate);
    }

    // The one place that picks the update service: the fake drill when a developer build scripts
    // one, else Velopack.
    internal static IServiceCollection AddUpdateServices(this IServiceCollection services, FakeUpdateScript? fakeUpdate)
    {
        if (fakeUpdate is not null)
        {
            // The script is registered itself, so FakeUpdateService can receive it through its
            // constructor.
            services.AddSingleton(fakeUpdate);
            AddUpdateService<FakeUpdateService>(services);
        }
        else
        {
            AddUpdateService<VelopackUpdateService>(services);
        }

        return services;
    }

    private static void AddUpdateService<TService>(IServiceCollection services)
        where TService : class, IAppUpdateService, IUpdateStatusService
    {
        services.AddSingleton<TService>();
        // The factories resolve the concrete singleton, so both interfaces share one instance and
        // its state. Registering each interface against TService directly would create separate
        // objects.
        services.AddSingleton<IAppUpdateService>(sp => sp.GetRequiredService<TService>());
        services.AddSingleton<IUpdateStatusService>(sp => sp.GetRequiredService<TService>());
    }
}
