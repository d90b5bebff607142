// Stand-in for the maker's library Solribex.Domain.Model: entity versions and the unit of work a repository call runs in.
using Microsoft.Data.Sqlite;

namespace Solribex.Domain.Model
{
    /// <summary>The version of a stored row; a row starts at the first version.</summary>
    public readonly record struct EntityVersion(int Value)
    {
        public static EntityVersion First => new EntityVersion(1);
    }

    public sealed class WorkContext
    {
        internal WorkContext(SqliteConnection connection, SqliteTransaction transaction)
        {
            Connection = connection;
            Transaction = transaction;
        }

        internal SqliteConnection Connection { get; }
        internal SqliteTransaction Transaction { get; }
    }
}
