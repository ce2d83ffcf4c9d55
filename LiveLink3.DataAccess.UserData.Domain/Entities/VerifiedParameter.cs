using LiveLink3.DataAccess.Domain.Interfaces;

namespace LiveLink3.DataAccess.UserData.Domain.Entities;

/// <summary>
/// A ParameterLookup row flagged as verified.
/// Keyed by (ParameterLookupId, Strategy, ProcessorType, DeviceFamily).
/// </summary>
public class VerifiedParameter : IEntity
{
    public int Id { get; set; }
    public int ParameterLookupId { get; set; }
    public string Strategy { get; set; } = string.Empty;
    public byte ProcessorType { get; set; }
    public byte DeviceFamily { get; set; }
}
