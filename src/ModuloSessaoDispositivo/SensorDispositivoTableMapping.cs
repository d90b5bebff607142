/*
 * Maps sensor readings onto the device_sensor table. Each row holds its own identity, the session
 * and device it belongs to, a sensor event type and event, a position and one Single value. The
 * constructor gives the base only the name, columns and associations, so unlike the two occupation
 * mappings it declares no version column group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo
{
    public sealed class SensorDispositivoTableMapping : IndexedTableMapping
    {
        public const String TableName = "device_sensor";

        public const String Identidade = "iddevicesensor";
        public const String DataSessaoDispositivo = "iddevicesession";
        public const String Dispositivo = "iddevice";
        public const String TipoEventoSensor = "idsensoreventtype";
        public const String EventoSensor = "idsensorevent";
        public const String Latitude = "latitude";
        public const String Longitude = "longitude";
        public const String Valor = "value";

        public SensorDispositivoTableMapping() : base(
            TableName,
            ColumnsIterator(),
            AssociationIterator()
            )
        {
        }

        /// <summary>
        /// The first flag is set on all five id columns and cleared on the coordinates and the
        /// value, while the last flag is set on every column in this list.
        /// </summary>
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(DataSessaoDispositivo, DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(Dispositivo, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(TipoEventoSensor, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(EventoSensor, DbType.Int32, true, false, false, true);
            // Latitude and longitude use Double for the same precision reason as in the occupation
            // mapping, while the reading itself is a Single.
            yield return new ColumnInfo(Latitude, DbType.Double, false, false, false, true);
            yield return new ColumnInfo(Longitude, DbType.Double, false, false, false, true);
            yield return new ColumnInfo(Valor, DbType.Single, false, false, false, true);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // The session and device links target SessaoDispositivoTableMapping by the same column
            // names, as the summary mapping's links do.
            yield return new AssociationInfo(DataSessaoDispositivo, typeof(SessaoDispositivoTableMapping), DataSessaoDispositivo);
            yield return new AssociationInfo(Dispositivo, typeof(SessaoDispositivoTableMapping), Dispositivo);
            // Both sensor event columns link into EventoSensorTableMapping by matching column
            // names.
            yield return new AssociationInfo(TipoEventoSensor, typeof(EventoSensorTableMapping), TipoEventoSensor);
            yield return new AssociationInfo(EventoSensor, typeof(EventoSensorTableMapping), EventoSensor);
        }
    }
}
