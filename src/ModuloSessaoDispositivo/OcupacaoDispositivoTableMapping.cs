/*
 * Maps device occupation records onto the device_occupation table for the IndexedTableMapping
 * base. The constructor passes the base the table name, the column list, the associations and a
 * version column group, all produced by the static members below. Each row has its own identity
 * plus session, device and occupation event ids, and those three ids link to the same-named
 * columns of the summary mapping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo
{

    public sealed class OcupacaoDispositivoTableMapping : IndexedTableMapping
    {
        /// <summary>
        /// The column name constants are public so other mappings and queries can refer to the same
        /// columns, and each string must match the database column text exactly.
        /// </summary>
        public const String TableName = "device_occupation";

        public const String Identidade = "iddeviceoccupation";
        public const String DataSessaoDispositivo = "iddevicesession";
        public const String Dispositivo = "iddevice";
        public const String EventoOcupacao = "idocupationevent";
        public const String Latitude = "latitude";
        public const String Longitude = "longitude";
        public const String Duracao = "duration";
        public const String AreaCoberta = "covered_area";
        public const String DistanciaPercorrida = "traveled_distance";
        public const String MediaVelocidade = "speed_avarage";
        public const String DesvioPadraoVelocidade = "speed_standarddeviation";
        public const String MediaAltitude = "altitude_avarage";
        public const String DesvioPadraoAltitude = "altitude_standarddeviation";
        public const String Version = "version";

        public OcupacaoDispositivoTableMapping() : base(
            TableName,
            ColumnsIterator(),
            AssociationIterator(),
            ColumnGroupsIterator())
        {
        }

        /// <summary>
        /// Columns are yielded in the order the base receives them. The first flag is set only on
        /// the four id columns, and the last flag is cleared only on the six statistic columns, so
        /// a new column should copy the flags of the group it joins.
        /// </summary>
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(DataSessaoDispositivo, DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(Dispositivo, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(EventoOcupacao, DbType.Int32, true, false, false, true);
            // Coordinates use Double while measurements use Single, because Single keeps only
            // about seven significant digits and a latitude such as -23.5505199 would lose its
            // final digits.
            yield return new ColumnInfo(Latitude, DbType.Double, false, false, false, true);
            yield return new ColumnInfo(Longitude, DbType.Double, false, false, false, true);
            yield return new ColumnInfo(Duracao, DbType.Single, false, false, false, true);
            yield return new ColumnInfo(AreaCoberta, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(DistanciaPercorrida, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(MediaVelocidade, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(DesvioPadraoVelocidade, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(MediaAltitude, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(DesvioPadraoAltitude, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true);
        }

        /// <summary>
        /// The three links target the columns of the same names in the summary mapping, and those
        /// are exactly the summary's flagged id columns. Together they cover that table's full set
        /// of id columns.
        /// </summary>
        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            yield return new AssociationInfo(DataSessaoDispositivo, typeof(ResumoOcupacaoDispositivoTableMapping), DataSessaoDispositivo);
            yield return new AssociationInfo(Dispositivo, typeof(ResumoOcupacaoDispositivoTableMapping), Dispositivo);
            yield return new AssociationInfo(EventoOcupacao, typeof(ResumoOcupacaoDispositivoTableMapping), EventoOcupacao);
        }

        /// <summary>
        /// The name registered as the version column is the same constant yielded last by
        /// ColumnsIterator, so renaming it changes both places at once.
        /// </summary>
        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            return new TableMappingColumnGroups().AddVersionColumn(Version);
        }
    }
}
