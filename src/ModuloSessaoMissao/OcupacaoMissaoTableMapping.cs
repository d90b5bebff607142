/*
 * Describes the mission_occupation table to the mapping base class with nineteen typed columns,
 * four associations and a column-group set that registers the version column. Each row holds an
 * occupation identity, the session, device, recipe and occupation-event keys, and a position. It
 * also holds aggregate figures: duration, covered area, distance, product total, and averages and
 * standard deviations of dosage, dosage error and speed. The product-utilization mapping links its
 * rows here through idmissionoccupation and the four shared keys.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao
{
    public sealed class OcupacaoMissaoTableMapping : IndexedTableMapping
    {
        public const string TableName = "mission_occupation";

        public const string Identidade = "idmissionoccupation";

        public const string DataSessaoReceitaMissao = "idmissionsession";

        public const string Dispositivo = "iddevice";

        public const string Receita = "idrecipe";

        public const string EventoOcupacao = "idocupationevent";

        public const string Latitude = "latitude";

        public const string Longitude = "longitude";

        public const string Duracao = "duration";

        public const string AreaCoberta = "covered_area";

        public const string DistanciaPercorrida = "traveled_distance";

        public const string TotalProduto = "total_product";

        public const string DoseTeorica = "teorichal_dosage";

        public const string MediaDoseReal = "dosage_avarage";

        public const string DesvioPadraoDoseReal = "dosage_standarddeviation";

        public const string MediaErroDose = "dosage_error_avarage";

        public const string DesvioPadraoErroDose = "dosage_error_standarddeviation";

        public const string MediaVelocidade = "speed_avarage";

        public const string DesvioPadraoVelocidade = "speed_standarddeviation";

        public const string Version = "version";

        /// <summary>
        /// Unlike the product-utilization mapping, this constructor passes a fourth argument
        /// carrying the column groups.
        /// </summary>
        public OcupacaoMissaoTableMapping() : base(
            TableName,
            ColumnsIterator(),
            AssociationIterator(),
            ColumnGroupsIterator())
        {

        }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // The identity is Int64 with the flag pattern true, false, false, true. Each key
            // column keeps the same type it has in the product-utilization mapping, so the
            // associations between the two tables compare like with like.
            yield return new ColumnInfo(Identidade, DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(DataSessaoReceitaMissao, DbType.Int64, true);
            yield return new ColumnInfo(Dispositivo, DbType.Int32, true);
            yield return new ColumnInfo(Receita, DbType.Int32, true);
            yield return new ColumnInfo(EventoOcupacao, DbType.Int32, true);

            yield return new ColumnInfo(Latitude, DbType.Double);
            yield return new ColumnInfo(Longitude, DbType.Double);
            yield return new ColumnInfo(Duracao, DbType.Single);
            // From covered_area through speed_standarddeviation the columns pass four explicit
            // false flags, whereas latitude, longitude and duration use the shorter constructor.
            yield return new ColumnInfo(AreaCoberta, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(DistanciaPercorrida, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(TotalProduto, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(DoseTeorica, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(MediaDoseReal, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(DesvioPadraoDoseReal, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(MediaErroDose, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(DesvioPadraoErroDose, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(MediaVelocidade, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(DesvioPadraoVelocidade, DbType.Single, false, false, false, false);
            // This is declared as an ordinary Int32 column here and registered again as the
            // version column by ColumnGroupsIterator, so both places must use the same Version
            // constant.
            yield return new ColumnInfo(Version, DbType.Int32);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // The four associations target the summary mapping with one column name for both
            // sides. idmissionoccupation is not among them, because in this table it is the row's
            // own identity.
            yield return new AssociationInfo(DataSessaoReceitaMissao, typeof(ResumoOcupacaoMissaoTableMapping), DataSessaoReceitaMissao, isMasterDetail: true);
            yield return new AssociationInfo(Dispositivo, typeof(ResumoOcupacaoMissaoTableMapping), Dispositivo, isMasterDetail: true);
            yield return new AssociationInfo(Receita, typeof(ResumoOcupacaoMissaoTableMapping), Receita, isMasterDetail: true);
            yield return new AssociationInfo(EventoOcupacao, typeof(ResumoOcupacaoMissaoTableMapping), EventoOcupacao, isMasterDetail: true);
        }

        /// <summary>
        /// Despite its name, this returns a single object rather than a sequence. It passes an
        /// empty TableMappingColumnGroups and the Version column name to
        /// VersionedModelColumnGroup.AddVersionColumn and hands the result to the base constructor.
        /// </summary>
        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            return VersionedModelColumnGroup.AddVersionColumn(new TableMappingColumnGroups(), Version);
        }
    }
}
