using LiveLink3.DataAccess.Infrastructure.Context;
using LiveLink3.DataAccess.UserData.Infrastructure;
using LiveLink3.DataAccess.UserData.Infrastructure.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace LiveLink3.DataAccess.UserData.Tests;

/// <summary>
/// The store registered as its caller registers it, in a folder of its own under a temporary
/// ApplicationData, with an empty reference database beside it.
/// </summary>
public sealed class UserDataStore : IDisposable
{
    private static readonly string Root = Path.Combine(Path.GetTempPath(), "userdata-tests-" + Environment.ProcessId);

    static UserDataStore()
    {
        // ApplicationData on Linux is $XDG_CONFIG_HOME.
        Directory.CreateDirectory(Root);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Root);
    }

    private readonly ServiceProvider provider;

    public UserDataStore()
    {
        AppFolder = "app-" + Guid.NewGuid().ToString("N");
        var referencePath = Path.Combine(Root, AppFolder + ".reference.db");
        provider = new ServiceCollection()
            .AddSingleton(new UserDataOptions(AppFolder))
            .AddUserDataDatabase()
            .AddUserDataServices()
            .AddUserDataRepositories()
            .AddDbContext<LiveLinkDbContext>(o => o.UseSqlite($"Data Source={referencePath};Pooling=False"))
            .BuildServiceProvider();
    }

    public string AppFolder { get; }

    public string DatabasePath => Path.Combine(Root, AppFolder, "UserData", "LiveLink3.user.db");

    public IServiceScope Scope() => provider.CreateScope();

    public void Dispose() => provider.Dispose();
}
