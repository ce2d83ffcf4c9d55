/*
 * Entity for a unit category; Convert is stored as INTEGER 0 or 1.
 */
using LiveLink3.DataAccess.Domain.Interfaces;

namespace LiveLink3.DataAccess.Domain.Entities;

public class UnitCategory : IEntity
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public bool Convert { get; set; }
}
