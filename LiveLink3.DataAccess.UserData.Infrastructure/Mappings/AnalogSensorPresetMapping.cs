/*
 * Maps AnalogSensorPreset to its own table: a database-generated Id, float columns for Multiplier,
 * Offset and the range, and a required Name.
 */
using LiveLink3.DataAccess.UserData.Domain.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LiveLink3.DataAccess.UserData.Infrastructure.Mappings;

public sealed class AnalogSensorPresetMapping : IEntityTypeConfiguration<AnalogSensorPreset>
{
    public void Configure(EntityTypeBuilder<AnalogSensorPreset> builder)
    {
        builder.ToTable("AnalogSensorPreset");

        builder.Property(e => e.Id).ValueGeneratedOnAdd();
        builder.Property(e => e.Name).IsRequired().UseCollation("NOCASE");
        builder.Property(e => e.Multiplier).HasColumnType("float");
        builder.Property(e => e.Offset).HasColumnType("float");
        builder.Property(e => e.MinValue).HasColumnType("float");
        builder.Property(e => e.MaxValue).HasColumnType("float");

        // The index uses Name's NOCASE collation, so names that are equal apart from ASCII letter
        // case count as the same name.
        builder.HasIndex(e => e.Name).IsUnique();
    }
}
