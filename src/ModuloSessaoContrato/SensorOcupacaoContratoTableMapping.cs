/*
 * Maps the contract_occupation_sensor table. Its rows are the association target of the product
 * utilization sensor mapping, through idcontractoccupationsensor and the shared key names. Unlike
 * the two other sensor mappings, its constructor passes a third argument, a
 * TableMappingColumnGroups built by ColumnGroupsIterator, so the base class also learns which
 * column holds the version. Columns, associations and groups are all produced in static methods,
 * so this class adds no per-instance state of its own beyond what the base class keeps.
 */
namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato
{
   using System;
   using System.Data;
   using System.Collections.Generic;

   using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento;
   using Solribex.Infrastructure.Database.DataMapping;

   public sealed class SensorOcupacaoContratoTableMapping
      : IndexedTableMapping
   {
      public const string TableName = "contract_occupation_sensor";

      public const string Identidade = "idcontractoccupationsensor";
      public const string DataSessaoReceitaContrato = "idcontractsession";
      public const string Dispositivo = "iddevice";
      public const string Receita = "idrecipe";
      public const string EventoOcupacao = "idocupationevent";
      public const string EventoSensor = "idsensorevent";
      public const string Latitude = "latitude";
      public const string Longitude = "longitude";
      public const string AreaCoberta = "covered_area";
      public const string DistanciaPercorrida = "traveled_distance";
      public const string MediaValor = "value_avarage";
      public const string DesvioPadraoValor = "value_standarddeviation";
      public const string Version = "version";

      public SensorOcupacaoContratoTableMapping()
         : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator())
      {
      }

      static IEnumerable<ColumnInfo> ColumnsIterator()
      {
         yield return new ColumnInfo(Identidade, DbType.Int64, true, false, false, true);
         yield return new ColumnInfo(DataSessaoReceitaContrato, DbType.Int64, true, false, false, true);
         yield return new ColumnInfo(Dispositivo, DbType.Int32, true, false, false, true);
         yield return new ColumnInfo(Receita, DbType.Int32, true, false, false, true);
         yield return new ColumnInfo(EventoOcupacao, DbType.Int32, true, false, false, true);
         yield return new ColumnInfo(EventoSensor, DbType.Int32, true, false, false, true);
         yield return new ColumnInfo(Latitude, DbType.Double, false, false, false, true);
         yield return new ColumnInfo(Longitude, DbType.Double, false, false, false, true);
         // These four aggregate columns are the only ones across the three sensor mappings whose
         // last flag is false; the version column below returns to true.
         yield return new ColumnInfo(AreaCoberta, DbType.Single, false, false, false, false);
         yield return new ColumnInfo(DistanciaPercorrida, DbType.Single, false, false, false, false);
         yield return new ColumnInfo(MediaValor, DbType.Double, false, false, false, false);
         yield return new ColumnInfo(DesvioPadraoValor, DbType.Double, false, false, false, false);
         // Version is an Int32 and must stay the same constant that is passed to AddVersionColumn,
         // which holds while both refer to Version.
         yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true);
      }

      static IEnumerable<AssociationInfo> AssociationIterator()
      {
         // All five key associations target ResumoSensorOcupacaoContratoTableMapping with matching
         // column names; the table's own Identidade is not associated here.
         yield return new AssociationInfo(DataSessaoReceitaContrato, typeof(ResumoSensorOcupacaoContratoTableMapping), DataSessaoReceitaContrato, true);
         yield return new AssociationInfo(Dispositivo, typeof(ResumoSensorOcupacaoContratoTableMapping), Dispositivo, true);
         yield return new AssociationInfo(Receita, typeof(ResumoSensorOcupacaoContratoTableMapping), Receita, true);
         yield return new AssociationInfo(EventoOcupacao, typeof(ResumoSensorOcupacaoContratoTableMapping), EventoOcupacao, true);
         yield return new AssociationInfo(EventoSensor, typeof(ResumoSensorOcupacaoContratoTableMapping), EventoSensor, true);
      }

      /// <summary>
      /// Despite its name, this returns a single object rather than a sequence: a groups instance
      /// with Version registered as its version column.
      /// </summary>
      static TableMappingColumnGroups ColumnGroupsIterator()
      {
         return new TableMappingColumnGroups()
                    .AddVersionColumn(Version);
      }
   }
}
