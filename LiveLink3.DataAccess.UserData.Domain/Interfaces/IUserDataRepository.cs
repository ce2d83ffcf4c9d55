/*
 * Declares asynchronous data operations for any IEntity class: lookup by id, filtered listing,
 * single and bulk adds, updates, deletes and filtered deletes.
 */
using System.Linq.Expressions;
using LiveLink3.DataAccess.Domain.Interfaces;

namespace LiveLink3.DataAccess.UserData.Domain.Interfaces;

/// <summary>
/// T must be a class implementing IEntity, as every entity class shown here does.
/// </summary>
public interface IUserDataRepository<T> where T : class, IEntity
{
    Task<T?> GetById(int id);
    Task<List<T>> GetAll(Expression<Func<T, bool>>? filter = null);
    Task<T> Add(T entity);
    Task Update(T entity);
    Task<bool> Delete(int id);
    Task AddRange(IEnumerable<T> entities);
    Task<int> DeleteWhere(Expression<Func<T, bool>> filter);

    /// <summary>
    /// Replaces the rows matching the filter with the given rows.
    /// </summary>
    Task<int> ReplaceWhereAsync(Expression<Func<T, bool>> filter, IEnumerable<T> rows);
}
