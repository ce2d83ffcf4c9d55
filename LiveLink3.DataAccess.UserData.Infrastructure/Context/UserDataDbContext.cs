using LiveLink3.DataAccess.Domain.Entities;
using LiveLink3.DataAccess.UserData.Domain.Entities;
using Microsoft.EntityFrameworkCore;

namespace LiveLink3.DataAccess.UserData.Infrastructure.Context;

/// <summary>
/// Represents a database context that provides access to the underlying data sets and manages Entity Framework
/// configuration for the application.
/// </summary>
/// <remarks>UserDataDbContext inherits from Microsoft.EntityFrameworkCore.DbContext and is responsible for
/// managing entity tracking, querying, and data persistence operations. It applies the mappings for the database
/// tables. This context is typically registered with dependency injection and
/// resolved per application scope to ensure proper unit of work semantics and lifecycle management.</remarks>
public class UserDataDbContext(DbContextOptions<UserDataDbContext> options) : DbContext(options)
{
    public virtual DbSet<Parameter> Parameters { get; set; }
    public virtual DbSet<ParameterLookup> ParameterLookups { get; set; }
    public virtual DbSet<CalcParameter> CalcParameters { get; set; }
    public virtual DbSet<ParameterName> ParameterNames { get; set; }
    public virtual DbSet<DmrParameter> DmrParameters { get; set; }
    public virtual DbSet<VerifiedParameter> VerifiedParameters { get; set; }
    public virtual DbSet<AnalogSensorPreset> AnalogSensorPresets { get; set; }
    public virtual DbSet<DefaultPidList> DefaultPidLists { get; set; }
    public virtual DbSet<DefaultPidListMember> DefaultPidListMembers { get; set; }
    public virtual DbSet<DefaultPidListSupersedeMarker> DefaultPidListSupersedeMarkers { get; set; }
    public virtual DbSet<Unit> Units { get; set; }
    public virtual DbSet<UnitCategory> UnitCategories { get; set; }
    public virtual DbSet<UnitConversion> UnitConversions { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Automatically applies any mapping classes implementing IEntityTypeConfiguration
        // in this specific assembly, without manually maintaining a central list.
        modelBuilder.ApplyConfigurationsFromAssembly(typeof(UserDataDbContext).Assembly);
    }
}
