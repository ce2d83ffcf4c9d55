/*
 * Maps unit categories with a generated Id, a required varchar Name and an integer Convert column.
 */
using Microsoft.EntityFrameworkCore;
using LiveLink3.DataAccess.Domain.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LiveLink3.DataAccess.UserData.Infrastructure.Mappings;

public sealed class UnitCategoryMapping : IEntityTypeConfiguration<UnitCategory>
{
    public void Configure(EntityTypeBuilder<UnitCategory> builder)
    {
        builder.ToTable("UnitCategory");

        builder.Property(e => e.Id).ValueGeneratedOnAdd();
        
        builder.Property(e => e.Name)
            .HasColumnType("varchar")
            .IsRequired();

        // Declared INTEGER, so SQLite stores Convert with integer affinity.
        builder.Property(e => e.Convert).HasColumnType("INTEGER");
    }
}
