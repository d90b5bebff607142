/*
 * Maps the contract_sensor table, which holds one position and one value per row with no recipe or
 * occupation-event keys, unlike the occupation and utilization sensor tables. The column constants
 * feed both ColumnsIterator and AssociationIterator, and the constructor passes the two lazily
 * built sequences to IndexedTableMapping together with the table name.
 */
namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato
{
   using System;
   using System.Data;
   using System.Collections.Generic;

   using Solribex.Infrastructure.Database.DataMapping;
   using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento;

   public sealed class SensorContratoTableMapping
      : IndexedTableMapping
   {
      public const string TableName = "contract_sensor";

      public const string Identidade = "idcontractsensor";
      public const string DataSessaoContrato = "idcontractsession";
      public const string Dispositivo = "iddevice";
      public const string EventoSensor = "idsensorevent";
      public const string Latitude = "latitude";
      public const string Longitude = "longitude";
      public const string Valor = "value";

      public SensorContratoTableMapping()
         : base(TableName, ColumnsIterator(), AssociationIterator())
      {
      }

      static IEnumerable<ColumnInfo> ColumnsIterator()
      {
         yield return new ColumnInfo(Identidade, DbType.Int64, true, false, false, true);
         yield return new ColumnInfo(DataSessaoContrato, DbType.Int64, true, false, false, true);
         yield return new ColumnInfo(Dispositivo, DbType.Int32, true, false, false, true);
         yield return new ColumnInfo(EventoSensor, DbType.Int32, true, false, false, true);
         yield return new ColumnInfo(Latitude, DbType.Double, false, false, false, true);
         yield return new ColumnInfo(Longitude, DbType.Double, false, false, false, true);
         // Value is stored as Single, unlike the Double coordinates above it.
         yield return new ColumnInfo(Valor, DbType.Single, false, false, false, true);
      }

      static IEnumerable<AssociationInfo> AssociationIterator()
      {
         // Both the session and device keys point at SessaoContratoTableMapping using identical
         // column names, so that mapping must expose idcontractsession and iddevice; only the
         // sensor event key targets a different mapping.
         yield return new AssociationInfo(DataSessaoContrato, typeof(SessaoContratoTableMapping), DataSessaoContrato, true);
         yield return new AssociationInfo(Dispositivo, typeof(SessaoContratoTableMapping), Dispositivo, true);
         yield return new AssociationInfo(EventoSensor, typeof(EventoSensorTableMapping), EventoSensor, true);
      }
   }
}
