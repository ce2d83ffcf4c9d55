/*
 * Maps ParameterName to its table with an explicit key, a generated Id and varchar columns for the
 * description and the three name fields.
 */
using Microsoft.EntityFrameworkCore;
using LiveLink3.DataAccess.Domain.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LiveLink3.DataAccess.UserData.Infrastructure.Mappings;

public sealed class ParameterNameMapping : IEntityTypeConfiguration<ParameterName>
{
    public void Configure(EntityTypeBuilder<ParameterName> builder)
    {
        builder.ToTable("ParameterName");

        builder.HasKey(p => p.Id);
        builder.Property(e => e.Id).ValueGeneratedOnAdd();

        builder.Property(e => e.Description).HasColumnType("varchar");
        // No length is given for these columns, and SQLite does not enforce declared lengths
        // anyway.
        builder.Property(e => e.Name).HasColumnType("varchar");
        builder.Property(e => e.Name16).HasColumnType("varchar");
        builder.Property(e => e.Name8).HasColumnType("varchar");
    }
}
