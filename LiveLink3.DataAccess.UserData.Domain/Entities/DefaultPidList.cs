/*
 * A named default PID list whose Kind marks it as manufacturer or strategy based, with shipped and
 * selected flags.
 */
using LiveLink3.DataAccess.Domain.Interfaces;

namespace LiveLink3.DataAccess.UserData.Domain.Entities;

public class DefaultPidList : IEntity
{
    public int Id { get; set; }
    public DefaultPidListKind Kind { get; set; }
    public int? ManufacturerId { get; set; }
    public string? Strategy { get; set; }
    public bool IsShipped { get; set; }
    public string Name { get; set; } = string.Empty;
    public bool IsSelected { get; set; }
}
