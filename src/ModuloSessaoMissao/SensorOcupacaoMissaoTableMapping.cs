/*
 * Describes the mission_occupation_sensor table to the data-mapping layer: the names of its
 * thirteen columns, their database types and flags, the id columns that link to another mapping,
 * and its version column. The constructor passes three static builders to the IndexedTableMapping
 * base. The column and association builders are iterators, so their entries are only produced when
 * the base enumerates them. The public string constants hold the exact column names stored in the
 * database, and they are kept separate from the C# member names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao
{
    public sealed class SensorOcupacaoMissaoTableMapping
        : IndexedTableMapping
    {
        /// <summary>
        /// Table name given to the base constructor; being const, it can be read without creating a
        /// mapping.
        /// </summary>
        public const string TableName = "mission_occupation_sensor";
        /// <summary>
        /// The constants the iterators use are compile-time values, so it does not matter that they
        /// are declared below this constructor.
        /// </summary>
        public SensorOcupacaoMissaoTableMapping()
            : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator())
        { }

        /// <summary>
        /// The string value, not the member name, is the database column; renaming a member leaves
        /// the schema alone, but each string must match the table exactly as spelled, value_avarage
        /// included.
        /// </summary>
        public const string Identidade = "idmissionoccupationsensor";
        public const string DataSessaoReceitaMissao = "idmissionsession";
        public const string Dispositivo = "iddevice";
        public const string Receita = "idrecipe";
        public const string EventoOcupacao = "idocupationevent";
        public const string EventoSensor = "idsensorevent";
        public const string Latitude = "latitude";
        public const string Longitude = "longitude";
        public const string AreaCoberta = "covered_area";
        public const string DistanciaPercorrida = "traveled_distance";
        public const string MediaValor = "value_avarage";
        public const string DesvioPadraoValor = "value_standarddeviation";
        public const string Version = "version";
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // The third flag is true only for the six id columns, and the last flag is false only
            // for the four measured values. Identity and session ids are Int64 and the other ids
            // are Int32.
            yield return new ColumnInfo(Identidade, DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(DataSessaoReceitaMissao, DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(Dispositivo, DbType.Int32, true, false, false, true);

            yield return new ColumnInfo(Receita, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(EventoOcupacao, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(EventoSensor, DbType.Int32, true, false, false, true);

            yield return new ColumnInfo(Latitude, DbType.Double, false, false, false, true);
            yield return new ColumnInfo(Longitude, DbType.Double, false, false, false, true);

            // Area and distance are bound as Single, while the mean and standard deviation below
            // are Double.
            yield return new ColumnInfo(AreaCoberta, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(DistanciaPercorrida, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(MediaValor, DbType.Double, false, false, false, false);
            yield return new ColumnInfo(DesvioPadraoValor, DbType.Double, false, false, false, false);

            // Version is also registered in ColumnGroupsIterator through the same constant, so the
            // two must stay in step.
            yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true);

        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // Five of the six id columns link to the same-named column of
            // ResumoSensorOcupacaoMissaoTableMapping; the row's own Identidade has no association.
            yield return new AssociationInfo(DataSessaoReceitaMissao, typeof(ResumoSensorOcupacaoMissaoTableMapping), DataSessaoReceitaMissao, true);
            yield return new AssociationInfo(Dispositivo, typeof(ResumoSensorOcupacaoMissaoTableMapping), Dispositivo, true);
            yield return new AssociationInfo(Receita, typeof(ResumoSensorOcupacaoMissaoTableMapping), Receita, true);
            yield return new AssociationInfo(EventoOcupacao, typeof(ResumoSensorOcupacaoMissaoTableMapping), EventoOcupacao, true);
            yield return new AssociationInfo(EventoSensor, typeof(ResumoSensorOcupacaoMissaoTableMapping), EventoSensor, true);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            // Starts from an empty TableMappingColumnGroups and adds only the version column.
            return VersionedModelColumnGroup.AddVersionColumn(new TableMappingColumnGroups(), Version);
        }

    }
}
