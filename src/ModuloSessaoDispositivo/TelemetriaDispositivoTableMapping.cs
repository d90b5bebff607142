using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo
{
    /// <summary>
    /// Mapeamento das telemetrias dos dispositivos.
    /// </summary>
    public sealed class TelemetriaDispositivoTableMapping
        : IndexedTableMapping
    {
        /// <summary>
        /// O nome da tabela de mapeamento de telemetrias para dispositivos.
        /// </summary>
        public const String TableName = "device_telemetry";

        /// <summary>
        /// A identidade da telemetria.
        /// </summary>
        public const String Identidade = "iddevicetelemetry";

        /// <summary>
        /// A data da sessão da ocupação de dispositivos.
        /// </summary>
        public const String DataSessaoOcupacaoDispositivo = "iddevicesession";

        /// <summary>
        /// O dispositivo.
        /// </summary>
        public const String Dispositivo = "iddevice";

        /// <summary>
        /// A data de uma ocupação de dispositivo.
        /// </summary>
        public const String DataOcupacaoDispositivo = "iddeviceoccupation";

        /// <summary>
        /// O evento da ocupação.
        /// </summary>
        public const String EventoOcupacao = "idocupationevent";

        /// <summary>
        /// A latitude.
        /// </summary>
        public const String Latitude = "latitude";

        /// <summary>
        /// A longitude.
        /// </summary>
        public const String Longitude = "longitude";

        /// <summary>
        /// A altitude.
        /// </summary>
        public const String Altitude = "altitude";

        /// <summary>
        /// A direção.
        /// </summary>
        public const String Direcao = "heading";

        /// <summary>
        /// A velocidade.
        /// </summary>
        public const String Velocidade = "speed";

        /// <summary>
        /// A largura de aplicação.
        /// </summary>
        public const String LarguraAplicacao = "application_width";

        /// <summary>
        /// A bateria.
        /// </summary>
        public const String Bateria = "battery";

        /// <summary>
        /// O uso da CPU.
        /// </summary>
        public const String UsoCpu = "cpuUsage";

        /// <summary>
        /// O uso da memória.
        /// </summary>
        public const String UsoMemoria = "memoryUsage";

        /// <summary>
        /// O armazenamento livre.
        /// </summary>
        public const String ArmazenamentoLivre = "freeStorage";

        /// <summary>
        /// Cria uma nova instância da classe <see cref="TelemetriaDispositivoTableMapping" />.
        /// </summary>
        public TelemetriaDispositivoTableMapping()
            : base(TableName, ColumnsIterator(), AssociationIterator(), null)
        {

        }
        /// <summary>
        /// Yields the columns lazily, so a new set of ColumnInfo instances is built each time the
        /// sequence is enumerated. The order here is the order the base mapping receives them.
        /// </summary>
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // Only the five identifier columns below pass true as the third argument; every
            // measurement column passes false. Dispositivo and EventoOcupacao are Int32, while the
            // other identifiers are Int64.
            yield return new ColumnInfo(Identidade, DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(DataSessaoOcupacaoDispositivo, DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(Dispositivo, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(DataOcupacaoDispositivo, DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(EventoOcupacao, DbType.Int32, true, false, false, true);
            // Only the coordinates use Double. A Single keeps about seven significant digits, so a
            // latitude such as -23.5505199 would lose its last one or two decimal places.
            yield return new ColumnInfo(Latitude, DbType.Double, false, false, false, true);
            yield return new ColumnInfo(Longitude, DbType.Double, false, false, false, true);
            yield return new ColumnInfo(Altitude, DbType.Single, false, false, false, true);
            yield return new ColumnInfo(Direcao, DbType.Single, false, false, false, true);
            yield return new ColumnInfo(Velocidade, DbType.Single, false, false, false, true);
            yield return new ColumnInfo(LarguraAplicacao, DbType.Single, false, false, false, true);
            yield return new ColumnInfo(Bateria, DbType.Single, false, false, false, true);
            yield return new ColumnInfo(UsoCpu, DbType.Single, false, false, false, true);
            yield return new ColumnInfo(UsoMemoria, DbType.Single, false, false, false, true);
            yield return new ColumnInfo(ArmazenamentoLivre, DbType.Single, false, false, false, true);
        }

        /// <summary>
        /// All four associations target OcupacaoDispositivoTableMapping. Together they tie each
        /// telemetry row to an occupation row through the session, occupation, device and event
        /// columns.
        /// </summary>
        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // The target column is named with this class's own constant, so each constant here
            // must match the column name used in OcupacaoDispositivoTableMapping.
            yield return new AssociationInfo(DataOcupacaoDispositivo, typeof(OcupacaoDispositivoTableMapping), DataOcupacaoDispositivo, true);
            yield return new AssociationInfo(DataSessaoOcupacaoDispositivo, typeof(OcupacaoDispositivoTableMapping), DataSessaoOcupacaoDispositivo, true);
            yield return new AssociationInfo(Dispositivo, typeof(OcupacaoDispositivoTableMapping), Dispositivo, true);
            yield return new AssociationInfo(EventoOcupacao, typeof(OcupacaoDispositivoTableMapping), EventoOcupacao, true);
        }
    }
}
