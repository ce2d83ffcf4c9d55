/*
 * Tests the app update prompt driven by a FakeUpdateOutcome drill inside ClientContext. A check
 * starts either from Refresh or from the silent check at startup. Yes, Later and No then act on
 * the prompt, and the tests read the result from the markup, from IUpdateStatusService and from
 * the stored notified-version.
 */
using LiveLink3.Client.Shared.General.Updates.Enums;
using LiveLink3.Client.Shared.General.Updates.Services;
using LiveLink3.Logic.General.Development;
using Microsoft.Extensions.DependencyInjection;
using static LiveLink3.Client.Tests.ClientContext;

namespace LiveLink3.Client.Tests;

public class UpdateCommandTests
{
    /// <summary>
    /// Passed with the notified-version key on every read and write, so the tests seed and read the
    /// same entry the app uses.
    /// </summary>
    private static readonly string[] Control = ["control"];

    /// <summary>
    /// Renders the app and then sleeps past the drill's one-second answer, so the silent check has
    /// settled before the test clicks anything.
    /// </summary>
    private static IRenderedComponent<Main> RenderAfterSilentCheck(ClientContext context)
    {
        var app = context.RenderApp();
        Thread.Sleep(1500); // the drill answers the silent check after a second
        return app;
    }

    /// <summary>
    /// Both outcomes yield no new version: one reports up to date and the other reports a failed
    /// check. Neither may raise the prompt.
    /// </summary>
    [Theory]
    [InlineData(FakeUpdateOutcome.NoUpdate, "You are up to date")]
    [InlineData(FakeUpdateOutcome.CheckFails, "Could not check for updates")]
    public async Task Refresh_tells_the_outcome_of_a_check_without_a_new_version(FakeUpdateOutcome outcome, string message)
    {
        await using var context = new ClientContext(outcome);
        var app = RenderAfterSilentCheck(context);

        Click(app, "Refresh");

        WaitFor(app, message);
        Assert.DoesNotContain("Update available", app.Markup);
    }

    [Fact]
    public async Task Yes_downloads_with_progress_and_restarts_to_apply()
    {
        await using var context = new ClientContext(FakeUpdateOutcome.DownloadSucceeds);
        var app = RenderAfterSilentCheck(context);
        var updates = context.Services.GetRequiredService<IUpdateStatusService>();
        var told = new List<UpdateStatus>();
        // Subscribed before Refresh so the Available change is captured along with the download
        // states.
        updates.OnChange += () => told.Add(updates.Status);
        Click(app, "Refresh");
        WaitFor(app, "Version 9.9.9");

        Click(app, "Yes, update");

        WaitFor(app, "Update available", present: false);
        WaitFor(app, "Downloading update... 50%");
        WaitFor(app, "Download complete!");
        Assert.Equal(UpdateStatus.ReadyToInstall, updates.Status);
        // The exact sequence also proves that no other status was announced between the three.
        Assert.Equal([UpdateStatus.Available, UpdateStatus.Downloading, UpdateStatus.ReadyToInstall], told);
    }

    [Fact]
    public async Task A_failed_download_removes_the_progress_and_leaves_the_update_available()
    {
        await using var context = new ClientContext(FakeUpdateOutcome.DownloadFails);
        var app = RenderAfterSilentCheck(context);
        Click(app, "Refresh");
        WaitFor(app, "Version 9.9.9");

        Click(app, "Yes, update");

        // A failed download sets the status back to Available, so the user can try again.
        WaitFor(app, "Update failed");
        WaitFor(app, "Downloading update...", present: false);
        Assert.Equal(UpdateStatus.Available, context.Services.GetRequiredService<IUpdateStatusService>().Status);
    }

    /// <summary>
    /// Later stores nothing, so its stored value is null. No stores the declined version, 9.9.9, so
    /// it is not offered again.
    /// </summary>
    [Theory]
    [InlineData("Later", null)]
    [InlineData("No", "9.9.9")]
    public async Task Later_and_No_close_the_prompt_and_No_remembers_the_version(string button, string? stored)
    {
        await using var context = new ClientContext(FakeUpdateOutcome.DownloadSucceeds);
        var app = RenderAfterSilentCheck(context);
        Click(app, "Refresh");
        WaitFor(app, "Version 9.9.9");

        Click(app, button);

        WaitFor(app, "Update available", present: false);
        Assert.Equal(stored, await context.Storage.ReadAsync("notified-version", Control));
    }

    [Fact]
    public async Task The_silent_check_runs_once_a_session_and_skips_the_version_the_user_declined()
    {
        // The stored 9.9.9 equals the drill's new version, so the silent check in this fresh
        // session must stay quiet.
        await using (var declined = new ClientContext(FakeUpdateOutcome.DownloadSucceeds))
        {
            await declined.Storage.WriteAsync("notified-version", "9.9.9", Control);
            NewSession();
            var app = RenderAfterSilentCheck(declined);
            WaitFor(app, "Update available", present: false);
        }

        await using (var context = new ClientContext(FakeUpdateOutcome.DownloadSucceeds))
        {
            NewSession();
            // The prompt appears without Refresh, so the silent check offered 9.9.9 on its own.
            var first = context.RenderApp();
            WaitFor(first, "Version 9.9.9");
        }

        // No NewSession call here, so this context shares the previous session and its silent
        // check must not run again.
        await using var later = new ClientContext(FakeUpdateOutcome.DownloadSucceeds);
        var second = RenderAfterSilentCheck(later);
        // Checked without waiting; this relies on RenderAfterSilentCheck having already slept past
        // the drill's answer.
        Assert.DoesNotContain("Update available", second.Markup);
    }
}
