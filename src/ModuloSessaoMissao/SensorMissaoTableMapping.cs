/*
 * Describes the mission sensor table. The column iterator declares its columns from the name
 * constants. The association iterator ties the session and device columns to
 * SessaoMissaoTableMapping and the two sensor-event columns to EventoSensorTableMapping. Both
 * iterators go to the IndexedTableMapping base with the table name and a null final argument.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao
{
    public sealed class SensorMissaoTableMapping : IndexedTableMapping
    {
        public const string TableName = "mission_sensor";
        public const string Identidade = "idmissionsensor";
        public const string DataSessaoMissao = "idmissionsession";
        public const string Dispositivo = "iddevice";
        public const string TipoEventoSensor = "idsensoreventtype";
        public const string EventoSensor = "idsensorevent";
        public const string Latitude = "latitude";
        public const string Longitude = "longitude";
        public const string Valor = "value";
        public SensorMissaoTableMapping() : base(TableName, ColumnsIterator(), AssociationIterator(), null) { }
        /// <summary>
        /// Yields eight columns. Five integer identifiers come first, two Int64 then three Int32,
        /// with the third ColumnInfo argument true. Latitude and longitude as Double and value as
        /// Single follow, with that argument false.
        /// </summary>
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int64, true, false, false, true, null, 0);
            yield return new ColumnInfo(DataSessaoMissao, DbType.Int64, true, false, false, true, null, 0);
            yield return new ColumnInfo(Dispositivo, DbType.Int32, true, false, false, true, null, 0);
            yield return new ColumnInfo(TipoEventoSensor, DbType.Int32, true, false, false, true, null, 0);
            yield return new ColumnInfo(EventoSensor, DbType.Int32, true, false, false, true, null, 0);
            yield return new ColumnInfo(Latitude, DbType.Double, false, false, false, true, null, 0);
            yield return new ColumnInfo(Longitude, DbType.Double, false, false, false, true, null, 0);
            yield return new ColumnInfo(Valor, DbType.Single, false, false, false, true, null, 0);
        }
        /// <summary>
        /// Each association uses one constant for both the local and the target column name, so the
        /// referenced mapping is matched by the identical string. The identity column is not
        /// associated.
        /// </summary>
        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            yield return new AssociationInfo(DataSessaoMissao, typeof(SessaoMissaoTableMapping), DataSessaoMissao, true);
            yield return new AssociationInfo(Dispositivo, typeof(SessaoMissaoTableMapping), Dispositivo, true);
            yield return new AssociationInfo(TipoEventoSensor, typeof(EventoSensorTableMapping), TipoEventoSensor, true);
            yield return new AssociationInfo(EventoSensor, typeof(EventoSensorTableMapping), EventoSensor, true);
        }
    }
}
