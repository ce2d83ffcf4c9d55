/*
 * Maps verification records keyed by parameter lookup, strategy and processor type, with a
 * generated Id.
 */
using Microsoft.EntityFrameworkCore;
using LiveLink3.DataAccess.UserData.Domain.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LiveLink3.DataAccess.UserData.Infrastructure.Mappings;

public sealed class VerifiedParameterMapping : IEntityTypeConfiguration<VerifiedParameter>
{
    public void Configure(EntityTypeBuilder<VerifiedParameter> builder)
    {
        builder.ToTable("VerifiedParameter");

        builder.Property(e => e.Id).ValueGeneratedOnAdd();
        // Strategy is required, so no row can slip past the unique index below with a NULL
        // strategy, which SQLite would count as distinct from every other value.
        builder.Property(e => e.Strategy).IsRequired();

        // Unique per (parameter, strategy, processorType).
        builder.HasIndex(e => new { e.ParameterLookupId, e.Strategy, e.ProcessorType })
               .IsUnique();

        // Quick lookup for "list all verified rows for this strategy/processor".
        builder.HasIndex(e => new { e.Strategy, e.ProcessorType });
    }
}
