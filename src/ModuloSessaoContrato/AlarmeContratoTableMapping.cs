/*
 * Describes the contract_alarm table to the database mapping layer: its column names, the type of
 * each column, and the associations from its session, device and alarm-event columns to other
 * mapped tables. The constructor passes both static iterators to the IndexedTableMapping base,
 * which reads them, and passes default as the last argument.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento;
using Solribex.Infrastructure.Database.DataMapping;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato
{
    public sealed class AlarmeContratoTableMapping: IndexedTableMapping
    {
        /// <summary>
        /// These public constants let other code use the same table and column names as this
        /// mapping.
        /// </summary>
        public const string TableName = "contract_alarm";
        public const string Identidade = "idcontractalarm";
        public const string DataSessaoContrato = "idcontractsession";
        public const string Dispositivo = "iddevice";
        public const string EventoAlarme = "idalarmevent";
        public const string Latitude = "latitude";
        public const string Longitude = "longitude";
        public const string Valor = "value";

        /// <summary>
        /// The iterators are lazy, so no ColumnInfo or AssociationInfo exists until the base
        /// enumerates them.
        /// </summary>
        public AlarmeContratoTableMapping() : base(TableName, ColumnsIterator(), AssociationIterator(), default) { }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // The two session and alarm identifiers are Int64, while the device and event
            // identifiers are Int32.
            yield return new(Identidade, DbType.Int64, true, false, false, true);
            yield return new(DataSessaoContrato, DbType.Int64, true, false, false, true);
            yield return new(Dispositivo, DbType.Int32, true, false, false, true);
            yield return new(EventoAlarme, DbType.Int32, true, false, false, true);
            // Latitude, longitude and value are the only columns whose third flag is false, and
            // value is stored as Single rather than Double.
            yield return new(Latitude, DbType.Double, false, false, false, true);
            yield return new(Longitude, DbType.Double, false, false, false, true);
            yield return new(Valor, DbType.Single, false, false, false, true);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // Each association gives the local column, the target mapping type and the target
            // column, which has the same name here.
            yield return new(DataSessaoContrato, typeof(SessaoContratoTableMapping), DataSessaoContrato, true);
            yield return new(Dispositivo, typeof(SessaoContratoTableMapping), Dispositivo, true);
            yield return new(EventoAlarme, typeof(EventoAlarmeTableMapping), EventoAlarme, true);
        }
    }
}
