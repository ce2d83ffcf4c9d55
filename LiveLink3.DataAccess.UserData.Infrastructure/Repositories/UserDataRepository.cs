/*
 * A generic Entity Framework Core repository over UserDataDbContext for any entity type
 * implementing IEntity. Each write that saves or commits then calls the notifier with the entity's
 * type, while reads never notify. If a save or commit throws, that notification is not reached.
 * ReplaceWhereAsync works outside the change tracker: it deletes in the database and then inserts
 * rows through the private batched raw-SQL insert, both inside one transaction.
 */
using System.Linq.Expressions;
using System.Text;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Storage;
using LiveLink3.DataAccess.UserData.Domain.Interfaces;
using LiveLink3.DataAccess.UserData.Infrastructure.Context;
using LiveLink3.DataAccess.UserData.Infrastructure.Services;

namespace LiveLink3.DataAccess.UserData.Infrastructure.Repositories
{
    public class UserDataRepository<T> : IUserDataRepository<T> where T : class, LiveLink3.DataAccess.Domain.Interfaces.IEntity
    {
        private readonly UserDataDbContext _context;
        private readonly UserDataChangeNotifier _notifier;

        public UserDataRepository(UserDataDbContext context, UserDataChangeNotifier notifier)
        {
            _context = context;
            _notifier = notifier;
        }

        public async Task<T?> GetById(int id)
        {
            // FindAsync returns an instance the context already tracks before querying, and yields
            // null when no row has this key.
            return await _context.Set<T>().FindAsync(id);
        }

        public async Task<List<T>> GetAll(Expression<Func<T, bool>>? filter = null)
        {
            // Rows come back untracked, so edits to them persist only when passed to Update.
            IQueryable<T> query = _context.Set<T>().AsNoTracking();

            if (filter != null)
            {
                // The filter is translated to SQL by the provider, so it must use only
                // translatable expressions.
                query = query.Where(filter);
            }

            return await query.ToListAsync();
        }

        public async Task<T> Add(T entity)
        {
            _context.Set<T>().Add(entity);
            await _context.SaveChangesAsync();
            _notifier.Notify(typeof(T));
            return entity;
        }

        public async Task Update(T entity)
        {
            // Update attaches an untracked entity and marks all its properties modified, so every
            // column is written.
            _context.Set<T>().Update(entity);
            await _context.SaveChangesAsync();
            _notifier.Notify(typeof(T));
        }

        public async Task<bool> Delete(int id)
        {
            // A missing id returns false without saving or notifying.
            var entity = await _context.Set<T>().FindAsync(id);
            if (entity == null)
            {
                return false;
            }

            _context.Set<T>().Remove(entity);
            await _context.SaveChangesAsync();
            _notifier.Notify(typeof(T));
            return true;
        }

        public async Task AddRange(IEnumerable<T> entities)
        {
            // The input is materialised once, so a lazy sequence is not enumerated twice; empty
            // input skips both the save and the notification.
            var rows = entities as ICollection<T> ?? entities.ToList();
            if (rows.Count == 0)
            {
                return;
            }

            _context.Set<T>().AddRange(rows);
            await _context.SaveChangesAsync();
            _notifier.Notify(typeof(T));
        }

        // Removes every matching row and returns how many rows went away.
        public async Task<int> DeleteWhere(Expression<Func<T, bool>> filter)
        {
            // Every match is loaded and tracked before removal, so a large match set is held in
            // memory.
            var matches = await _context.Set<T>().Where(filter).ToListAsync();
            if (matches.Count == 0)
            {
                return 0;
            }

            _context.Set<T>().RemoveRange(matches);
            await _context.SaveChangesAsync();
            _notifier.Notify(typeof(T));
            return matches.Count;
        }

        // Removes every row matching `filter` and writes `rows` in their
        // place, in one transaction, and returns how many rows were removed.
        public async Task<int> ReplaceWhereAsync(Expression<Func<T, bool>> filter, IEnumerable<T> rows)
        {
            // Materialised once so the count check and the insert see the same rows.
            var rewritten = rows as ICollection<T> ?? rows.ToList();

            await using var transaction = await _context.Database.BeginTransactionAsync();

            // ExecuteDeleteAsync runs a DELETE directly and does not detach instances the context
            // already tracks. If the insert throws, the transaction is disposed uncommitted and
            // the delete rolls back.
            var removed = await _context.Set<T>().Where(filter).ExecuteDeleteAsync();

            if (rewritten.Count > 0)
            {
                await BulkInsertAsync(rewritten);
            }

            await transaction.CommitAsync();

            // Notifies when rows were removed, inserted or both, but not when nothing changed.
            if (removed > 0 || rewritten.Count > 0)
            {
                _notifier.Notify(typeof(T));
            }

            return removed;
        }

        // Inserts rows with batched raw INSERT statements. Entities with
        // converted, primitive-collection or owned properties are rejected.
        private async Task BulkInsertAsync(ICollection<T> rows)
        {
            var entityType = _context.Model.FindEntityType(typeof(T))
                ?? throw new InvalidOperationException(typeof(T).Name + " is not part of the user-data model.");
            var table = entityType.GetTableName()
                ?? throw new InvalidOperationException(typeof(T).Name + " has no mapped table.");
            // GetColumnName takes the object by ref, so keep it where it can be.
            var storeObject = StoreObjectIdentifier.Table(table, entityType.GetSchema());

            // Only values the application supplies are written; properties generated on add, such
            // as identity keys, are left to the database.
            var candidates = entityType.GetProperties()
                .Where(p => p.ValueGenerated == ValueGenerated.Never || p.ValueGenerated == ValueGenerated.OnUpdate)
                .ToList();

            var converted = candidates.FirstOrDefault(p => p.GetValueConverter() != null);
            if (converted != null)
            {
                throw new InvalidOperationException(typeof(T).Name + "." + converted.Name +
                    " is mapped through a value converter, which this bulk insert cannot apply. Use AddRange for entities with converted properties.");
            }

            var stored = candidates.FirstOrDefault(p => p.GetElementType() != null);
            if (stored != null)
            {
                throw new InvalidOperationException(typeof(T).Name + "." + stored.Name +
                    " is mapped as a primitive collection, whose JSON encoding this bulk insert cannot apply. Use AddRange for entities with primitive collections.");
            }

            if (entityType.GetNavigations().Any(n => n.ForeignKey.IsOwnership))
            {
                throw new InvalidOperationException(typeof(T).Name +
                    " owns another type whose columns share this table and which this bulk insert does not write. Use AddRange for entities with owned types.");
            }

            // Shadow properties have no CLR property and throw here; a missing column name falls
            // back to the property name.
            var columns = candidates
                .Select(p => (
                    Clr: p.PropertyInfo
                        ?? throw new InvalidOperationException(typeof(T).Name + "." + p.Name + " has no CLR property to read a bulk-insert value from."),
                    Column: p.GetColumnName(storeObject) ?? p.Name))
                .ToList();
            // With no writable columns, nothing is inserted.
            if (columns.Count == 0)
            {
                return;
            }

            // SQLite's default parameter limit before version 3.32, so a batch
            // stays under it whatever the bundled sqlite3 is.
            const int maxParametersPerBatch = 999;
            // With 7 columns, 999 / 7 gives 142 rows per batch, using 994 parameters; the minimum
            // is one row per batch.
            var rowsPerBatch = Math.Max(1, maxParametersPerBatch / columns.Count);

            foreach (var batch in rows.Chunk(rowsPerBatch))
            {
                // Only the table name is quoted here; the schema is not prefixed.
                var sql = new StringBuilder("INSERT INTO \"").Append(table).Append("\" (")
                    .AppendJoin(", ", columns.Select(c => "\"" + c.Column + "\"")).Append(") VALUES ");
                var parameters = new List<object>();

                for (var r = 0; r < batch.Length; r++)
                {
                    sql.Append(r == 0 ? "(" : ", (");
                    for (var c = 0; c < columns.Count; c++)
                    {
                        // Placeholders are numbered by the running parameter count, so 2 rows of 3
                        // columns produce ({0}, {1}, {2}), ({3}, {4}, {5}).
                        sql.Append(c == 0 ? "{" : ", {").Append(parameters.Count).Append('}');
                        parameters.Add(columns[c].Clr.GetValue(batch[r]));
                    }
                    sql.Append(')');
                }

                // ExecuteSqlRawAsync binds each numbered placeholder to the matching value as a
                // database parameter. Every batch runs as its own statement inside the caller's
                // transaction.
                await _context.Database.ExecuteSqlRawAsync(sql.ToString(), parameters);
            }
        }
    }
}
