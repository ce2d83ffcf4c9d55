/*
 * Maps members of a default PID list, linked to their list only by DefaultPidListId with no
 * navigation property on either side.
 */
using LiveLink3.DataAccess.UserData.Domain.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LiveLink3.DataAccess.UserData.Infrastructure.Mappings;

public sealed class DefaultPidListMemberMapping : IEntityTypeConfiguration<DefaultPidListMember>
{
    public void Configure(EntityTypeBuilder<DefaultPidListMember> builder)
    {
        builder.ToTable("DefaultPidListMember");

        builder.Property(e => e.Id).ValueGeneratedOnAdd();
        builder.Property(e => e.Name).IsRequired();

        builder.HasIndex(e => e.DefaultPidListId);
        // Deleting a list makes the database delete all its member rows as well.
        builder.HasOne<DefaultPidList>()
               .WithMany()
               .HasForeignKey(e => e.DefaultPidListId)
               .OnDelete(DeleteBehavior.Cascade);
    }
}
