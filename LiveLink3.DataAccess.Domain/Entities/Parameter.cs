/*
 * Entity read from the reference Parameter table and mirrored in the user-data model. Non-nullable
 * members always hold a value, while the nullable ones (Formula, Address, layout and scaling
 * fields, range and flags) may be absent. Address is a long, so it can hold values beyond the int
 * range.
 */
using LiveLink3.DataAccess.Domain.Interfaces;

namespace LiveLink3.DataAccess.Domain.Entities;

public class Parameter : IEntity
{
    public int Id { get; set; }
    public int PidTypeId { get; set; }
    public int DataTypeId { get; set; }
    public int DataSize { get; set; }
    public int UnitId { get; set; }
    public int CommunicationLevelId { get; set; }
    public int CommunicationTypeId { get; set; }
    public int UserLevel { get; set; }
    public string? Formula { get; set; }
    public long? Address { get; set; }
    public int? Dimensions { get; set; }
    public int? Rows { get; set; }
    public int? Columns { get; set; }
    public int? BinaryPoint { get; set; }
    public int? SignificantBit { get; set; }
    public double? Multiplier { get; set; }
    public double? Offset { get; set; }
    public int? BigEndian { get; set; }
    public int UserDefinedPid { get; set; }
    /// <summary>
    /// A decimal, which the user-data model keeps as text in a varchar column.
    /// </summary>
    public decimal? Version { get; set; }
    public double? MinValue { get; set; }
    public double? MaxValue { get; set; }
    public int ManufacturerId { get; set; }
    public int FuelTypeId { get; set; }
    public int? IsBit { get; set; }
    public int? IsPacket { get; set; }
    public int? PacketStartPos { get; set; }
}
