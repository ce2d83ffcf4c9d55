/*
 * Maps ParameterLookup to its table with a generated Id and a Name column that does not accept
 * null.
 */
using Microsoft.EntityFrameworkCore;
using LiveLink3.DataAccess.Domain.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LiveLink3.DataAccess.UserData.Infrastructure.Mappings;

public sealed class ParameterLookupMapping : IEntityTypeConfiguration<ParameterLookup>
{
    public void Configure(EntityTypeBuilder<ParameterLookup> builder)
    {
        builder.ToTable("ParameterLookup");

        builder.Property(e => e.Id).ValueGeneratedOnAdd();
        builder.Property(e => e.Name).IsRequired();
    }
}
