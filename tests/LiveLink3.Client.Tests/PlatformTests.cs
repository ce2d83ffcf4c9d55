/*
 * Checks the update service and helpers as they behave in a test process that Velopack did not
 * install. These cover the unsupported VelopackUpdateService and the card it produces through the
 * real service registration. They also cover the mapping from Velopack app ids to ring labels and
 * StreamedFileWriter replacing a file with what its callback writes.
 */
using System.Text;
using Microsoft.Extensions.Logging.Abstractions;
using static LiveLink3.Client.Tests.ClientContext;

namespace LiveLink3.Client.Tests;

public class PlatformTests
{
    [Fact]
    public async Task Velopack_updates_are_unsupported_on_a_build_Velopack_did_not_install()
    {
        // The test host was not installed by Velopack, so the service is unsupported, shows the
        // assembly version, labels the ring Development, and its update check returns null.
        var service = new VelopackUpdateService(NullLogger<VelopackUpdateService>.Instance);

        Assert.False(service.IsSupported);
        Assert.Equal(BuildConfiguration.GetAssemblyVersion(), service.DisplayVersion);
        Assert.Equal("Development", service.RingLabel);
        Assert.Null(await service.CheckForUpdateAsync());

        // The card through the registration, which picks Velopack when no drill is scripted.
        await using var context = new BunitContext();
        // In Loose mode bUnit answers unplanned JavaScript calls with default values instead of
        // throwing.
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        context.Services.AddLiveLinkClient();
        var app = context.Render<Main>();
        Assert.Contains($"App version {BuildConfiguration.GetAssemblyVersion()} (Development)", app.Markup);
        // The test asserts that Refresh renders disabled when the update service is unsupported.
        Assert.True(app.FindAll("button").First(b => b.TextContent.Contains("Refresh")).HasAttribute("disabled"));
    }

    /// <summary>
    /// A null id is Development, LiveLink3 is Production and LiveLink3-Beta is Beta. Only the
    /// Production row counts as the production ring.
    /// </summary>
    [Theory]
    [InlineData(null, "Development", false)]
    [InlineData("LiveLink3", "Production", true)]
    [InlineData("LiveLink3-Beta", "Beta", false)]
    public void Ring_labels_come_from_the_Velopack_app_id(string? appId, string label, bool production)
    {
        Assert.Equal(label, BuildConfiguration.GetRingLabel(appId));
        Assert.Equal(production, BuildConfiguration.IsProductionRing(appId));
    }

    [Fact]
    public async Task StreamedFileWriter_writes_what_the_writer_puts_in_the_stream()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
        // Longer existing content ensures the write replaces the whole file; leftover tail bytes
        // would make the equality below fail.
        File.WriteAllText(path, "older and longer content");

        await StreamedFileWriter.WriteAsync(path, (stream, token) => stream.WriteAsync(Encoding.UTF8.GetBytes("a,b\n1,2\n"), token).AsTask(),
            NullLogger.Instance, CancellationToken.None);

        Assert.Equal("a,b\n1,2\n", File.ReadAllText(path));
        // An exception thrown by the writer callback must reach the caller as the same exception
        // type.
        await Assert.ThrowsAsync<IOException>(() => StreamedFileWriter.WriteAsync(path, (_, _) => throw new IOException("disk full"),
            NullLogger.Instance, CancellationToken.None));
    }
}
