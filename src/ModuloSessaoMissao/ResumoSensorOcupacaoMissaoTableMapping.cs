using System;
using System.Collections.Generic;
using Solribex.Infrastructure.Database.DataMapping;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao
{
    #region Class

    /// <summary>
    ///  Classe que contém as informações de mapeadas para a entidade Resumo de Sensor de Ocupação.
    /// </summary>
    public sealed class ResumoSensorOcupacaoMissaoTableMapping : IndexedTableMapping
    {
        /// <summary>
        ///  Nome da tabela mapeado para a classe.
        /// </summary>
        public const String TableName = "mission_occupation_sensor_summary";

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
        ///  Mapeamento da propriedade EventoSensor.
        /// </summary>
        public const String EventoSensor = "idsensorevent";

        /// <summary>
        ///  Mapeamento da propriedade QuantidadeOcorrencias.
        /// </summary>
        public const String QuantidadeOcorrencias = "quantity";

        /// <summary>
        ///  Mapeamento da propriedade AreaCoberta.
        /// </summary>
        public const String AreaCoberta = "covered_area";

        /// <summary>
        ///  Mapeamento da propriedade DistanciaPercorrida.
        /// </summary>
        public const String DistanciaPercorrida = "traveled_distance";

        /// <summary>
        ///  Mapeamento da propriedade MediaValor.
        /// </summary>
        public const String MediaValor = "value_avarage";

        /// <summary>
        ///  Mapeamento da propriedade DesvioPadraoValor.
        /// </summary>
        public const String DesvioPadraoValor = "value_standarddeviation";

        /// <summary>
        ///  Mapeamento da propriedade Version.
        /// </summary>
        public const String Version = "version";


        /// <summary>
        ///  Construtor.
        /// </summary>
        public ResumoSensorOcupacaoMissaoTableMapping()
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
            // Five-part primary key: the four summary keys plus the sensor event. Each occupation
            // therefore has at most one row per sensor event.
            yield return new ColumnInfo(DataSessaoReceitaMissao            , System.Data.DbType.Int64, isPrimaryKey: true, isIndex:true);
            yield return new ColumnInfo(Dispositivo            , System.Data.DbType.Int32, isPrimaryKey: true, isIndex:true);
            yield return new ColumnInfo(Receita            , System.Data.DbType.Int32, isPrimaryKey: true, isIndex:true);
            yield return new ColumnInfo(EventoOcupacao            , System.Data.DbType.Int32, isPrimaryKey: true, isIndex:true);
            // The extra key that separates sensor rows within one occupation summary. It is Int32,
            // like the other event keys.
            yield return new ColumnInfo(EventoSensor            , System.Data.DbType.Int32, isPrimaryKey: true, isIndex:true);
            // Int16 caps the count at 32,767.
            yield return new ColumnInfo(QuantidadeOcorrencias    , System.Data.DbType.Int16, isIndex:true);
            yield return new ColumnInfo(AreaCoberta            , System.Data.DbType.Single);
            yield return new ColumnInfo(DistanciaPercorrida            , System.Data.DbType.Single);
            // Double here, while the occupation summary stores its averages and deviations as
            // Single.
            yield return new ColumnInfo(MediaValor            , System.Data.DbType.Double);
            yield return new ColumnInfo(DesvioPadraoValor            , System.Data.DbType.Double);
            // Indexed and also registered as the version column below, so both must name the same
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
            // Session, device and recipe go straight to SessaoReceitaMissaoTableMapping, not
            // through ResumoOcupacaoMissaoTableMapping. A sensor row can exist without a matching
            // occupation summary.
            yield return new AssociationInfo(DataSessaoReceitaMissao             ,typeof(SessaoReceitaMissaoTableMapping)            , DataSessaoReceitaMissao, isMasterDetail:true);
            yield return new AssociationInfo(Dispositivo             ,typeof(SessaoReceitaMissaoTableMapping)            , Dispositivo, isMasterDetail:true);
            yield return new AssociationInfo(Receita             ,typeof(SessaoReceitaMissaoTableMapping)            , Receita, isMasterDetail:true);
            // Both event keys resolve to their own event tables from the Capacidade namespace.
            yield return new AssociationInfo(EventoOcupacao             ,typeof(EventoOcupacaoTableMapping)            , EventoOcupacao, isMasterDetail:true);
            yield return new AssociationInfo(EventoSensor             ,typeof(EventoSensorTableMapping)            , EventoSensor, isMasterDetail:true);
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
