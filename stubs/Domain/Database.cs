// Stand-in for the maker's library Solribex.Domain.Infrastructure.Database: versioned entities, unit of work, optimistic locking.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.Database.RepositoryServicing;

namespace Solribex.Domain.Infrastructure.Database
{
    public interface OptimisticallyLocked
    {
        EntityVersion Version { get; }
    }

    public static class MappedDbDataReaderExtensions
    {
        public static EntityVersion GetEntityVersion(this MappedDbDataReader reader, string column) => new EntityVersion(reader.GetInt32(column));
    }

    public static class WorkContextExtensions
    {
        public static Task Execute<T>(this RepositoryCommand<T> command, T value, WorkContext context) => command.Execute(value, context);
    }
}

namespace Solribex.Domain.Infrastructure.Database.RepositoryServicing
{
    public sealed class ScopedUnitOfWork : System.IDisposable
    {
        private readonly ConnectionManager connectionManager;
        private readonly bool owner;
        private bool committed;

        public ScopedUnitOfWork(WorkContext workContext, ConnectionManager connectionManager)
        {
            this.connectionManager = connectionManager;
            Context = workContext;
            owner = workContext == null;
        }

        public WorkContext Context { get; private set; }

        public async Task Begin()
        {
            if (!owner || Context != null)
                return;
            var connection = await connectionManager.Open().ConfigureAwait(false);
            Context = new WorkContext(connection, connection.BeginTransaction());
        }

        public void Commit()
        {
            if (!owner || Context == null)
                return;
            Context.Transaction.Commit();
            committed = true;
        }

        public void Dispose()
        {
            if (!owner || Context == null)
                return;
            if (!committed)
                Context.Transaction.Rollback();
            Context.Transaction.Dispose();
            Context.Connection.Dispose();
            Context = null;
        }
    }
}

namespace Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories
{
    using Solribex.Infrastructure.Database.RepositoryServicing.Factories;

    public class InsertOneEntityFactory<T> : InsertOneFactory<T>
    {
        public InsertOneEntityFactory(ModelTableMappingProvider<T> mappingProvider, ObjectToDatabaseAdapter<T> adapter) : base(mappingProvider, adapter)
        {
        }

        protected override IEnumerable<DbParameterDefinition> Parameters(T value)
            => base.Parameters(value).Append(new DbParameterDefinition(mappingProvider.Mapping.ColumnGroups.VersionColumn, EntityVersion.First.Value));
    }

    public class FindOneEntityFactory<TSnapshot, TId> : FindOneFactory<TSnapshot, TId>
    {
        public FindOneEntityFactory(ModelTableMappingProvider<TSnapshot> mappingProvider, DatabaseToObjectAdapter<TSnapshot> adapter, ObjectToDatabaseAdapter<TId> identityAdapter, ConnectionManager connectionManager)
            : base(mappingProvider, adapter, identityAdapter, connectionManager)
        {
        }
    }

    /// <summary>Runs a statement on the row of a snapshot's key and version; no matching row means the snapshot is stale.</summary>
    public abstract class VersionedEntityFactory<TSnapshot>
    {
        private readonly ModelTableMappingProvider<TSnapshot> mappingProvider;
        private readonly ObjectToDatabaseAdapter<TSnapshot> adapter;

        protected VersionedEntityFactory(ModelTableMappingProvider<TSnapshot> mappingProvider, ObjectToDatabaseAdapter<TSnapshot> adapter)
        {
            this.mappingProvider = mappingProvider;
            this.adapter = adapter;
        }

        protected abstract string Statement(string table, string version, IEnumerable<DbParameterDefinition> values);

        public RepositoryCommand<TSnapshot> Create() => new DelegateCommand<TSnapshot>(async (snapshot, context) =>
        {
            var mapping = mappingProvider.Mapping;
            var version = mapping.ColumnGroups.VersionColumn;
            var parameters = adapter.ToDbParameters(snapshot).ToList();
            var key = parameters.Where(p => Sql.IsKey(mapping, p)).ToList();
            var values = parameters.Except(key).ToList();
            var text = Statement(Sql.Name(mapping.TableName), Sql.Name(version), values) + " WHERE " + Sql.Where(key) + " AND " + Sql.Name(version) + " = @" + version;
            var all = values.Concat(key).Append(new DbParameterDefinition(version, ((OptimisticallyLocked)snapshot).Version.Value));
            if (await Sql.Execute(context, text, all).ConfigureAwait(false) == 0)
                throw new DBConcurrencyException("The row of " + mapping.TableName + " was changed or removed since it was restored.");
        });
    }

    public class UpdateOneEntityFactory<TSnapshot> : VersionedEntityFactory<TSnapshot>
    {
        public UpdateOneEntityFactory(ModelTableMappingProvider<TSnapshot> mappingProvider, ObjectToDatabaseAdapter<TSnapshot> adapter) : base(mappingProvider, adapter)
        {
        }

        protected override string Statement(string table, string version, IEnumerable<DbParameterDefinition> values)
            => "UPDATE " + table + " SET " + string.Join(", ", values.Select(p => Sql.Name(p.Name) + " = @" + p.Name).Append(version + " = " + version + " + 1"));
    }

    public class DeleteOneEntityFactory<TSnapshot, TId> : VersionedEntityFactory<TSnapshot>
    {
        public DeleteOneEntityFactory(ModelTableMappingProvider<TSnapshot> mappingProvider, ObjectToDatabaseAdapter<TSnapshot> adapter) : base(mappingProvider, adapter)
        {
        }

        protected override string Statement(string table, string version, IEnumerable<DbParameterDefinition> values) => "DELETE FROM " + table;
    }
}
