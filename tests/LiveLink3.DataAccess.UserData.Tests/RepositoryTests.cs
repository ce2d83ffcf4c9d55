/*
 * Tests the generic user-data repositories against a freshly migrated store. xUnit creates the
 * class anew for each test, and InitializeAsync gives it a new store and scope. It also records
 * the entity type of each change notification in the changes list. The tests cover registration
 * for every entity, the CRUD calls, and ReplaceWhereAsync batching and rollback.
 */
using LiveLink3.DataAccess.Domain.Entities;
using LiveLink3.DataAccess.UserData.Domain.Entities;
using LiveLink3.DataAccess.UserData.Domain.Interfaces;
using LiveLink3.DataAccess.UserData.Infrastructure.Context;
using LiveLink3.DataAccess.UserData.Infrastructure.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace LiveLink3.DataAccess.UserData.Tests;

public sealed class RepositoryTests : IAsyncLifetime
{
    private readonly UserDataStore store = new();
    /// <summary>
    /// Holds the entity type of each notification raised during the test, in order.
    /// </summary>
    private readonly List<Type> changes = [];
    private IServiceScope scope = default!;

    private IUserDataRepository<T> Repository<T>() where T : class, LiveLink3.DataAccess.Domain.Interfaces.IEntity =>
        scope.ServiceProvider.GetRequiredService<IUserDataRepository<T>>();

    public async Task InitializeAsync()
    {
        scope = store.Scope();
        await scope.ServiceProvider.GetRequiredService<UserDataDbContext>().Database.MigrateAsync();
        // Subscribed after migrating, so the list holds only notifications from the test's own
        // calls.
        scope.ServiceProvider.GetRequiredService<UserDataChangeNotifier>().Changed += changes.Add;
    }

    public Task DisposeAsync()
    {
        // The scope is disposed before the provider that created it.
        scope.Dispose();
        store.Dispose();
        return Task.CompletedTask;
    }

    [Fact]
    public void Every_mapped_entity_has_a_repository()
    {
        var model = scope.ServiceProvider.GetRequiredService<UserDataDbContext>().Model;
        // Each of the 13 mapped types must resolve a closed IUserDataRepository.
        Assert.Equal(13, model.GetEntityTypes().Count());
        foreach (var entityType in model.GetEntityTypes())
        {
            Assert.NotNull(scope.ServiceProvider.GetService(typeof(IUserDataRepository<>).MakeGenericType(entityType.ClrType)));
        }
    }

    [Fact]
    public async Task Crud_operations_change_the_store_and_notify_with_the_entity_type()
    {
        var presets = Repository<AnalogSensorPreset>();

        var added = await presets.Add(new AnalogSensorPreset { Name = "Bosch LSU", Multiplier = 3, Offset = 7 });
        // The first preset a user adds gets id 100.
        Assert.Equal(100, added.Id);
        Assert.Equal("Bosch LSU", (await presets.GetById(added.Id))!.Name);

        added.Multiplier = 4;
        await presets.Update(added);
        // The lowercase name still finds the preset, so this comparison ignores case. There are 16
        // presets: the 15 seeded plus the one added.
        Assert.Equal(4, (await presets.GetAll(p => p.Name == "bosch lsu")).Single().Multiplier);
        Assert.Equal(16, (await presets.GetAll()).Count);

        Assert.True(await presets.Delete(added.Id));
        // Deleting an id that is already gone returns false instead of throwing.
        Assert.False(await presets.Delete(added.Id));
        Assert.Null(await presets.GetById(added.Id));

        await presets.AddRange([]);
        await presets.AddRange([new AnalogSensorPreset { Name = "A" }, new AnalogSensorPreset { Name = "B" }]);
        Assert.Equal(2, await presets.DeleteWhere(p => p.Name == "A" || p.Name == "B"));
        Assert.Equal(0, await presets.DeleteWhere(p => p.Name == "A"));

        // The eight write calls raise only five notifications, so three of them notify nothing.
        Assert.Equal(5, changes.Count);
        Assert.All(changes, type => Assert.Equal(typeof(AnalogSensorPreset), type));
    }

    [Fact]
    public async Task ReplaceWhereAsync_swaps_matching_rows_in_batches_and_notifies()
    {
        var lists = Repository<DefaultPidList>();
        var members = Repository<DefaultPidListMember>();
        var list = await lists.Add(new DefaultPidList { Kind = DefaultPidListKind.Strategy, Strategy = "S1", Name = "Mine" });
        // The first list created by a user gets id 1,000,000,000.
        Assert.Equal(1_000_000_000, list.Id);
        changes.Clear();

        // Four columns a row: 600 rows take 2,400 parameters, so three batches.
        var rows = Enumerable.Range(1, 600)
            .Select(i => new DefaultPidListMember { DefaultPidListId = list.Id, ParameterLookupId = i, UnitId = i % 2 == 0 ? null : 6, Name = "m" + i })
            .ToList();
        // There are no members yet, so nothing is deleted and the count is 0. The second call
        // deletes lookups 1 and 2 and adds one row, leaving 600 − 2 + 1 = 599.
        Assert.Equal(0, await members.ReplaceWhereAsync(m => m.DefaultPidListId == list.Id, rows));
        Assert.Equal(2, await members.ReplaceWhereAsync(m => m.DefaultPidListId == list.Id && m.ParameterLookupId <= 2,
            [new DefaultPidListMember { DefaultPidListId = list.Id, ParameterLookupId = 9000, Name = "new" }]));

        var stored = await members.GetAll(m => m.DefaultPidListId == list.Id);
        Assert.Equal(599, stored.Count);
        // Even lookup ids were given a null unit and odd ones unit 6.
        Assert.Null(stored.Single(m => m.ParameterLookupId == 4).UnitId);
        Assert.Equal(6, stored.Single(m => m.ParameterLookupId == 3).UnitId);
        // One notification for each ReplaceWhereAsync call, not one for each batch.
        Assert.Equal([typeof(DefaultPidListMember), typeof(DefaultPidListMember)], changes);

        // Rows of every column kind go through the raw insert: enum, bool, nullable text.
        await lists.ReplaceWhereAsync(l => l.Id == list.Id,
            [new DefaultPidList { Kind = DefaultPidListKind.Manufacturer, ManufacturerId = 4, Name = "Mine again", IsSelected = true }]);
        var replaced = (await lists.GetAll(l => !l.IsShipped)).Single();
        Assert.Equal((DefaultPidListKind.Manufacturer, 4, true), (replaced.Kind, replaced.ManufacturerId, replaced.IsSelected));
        // Replacing the list deletes the old row and its members go with it. The new list gets a
        // new id, so none of its members remain.
        Assert.Empty(await members.GetAll(m => m.DefaultPidListId == list.Id));
    }

    [Fact]
    public async Task ReplaceWhereAsync_rolls_back_when_an_insert_fails()
    {
        var units = Repository<Unit>();
        changes.Clear();

        // Unit 2 exists, so the second row breaks the primary key after the delete ran.
        await Assert.ThrowsAsync<Microsoft.Data.Sqlite.SqliteException>(() => units.ReplaceWhereAsync(u => u.Id == 6,
            [new Unit { Id = 500, Name = "x", UnitCategoryId = 1 }, new Unit { Id = 2, Name = "dup", UnitCategoryId = 1 }]));

        Assert.NotNull(await units.GetById(6));
        Assert.Null(await units.GetById(500));
        Assert.Empty(changes);
    }
}
