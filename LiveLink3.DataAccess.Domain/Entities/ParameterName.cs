/*
 * Entity with three required names, Name, Name16 and Name8, each empty by default, plus an
 * optional description and category ids.
 */
using LiveLink3.DataAccess.Domain.Interfaces;

namespace LiveLink3.DataAccess.Domain.Entities;

public class ParameterName : IEntity
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string Name16 { get; set; } = string.Empty;
    public string Name8 { get; set; } = string.Empty;
    public string? Description { get; set; }
    public int? CategoryId { get; set; }
    public int? SubCategoryId { get; set; }
}
