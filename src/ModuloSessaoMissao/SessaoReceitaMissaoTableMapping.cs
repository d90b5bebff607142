using Solribex.Infrastructure.Database.DataMapping;

using System.Collections.Generic;
using System.Data;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao
{
    public sealed class SessaoReceitaMissaoTableMapping : IndexedTableMapping
    {
        public const string TableName = "mission_recipe_session";
        public const string DataSessaoMissao = "idmissionsession";
        public const string Dispositivo = "iddevice";
        public const string Receita = "idrecipe";
        public const string OrdemServico = "idorderservice";
        public const string Operacao = "idoperation";
        public const string Talhao = "idfield";
        public const string AreaProdutiva = "productive_area";
        public const string AreaPercorrida = "traveled_area";
        public const string DistanciaProdutiva = "productive_distance";
        public const string DistanciaPercorrida = "traveled_distance";
        public const string TotalProduto = "total_product";
        public const string DoseTeorica = "teorichal_dosage";
        public const string MediaDoseReal = "dosage_avarage";
        public const string DesvioPadraoDoseReal = "dosage_standarddeviation";
        public const string MediaErroDose = "dosage_error_avarage";
        public const string DesvioPadraoErroDose = "dosage_error_standarddeviation";
        public const string MediaVelocidade = "speed_avarage";
        public const string DesvioPadraoVelocidade = "speed_standarddeviation";
        public const string MediaRpm = "rpm_avarage";
        public const string DesvioPadraoRpm = "rpm_standarddeviation";
        public const string Version = "version";

        public SessaoReceitaMissaoTableMapping()
            : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator())
        {
        }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(DataSessaoMissao, DbType.Int64, isTheKey: true, isAIdentity: false, isAForeignKey: false, isNullable: true);
            yield return new ColumnInfo(Dispositivo, DbType.Int32, isTheKey: true, isAIdentity: false, isAForeignKey: false, isNullable: true);

            yield return new ColumnInfo(Receita, DbType.Int32, isTheKey: true, isAIdentity: false, isAForeignKey: false, isNullable: true);
            yield return new ColumnInfo(OrdemServico, DbType.Int32, isTheKey: false, isAIdentity: false, isAForeignKey: false, isNullable: true);
            yield return new ColumnInfo(Operacao, DbType.Int32, isTheKey: false, isAIdentity: false, isAForeignKey: false, isNullable: true);
            yield return new ColumnInfo(Talhao, DbType.Int32, isTheKey: false, isAIdentity: false, isAForeignKey: false, isNullable: true);
            yield return new ColumnInfo(AreaProdutiva, DbType.Single);
            yield return new ColumnInfo(AreaPercorrida, DbType.Single);
            yield return new ColumnInfo(DistanciaProdutiva, DbType.Single);
            yield return new ColumnInfo(DistanciaPercorrida, DbType.Single);
            yield return new ColumnInfo(TotalProduto, DbType.Single);
            yield return new ColumnInfo(DoseTeorica, DbType.Single);
            yield return new ColumnInfo(MediaDoseReal, DbType.Single);
            yield return new ColumnInfo(DesvioPadraoDoseReal, DbType.Single);
            yield return new ColumnInfo(MediaErroDose, DbType.Single);
            yield return new ColumnInfo(DesvioPadraoErroDose, DbType.Single);
            yield return new ColumnInfo(MediaVelocidade, DbType.Single);
            yield return new ColumnInfo(DesvioPadraoVelocidade, DbType.Single);
            yield return new ColumnInfo(MediaRpm, DbType.Single);
            yield return new ColumnInfo(DesvioPadraoRpm, DbType.Single);
            yield return new ColumnInfo(Version, DbType.Int32, isTheKey: false, isAIdentity: false, isAForeignKey: false, isNullable: true);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            yield return new AssociationInfo(DataSessaoMissao, typeof(SessaoMissaoTableMapping), DataSessaoMissao);
            yield return new AssociationInfo(Dispositivo, typeof(SessaoMissaoTableMapping), Dispositivo);
            yield return new AssociationInfo(Receita, typeof(Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.ReceitaTableMapping), Receita);
            yield return new AssociationInfo(OrdemServico, typeof(Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloMissao.MissaoTableMapping), OrdemServico);
            yield return new AssociationInfo(Operacao, typeof(Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloMissao.MissaoTableMapping), Operacao);
            yield return new AssociationInfo(Talhao, typeof(Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloMissao.MissaoTableMapping), Talhao);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            return new TableMappingColumnGroups()
                .AddVersionColumn(Version);
        }
    }
}
