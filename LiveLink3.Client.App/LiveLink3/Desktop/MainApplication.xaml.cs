/*
 * Hosts the MAUI app on Windows; AppBootstrap builds the app that WinUI then runs.
 */
using Microsoft.Maui;
using Microsoft.Maui.Hosting;

namespace LiveLink3.Desktop;

public sealed partial class MainApplication : MauiWinUIApplication
{
    public MainApplication()
    {
        // Loads the XAML half of this partial class before MAUI starts.
        InitializeComponent();
    }

    protected override MauiApp CreateMauiApp() => AppBootstrap.CreateMauiApp();
}
