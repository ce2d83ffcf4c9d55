/*
 * Entity tying a Name, empty by default and never null, to a ParameterId.
 */
using LiveLink3.DataAccess.Domain.Interfaces;

namespace LiveLink3.DataAccess.Domain.Entities;

public class ParameterLookup : IEntity
{
    public int Id { get; set; }
    public int ParameterId { get; set; }
    public string Name { get; set; } = string.Empty;
}
