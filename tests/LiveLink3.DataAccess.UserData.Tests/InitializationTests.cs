/*
 * Tests how the user-data database is created, seeded and migrated, each test using a fresh
 * UserDataStore with its own files. They count seeded rows and check that initializing a second
 * time changes nothing. They also check a migration that renames user lists whose names clash with
 * shipped ones, the two max-id queries, and that the design-time factory sees every migration.
 */
using LiveLink3.DataAccess.Domain.Entities;
using LiveLink3.DataAccess.Infrastructure.Context;
using LiveLink3.DataAccess.UserData.Infrastructure.Context;
using LiveLink3.DataAccess.UserData.Infrastructure.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.Extensions.DependencyInjection;

namespace LiveLink3.DataAccess.UserData.Tests;

public class InitializationTests
{
    /// <summary>
    /// Returns a map from table name to row count. SqlQueryRaw of a scalar type needs the column to
    /// be named Value, hence the alias.
    /// </summary>
    private static async Task<Dictionary<string, long>> CountRowsAsync(UserDataDbContext context, params string[] tables)
    {
        var counts = new Dictionary<string, long>();
        foreach (var table in tables)
        {
            counts[table] = await context.Database
                .SqlQueryRaw<long>($"SELECT COUNT(*) AS \"Value\" FROM \"{table}\"").SingleAsync();
        }
        return counts;
    }

    [Fact]
    public async Task InitializeAsync_on_a_new_database_creates_and_seeds_everything_once()
    {
        using var store = new UserDataStore();
        // The first scope is disposed before reading, so the counts come from a separate context.
        using (var scope = store.Scope())
        {
            await scope.ServiceProvider.GetRequiredService<UserDataInitializationService>().InitializeAsync();
        }

        Assert.True(File.Exists(store.DatabasePath));
        using var second = store.Scope();
        var context = second.ServiceProvider.GetRequiredService<UserDataDbContext>();
        string[] tables = ["AnalogSensorPreset", "CalcParameter", "DefaultPidList", "DefaultPidListMember",
            "DefaultPidListSupersedeMarker", "DmrParameter", "Parameter", "ParameterLookup", "ParameterName",
            "Unit", "UnitCategory", "UnitConversion", "VerifiedParameter", "__EFMigrationsHistory"];
        var before = await CountRowsAsync(context, tables);

        Assert.Equal(15, before["AnalogSensorPreset"]);
        Assert.Equal(24, before["UnitCategory"]);
        Assert.Equal(117, before["Unit"]);
        Assert.Equal(298, before["UnitConversion"]);
        var lists = await context.DefaultPidLists
            .Select(l => new { l.Id, l.IsShipped, Members = context.DefaultPidListMembers.Count(m => m.DefaultPidListId == l.Id) })
            .ToListAsync();
        // Only shipped lists are compared, as pairs of list id and member count.
        Assert.Equal([(1, 33), (2, 13), (3, 34), (11, 21), (12, 21)], lists.Where(l => l.IsShipped).Select(l => (l.Id, l.Members)));

        // Each conversion between two pressure units agrees with their own factors to pascals (unit 119).
        var conversions = await context.UnitConversions.AsNoTracking().ToListAsync();
        // Maps each unit to its multiplier into pascals. The check then expects base-to-target to
        // equal base-to-pascal divided by target-to-pascal. For example, factors of 1000 and
        // 6894.76 give about 0.1450, and the stored value may differ by up to 1%.
        var pascals = conversions.Where(c => c.TargetUnitId == 119).ToDictionary(c => c.BaseUnitId, c => c.Multiplier);
        Assert.All(conversions.Where(c => pascals.ContainsKey(c.BaseUnitId) && pascals.ContainsKey(c.TargetUnitId)),
            c => Assert.Equal(pascals[c.BaseUnitId] / pascals[c.TargetUnitId], c.Multiplier, 0.01 * c.Multiplier));

        // A second run must leave every count unchanged, including the migration history, so it
        // neither reseeds nor reapplies migrations.
        await second.ServiceProvider.GetRequiredService<UserDataInitializationService>().InitializeAsync();
        Assert.Equal(before, await CountRowsAsync(context, tables));
    }

    [Fact]
    public async Task A_users_list_holding_a_shipped_name_is_renamed_when_the_lists_ship()
    {
        using var store = new UserDataStore();
        using var scope = store.Scope();
        var context = scope.ServiceProvider.GetRequiredService<UserDataDbContext>();
        var migrator = context.GetService<IMigrator>();
        // Stops at the migration that creates the list tables, before any shipped list exists, so
        // user lists can take the names shipped later.
        await migrator.MigrateAsync("20260720000000_DefaultPidListTables");
        foreach (var (manufacturer, name) in new[] { (7, "11+ Ecoboost"), (8, "13-18 Cummins"), (9, "13-18 Cummins (User)") })
        {
            await context.Database.ExecuteSqlAsync($"""
                INSERT INTO "DefaultPidList" ("Kind","ManufacturerId","IsShipped","Name","IsSelected") VALUES (0, {manufacturer}, 0, {name}, 0)
                """);
        }

        // Applying the remaining migrations inserts the shipped Ford and Cummins lists.
        await migrator.MigrateAsync();

        var names = await context.DefaultPidLists.OrderBy(l => l.Id)
            .Select(l => new { l.ManufacturerId, l.IsShipped, l.Name }).ToListAsync();
        // The clashing name 11+ Ecoboost becomes 11+ Ecoboost (User). For 13-18 Cummins the name
        // 13-18 Cummins (User) is already taken, so it becomes 13-18 Cummins (User 2), and the
        // existing (User) list keeps its name.
        Assert.Contains(names, l => l.ManufacturerId == 7 && l.Name == "11+ Ecoboost (User)");
        Assert.Contains(names, l => l.ManufacturerId == 8 && l.Name == "13-18 Cummins (User 2)");
        Assert.Contains(names, l => l.ManufacturerId == 9 && l.Name == "13-18 Cummins (User)");
        Assert.Contains(names, l => l.IsShipped && l.Name == "11+ Ecoboost");
        Assert.Contains(names, l => l.IsShipped && l.Name == "13-18 Cummins");
    }

    [Fact]
    public async Task Max_ids_come_from_the_reference_and_the_seeded_unit_tables()
    {
        using var store = new UserDataStore();
        using var scope = store.Scope();
        var reference = scope.ServiceProvider.GetRequiredService<LiveLinkDbContext>();
        await reference.Database.EnsureCreatedAsync();
        // With all reference tables empty, the max id is 0.
        Assert.Equal(0, await UserDataInitializationService.GetMaxReferenceIdAsync(reference));

        reference.Parameters.Add(new Parameter { Id = 40 });
        reference.ParameterLookups.Add(new ParameterLookup { Id = 70, Name = "rpm" });
        reference.CalcParameters.Add(new CalcParameter { Id = 12 });
        reference.ParameterNames.Add(new ParameterName { Id = 9, Name = "a", Name16 = "a", Name8 = "a" });
        reference.DmrParameters.Add(new DmrParameter { Id = 900 });
        await reference.SaveChangesAsync();
        // The ids are spread over five tables and the result is 900, from DmrParameters, so the
        // max covers all of them.
        Assert.Equal(900, await UserDataInitializationService.GetMaxReferenceIdAsync(reference));

        await scope.ServiceProvider.GetRequiredService<UserDataInitializationService>().InitializeAsync();
        var userData = scope.ServiceProvider.GetRequiredService<UserDataDbContext>();
        // Taken from the user database's seeded unit tables after initialization.
        Assert.Equal(388, await UserDataInitializationService.GetMaxSeededUnitDataIdAsync(userData));
    }

    [Fact]
    public void Design_time_factory_sees_every_migration_and_no_pending_model_change()
    {
        using var context = new UserDataDbContextFactory().CreateDbContext([]);

        // The migrations are listed in the order they apply.
        Assert.Equal(
            ["20260716063754_UserDataBaseline", "20260720000000_DefaultPidListTables",
             "20260727000000_ShippedDefaultPidListsFordAndCummins", "20260728000000_UnitConversionTablesInUserData",
             "20260801000000_VerifiedParameterDeviceFamily"],
            context.Database.GetMigrations());
        // False means the model snapshot already matches the current model.
        Assert.False(context.Database.HasPendingModelChanges());
    }
}
