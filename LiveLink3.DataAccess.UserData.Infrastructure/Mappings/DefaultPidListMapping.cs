/*
 * Maps default PID lists and enforces in the database which fields each Kind may carry. It also
 * allows at most one selected list per manufacturer and at most one per strategy.
 */
using LiveLink3.DataAccess.UserData.Domain.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LiveLink3.DataAccess.UserData.Infrastructure.Mappings;

public sealed class DefaultPidListMapping : IEntityTypeConfiguration<DefaultPidList>
{
    public void Configure(EntityTypeBuilder<DefaultPidList> builder)
    {
        builder.ToTable("DefaultPidList", t =>
        {
            // Kind 0 needs a ManufacturerId and no Strategy. Kind 1 needs a Strategy and no
            // ManufacturerId, with IsShipped 0, so a shipped strategy list is rejected.
            t.HasCheckConstraint(
                "CK_DefaultPidList_Kind",
                "(\"Kind\" = 0 AND \"ManufacturerId\" IS NOT NULL AND \"Strategy\" IS NULL) OR\r\n(\"Kind\" = 1 AND \"Strategy\" IS NOT NULL AND \"ManufacturerId\" IS NULL AND \"IsShipped\" = 0)");
        });

        builder.Property(e => e.Id).ValueGeneratedOnAdd();
        builder.Property(e => e.Strategy).UseCollation("NOCASE");
        builder.Property(e => e.IsShipped).IsRequired();
        // With NOCASE, the unique Name index treats "Trucks" and "trucks" as the same name.
        builder.Property(e => e.Name).IsRequired().UseCollation("NOCASE");
        builder.Property(e => e.IsSelected).IsRequired();

        builder.HasIndex(e => e.Name).IsUnique();
        // A second selected list for the same manufacturer fails, and so does one for the same
        // strategy, compared without case. The old list must be deselected before the new one is
        // selected. Unselected lists are not limited.
        builder.HasIndex(e => e.ManufacturerId)
               .IsUnique()
               .HasFilter("\"ManufacturerId\" IS NOT NULL AND \"IsSelected\" = 1");
        builder.HasIndex(e => e.Strategy)
               .IsUnique()
               .HasFilter("\"Strategy\" IS NOT NULL AND \"IsSelected\" = 1");
    }
}
