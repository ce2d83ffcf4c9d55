/*
 * Maps supersede markers to their own table with a generated Id. Each row must have a
 * ManufacturerId and a CreatedUtc, and no relationship or index is declared here.
 */
using LiveLink3.DataAccess.UserData.Domain.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LiveLink3.DataAccess.UserData.Infrastructure.Mappings;

public sealed class DefaultPidListSupersedeMarkerMapping : IEntityTypeConfiguration<DefaultPidListSupersedeMarker>
{
    public void Configure(EntityTypeBuilder<DefaultPidListSupersedeMarker> builder)
    {
        builder.ToTable("DefaultPidListSupersedeMarker");

        builder.Property(e => e.Id).ValueGeneratedOnAdd();
        builder.Property(e => e.ManufacturerId).IsRequired();
        builder.Property(e => e.CreatedUtc).IsRequired();
    }
}
