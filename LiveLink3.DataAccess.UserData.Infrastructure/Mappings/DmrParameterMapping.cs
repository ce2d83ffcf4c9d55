/*
 * Maps DmrParameter to its table with a database-generated Id; every other column follows EF Core
 * conventions.
 */
using Microsoft.EntityFrameworkCore;
using LiveLink3.DataAccess.Domain.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LiveLink3.DataAccess.UserData.Infrastructure.Mappings;

public sealed class DmrParameterMapping : IEntityTypeConfiguration<DmrParameter>
{
    public void Configure(EntityTypeBuilder<DmrParameter> builder)
    {
        builder.ToTable("DmrParameter");
        builder.Property(e => e.Id).ValueGeneratedOnAdd();
    }
}
