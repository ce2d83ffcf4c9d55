/*
 * Tests constraints the migrated SQLite schema enforces on default PID lists and verified
 * parameters. Rows are inserted with raw SQL, so only the database decides whether they are
 * accepted. AssertRejectedAsync expects a SqliteException whose message names the constraint or
 * the unique column.
 */
using LiveLink3.DataAccess.UserData.Infrastructure.Context;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace LiveLink3.DataAccess.UserData.Tests;

public sealed class SchemaRuleTests : IAsyncLifetime
{
    private readonly UserDataStore store = new();
    private IServiceScope scope = default!;
    private UserDataDbContext context = default!;

    public async Task InitializeAsync()
    {
        scope = store.Scope();
        context = scope.ServiceProvider.GetRequiredService<UserDataDbContext>();
        await context.Database.MigrateAsync();
    }

    public Task DisposeAsync()
    {
        scope.Dispose();
        store.Dispose();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Kind 0 is a manufacturer list and kind 1 a strategy list. The interpolated values are sent
    /// as SQL parameters, and nulls go in as NULL.
    /// </summary>
    private Task<int> InsertListAsync(int kind, int? manufacturer, string? strategy, int shipped, string name, int selected) =>
        context.Database.ExecuteSqlAsync($"""
            INSERT INTO "DefaultPidList" ("Kind","ManufacturerId","Strategy","IsShipped","Name","IsSelected")
            VALUES ({kind}, {manufacturer}, {strategy}, {shipped}, {name}, {selected})
            """);

    private static async Task AssertRejectedAsync(string constraint, Func<Task> insert)
    {
        var error = await Assert.ThrowsAsync<SqliteException>(insert);
        Assert.Contains(constraint, error.Message);
    }

    [Fact]
    public async Task DefaultPidList_kind_check_ties_kind_to_its_columns()
    {
        // Valid rows of both kinds, so the rejections below come from the rule each breaks.
        await InsertListAsync(0, 5, null, 0, "Manufacturer list", 0);
        await InsertListAsync(1, null, "S", 0, "Strategy list", 0);

        // In order, the rejected rows are: a manufacturer list without a manufacturer, a strategy
        // list that also has a manufacturer, a shipped strategy list, and an unknown kind 2.
        await AssertRejectedAsync("CK_DefaultPidList_Kind", () => InsertListAsync(0, null, null, 0, "No manufacturer", 0));
        await AssertRejectedAsync("CK_DefaultPidList_Kind", () => InsertListAsync(1, 5, "S", 0, "Both", 0));
        await AssertRejectedAsync("CK_DefaultPidList_Kind", () => InsertListAsync(1, null, "S", 1, "Shipped strategy", 0));
        await AssertRejectedAsync("CK_DefaultPidList_Kind", () => InsertListAsync(2, 5, null, 0, "Unknown kind", 0));
    }

    [Fact]
    public async Task One_list_is_selected_per_manufacturer_and_per_strategy_and_names_are_unique_ignoring_case()
    {
        await InsertListAsync(0, 5, null, 0, "M a", 1);
        await InsertListAsync(0, 5, null, 0, "M b", 0);
        await InsertListAsync(1, null, "Strat", 0, "S a", 1);
        await InsertListAsync(1, null, "Strat", 0, "S b", 0);

        // A second selected list for manufacturer 5 is rejected, while unselected lists are
        // allowed.
        await AssertRejectedAsync("DefaultPidList.ManufacturerId", () => InsertListAsync(0, 5, null, 0, "M c", 1));
        // STRAT clashes with Strat, so selection per strategy ignores case.
        await AssertRejectedAsync("DefaultPidList.Strategy", () => InsertListAsync(1, null, "STRAT", 0, "S c", 1));
        // M A, written in different case, clashes with M a even under another manufacturer, so
        // names are unique across all lists.
        await AssertRejectedAsync("DefaultPidList.Name", () => InsertListAsync(0, 6, null, 0, "m A", 0));
        // Clashes with the shipped 11+ Ecoboost list that migration inserted.
        await AssertRejectedAsync("DefaultPidList.Name", () => InsertListAsync(0, 6, null, 0, "11+ ECOBOOST", 0));
    }

    [Fact]
    public async Task Members_are_deleted_with_their_list()
    {
        // Shipped list 3 has 34 members, and deleting it removes them all while list 1 keeps its
        // 33.
        var list = 3;
        await context.Database.ExecuteSqlAsync($"""DELETE FROM "DefaultPidList" WHERE "Id" = {list}""");

        Assert.Equal(0, await context.DefaultPidListMembers.CountAsync(m => m.DefaultPidListId == 3));
        Assert.Equal(33, await context.DefaultPidListMembers.CountAsync(m => m.DefaultPidListId == 1));
    }

    [Fact]
    public async Task VerifiedParameter_is_unique_per_lookup_strategy_and_processor()
    {
        Task<int> Verify(int lookup, string strategy, int processor, int family) => context.Database.ExecuteSqlAsync($"""
            INSERT INTO "VerifiedParameter" ("ParameterLookupId","Strategy","ProcessorType","DeviceFamily")
            VALUES ({lookup}, {strategy}, {processor}, {family})
            """);

        await Verify(10, "S", 1, 0);
        await Verify(10, "S", 2, 0);
        // Lowercase s is accepted next to S, so this uniqueness compares strategy with case.
        await Verify(10, "s", 1, 0);

        // Only the device family differs from the first row, and the row is rejected, so the
        // uniqueness does not include the family.
        await AssertRejectedAsync("VerifiedParameter.ParameterLookupId", () => Verify(10, "S", 1, 3));
    }
}
