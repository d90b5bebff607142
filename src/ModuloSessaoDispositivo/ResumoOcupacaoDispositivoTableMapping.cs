/*
 * Maps per-session occupation summaries onto the device_occupation_summary table, giving the
 * IndexedTableMapping base a name, columns, associations and a version column group. It has no
 * identity column of its own. Its only flagged columns are session, device and occupation event,
 * the same three that the detail mapping links to. It carries a count of occurrences alongside the
 * duration and statistic columns that the detail mapping also has. Session and device link up to
 * the session mapping, and the event column links to the occupation event mapping of the
 * Capacidade module.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo
{
    public sealed class ResumoOcupacaoDispositivoTableMapping : IndexedTableMapping
    {
        public const String TableName = "device_occupation_summary";

        public const String Dispositivo = "iddevice";
        public const String DataSessaoDispositivo = "iddevicesession";
        public const String EventoOcupacao = "idocupationevent";
        public const String QuantidadeOcorrencias = "quantity";
        public const String Duracao = "duration";
        public const String AreaCoberta = "covered_area";
        public const String DistanciaPercorrida = "traveled_distance";
        public const String MediaVelocidade = "speed_avarage";
        public const String DesvioPadraoVelocidade = "speed_standarddeviation";
        public const String MediaAltitude = "altitude_avarage";
        public const String DesvioPadraoAltitude = "altitude_standarddeviation";
        public const String Version = "version";

        public ResumoOcupacaoDispositivoTableMapping() : base(
            TableName,
            ColumnsIterator(),
            AssociationIterator(),
            ColumnGroupsIterator())
        {
        }

        /// <summary>
        /// The flag pattern mirrors the detail mapping. The first flag is set only on the three id
        /// columns, and the last flag is cleared only on the six statistic columns.
        /// </summary>
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(DataSessaoDispositivo, DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(Dispositivo, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(EventoOcupacao, DbType.Int32, true, false, false, true);
            // The occurrence count is stored as Int16, so its largest value is 32767.
            yield return new ColumnInfo(QuantidadeOcorrencias, DbType.Int16, false, false, false, true);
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
        /// Session and device point to SessaoDispositivoTableMapping. The event column uses a fully
        /// qualified type name because its mapping lives in a namespace this file does not import.
        /// </summary>
        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            yield return new AssociationInfo(DataSessaoDispositivo, typeof(SessaoDispositivoTableMapping), DataSessaoDispositivo);
            yield return new AssociationInfo(Dispositivo, typeof(SessaoDispositivoTableMapping), Dispositivo);
            yield return new AssociationInfo(EventoOcupacao, typeof(Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.EventoOcupacaoTableMapping), EventoOcupacao);
        }
        
        /// <summary>
        /// The version column group names the same constant that ColumnsIterator yields last,
        /// matching the detail mapping's setup.
        /// </summary>
        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            return new TableMappingColumnGroups().AddVersionColumn(Version);
        }
    }
}
