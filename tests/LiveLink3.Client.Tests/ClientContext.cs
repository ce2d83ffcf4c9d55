using LiveLink3.Logic.Device.Interfaces;
using LiveLink3.Logic.FileStorage;
using LiveLink3.Logic.General.Development;
using Microsoft.Extensions.DependencyInjection;

// The client's tests share UpdateCommandService's once-a-session flag, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LiveLink3.Client.Tests;

/// <summary>
/// The client as its registration builds it, with the fake update drill that a developer build
/// selects, its file storage in a folder of its own and, where given, a stand-in for Windows Installer.
/// </summary>
public sealed class ClientContext : BunitContext
{
    public ClientContext(FakeUpdateOutcome outcome, IDeviceDriverInstaller? installer = null)
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        Services.AddLiveLinkClient();
        Services.AddUpdateServices(new FakeUpdateScript(outcome, "9.9.9"));
        Services.AddSingleton(new FileStorageService(StorageRoot));
        if (installer is not null)
        {
            Services.AddSingleton(installer);
        }
    }

    public string StorageRoot { get; } = Path.Combine(Path.GetTempPath(), "client-tests-" + Guid.NewGuid().ToString("N"));

    public FileStorageService Storage => Services.GetRequiredService<FileStorageService>();

    public static void NewSession() =>
        typeof(UpdateCommandService).GetField("isNotificationShownThisSession", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!
            .SetValue(null, false);

    public IRenderedComponent<Main> RenderApp() => Render<Main>();

    public static void Click(IRenderedComponent<Main> app, string label) =>
        app.FindAll("button").First(b => b.TextContent.Trim().Equals(label, StringComparison.OrdinalIgnoreCase)).Click();

    public static void WaitFor(IRenderedComponent<Main> app, string text, bool present = true) =>
        app.WaitForAssertion(() => Assert.Equal(present, app.Markup.Contains(text)), TimeSpan.FromSeconds(10));
}
