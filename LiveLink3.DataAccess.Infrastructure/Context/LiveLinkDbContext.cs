using LiveLink3.DataAccess.Domain.Entities;
using Microsoft.EntityFrameworkCore;

namespace LiveLink3.DataAccess.Infrastructure.Context;

/// <summary>
/// The context of the shipped reference database. Its tables carry the entity names, which the
/// user-data store's copies of them mirror.
/// </summary>
public class LiveLinkDbContext(DbContextOptions<LiveLinkDbContext> options) : DbContext(options)
{
    public virtual DbSet<Parameter> Parameters { get; set; }
    public virtual DbSet<ParameterLookup> ParameterLookups { get; set; }
    public virtual DbSet<CalcParameter> CalcParameters { get; set; }
    public virtual DbSet<ParameterName> ParameterNames { get; set; }
    public virtual DbSet<DmrParameter> DmrParameters { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Parameter>().ToTable(nameof(Parameter));
        modelBuilder.Entity<ParameterLookup>().ToTable(nameof(ParameterLookup));
        modelBuilder.Entity<CalcParameter>().ToTable(nameof(CalcParameter));
        modelBuilder.Entity<ParameterName>().ToTable(nameof(ParameterName));
        modelBuilder.Entity<DmrParameter>().ToTable(nameof(DmrParameter));
    }
}
