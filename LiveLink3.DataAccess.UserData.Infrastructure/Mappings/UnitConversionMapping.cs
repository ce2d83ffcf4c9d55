/*
 * Maps conversions from a base unit to a target unit. Both ends are indexed, so a lookup from
 * either unit avoids a full table scan.
 */
using Microsoft.EntityFrameworkCore;
using LiveLink3.DataAccess.Domain.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LiveLink3.DataAccess.UserData.Infrastructure.Mappings;

public sealed class UnitConversionMapping : IEntityTypeConfiguration<UnitConversion>
{
    public void Configure(EntityTypeBuilder<UnitConversion> builder)
    {
        builder.ToTable("UnitConversion");

        // Ids are never generated, so every inserted conversion must carry its own Id, and a
        // repeated Id fails on the primary key.
        builder.Property(e => e.Id).ValueGeneratedNever();
        builder.Property(e => e.BaseUnitId).IsRequired();
        builder.Property(e => e.TargetUnitId).IsRequired();
        
        builder.Property(e => e.Formula).HasColumnType("varchar");
        builder.Property(e => e.Multiplier).HasColumnType("float");
        builder.Property(e => e.Offset).HasColumnType("float");
        builder.Property(e => e.VisualFormula).HasColumnType("varchar");

         builder.HasIndex(e => e.BaseUnitId);
        builder.HasIndex(e => e.TargetUnitId);
    }
}
