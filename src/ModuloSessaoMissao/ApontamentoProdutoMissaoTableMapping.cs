/*
 * Describes the mission_product_utilization table to the mapping base class by passing it the
 * table name, fourteen typed columns and five associations as lazily produced sequences. Each row
 * carries the key of its mission occupation and the session, device, recipe and occupation-event
 * keys, all linked back to the occupation mapping. It also holds per-point position, dosage, speed
 * and width readings.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao
{
    public sealed class ApontamentoProdutoMissaoTableMapping : IndexedTableMapping
    {
        public const string TableName = "mission_product_utilization";

        /// <summary>
        /// These strings are passed to the base class as column names. The five key names must stay
        /// equal to the same-named constants in the occupation mapping, or the associations below
        /// stop lining up.
        /// </summary>
        public const string Identidade = "idmissionproductutilization";

        public const string DataOcupacaoSessaoReceitaMissao = "idmissionoccupation";

        public const string DataSessaoReceitaMissao = "idmissionsession";

        public const string Dispositivo = "iddevice";

        public const string Receita = "idrecipe";

        public const string EventoOcupacao = "idocupationevent";

        public const string Latitude = "latitude";

        public const string Longitude = "longitude";

        public const string Altitude = "altitude";

        public const string DoseTeorica = "teorichal_dosage";

        public const string DoseReal = "real_dosage";

        public const string ErroDose = "dosage_error";

        public const string Velocidade = "speed";

        public const string LarguraAplicacao = "application_width";

        public ApontamentoProdutoMissaoTableMapping() : base(
            TableName,
            ColumnsIterator(),
            AssociationIterator())
        {

        }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // Only the identity column uses the trailing flag pattern true, false, false, true.
            // The key types are Int64 for occupation and session and Int32 for device, recipe and
            // event, matching the same columns in the occupation mapping.
            yield return new ColumnInfo(Identidade, DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(DataOcupacaoSessaoReceitaMissao, DbType.Int64, true);
            yield return new ColumnInfo(DataSessaoReceitaMissao, DbType.Int64, true);
            yield return new ColumnInfo(Dispositivo, DbType.Int32, true);
            yield return new ColumnInfo(Receita, DbType.Int32, true);
            yield return new ColumnInfo(EventoOcupacao, DbType.Int32, true);

            // Latitude and longitude use Double, while altitude and the dosage, speed and width
            // readings use Single.
            yield return new ColumnInfo(Latitude, DbType.Double);
            yield return new ColumnInfo(Longitude, DbType.Double);
            yield return new ColumnInfo(Altitude, DbType.Single);
            yield return new ColumnInfo(DoseTeorica, DbType.Single);
            yield return new ColumnInfo(DoseReal, DbType.Single);
            yield return new ColumnInfo(ErroDose, DbType.Single);
            yield return new ColumnInfo(Velocidade, DbType.Single);
            yield return new ColumnInfo(LarguraAplicacao, DbType.Single);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // Each association gives one column name for both sides. Here idmissionoccupation
            // meets the occupation table's identity column of that name, and the other four meet
            // same-named key columns declared there.
            yield return new AssociationInfo(DataOcupacaoSessaoReceitaMissao, typeof(OcupacaoMissaoTableMapping), DataOcupacaoSessaoReceitaMissao, isMasterDetail: true);
            yield return new AssociationInfo(DataSessaoReceitaMissao, typeof(OcupacaoMissaoTableMapping), DataSessaoReceitaMissao, isMasterDetail: true);
            yield return new AssociationInfo(Dispositivo, typeof(OcupacaoMissaoTableMapping), Dispositivo, isMasterDetail: true);
            yield return new AssociationInfo(Receita, typeof(OcupacaoMissaoTableMapping), Receita, isMasterDetail: true);
            yield return new AssociationInfo(EventoOcupacao, typeof(OcupacaoMissaoTableMapping), EventoOcupacao, isMasterDetail: true);
        }
    }
}
