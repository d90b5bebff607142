// Stand-in for the maker's library Solribex.Infrastructure.Database.DataTransfer: adapters, parameters, reader.
using System;
using System.Collections.Generic;
using System.Data.Common;
using Solribex.Infrastructure.Database.DataMapping;
using Solribex.Mathematics.Model;

namespace Solribex.Infrastructure.Database.DataTransfer
{
    /// <summary>
    /// Adapters turn a value into named parameters and a row back into a value. A parameter holding
    /// a Quantity is sent as its number, and null is sent as DBNull. The reader finds columns by
    /// name and reads nullable columns and Unix-millisecond times.
    /// </summary>
    public interface DatabaseToObjectAdapter<T>
    {
        T FromDataReader(MappedDbDataReader reader);
    }

    public interface ObjectToDatabaseAdapter<T>
    {
        IEnumerable<DbParameterDefinition> ToDbParameters(T value);
    }

    public interface DatabaseAdapter<T> : DatabaseToObjectAdapter<T>, ObjectToDatabaseAdapter<T>
    {
    }

    public sealed class DbParameterDefinition
    {
        public DbParameterDefinition(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }

        internal object DatabaseValue => Value is Quantity quantity ? quantity.Value : Value ?? DBNull.Value;
    }

    public interface ModelTableMappingProvider<TModel>
    {
        IndexedTableMapping Mapping { get; }
    }

    public sealed class ModelTableMappingProvider<TModel, TMapping> : ModelTableMappingProvider<TModel> where TMapping : IndexedTableMapping, new()
    {
        public IndexedTableMapping Mapping { get; } = new TMapping();
    }

    public sealed class MappedDbDataReader
    {
        private readonly DbDataReader reader;

        internal MappedDbDataReader(DbDataReader reader)
        {
            this.reader = reader;
        }

        private int Ordinal(string column) => reader.GetOrdinal(column);

        internal bool IsNull(string column) => reader.IsDBNull(Ordinal(column));

        public int GetInt32(string column) => reader.GetInt32(Ordinal(column));

        internal long GetInt64(string column) => reader.GetInt64(Ordinal(column));

        public float GetFloat(string column) => reader.GetFloat(Ordinal(column));

        public double GetDouble(string column) => reader.GetDouble(Ordinal(column));

        public float? GetNullableFloat(string column) => IsNull(column) ? null : GetFloat(column);

        public double? GetNullableDouble(string column) => IsNull(column) ? null : GetDouble(column);

        public DateTime GetDateTimeFromUnixTime(string column) => DateTimeTransform.FromUnixTimeMillisecondsUtc(GetInt64(column));

        public DateTime? GetDateTimeFromNullableUnixTime(string column) => IsNull(column) ? null : GetDateTimeFromUnixTime(column);
    }
}
