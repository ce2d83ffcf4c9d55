/*
 * Registers the UserData SQLite store with dependency injection through three separate calls: one
 * for the context, one for the change notifier and initialization service, and one that adds a
 * repository for each mapped entity type. The database path comes from a UserDataOptions
 * singleton, so registering your own UserDataOptions before calling AddUserDataDatabase changes
 * the folder.
 */
using LiveLink3.DataAccess.UserData.Domain.Interfaces;
using LiveLink3.DataAccess.UserData.Infrastructure.Context;
using LiveLink3.DataAccess.UserData.Infrastructure.Repositories;
using LiveLink3.DataAccess.UserData.Infrastructure.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace LiveLink3.DataAccess.UserData.Infrastructure.Extensions;

public static class UserDataServiceCollectionExtensions
{
    /// <summary>
    /// Registers the UserData database context and options.
    /// </summary>
    public static IServiceCollection AddUserDataDatabase(
        this IServiceCollection services)
    {
        // Skipped when a UserDataOptions is already registered, so an earlier registration wins
        // over this default.
        services.TryAddSingleton(new UserDataOptions("ADVXLogger"));
        // Because the options are scoped, this lambda runs for each scope that resolves a context,
        // which repeats the folder check and the path build every time.
        services.AddDbContext<UserDataDbContext>(
            (sp, options) =>
            {
                var userDataOptions = sp.GetRequiredService<UserDataOptions>();
                
                var appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                var userDataFolder = Path.Combine(appDataPath, userDataOptions.AppFolderName, UserDataConstants.UserDataFolderName);
                // SQLite creates the database file but not missing folders, so the folder must
                // exist first; this call does nothing if it already exists.
                Directory.CreateDirectory(userDataFolder);
                
                // With the default options this gives ADVXLogger/UserData/LiveLink3.user.db under
                // the user's application-data folder.
                var dbPath = Path.Combine(userDataFolder, UserDataConstants.DatabaseFileName);
                
                options.UseSqlite($"Data Source={dbPath}", sqliteOptions =>
                {
                    // Seconds a command may run before it times out.
                    sqliteOptions.CommandTimeout(30);
                });
            },
            ServiceLifetime.Scoped,
            ServiceLifetime.Scoped);

        return services;
    }

    /// <summary>
    /// Registers the change notifier and the initialization service for the UserData context.
    /// </summary>
    public static IServiceCollection AddUserDataServices(
        this IServiceCollection services)
    {
        services.AddSingleton<UserDataChangeNotifier>();
        services.AddScoped<UserDataInitializationService>();

        return services;
    }

    /// <summary>
    /// Dynamically scans the assembly containing <see cref="UserDataDbContext"/> 
    /// to find all entity configurations, and registers the corresponding 
    /// <see cref="IUserDataRepository{TEntity}"/> automatically.
    /// </summary>
    public static IServiceCollection AddUserDataRepositories(
        this IServiceCollection services)
    {
        // Collects T from every IEntityTypeConfiguration<T> implemented by a concrete class in
        // this assembly. Distinct stops an entity configured twice from being registered twice,
        // and an entity without a configuration class gets no repository here.
        var types = typeof(UserDataDbContext).Assembly.GetTypes()
            .Where(t => t != null && t.IsClass && !t.IsAbstract)
            .SelectMany(t => t.GetInterfaces())
            .Where(i => 
                i.IsGenericType && 
                i.GetGenericTypeDefinition() == typeof(IEntityTypeConfiguration<>))
            .Select(i => i.GetGenericArguments()[0])
            .Distinct();

        foreach (var entityType in types)
        {
            var iRepoType = typeof(IUserDataRepository<>).MakeGenericType(entityType);
            var implRepoType = typeof(UserDataRepository<>).MakeGenericType(entityType);

            // This uses AddScoped, not TryAdd, so calling the method twice registers each
            // repository twice.
            services.AddScoped(iRepoType, implRepoType);
        }

        return services;
    }
}
