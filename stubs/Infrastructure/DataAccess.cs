// Stand-in for the maker's library Solribex.Infrastructure.Database.DataAccess, on Microsoft.Data.Sqlite.
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;

namespace Solribex.Infrastructure.Database.DataAccess
{
    /// <summary>
    /// Each Open call creates and opens a new SQLite connection.
    /// </summary>
    public sealed class ConnectionManager
    {
        private readonly string connectionString;

        public ConnectionManager(string connectionString)
        {
            this.connectionString = connectionString;
        }

        internal async Task<SqliteConnection> Open(CancellationToken cancellationToken = default)
        {
            var connection = new SqliteConnection(connectionString);
            await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
            return connection;
        }
    }
}
