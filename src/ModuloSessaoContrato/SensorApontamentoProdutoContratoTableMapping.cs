/*
 * Maps the contract_product_utilization_sensor table for the data-mapping layer. The constants
 * give the column names. ColumnsIterator describes each column's name, database type and flags,
 * and AssociationIterator links six key columns to the occupation sensor table. The constructor
 * hands both sequences and the table name to IndexedTableMapping, which enumerates them; because
 * both methods use yield, no ColumnInfo or AssociationInfo is created until the base class reads
 * them. Each association passes the same constant as its local and its target column, so the
 * occupation mapping must define a column with that same name.
 */
namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato
{
   using System;
   using System.Data;
   using System.Collections.Generic;

   using Solribex.Infrastructure.Database.DataMapping;
   using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento;

   public sealed class SensorApontamentoProdutoContratoTableMapping
      : IndexedTableMapping
   {
      public const string TableName = "contract_product_utilization_sensor";

      public const string Identidade = "idcontractproductutilizationsensor";
      /// <summary>
      /// Holds the same string as SensorOcupacaoContratoTableMapping.Identidade, so the first
      /// association joins this row to the occupation row through that row's own key; changing
      /// either value alone breaks the link.
      /// </summary>
      public const string DataSensorOcupacaoSessaoReceitaContrato = "idcontractoccupationsensor";
      public const string DataSessaoReceitaContrato = "idcontractsession";
      public const string Dispositivo = "iddevice";
      public const string Receita = "idrecipe";
      public const string EventoOcupacao = "idocupationevent";
      public const string EventoSensor = "idsensorevent";
      public const string Latitude = "latitude";
      public const string Longitude = "longitude";
      public const string Altitude = "altitude";
      public const string Valor = "value";
      public const string LarguraAplicacao = "application_width";

      public SensorApontamentoProdutoContratoTableMapping()
         : base(TableName, ColumnsIterator(), AssociationIterator())
      {
      }

      static IEnumerable<ColumnInfo> ColumnsIterator()
      {
         // The third argument is true only for the seven identifier columns. Session-level keys
         // are Int64, and the device, recipe and event keys are Int32.
         yield return new ColumnInfo(Identidade, DbType.Int64, true, false, false, true);
         yield return new ColumnInfo(DataSensorOcupacaoSessaoReceitaContrato, DbType.Int64, true, false, false, true);
         yield return new ColumnInfo(DataSessaoReceitaContrato, DbType.Int64, true, false, false, true);
         yield return new ColumnInfo(Dispositivo, DbType.Int32, true, false, false, true);
         yield return new ColumnInfo(Receita, DbType.Int32, true, false, false, true);
         yield return new ColumnInfo(EventoOcupacao, DbType.Int32, true, false, false, true);
         yield return new ColumnInfo(EventoSensor, DbType.Int32, true, false, false, true);
         // Coordinates are Double, while altitude, value and application width below are Single;
         // all five measurement columns share the same flag pattern.
         yield return new ColumnInfo(Latitude, DbType.Double, false, false, false, true);
         yield return new ColumnInfo(Longitude, DbType.Double, false, false, false, true);
         yield return new ColumnInfo(Altitude, DbType.Single, false, false, false, true);
         yield return new ColumnInfo(Valor, DbType.Single, false, false, false, true);
         yield return new ColumnInfo(LarguraAplicacao, DbType.Single, false, false, false, true);
      }

      static IEnumerable<AssociationInfo> AssociationIterator()
      {
         yield return new AssociationInfo(DataSensorOcupacaoSessaoReceitaContrato, typeof(SensorOcupacaoContratoTableMapping), DataSensorOcupacaoSessaoReceitaContrato, true);
         yield return new AssociationInfo(DataSessaoReceitaContrato, typeof(SensorOcupacaoContratoTableMapping), DataSessaoReceitaContrato, true);
         yield return new AssociationInfo(Dispositivo, typeof(SensorOcupacaoContratoTableMapping), Dispositivo, true);
         yield return new AssociationInfo(Receita, typeof(SensorOcupacaoContratoTableMapping), Receita, true);
         yield return new AssociationInfo(EventoOcupacao, typeof(SensorOcupacaoContratoTableMapping), EventoOcupacao, true);
         yield return new AssociationInfo(EventoSensor, typeof(SensorOcupacaoContratoTableMapping), EventoSensor, true);
      }
   }
}
