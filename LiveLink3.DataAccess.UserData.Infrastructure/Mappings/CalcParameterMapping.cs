/*
 * Maps CalcParameter to the CalcParameter table in the user-data context and lets SQLite assign
 * the Id when a row is added.
 */
using Microsoft.EntityFrameworkCore;
using LiveLink3.DataAccess.Domain.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LiveLink3.DataAccess.UserData.Infrastructure.Mappings;

public sealed class CalcParameterMapping : IEntityTypeConfiguration<CalcParameter>
{
    public void Configure(EntityTypeBuilder<CalcParameter> builder)
    {
        builder.ToTable("CalcParameter");
        builder.Property(e => e.Id).ValueGeneratedOnAdd();
    }
}
