/*
 * Plain entity made of an Id, two required int references and five nullable ints.
 * LiveLinkDbContext and CalcParameterMapping each map it to a CalcParameter table.
 */
using LiveLink3.DataAccess.Domain.Interfaces;

namespace LiveLink3.DataAccess.Domain.Entities;

public class CalcParameter : IEntity
{
    public int Id { get; set; }
    public int ParameterLookupId { get; set; }
    public int MathId { get; set; }
    public int? MathDependents1 { get; set; }
    public int? MathDependents2 { get; set; }
    public int? MathDependents3 { get; set; }
    public int? MathDependents4 { get; set; }
    public int? IntentId { get; set; }
}
