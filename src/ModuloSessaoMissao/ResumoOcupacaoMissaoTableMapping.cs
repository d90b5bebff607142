using System;
using System.Collections.Generic;
using Solribex.Infrastructure.Database.DataMapping;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao
{
    #region Class

    /// <summary>
    ///  Classe que contém as informações de mapeadas para a entidade Resumo de Ocupação de Missão.
    /// </summary>
    public sealed class ResumoOcupacaoMissaoTableMapping : IndexedTableMapping
    {
        /// <summary>
        ///  Nome da tabela mapeado para a classe.
        /// </summary>
        public const String TableName = "mission_occupation_summary";

        /// <summary>
        ///  Mapeamento da propriedade DataSessaoReceitaMissao.
        /// </summary>
        public const String DataSessaoReceitaMissao = "idmissionsession";

        /// <summary>
        ///  Mapeamento da propriedade Dispositivo.
        /// </summary>
        public const String Dispositivo = "iddevice";

        /// <summary>
        ///  Mapeamento da propriedade Receita.
        /// </summary>
        public const String Receita = "idrecipe";

        /// <summary>
        ///  Mapeamento da propriedade EventoOcupacao.
        /// </summary>
        public const String EventoOcupacao = "idocupationevent";

        /// <summary>
        ///  Mapeamento da propriedade QuantidadeOcorrencias.
        /// </summary>
        public const String QuantidadeOcorrencias = "quantity";

        /// <summary>
        ///  Mapeamento da propriedade Duracao.
        /// </summary>
        public const String Duracao = "duration";

        /// <summary>
        ///  Mapeamento da propriedade AreaCoberta.
        /// </summary>
        public const String AreaCoberta = "covered_area";

        /// <summary>
        ///  Mapeamento da propriedade DistanciaPercorrida.
        /// </summary>
        public const String DistanciaPercorrida = "traveled_distance";

        /// <summary>
        ///  Mapeamento da propriedade TotalProduto.
        /// </summary>
        public const String TotalProduto = "total_product";

        /// <summary>
        ///  Mapeamento da propriedade DoseTeorica.
        /// </summary>
        public const String DoseTeorica = "teorichal_dosage";

        /// <summary>
        ///  Mapeamento da propriedade MediaDoseReal.
        /// </summary>
        public const String MediaDoseReal = "dosage_avarage";

        /// <summary>
        ///  Mapeamento da propriedade DesvioPadraoDoseReal.
        /// </summary>
        public const String DesvioPadraoDoseReal = "dosage_standarddeviation";

        /// <summary>
        ///  Mapeamento da propriedade MediaErroDose.
        /// </summary>
        public const String MediaErroDose = "dosage_error_avarage";

        /// <summary>
        ///  Mapeamento da propriedade DesvioPadraoErroDose.
        /// </summary>
        public const String DesvioPadraoErroDose = "dosage_error_standarddeviation";

        /// <summary>
        ///  Mapeamento da propriedade MediaVelocidade.
        /// </summary>
        public const String MediaVelocidade = "speed_avarage";

        /// <summary>
        ///  Mapeamento da propriedade DesvioPadraoVelocidade.
        /// </summary>
        public const String DesvioPadraoVelocidade = "speed_standarddeviation";

        /// <summary>
        ///  Mapeamento da propriedade Version.
        /// </summary>
        public const String Version = "version";


        /// <summary>
        ///  Construtor.
        /// </summary>
        public ResumoOcupacaoMissaoTableMapping()
            : base(
                TableName,
                ColumnsIterator(),
                AssociationIterator(),
                ColumnGroupsIterator())
        {
        }


        #region Helpers


        /// <summary>
        ///  Iterador de colunas.
        /// </summary>
        /// <returns>
        ///  Enumerador das colunas mapeadas.
        /// </returns>
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // Four-part primary key: one summary per session, device, recipe and occupation event.
            // The occupation and sensor summary tables reuse these same column names, so renaming
            // one here means renaming it there too.
            yield return new ColumnInfo(DataSessaoReceitaMissao            , System.Data.DbType.Int64, isPrimaryKey: true, isIndex:true);
            // Int32 here, and Int64 for the session. Child tables declare the same widths and must
            // change with these.
            yield return new ColumnInfo(Dispositivo            , System.Data.DbType.Int32, isPrimaryKey: true, isIndex:true);
            yield return new ColumnInfo(Receita            , System.Data.DbType.Int32, isPrimaryKey: true, isIndex:true);
            yield return new ColumnInfo(EventoOcupacao            , System.Data.DbType.Int32, isPrimaryKey: true, isIndex:true);
            // Int16 holds at most 32,767 occurrences, so a higher count does not fit.
            yield return new ColumnInfo(QuantidadeOcorrencias    , System.Data.DbType.Int16, isIndex:true);
            // Indexed, unlike the other measures. Single keeps about seven significant digits; for
            // example, 123456.78 is stored as about 123456.8.
            yield return new ColumnInfo(Duracao            , System.Data.DbType.Single, isIndex:true);
            // These measures are Single and unindexed, matching the occupation table columns of
            // the same names.
            yield return new ColumnInfo(AreaCoberta            , System.Data.DbType.Single);
            yield return new ColumnInfo(DistanciaPercorrida            , System.Data.DbType.Single);
            yield return new ColumnInfo(TotalProduto            , System.Data.DbType.Single);
            yield return new ColumnInfo(DoseTeorica            , System.Data.DbType.Single);
            yield return new ColumnInfo(MediaDoseReal            , System.Data.DbType.Single);
            yield return new ColumnInfo(DesvioPadraoDoseReal            , System.Data.DbType.Single);
            yield return new ColumnInfo(MediaErroDose            , System.Data.DbType.Single);
            yield return new ColumnInfo(DesvioPadraoErroDose            , System.Data.DbType.Single);
            yield return new ColumnInfo(MediaVelocidade            , System.Data.DbType.Single);
            yield return new ColumnInfo(DesvioPadraoVelocidade            , System.Data.DbType.Single);
            // Indexed and also registered as the version column below. Both must name the same
            // column.
            yield return new ColumnInfo(Version              , System.Data.DbType.Int32, isIndex:true);
        }


        /// <summary>
        ///  Iterador de colunas estrangeiras.
        /// </summary>
        /// <returns>
        ///  Enumerador das colunas estrangeiras mapeadas.
        /// </returns>
        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // Session, device and recipe resolve against SessaoReceitaMissaoTableMapping by
            // identical column names, so that table must keep these names.
            yield return new AssociationInfo(DataSessaoReceitaMissao             ,typeof(SessaoReceitaMissaoTableMapping)            , DataSessaoReceitaMissao, isMasterDetail:true);
            yield return new AssociationInfo(Dispositivo             ,typeof(SessaoReceitaMissaoTableMapping)            , Dispositivo, isMasterDetail:true);
            yield return new AssociationInfo(Receita             ,typeof(SessaoReceitaMissaoTableMapping)            , Receita, isMasterDetail:true);
            // The occupation event resolves against EventoOcupacaoTableMapping instead of the
            // session table.
            yield return new AssociationInfo(EventoOcupacao             ,typeof(EventoOcupacaoTableMapping)            , EventoOcupacao, isMasterDetail:true);
        }


        /// <summary>
        ///  Cria um mapa de colunas de versão.
        /// </summary>
        /// <returns>
        ///  Instância do <see cref="TableMappingColumnGroups"/>
        /// </returns>
        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            // Registers Version as the version column. It must match a column yielded above.
            return VersionedModelColumnGroup.AddVersionColumn(new TableMappingColumnGroups(), Version);
        }


        #endregion
    }

    #endregion
}
