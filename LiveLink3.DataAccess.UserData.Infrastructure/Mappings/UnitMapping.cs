/*
 * Maps units with Ids set by the caller, a required varchar Name, an optional abbreviation and
 * description, and a required UnitCategoryId.
 */
using Microsoft.EntityFrameworkCore;
using LiveLink3.DataAccess.Domain.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LiveLink3.DataAccess.UserData.Infrastructure.Mappings;

public sealed class UnitMapping : IEntityTypeConfiguration<Unit>
{
    public void Configure(EntityTypeBuilder<Unit> builder)
    {
        builder.ToTable("Unit");

        // EF inserts the Id exactly as it is set on the entity, so leaving it at 0 writes a row
        // with Id 0.
        builder.Property(e => e.Id).ValueGeneratedNever();
        
        builder.Property(e => e.Name)
            .HasColumnType("varchar")
            .IsRequired();

        builder.Property(e => e.Abbreviation).HasColumnType("varchar");
        builder.Property(e => e.Description).HasColumnType("varchar");
        builder.Property(e => e.UnitCategoryId).IsRequired();
    }
}
