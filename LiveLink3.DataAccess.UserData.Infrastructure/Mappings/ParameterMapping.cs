/*
 * Maps Parameter to its table, names the key explicitly and gives the text and number fields
 * declared column types.
 */
using Microsoft.EntityFrameworkCore;
using LiveLink3.DataAccess.Domain.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LiveLink3.DataAccess.UserData.Infrastructure.Mappings;

public sealed class ParameterMapping : IEntityTypeConfiguration<Parameter>
{
    public void Configure(EntityTypeBuilder<Parameter> builder)
    {
        builder.ToTable("Parameter");

        builder.HasKey(p => p.Id);
        builder.Property(e => e.Id).ValueGeneratedOnAdd();

        // SQLite gives a type name containing CHAR the TEXT affinity and one containing FLOA the
        // REAL affinity. So these columns store text and floating-point values.
        builder.Property(e => e.Formula).HasColumnType("varchar");
        builder.Property(e => e.MaxValue).HasColumnType("float");
        builder.Property(e => e.MinValue).HasColumnType("float");
        builder.Property(e => e.Multiplier).HasColumnType("float");
        builder.Property(e => e.Offset).HasColumnType("float");
        builder.Property(e => e.Version).HasColumnType("varchar"); 
    }
}
