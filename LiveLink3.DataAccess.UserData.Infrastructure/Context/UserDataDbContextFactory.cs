using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;

namespace LiveLink3.DataAccess.UserData.Infrastructure.Context;

/// <summary>
/// Used exclusively by EF Core design-time tools (dotnet ef migrations, etc).
/// Uses a dummy connection string so no real app data directory is needed.
/// </summary>
public class UserDataDbContextFactory : IDesignTimeDbContextFactory<UserDataDbContext>
{
    public UserDataDbContext CreateDbContext(string[] args)
    {
        var optionsBuilder = new DbContextOptionsBuilder<UserDataDbContext>();
        optionsBuilder.UseSqlite("Data Source=design-time.user.db");

        return new UserDataDbContext(optionsBuilder.Options);
    }
}
