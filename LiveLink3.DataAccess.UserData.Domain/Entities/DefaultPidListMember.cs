/*
 * One named entry of a default PID list, pointing to its list and to a parameter lookup, with an
 * optional unit.
 */
using LiveLink3.DataAccess.Domain.Interfaces;

namespace LiveLink3.DataAccess.UserData.Domain.Entities;

public class DefaultPidListMember : IEntity
{
    public int Id { get; set; }
    public int DefaultPidListId { get; set; }
    public int ParameterLookupId { get; set; }
    public int? UnitId { get; set; }
    public string Name { get; set; } = string.Empty;
}
