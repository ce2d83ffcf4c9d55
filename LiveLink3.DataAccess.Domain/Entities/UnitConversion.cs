/*
 * Entity for one directed conversion computed as x × Multiplier + Offset; with a Multiplier of 1.8
 * and an Offset of 32, 100 gives 212.
 */
using LiveLink3.DataAccess.Domain.Interfaces;

namespace LiveLink3.DataAccess.Domain.Entities;

public class UnitConversion : IEntity
{
    public int Id { get; set; }
    public int BaseUnitId { get; set; }
    public int TargetUnitId { get; set; }
    public string? Formula { get; set; }
    public double Multiplier { get; set; }
    public double Offset { get; set; }
    public string? VisualFormula { get; set; }
}
