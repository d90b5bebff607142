using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo
{		
	/// <summary>
	/// Mapeamento entre o resumo de ocupação do veículo e a tabela 'vehicle_occupation_summary' do banco de dados.
	/// </summary>
	public sealed class ResumoOcupacaoVeiculoTableMapping : IndexedTableMapping
	{
		#region constantes

		/// <summary>
		/// Nome da tabela do banco de dados com os dados armazenados.
		/// </summary>
		public const string TableName = "vehicle_occupation_summary";
		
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
		/// Nome da coluna com o valor da propriedade 'QuantidadeOcorrencias'.
		/// </summary>
		public const string QuantidadeOcorrencias = "quantity";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'Duracao'.
		/// </summary>
		public const string Duracao = "duration";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'AreaCoberta'.
		/// </summary>
		public const string AreaCoberta = "covered_area";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'DistanciaPercorrida'.
		/// </summary>
		public const string DistanciaPercorrida = "traveled_distance";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'MediaVelocidade'.
		/// </summary>
		public const string MediaVelocidade = "speed_avarage";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'DesvioPadraoVelocidade'.
		/// </summary>
		public const string DesvioPadraoVelocidade = "speed_standarddeviation";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'MediaRpm'.
		/// </summary>
		public const string MediaRpm = "rpm_avarage";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'DesvioPadraoRpm'.
		/// </summary>
		public const string DesvioPadraoRpm = "rpm_standarddeviation";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'MediaTemperaturaMotor'.
		/// </summary>
		public const string MediaTemperaturaMotor = "enginetemperature_avarage";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'DesvioPadraoTemperaturaMotor'.
		/// </summary>
		public const string DesvioPadraoTemperaturaMotor = "enginetemperature_standarddeviation";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'MediaPressaoOleo'.
		/// </summary>
		public const string MediaPressaoOleo = "oilpressure_avarage";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'DesvioPadraoPressaoOleo'.
		/// </summary>
		public const string DesvioPadraoPressaoOleo = "oilpressure_standarddeviation";
		
		/// <summary>
		/// Nome da coluna com o valor da propriedade 'Version'.
		/// </summary>
		public const string Version = "version";
		#endregion
		#region construtores
		
		/// <summary>
		/// Cria uma nova instância de <see cref="ResumoOcupacaoVeiculoTableMapping"/>.
		/// </summary>
		public ResumoOcupacaoVeiculoTableMapping()
			: base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator())
		{	
		}
		
		/// <summary>
		/// Columns in the order they are passed to the base mapping. The first flag is set only on
		/// the three id columns, which are also the ones linked in AssociationIterator.
		/// </summary>
		private static IEnumerable<ColumnInfo> ColumnsIterator()
		{
			yield return new ColumnInfo(DataSessaoVeiculo, DbType.Int64, true, false, false, true);
			yield return new ColumnInfo(Dispositivo, DbType.Int32, true, false, false, true);
			yield return new ColumnInfo(EventoOcupacao, DbType.Int32, true, false, false, true);
			// Int16 caps the stored occurrence count at 32767 per row.
			yield return new ColumnInfo(QuantidadeOcorrencias, DbType.Int16, false, false, false, true);
			// Quantity and duration have the last flag set, like the id and version columns. The
			// area, distance, average and deviation columns that follow all leave it clear.
			yield return new ColumnInfo(Duracao, DbType.Single, false, false, false, true);
			yield return new ColumnInfo(AreaCoberta, DbType.Single, false, false, false, false);
			yield return new ColumnInfo(DistanciaPercorrida, DbType.Single, false, false, false, false);
			yield return new ColumnInfo(MediaVelocidade, DbType.Single, false, false, false, false);
			yield return new ColumnInfo(DesvioPadraoVelocidade, DbType.Single, false, false, false, false);
			yield return new ColumnInfo(MediaRpm, DbType.Single, false, false, false, false);
			yield return new ColumnInfo(DesvioPadraoRpm, DbType.Single, false, false, false, false);
			yield return new ColumnInfo(MediaTemperaturaMotor, DbType.Single, false, false, false, false);
			yield return new ColumnInfo(DesvioPadraoTemperaturaMotor, DbType.Single, false, false, false, false);
			yield return new ColumnInfo(MediaPressaoOleo, DbType.Single, false, false, false, false);
			yield return new ColumnInfo(DesvioPadraoPressaoOleo, DbType.Single, false, false, false, false);
			// The version column is listed here so the name ColumnGroupsIterator registers as the
			// version group is one of this mapping's columns.
			yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true);
		}
		
		/// <summary>
		/// Each entry links a column of this table to the same-named column of the mapping type
		/// given.
		/// </summary>
		private static IEnumerable<AssociationInfo> AssociationIterator()
		{
			// Session id and device both point at SessaoVeiculoTableMapping, so together they
			// reference one vehicle session row. Dropping either leaves that link partial.
			yield return new AssociationInfo(DataSessaoVeiculo, typeof(SessaoVeiculoTableMapping), DataSessaoVeiculo, true);
			yield return new AssociationInfo(Dispositivo, typeof(SessaoVeiculoTableMapping), Dispositivo, true);
			// The occupation event is linked on its own to EventoOcupacaoTableMapping.
			yield return new AssociationInfo(EventoOcupacao, typeof(EventoOcupacaoTableMapping), EventoOcupacao, true);
		}
		
		/// <summary>
		/// Only the version group is added. It reuses the same Version constant that
		/// ColumnsIterator declares, so the two names cannot drift apart.
		/// </summary>
		private static TableMappingColumnGroups ColumnGroupsIterator()
		{
			TableMappingColumnGroups groups = new TableMappingColumnGroups();
			return VersionedModelColumnGroup.AddVersionColumn(groups, Version);
		}
		#endregion
	}
}
