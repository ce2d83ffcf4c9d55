using Microsoft.Maui;
using Microsoft.Maui.Hosting;

public sealed partial class MainApplication : MauiWinUIApplication
{
    public MainApplication()
    {
        InitializeComponent();
    }

    protected override MauiApp CreateMauiApp() => AppBootstrap.CreateMauiApp();
}
