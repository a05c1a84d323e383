/*
 * Generic async data access over a sqlite-net connection to the app's database file, covering add,
 * read, filter, update and delete for any mapped model type. Every public operation first runs
 * CreateTableAsync for its type, so a table is created on first use and callers need no setup
 * step. Each instance builds its own connection in the constructor, and the gateways create one
 * instance per call inside a using block.
 */
using SQLite;

namespace GalvoZo.Data;
public class DatabaseContext : IDisposable
{
    private SQLiteAsyncConnection _connection;

    public DatabaseContext()
    {
        // The flags allow writing and create the file if it is missing; the final true stores
        // DateTime values as ticks.
        _connection = new SQLiteAsyncConnection(BridaliaAppContants.DatabasePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.SharedCache, true);
    }

    private async Task CreateTableIfNotExists<TTable>() where TTable : class, new()
    {
        if (_connection != null)
        {
            await _connection.CreateTableAsync<TTable>();
        }
    }

    private async Task<AsyncTableQuery<TTable>?> GetTableAsync<TTable>() where TTable : class, new()
    {
        await CreateTableIfNotExists<TTable>();
        if (_connection != null)
        {
            return _connection.Table<TTable>();
        }
        return null;
    }

    /// <summary>
    /// Returns null rather than an empty list when no connection is held, so callers check for null
    /// as well as calling Any().
    /// </summary>
    public async Task<List<TTable>> GetAllAsync<TTable>() where TTable : class, new()
    {
        var table = await GetTableAsync<TTable>();
        if (table != null)
        {
            return await table.ToListAsync();
        }
        return null;
    }

    /// <summary>
    /// sqlite-net translates the predicate into a SQL WHERE clause, so it may use only expressions
    /// that library can translate.
    /// </summary>
    public async Task<List<TTable>> GetFileteredAsync<TTable>(System.Linq.Expressions.Expression<Func<TTable, bool>> predicate) where TTable : class, new()
    {
        var table = await GetTableAsync<TTable>();
        if (table != null)
        {
            return await table.Where(predicate).ToListAsync();
        }
        return null;
    }

    private async Task<TResult> Execute<TTable, TResult>(Func<Task<TResult>> action)
       where TTable : class, new()
    {
        await CreateTableIfNotExists<TTable>();
        return await action();
    }

    /// <summary>
    /// GetAsync looks the row up by primary key and throws when no row matches, rather than
    /// returning null.
    /// </summary>
    public async Task<TTable> GetItemByKeyAsync<TTable>(object primaryKey)
        where TTable : class, new()
    {
        if (_connection != null)
            return await Execute<TTable, TTable>(async () => await _connection.GetAsync<TTable>(primaryKey));

        return default(TTable);
    }

    /// <summary>
    /// The result is the number of rows inserted, not the new key; for an AutoIncrement key,
    /// sqlite-net writes the generated value back into item.
    /// </summary>
    public async Task<int> AddItemAsync<TTable>(TTable item) where TTable : class, new()
    {
        if (_connection != null)
        {
            return await Execute<TTable, int>(async () => await _connection.InsertAsync(item));
        }
        return 0;
    }

    /// <summary>
    /// Rows are matched by the item's primary key, and the result is true only when at least one
    /// row changed, so an item whose key is not stored gives false.
    /// </summary>
    public async Task<bool> UpdateItemAsync<TTable>(TTable item) where TTable : class, new()
    {
        if (_connection != null)
        {
            await CreateTableIfNotExists<TTable>();
            return await _connection.UpdateAsync(item) > 0;
        }

        return false;
    }

    public async Task<bool> DeleteItemAsync<TTable>(TTable item) where TTable : class, new()
    {
        if (_connection != null)
        {
            await CreateTableIfNotExists<TTable>();
            return await _connection.DeleteAsync(item) > 0;
        }

        return false;
    }

    /// <summary>
    /// An already empty table reports zero deleted rows, so this returns false even though nothing
    /// failed.
    /// </summary>
    public async Task<bool> DeleteAllAsync<TTable>()
      where TTable : class, new()
    {
        if (_connection != null)
        {
            await CreateTableIfNotExists<TTable>();
            return await _connection.DeleteAllAsync<TTable>() > 0;
        }

        return false;
    }
    public async Task<bool> DeleteItemByKeyAsync<TTable>(object primaryKey)
        where TTable : class, new()
    {
        if (_connection != null)
        {
            await CreateTableIfNotExists<TTable>();
            return await _connection.DeleteAsync<TTable>(primaryKey) > 0;
        }
        return false;
    }

    #region IDisposable

    private bool disposedValue;

    /// <summary>
    /// Only sets the flag, so repeated Dispose calls are no-ops.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
            }
            disposedValue = true;
        }
    }

    public void Dispose()
    {
        // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
