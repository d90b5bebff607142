/*
 * Describes the contract_occupation_sensor_summary table to the data-mapping layer. For each
 * sensor event within an occupation event of a contract recipe session, it stores an occurrence
 * count, covered area, traveled distance, and the average and standard deviation of the sensor
 * value. Construction follows the occupation summary mapping, with one extra identifier column,
 * idsensorevent, and no dose, product or speed statistics.
 */
namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento;
    using Solribex.Infrastructure.Database.DataMapping;
    using static Solribex.Infrastructure.Database.DataMapping.VersionedModelColumnGroup;

    public sealed class ResumoSensorOcupacaoContratoTableMapping : IndexedTableMapping
    {
        #region Constantes
        public const string TableName = "contract_occupation_sensor_summary";

        #region Nomes das colunas
        public const string DataSessaoReceitaContrato = "idcontractsession";

        public const string Dispositivo = "iddevice";

        public const string Receita = "idrecipe";

        public const string EventoOcupacao = "idocupationevent";

        public const string EventoSensor = "idsensorevent";

        public const string QuantidadeOcorrencias = "quantity";

        public const string AreaCoberta = "covered_area";

        public const string DistanciaPercorrida = "traveled_distance";

        public const string MediaValor = "value_avarage";

        public const string DesvioPadraoValor = "value_standarddeviation";

        public const string Version = "version";
        #endregion
        #endregion

        #region Construtores
        public ResumoSensorOcupacaoContratoTableMapping()
            : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator())
        {
        }
        #endregion

        #region Iteradores
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(DataSessaoReceitaContrato, DbType.Int64, true);

            yield return new ColumnInfo(Dispositivo, DbType.Int32, true);

            yield return new ColumnInfo(Receita, DbType.Int32, true);

            yield return new ColumnInfo(EventoOcupacao, DbType.Int32, true);

            // This is the fifth identifier column flagged true. Together with the other four, it
            // ties a row to a session, an occupation event and a sensor event.
            yield return new ColumnInfo(EventoSensor, DbType.Int32, true);

            yield return new ColumnInfo(QuantidadeOcorrencias, DbType.Int16);

            yield return new ColumnInfo(AreaCoberta, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(DistanciaPercorrida, DbType.Single, false, false, false, false);

            // The value statistics are Double, whereas area and distance above are Single.
            yield return new ColumnInfo(MediaValor, DbType.Double, false, false, false, false);

            yield return new ColumnInfo(DesvioPadraoValor, DbType.Double, false, false, false, false);

            yield return new ColumnInfo(Version, DbType.Int32);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            yield return new AssociationInfo(DataSessaoReceitaContrato, typeof(SessaoReceitaContratoTableMapping), DataSessaoReceitaContrato, true);

            yield return new AssociationInfo(Dispositivo, typeof(SessaoReceitaContratoTableMapping), Dispositivo, true);

            yield return new AssociationInfo(Receita, typeof(SessaoReceitaContratoTableMapping), Receita, true);

            yield return new AssociationInfo(EventoOcupacao, typeof(EventoOcupacaoTableMapping), EventoOcupacao, true);

            // The sensor event link targets EventoSensorTableMapping. Like the other four
            // associations, it passes true as the last argument.
            yield return new AssociationInfo(EventoSensor, typeof(EventoSensorTableMapping), EventoSensor, true);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            // Uses the same version-column registration as the occupation summary. Version must
            // stay in the column list for this group to refer to it.
            return new TableMappingColumnGroups().AddVersionColumn(Version);
        }
        #endregion
    }
}
