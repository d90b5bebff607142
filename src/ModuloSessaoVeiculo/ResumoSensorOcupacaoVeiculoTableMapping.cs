using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo
{		
	/// <summary>
	/// Mapeamento entre o resumo de ocupação veicular por sensor e a tabela 'vehicle_occupation_sensor_summary' do banco de dados.
	/// </summary>
	public sealed class ResumoSensorOcupacaoVeiculoTableMapping : IndexedTableMapping
	{
		#region constantes

		/// <summary>
		/// Nome da tabela do banco de dados com os dados armazenados.
		/// </summary>
		public const string TableName = "vehicle_occupation_sensor_summary";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'DataSessaoVeiculo'.
		/// </summary>
		public const string DataSessaoVeiculo = "idvehiclesession";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'Dispositivo'.
		/// </summary>
		public const string Dispositivo = "iddevice";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'EventoOcupacao'.
		/// </summary>
		public const string EventoOcupacao = "idocupationevent";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'EventoSensor'.
		/// </summary>
		public const string EventoSensor = "idsensorevent";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'QuantidadeOcorrencias'.
		/// </summary>
		public const string QuantidadeOcorrencias = "quantity";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'AreaCoberta'.
		/// </summary>
		public const string AreaCoberta = "covered_area";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'DistanciaPercorrida'.
		/// </summary>
		public const string DistanciaPercorrida = "traveled_distance";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'MediaValor'.
		/// </summary>
		public const string MediaValor = "value_avarage";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'DesvioPadraoValor'.
		/// </summary>
		public const string DesvioPadraoValor = "value_standarddeviation";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'Version'.
		/// </summary>
		public const string Version = "version";
		#endregion
		#region construtores
		
		/// <summary>
		/// Cria uma nova instância de <see cref="ResumoSensorOcupacaoVeiculoTableMapping"/>.
		/// </summary>
		public ResumoSensorOcupacaoVeiculoTableMapping()
			: base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator())
		{	
		}
		
		/// <summary>
		/// Same layout as the vehicle occupation summary, but with idsensorevent as a fourth id
		/// column and no duration column. The four id columns carry the first flag and are the ones
		/// linked below.
		/// </summary>
		private static IEnumerable<ColumnInfo> ColumnsIterator()
		{
			yield return new ColumnInfo(DataSessaoVeiculo, DbType.Int64, true, false, false, true);
			yield return new ColumnInfo(Dispositivo, DbType.Int32, true, false, false, true);
			yield return new ColumnInfo(EventoOcupacao, DbType.Int32, true, false, false, true);
			yield return new ColumnInfo(EventoSensor, DbType.Int32, true, false, false, true);
			// Int16 caps the stored occurrence count at 32767 per row.
			yield return new ColumnInfo(QuantidadeOcorrencias, DbType.Int16, false, false, false, true);
			yield return new ColumnInfo(AreaCoberta, DbType.Single, false, false, false, false);
			yield return new ColumnInfo(DistanciaPercorrida, DbType.Single, false, false, false, false);
			// The value's average and deviation are stored as Double, while area and distance stay
			// Single.
			yield return new ColumnInfo(MediaValor, DbType.Double, false, false, false, false);
			yield return new ColumnInfo(DesvioPadraoValor, DbType.Double, false, false, false, false);
			yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true);
		}
		
		private static IEnumerable<AssociationInfo> AssociationIterator()
		{
			// Session id and device both point at SessaoVeiculoTableMapping and together reference
			// one vehicle session row.
			yield return new AssociationInfo(DataSessaoVeiculo, typeof(SessaoVeiculoTableMapping), DataSessaoVeiculo, true);
			yield return new AssociationInfo(Dispositivo, typeof(SessaoVeiculoTableMapping), Dispositivo, true);
			yield return new AssociationInfo(EventoOcupacao, typeof(EventoOcupacaoTableMapping), EventoOcupacao, true);
			// The sensor event links to EventoSensorTableMapping, alongside the occupation event
			// link above.
			yield return new AssociationInfo(EventoSensor, typeof(EventoSensorTableMapping), EventoSensor, true);
		}
		
		/// <summary>
		/// Only the version group is added, reusing the Version constant from the column list.
		/// </summary>
		private static TableMappingColumnGroups ColumnGroupsIterator()
		{
			TableMappingColumnGroups groups = new TableMappingColumnGroups();
			return VersionedModelColumnGroup.AddVersionColumn(groups, Version);
		}
		#endregion
	}
}
