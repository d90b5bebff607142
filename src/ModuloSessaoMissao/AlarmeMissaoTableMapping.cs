using System;
using System.Collections.Generic;
using System.Linq;
using Solribex.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataMapping;


namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao
{
    /// <summary>
    /// Mapeador na tabela 'mission_alarm'
    /// </summary>
    public sealed class AlarmeMissaoTableMapping : IndexedTableMapping
    {

        /// <summary>
        /// The constructor passes the same text as a literal instead of this constant, so both must
        /// change together.
        /// </summary>
        public const string TableName = "mission_alarm";

        /// <summary>Define o nome da coluna Identidade</summary>
        public const string Identidade = "idmissionalarm";

        /// <summary>Define o nome da coluna DataSessaoMissao</summary>
        public const string DataSessaoMissao = "idmissionsession";

        /// <summary>Define o nome da coluna Dispositivo</summary>
        public const string Dispositivo = "iddevice";

        /// <summary>Define o nome da coluna EventoAlarme</summary>
        public const string EventoAlarme = "idalarmevent";

        /// <summary>Define o nome da coluna Latitude</summary>
        public const string Latitude = "latitude";

        /// <summary>Define o nome da coluna Longitude</summary>
        public const string Longitude = "longitude";


        /// <summary>Define o nome da coluna Valor</summary>
        public const string Valor = "value";


        /// <summary>
        /// Cria uma instancia destinada ao mapeamento da tabela 'mission_alarm'
        /// </summary>
        public AlarmeMissaoTableMapping() : base("mission_alarm", ColumnsIterator(), AssociationIterator())
        {
        }

        /// <summary>
        /// Yield order is column order. The four identifier columns differ from latitude, longitude
        /// and value only in the third argument.
        /// </summary>
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // Identidade and the session key are Int64 while device and event are Int32. These
            // widths must match the columns they reference.
            yield return new ColumnInfo(Identidade, System.Data.DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(DataSessaoMissao, System.Data.DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(Dispositivo, System.Data.DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(EventoAlarme, System.Data.DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(Latitude, System.Data.DbType.Double, false, false, false, true);
            yield return new ColumnInfo(Longitude, System.Data.DbType.Double, false, false, false, true);      
            // Single, unlike the Double coordinates, so it keeps about seven significant digits.
            yield return new ColumnInfo(Valor, System.Data.DbType.Single, false, false, false, true);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // The own constant is reused as the foreign key name, so SessaoMissaoTableMapping must
            // have a column named exactly "idmissionsession".
            yield return new AssociationInfo(key: AlarmeMissaoTableMapping.DataSessaoMissao, foreignModel: typeof(SessaoMissaoTableMapping), foreignKey: AlarmeMissaoTableMapping.DataSessaoMissao, isMasterDetail:true);
            // Device also points at the session table, so an alarm is tied to its session through
            // both columns together.
            yield return new AssociationInfo(key: AlarmeMissaoTableMapping.Dispositivo, foreignModel: typeof(SessaoMissaoTableMapping), foreignKey: AlarmeMissaoTableMapping.Dispositivo, isMasterDetail: true);
            // The alarm event belongs to EventoAlarmeTableMapping in the Capacidade namespace.
            yield return new AssociationInfo(key: AlarmeMissaoTableMapping.EventoAlarme, foreignModel: typeof(Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.EventoAlarmeTableMapping), foreignKey: AlarmeMissaoTableMapping.EventoAlarme, isMasterDetail: true);
        }
    }
}
