using LiveLink3.Client.Shared.General.FilePicker.Services;
using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.Hosting;
using Velopack;

// The Windows start that MainApplication runs.
public static class AppBootstrap
{
    public static MauiApp CreateMauiApp()
    {
        // Velopack's install, update and uninstall hooks; it must run before any UpdateManager is made.
        VelopackApp.Build().Run();

        var builder = MauiApp.CreateBuilder();
        builder.UseMauiApp<App>();
        builder.Services.AddMauiBlazorWebView();
        builder.Services.AddLiveLinkClient();
        builder.Services.AddSingleton<IFilePickerService, FilePickerService>();
        return builder.Build();
    }
}
