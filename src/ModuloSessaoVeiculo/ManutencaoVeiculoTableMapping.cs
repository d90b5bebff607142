/*
 * Describes the vehicle_maintenance table to the data-mapping layer in the same form as the alarm
 * mapping: table name, typed columns and associations. The constructor passes the base class the
 * name and two deferred sequences produced by the private iterators. Four id columns are each
 * marked as primary key, forming a composite key of row id, session, device and maintenance event.
 * The session and device columns point to the vehicle session mapping, and the maintenance event
 * column points to the maintenance event mapping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo
{
    public sealed class ManutencaoVeiculoTableMapping : IndexedTableMapping
    {
        /// <summary>
        /// Hides the inherited TableName with new; a base-typed reference still reads the base
        /// member rather than "vehicle_maintenance".
        /// </summary>
        public new const String TableName = "vehicle_maintenance";
        public const String Identidade = "idvehiclemaintenance";
        public const String DataSessaoVeiculo = "idvehiclesession";
        public const String Dispositivo = "iddevice";
        public const String EventoManutencao = "idmaintenanceevent";

        public const String Latitude = "latitude";
        public const String Longitude = "longitude";
        public const String Valor = "value";

        public ManutencaoVeiculoTableMapping()
            : base(TableName, ColumnsIterator(), AssociationIterator())
        {
        }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // Row id and session are Int64 while device and event are Int32; these types must
            // match the linked columns in the session and event mappings.
            yield return new ColumnInfo(
                name: Identidade,
                type: DbType.Int64,
                isPrimaryKey: true);

            yield return new ColumnInfo(
                name: DataSessaoVeiculo,
                type: DbType.Int64,
                isPrimaryKey: true);

            yield return new ColumnInfo(
                name: Dispositivo,
                type: DbType.Int32,
                isPrimaryKey: true);

            yield return new ColumnInfo(
                name: EventoManutencao,
                type: DbType.Int32,
                isPrimaryKey: true);

            // Coordinates are stored as Double and the measured value as Single, the same layout
            // the alarm mapping uses.
            yield return new ColumnInfo(Latitude, DbType.Double);
            yield return new ColumnInfo(Longitude, DbType.Double);
            yield return new ColumnInfo(Valor, DbType.Single);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // Two associations target the same session mapping, one per key column, rather than
            // one association over both columns.
            yield return new AssociationInfo(
                key: DataSessaoVeiculo,
                foreignModel: typeof(SessaoVeiculoTableMapping),
                foreignKey: DataSessaoVeiculo,
                isMasterDetail: true);
            
            yield return new AssociationInfo(
                key: Dispositivo,
                foreignModel: typeof(SessaoVeiculoTableMapping),
                foreignKey: Dispositivo,
                isMasterDetail: true);
            
            // Links the maintenance event column to the maintenance event mapping, using the same
            // column name on both sides.
            yield return new AssociationInfo(
                key: EventoManutencao,
                foreignModel: typeof(EventoManutencaoTableMapping),
                foreignKey: EventoManutencao,
                isMasterDetail: true);
        }
    }
}
