/*
 * A named analog sensor preset, holding a multiplier and offset plus an optional unit and optional
 * minimum and maximum values.
 */
using LiveLink3.DataAccess.Domain.Interfaces;

namespace LiveLink3.DataAccess.UserData.Domain.Entities;

public class AnalogSensorPreset : IEntity
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public double Multiplier { get; set; }
    public double Offset { get; set; }
    public int? UnitId { get; set; }
    public double? MinValue { get; set; }
    public double? MaxValue { get; set; }
}
