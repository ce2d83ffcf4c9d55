using Microsoft.AspNetCore.Components.WebView.Maui;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

// The MAUI app: one window whose page is a BlazorWebView on the root component, Main.
public sealed class App : Application
{
    protected override Window CreateWindow(IActivationState? activationState) =>
        new(new ContentPage
        {
            Content = new BlazorWebView
            {
                HostPage = "wwwroot/index.html",
                RootComponents = { new RootComponent { Selector = "#app", ComponentType = typeof(Main) } },
            },
        });
}
