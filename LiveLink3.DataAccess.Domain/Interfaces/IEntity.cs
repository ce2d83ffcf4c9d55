namespace LiveLink3.DataAccess.Domain.Interfaces;

/// <summary>
/// Marks a class as a stored entity, so the data-access repositories accept it.
/// </summary>
public interface IEntity
{
}
