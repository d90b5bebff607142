// Stand-in for the maker's library Solribex.Infrastructure.Database.RepositoryServicing: commands and queries built from a mapping, run on SQLite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.DataMapping;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Validation;

namespace Solribex.Infrastructure.Database.RepositoryServicing
{
    public interface RepositoryCommand<T>
    {
        Task Execute(T value, WorkContext context);
    }

    public interface RepositoryQuery<TId, T>
    {
        Task<T> Execute(TId value, CancellationToken cancellationToken);
    }

    public static class RepositoryQueryExtensions
    {
        public static Task<T> Execute<TId, T>(this RepositoryQuery<TId, T> query, TId identity, CancellationToken cancellationToken) => query.Execute(identity, cancellationToken);
    }

    public static class ThreadingExtensions
    {
        public static ConfiguredTaskAwaitable NoSync(this Task task) => task.ConfigureAwait(false);

        public static ConfiguredTaskAwaitable<T> NoSync<T>(this Task<T> task) => task.ConfigureAwait(false);
    }

    internal sealed class DelegateCommand<T> : RepositoryCommand<T>
    {
        private readonly Func<T, WorkContext, Task> execute;

        public DelegateCommand(Func<T, WorkContext, Task> execute) => this.execute = execute;

        public Task Execute(T value, WorkContext context) => execute(value, context);
    }

    internal sealed class DelegateQuery<TId, T> : RepositoryQuery<TId, T>
    {
        private readonly Func<TId, CancellationToken, Task<T>> execute;

        public DelegateQuery(Func<TId, CancellationToken, Task<T>> execute) => this.execute = execute;

        public Task<T> Execute(TId identity, CancellationToken cancellationToken)
        {
            Requires.NotNull(identity, nameof(identity));
            return execute(identity, cancellationToken);
        }
    }

    /// <summary>Builds the SQLite statements of a mapping and runs them.</summary>
    internal static class Sql
    {
        public static string Name(string identifier) => "\"" + identifier + "\"";

        public static string Where(IEnumerable<DbParameterDefinition> parameters) => string.Join(" AND ", parameters.Select(p => Name(p.Name) + " = @" + p.Name));

        public static bool IsKey(IndexedTableMapping mapping, DbParameterDefinition parameter) => mapping.Columns.Any(c => c.IsPrimaryKey && c.Name == parameter.Name);

        public static string ColumnType(DbType type) => type switch
        {
            DbType.Boolean or DbType.Byte or DbType.SByte or DbType.Int16 or DbType.Int32 or DbType.Int64 or DbType.UInt16 or DbType.UInt32 or DbType.UInt64 => "INTEGER",
            DbType.Single or DbType.Double or DbType.Decimal => "REAL",
            _ => "TEXT",
        };

        public static string CreateTable(IndexedTableMapping mapping)
        {
            var columns = mapping.Columns.Select(c => Name(c.Name) + " " + ColumnType(c.Type)).ToList();
            var keys = mapping.Columns.Where(c => c.IsPrimaryKey).Select(c => Name(c.Name)).ToList();
            if (keys.Count > 0)
                columns.Add("PRIMARY KEY (" + string.Join(", ", keys) + ")");
            return "CREATE TABLE IF NOT EXISTS " + Name(mapping.TableName) + " (" + string.Join(", ", columns) + ")";
        }

        public static SqliteCommand Command(SqliteConnection connection, SqliteTransaction transaction, string text, IEnumerable<DbParameterDefinition> parameters)
        {
            var command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = text;
            foreach (var parameter in parameters)
                command.Parameters.AddWithValue("@" + parameter.Name, parameter.DatabaseValue);
            return command;
        }

        public static async Task<int> Execute(WorkContext context, string text, IEnumerable<DbParameterDefinition> parameters)
        {
            using var command = Command(context.Connection, context.Transaction, text, parameters);
            return await command.ExecuteNonQueryAsync().ConfigureAwait(false);
        }

        public static async Task Execute(ConnectionManager connectionManager, string text, CancellationToken cancellationToken)
        {
            using var connection = await connectionManager.Open(cancellationToken).ConfigureAwait(false);
            using var command = Command(connection, null, text, Array.Empty<DbParameterDefinition>());
            await command.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);
        }

        public static async Task<T> ReadOne<T>(ConnectionManager connectionManager, string text, IEnumerable<DbParameterDefinition> parameters, Func<MappedDbDataReader, T> read, CancellationToken cancellationToken)
        {
            using var connection = await connectionManager.Open(cancellationToken).ConfigureAwait(false);
            using var command = Command(connection, null, text, parameters);
            using var reader = await command.ExecuteReaderAsync(cancellationToken).ConfigureAwait(false);
            return await reader.ReadAsync(cancellationToken).ConfigureAwait(false) ? read(new MappedDbDataReader(reader)) : default;
        }

        public static string Insert(IndexedTableMapping mapping, IReadOnlyList<DbParameterDefinition> parameters)
            => "INSERT INTO " + Name(mapping.TableName) + " (" + string.Join(", ", parameters.Select(p => Name(p.Name))) + ") VALUES (" + string.Join(", ", parameters.Select(p => "@" + p.Name)) + ")";

        public static string Select(IndexedTableMapping mapping, IEnumerable<DbParameterDefinition> key) => "SELECT * FROM " + Name(mapping.TableName) + " WHERE " + Where(key);

        public static string Exists(IndexedTableMapping mapping, IEnumerable<DbParameterDefinition> key) => "SELECT 1 FROM " + Name(mapping.TableName) + " WHERE " + Where(key) + " LIMIT 1";

        public static string Delete(IndexedTableMapping mapping, IEnumerable<DbParameterDefinition> key) => "DELETE FROM " + Name(mapping.TableName) + " WHERE " + Where(key);
    }
}

namespace Solribex.Infrastructure.Database.RepositoryServicing.Factories
{
    public class CreateTableFactory<T>
    {
        private readonly ModelTableMappingProvider<T> mappingProvider;
        private readonly ConnectionManager connectionManager;

        public CreateTableFactory(ModelTableMappingProvider<T> mappingProvider, ConnectionManager connectionManager)
        {
            this.mappingProvider = mappingProvider;
            this.connectionManager = connectionManager;
        }

        public Task CreateTable(CancellationToken cancellationToken) => Sql.Execute(connectionManager, Sql.CreateTable(mappingProvider.Mapping), cancellationToken);
    }

    public class ExistsFactory<T, TId>
    {
        private readonly ModelTableMappingProvider<T> mappingProvider;
        private readonly ObjectToDatabaseAdapter<TId> identityAdapter;
        private readonly ConnectionManager connectionManager;

        public ExistsFactory(ModelTableMappingProvider<T> mappingProvider, ObjectToDatabaseAdapter<TId> identityAdapter, ConnectionManager connectionManager)
        {
            this.mappingProvider = mappingProvider;
            this.identityAdapter = identityAdapter;
            this.connectionManager = connectionManager;
        }

        public RepositoryQuery<TId, bool> Create() => new DelegateQuery<TId, bool>((identity, cancellationToken) =>
        {
            var key = identityAdapter.ToDbParameters(identity).ToList();
            return Sql.ReadOne(connectionManager, Sql.Exists(mappingProvider.Mapping, key), key, reader => true, cancellationToken);
        });
    }

    public class InsertOneFactory<T>
    {
        protected readonly ModelTableMappingProvider<T> mappingProvider;
        protected readonly ObjectToDatabaseAdapter<T> adapter;

        public InsertOneFactory(ModelTableMappingProvider<T> mappingProvider, ObjectToDatabaseAdapter<T> adapter)
        {
            this.mappingProvider = mappingProvider;
            this.adapter = adapter;
        }

        protected virtual IEnumerable<DbParameterDefinition> Parameters(T value) => adapter.ToDbParameters(value);

        public RepositoryCommand<T> Create() => new DelegateCommand<T>((value, context) =>
        {
            var parameters = Parameters(value).ToList();
            return Sql.Execute(context, Sql.Insert(mappingProvider.Mapping, parameters), parameters);
        });
    }

    public class FindOneFactory<T, TId>
    {
        private readonly ModelTableMappingProvider<T> mappingProvider;
        private readonly DatabaseToObjectAdapter<T> adapter;
        private readonly ObjectToDatabaseAdapter<TId> identityAdapter;
        private readonly ConnectionManager connectionManager;

        public FindOneFactory(ModelTableMappingProvider<T> mappingProvider, DatabaseToObjectAdapter<T> adapter, ObjectToDatabaseAdapter<TId> identityAdapter, ConnectionManager connectionManager)
        {
            this.mappingProvider = mappingProvider;
            this.adapter = adapter;
            this.identityAdapter = identityAdapter;
            this.connectionManager = connectionManager;
        }

        public RepositoryQuery<TId, T> Create() => new DelegateQuery<TId, T>((identity, cancellationToken) =>
        {
            var key = identityAdapter.ToDbParameters(identity).ToList();
            return Sql.ReadOne(connectionManager, Sql.Select(mappingProvider.Mapping, key), key, adapter.FromDataReader, cancellationToken);
        });
    }

    public class DeleteOneFactory<T, TId>
    {
        private readonly ModelTableMappingProvider<T> mappingProvider;
        private readonly ObjectToDatabaseAdapter<TId> identityAdapter;

        public DeleteOneFactory(ModelTableMappingProvider<T> mappingProvider, ObjectToDatabaseAdapter<TId> identityAdapter)
        {
            this.mappingProvider = mappingProvider;
            this.identityAdapter = identityAdapter;
        }

        public RepositoryCommand<TId> Create() => new DelegateCommand<TId>((identity, context) =>
        {
            var key = identityAdapter.ToDbParameters(identity).ToList();
            return Sql.Execute(context, Sql.Delete(mappingProvider.Mapping, key), key);
        });
    }
}
