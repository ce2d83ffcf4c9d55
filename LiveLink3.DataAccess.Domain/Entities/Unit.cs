/*
 * Entity for one unit. In the user-data model its Id is never generated, so callers must set it.
 */
using LiveLink3.DataAccess.Domain.Interfaces;

namespace LiveLink3.DataAccess.Domain.Entities;

public class Unit : IEntity
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Abbreviation { get; set; }
    public string? Description { get; set; }
    public int UnitCategoryId { get; set; }
}
