/*
 * Entity linking a ParameterLookupId to a StrategyId; DefaultPidListTables creates its user-data
 * table.
 */
using LiveLink3.DataAccess.Domain.Interfaces;

namespace LiveLink3.DataAccess.Domain.Entities;

public class DmrParameter : IEntity
{
    public int Id { get; set; }
    public int ParameterLookupId { get; set; }
    public int StrategyId { get; set; }
}
