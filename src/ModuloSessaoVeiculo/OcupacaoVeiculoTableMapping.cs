/*
 * Describes the vehicle_occupation table to the data-mapping layer: name, typed columns,
 * associations and a column-group set that carries a version column. Unlike the alarm and
 * maintenance mappings, its constructor passes a fourth argument, built by ColumnGroupsIterator.
 * Each row holds four key columns, a position, a duration, area and distance totals, and mean and
 * standard deviation pairs for speed, rpm, engine temperature and oil pressure. Its three
 * associations, for session, device and occupation event, all target the occupation summary
 * mapping rather than the session mapping. The same Version constant feeds both the column list
 * and the column-group registration, so the two refer to one column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo
{
    public sealed class OcupacaoVeiculoTableMapping : IndexedTableMapping
    {
        /// <summary>
        /// The new modifier hides the inherited TableName; only access through this type yields
        /// "vehicle_occupation".
        /// </summary>
        public new const String TableName = "vehicle_occupation";
        public const String Identidade = "idvehicleoccupation";
        public const String DataSessaoVeiculo = "idvehiclesession";
        public const String Dispositivo = "iddevice";
        public const String EventoOcupacao = "idocupationevent";

        public const String Latitude = "latitude";
        public const String Longitude = "longitude";

        public const String Duracao = "duration";
        public const String AreaCoberta = "covered_area";
        public const String DistanciaPercorrida = "traveled_distance";

        /// <summary>
        /// Each statistic comes as a mean and a standard deviation constant pair for one measured
        /// quantity.
        /// </summary>
        public const String MediaVelocidade = "speed_avarage";
        public const String DesvioPadraoVelocidade = "speed_standarddeviation";

        public const String MediaRpm = "rpm_avarage";
        public const String DesvioPadraoRpm = "rpm_standarddeviation";

        public const String MediaTemperaturaMotor = "enginetemperature_avarage";
        public const String DesvioPadraoTemperaturaMotor = "enginetemperature_standarddeviation";

        public const String MediaPressaoOleo = "oilpressure_avarage";
        public const String DesvioPadraoPressaoOleo = "oilpressure_standarddeviation";

        public const String Version = "version";

        /// <summary>
        /// The column and association arguments are deferred sequences, but ColumnGroupsIterator
        /// runs at once and hands back a finished groups object.
        /// </summary>
        public OcupacaoVeiculoTableMapping()
            : base(
                TableName,
                ColumnsIterator(),
                AssociationIterator(),
                ColumnGroupsIterator())
        {
        }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // Yield order sets the column order seen by the base: four key columns, position,
            // totals, statistic pairs, then version.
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
                name: EventoOcupacao,
                type: DbType.Int32,
                isPrimaryKey: true);

            yield return new ColumnInfo(Latitude, DbType.Double);
            yield return new ColumnInfo(Longitude, DbType.Double);

            // Duration, area, distance and every statistic are stored as Single; only latitude and
            // longitude use Double.
            yield return new ColumnInfo(Duracao, DbType.Single);
            yield return new ColumnInfo(AreaCoberta, DbType.Single, isPrimaryKey: false);
            yield return new ColumnInfo(DistanciaPercorrida, DbType.Single, isPrimaryKey: false);

            yield return new ColumnInfo(MediaVelocidade, DbType.Single, isPrimaryKey: false);
            yield return new ColumnInfo(DesvioPadraoVelocidade, DbType.Single, isPrimaryKey: false);

            yield return new ColumnInfo(MediaRpm, DbType.Single, isPrimaryKey: false);
            yield return new ColumnInfo(DesvioPadraoRpm, DbType.Single, isPrimaryKey: false);

            yield return new ColumnInfo(MediaTemperaturaMotor, DbType.Single, isPrimaryKey: false);
            yield return new ColumnInfo(DesvioPadraoTemperaturaMotor, DbType.Single, isPrimaryKey: false);

            yield return new ColumnInfo(MediaPressaoOleo, DbType.Single, isPrimaryKey: false);
            yield return new ColumnInfo(DesvioPadraoPressaoOleo, DbType.Single, isPrimaryKey: false);
            
            // Declared as Int32 here and also registered through ColumnGroupsIterator, so the
            // column appears in both the column list and the groups.
            yield return new ColumnInfo(Version, DbType.Int32);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // All three links target the occupation summary mapping, so each occupation row hangs
            // under a summary row through session, device and occupation event.
            yield return new AssociationInfo(
                key: DataSessaoVeiculo,
                foreignModel: typeof(ResumoOcupacaoVeiculoTableMapping),
                foreignKey: DataSessaoVeiculo,
                isMasterDetail: true);
            
            yield return new AssociationInfo(
                key: Dispositivo,
                foreignModel: typeof(ResumoOcupacaoVeiculoTableMapping),
                foreignKey: Dispositivo,
                isMasterDetail: true);
            
            // The occupation event column is linked to the summary mapping, not to an event
            // mapping as in the alarm and maintenance tables.
            yield return new AssociationInfo(
                key: EventoOcupacao,
                foreignModel: typeof(ResumoOcupacaoVeiculoTableMapping),
                foreignKey: EventoOcupacao,
                isMasterDetail: true);
        }

        /// <summary>
        /// Despite its name this is not an iterator: it builds one empty groups object and returns
        /// the result of adding the version column to it.
        /// </summary>
        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            var groups = new TableMappingColumnGroups();
            // Passes the same Version constant used in ColumnsIterator, so renaming that constant
            // changes both places together.
            return VersionedModelColumnGroup.AddVersionColumn(groups, OcupacaoVeiculoTableMapping.Version);
        }
    }
}
