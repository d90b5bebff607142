using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo
{
    /// <summary>
    /// Mapeamento das sessões dos dispositivos.
    /// </summary>
    public sealed class SessaoDispositivoTableMapping
        : IndexedTableMapping
    {
        /// <summary>
        /// O nome da tabela de mapeamento de sessões para os dispositivos.
        /// </summary>
        public const String TableName = "device_session";

        /// <summary>
        /// A identidade.
        /// </summary>
        public const String Identidade = "iddevicesession";

        /// <summary>
        /// O dispositivo.
        /// </summary>
        public const String Dispositivo = "iddevice";

        /// <summary>
        /// A data final de uma sessão de operação de dispositivo.
        /// </summary>
        public const String DataFinal = "endDateTime";

        /// <summary>
        /// A área produtiva.
        /// </summary>
        public const String AreaProdutiva = "productive_area";

        /// <summary>
        /// A área percorrida.
        /// </summary>
        public const String AreaPercorrida = "traveled_area";

        /// <summary>
        /// A distância produtiva.
        /// </summary>
        public const String DistanciaProdutiva = "productive_distance";

        /// <summary>
        /// A distância percorrida.
        /// </summary>
        public const String DistanciaPercorrida = "traveled_distance";

        /// <summary>
        /// O tempo produtivo.
        /// </summary>
        public const String TempoProdutivo = "productive_time";

        /// <summary>
        /// O tempo programado do veículo.
        /// </summary>
        public const String TempoProgramadoVeiculo = "vehicle_programmed_time";

        /// <summary>
        /// O tempo improdutivo do veículo.
        /// </summary>
        public const String TempoImprodutivoVeiculo = "vehicle_unproductive_time";

        /// <summary>
        /// O tempo programado do operador.
        /// </summary>
        public const String TempoProgramadoOperador = "operator_programmed_time";

        /// <summary>
        /// O tempo improdutivo do operador.
        /// </summary>
        public const String TempoImprodutivoOperador = "operator_unproductive_time";

        /// <summary>
        /// O tempo programado da atividade.
        /// </summary>
        public const String TempoProgramadoAtividade = "activity_programmed_time";

        /// <summary>
        /// O tempo improdutivo da atividade.
        /// </summary>
        public const String TempoImprodutivoAtividade = "activity_unproductive_time";

        /// <summary>
        /// O tempo programado da empresa.
        /// </summary>
        public const String TempoProgramadoEmpresa = "company_programmed_time";

        /// <summary>
        /// A média da velocidade.
        /// </summary>
        public const String MediaVelocidade = "speed_avarage";

        /// <summary>
        /// o desvio padrão da velocidade.
        /// </summary>
        public const String DesvioPadraoVelocidade = "speed_standarddeviation";

        /// <summary>
        /// A média da altitude.
        /// </summary>
        public const String MediaAltitude = "altitude_avarage";

        /// <summary>
        /// O desvio padrão da altitude.
        /// </summary>
        public const String DesvioPadraoAltitude = "altitude_standarddeviation";

        /// <summary>
        /// A propriedade de versão da linha.
        /// </summary>
        public const String Version = "version";

        /// <summary>
        /// Cria uma nova instância da classe <see cref="SessaoDispositivoTableMapping" />.
        /// </summary>
        public SessaoDispositivoTableMapping()
            : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator(), null)
        {

        }
        /// <summary>
        /// Column names must match the stored schema exactly, including their spelling. Identidade
        /// and Dispositivo are the only columns whose first flag is set. The version column is the
        /// only other one with the last flag set.
        /// </summary>
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // The identity is 64-bit while the device is 32-bit. The device type has to stay
            // compatible with the iddevice column referenced through the association below.
            yield return new ColumnInfo(Identidade, DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(Dispositivo, DbType.Int32, true, false, false, true);
            // The end date is stored as a 64-bit integer rather than a date type, so any code
            // reading or writing it must do the conversion itself.
            yield return new ColumnInfo(DataFinal, DbType.Int64, false, false, false, false);

            //Colunas do percorrido.
            yield return new ColumnInfo(AreaProdutiva, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(AreaPercorrida, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(DistanciaProdutiva, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(DistanciaPercorrida, DbType.Single, false, false, false, false);

            //Colunas dos tempos.
            yield return new ColumnInfo(TempoProdutivo, DbType.Single, false, false, false, false);
            // The vehicle, operator and activity each have a programmed and an unproductive time.
            // The company has only a programmed time.
            yield return new ColumnInfo(TempoProgramadoVeiculo, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(TempoImprodutivoVeiculo, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(TempoProgramadoOperador, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(TempoImprodutivoOperador, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(TempoProgramadoAtividade, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(TempoImprodutivoAtividade, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(TempoProgramadoEmpresa, DbType.Single, false, false, false, false);

            //Colunas das estatísticas de movimento.
            yield return new ColumnInfo(MediaVelocidade, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(DesvioPadraoVelocidade, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(MediaAltitude, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(DesvioPadraoAltitude, DbType.Single, false, false, false, false);

            //Coluna de versão sempre no final.
            yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true);
        }

        /// <summary>
        /// Links this table's iddevice column to the column of the same name in
        /// DispositivoTableMapping. Renaming the Dispositivo constant changes both sides at once.
        /// </summary>
        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            yield return new AssociationInfo(Dispositivo, typeof(DispositivoTableMapping), Dispositivo, true);
        }

        /// <summary>
        /// The version group refers to the column by the same constant that is emitted last in
        /// ColumnsIterator, so the two cannot drift apart.
        /// </summary>
        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            return VersionedModelColumnGroup.AddVersionColumn(new TableMappingColumnGroups(), Version);
        }
    }
}
