// The user-data store as its caller uses it: register the services and the reference database,
// initialize, then work with the default PID lists through the repositories.
using LiveLink3.DataAccess.Domain.Entities;
using LiveLink3.DataAccess.Infrastructure.Context;
using LiveLink3.DataAccess.UserData.Domain.Entities;
using LiveLink3.DataAccess.UserData.Domain.Interfaces;
using LiveLink3.DataAccess.UserData.Infrastructure.Context;
using LiveLink3.DataAccess.UserData.Infrastructure.Extensions;
using LiveLink3.DataAccess.UserData.Infrastructure.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

// The reference database is a temporary file that is deleted first, so each run starts from an
// empty file.
var referencePath = Path.Combine(Path.GetTempPath(), "LiveLink3.reference-example.db");
File.Delete(referencePath);

// The user-data registrations come from the extension methods, while the reference context is
// registered here and pointed at the temporary file.
var services = new ServiceCollection()
    .AddUserDataDatabase()
    .AddUserDataServices()
    .AddUserDataRepositories()
    .AddDbContext<LiveLinkDbContext>(options => options.UseSqlite($"Data Source={referencePath}"));
await using var provider = services.BuildServiceProvider();
// Contexts are resolved from a scope because AddDbContext registers them as scoped by default.
using var scope = provider.CreateScope();
var sp = scope.ServiceProvider;

// A small reference database with a few parameter rows.
var reference = sp.GetRequiredService<LiveLinkDbContext>();
// EnsureCreatedAsync builds the reference schema straight from the model, without migrations.
// Lookup 2803 added below reappears as a member's ParameterLookupId later on.
await reference.Database.EnsureCreatedAsync();
reference.Parameters.AddRange(new Parameter { Id = 120 }, new Parameter { Id = 121 });
reference.ParameterLookups.Add(new ParameterLookup { Id = 2803, ParameterId = 120, Name = "load" });
reference.ParameterNames.Add(new ParameterName { Id = 4500, Name = "Engine load", Name16 = "Engine load", Name8 = "Load" });
await reference.SaveChangesAsync();

// Initialization runs after the reference rows are saved, and the printed DataSource shows where
// the user-data database file lies.
await sp.GetRequiredService<UserDataInitializationService>().InitializeAsync();
var userData = sp.GetRequiredService<UserDataDbContext>();
Console.WriteLine($"User data: {userData.Database.GetDbConnection().DataSource}");

var lists = sp.GetRequiredService<IUserDataRepository<DefaultPidList>>();
var members = sp.GetRequiredService<IUserDataRepository<DefaultPidListMember>>();
// The handler prints the name of each changed type that the notifier reports.
sp.GetRequiredService<UserDataChangeNotifier>().Changed += type => Console.WriteLine($"  changed: {type.Name}");

Console.WriteLine("Shipped default lists:");
foreach (var list in await lists.GetAll(l => l.IsShipped))
{
    // Members are counted with a separate query for each list.
    var count = (await members.GetAll(m => m.DefaultPidListId == list.Id)).Count;
    Console.WriteLine($"  {list.Id,3} {list.Name,-22} {count} members");
}

// A user's list for a strategy, made anew on every run.
await lists.DeleteWhere(l => l.Name == "My strategy list");
// Deleting by name just before this keeps repeated runs from piling up copies. Add returns the
// list whose Id the members below take.
var mine = await lists.Add(new DefaultPidList { Kind = DefaultPidListKind.Strategy, Strategy = "EXAMPLE", Name = "My strategy list" });
await members.AddRange([
    new DefaultPidListMember { DefaultPidListId = mine.Id, ParameterLookupId = 2772, UnitId = 29, Name = "rpm" },
    new DefaultPidListMember { DefaultPidListId = mine.Id, ParameterLookupId = 2803, UnitId = 98, Name = "load" },
]);
// The two members just added match the filter and are replaced by the single coolant entry. The
// returned count is printed as the number replaced.
var removed = await members.ReplaceWhereAsync(m => m.DefaultPidListId == mine.Id, [
    new DefaultPidListMember { DefaultPidListId = mine.Id, ParameterLookupId = 547, UnitId = 10, Name = "engine coolant temp F" },
]);
var kept = await members.GetAll(m => m.DefaultPidListId == mine.Id);
Console.WriteLine($"{mine.Name} (id {mine.Id}): replaced {removed} members with {string.Join(", ", kept.Select(m => m.Name))}");

// Both maxima come from static helpers that take a context directly rather than a service from the
// provider.
Console.WriteLine($"Max reference id: {await UserDataInitializationService.GetMaxReferenceIdAsync(reference)}");
Console.WriteLine($"Max seeded unit data id: {await UserDataInitializationService.GetMaxSeededUnitDataIdAsync(userData)}");
