using LiveLink3.DataAccess.Domain.Interfaces;

namespace LiveLink3.DataAccess.UserData.Domain.Entities;

/// <summary>
/// Tracks the timestamp of a user's manual supersede of a shipped manufacturer
/// Default List.
/// </summary>
public class DefaultPidListSupersedeMarker : IEntity
{
    public int Id { get; set; }
    public int ManufacturerId { get; set; }
    public DateTime CreatedUtc { get; set; }
}
