/*
 * Maps one mission session between database rows and domain objects in both directions.
 * FromDataReader turns the current reader row into a SessaoMissaoSnapshot, wrapping each nullable
 * float column in its unit type (hectare, kilometre, second, km/h) and keeping null where the
 * column is null. The ToDbParameters overloads go the other way. The identity overload yields the
 * two key columns, the session overload yields those keys and then every other column, and the
 * snapshot overload converts to SessaoMissao and reuses that path. Reading and writing use the
 * same column names, so renaming a column means changing both sides.
 */
using System.Collections.Generic;

using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloMissao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSessaoMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSessaoMissao
{
	/// <summary>
	/// Classe que adapta o mapeamento dos parâmetros de SessaoMissao e DataReader
	/// </summary>
	sealed class SessaoMissaoDatabaseAdapter : DatabaseAdapter<SessaoMissaoSnapshot>, ObjectToDatabaseAdapter<SessaoMissao>, ObjectToDatabaseAdapter<IdentidadeSessaoMissao>
	{
		public SessaoMissaoSnapshot FromDataReader(MappedDbDataReader reader)
		{
			// The end of collection may be absent, so it uses the nullable unix-time read. The
			// start time is read below as a required value inside the session identity.
			var dataFimColeta = reader.GetDateTimeFromNullableUnixTime("endDateTime");
			// The measurement columns are read as nullable floats first and are only wrapped in
			// unit types when building the snapshot, so a database null stays null instead of
			// becoming zero.
			var areaProdutiva = reader.GetNullableFloat("productive_area");
			var areaPercorrida = reader.GetNullableFloat("traveled_area");
			var distanciaProdutiva = reader.GetNullableFloat("productive_distance");
			var distanciaPercorrida = reader.GetNullableFloat("traveled_distance");
			var tempoProdutivo = reader.GetNullableFloat("productive_time");
			var tempoProgramadoVeiculo = reader.GetNullableFloat("vehicle_programmed_time");
			var tempoImprodutivoVeiculo = reader.GetNullableFloat("vehicle_unproductive_time");
			var tempoProgramadoOperador = reader.GetNullableFloat("operator_programmed_time");
			var tempoImprodutivoOperador = reader.GetNullableFloat("operator_unproductive_time");
			var tempoProgramadoAtividade = reader.GetNullableFloat("activity_programmed_time");
			var tempoImprodutivoAtividade = reader.GetNullableFloat("activity_unproductive_time");
			var tempoProgramadoEmpresa = reader.GetNullableFloat("company_programmed_time");
			var mediaVelocidade = reader.GetNullableFloat("speed_avarage");
			var desvioPadraoVelocidade = reader.GetNullableFloat("speed_standarddeviation");

			// The session key is composite: the start instant, stored as unix time in
			// idmissionsession, plus the device id. ToDbParameters(IdentidadeSessaoMissao) writes
			// the same pair back.
			var identidadeSessao = new IdentidadeSessaoMissao(
				reader.GetDateTimeFromUnixTime("idmissionsession"),
				new IdentidadeDispositivo(reader.GetInt32("iddevice"))
			);

			var identidadeVeiculo = new IdentidadeVeiculo(reader.GetInt32("idvehicle"));
			var identidadeFrota = new IdentidadeFrota(reader.GetInt32("idfleet"));
			var identidadeFrenteTrabalho = new IdentidadeFrenteTrabalho(reader.GetInt32("idworkfront"));
			var identidadeImplemento = new IdentidadeImplemento(reader.GetInt32("idimplement"));
			var identidadeOperador = new IdentidadePessoa(reader.GetInt32("idperson"));
			var identidadeTurno = new IdentidadeTurno(reader.GetInt32("idworkshift"));
			// The mission identity nests three columns. The service order and the operation form
			// the operational contract, and the field is added beside it.
			var identidadeMissao = new IdentidadeMissao(
				new IdentidadeContratoOperacional(
					new IdentidadeOrdemServico(reader.GetInt32("idorderservice")),
					new IdentidadeOperacao(reader.GetInt32("idoperation"))
				),
				new IdentidadeTalhao(reader.GetInt32("idfield"))
			);

			// Arguments are positional, and eight of them are Second?, so swapping two time
			// arguments still compiles but stores values in the wrong slots. For example, a null
			// productive_area yields a null Hectare?, while 12.5 yields new Hectare(12.5).
			return new SessaoMissaoSnapshot(
				identidadeSessao,
				identidadeVeiculo,
				identidadeFrota,
				identidadeFrenteTrabalho,
				identidadeImplemento,
				identidadeOperador,
				identidadeTurno,
				identidadeMissao,
				dataFimColeta,
				areaProdutiva.HasValue ? new Hectare(areaProdutiva.Value) : (Hectare?)null,
				areaPercorrida.HasValue ? new Hectare(areaPercorrida.Value) : (Hectare?)null,
				distanciaProdutiva.HasValue ? new Kilometre(distanciaProdutiva.Value) : (Kilometre?)null,
				distanciaPercorrida.HasValue ? new Kilometre(distanciaPercorrida.Value) : (Kilometre?)null,
				tempoProdutivo.HasValue ? new Second(tempoProdutivo.Value) : (Second?)null,
				tempoProgramadoVeiculo.HasValue ? new Second(tempoProgramadoVeiculo.Value) : (Second?)null,
				tempoImprodutivoVeiculo.HasValue ? new Second(tempoImprodutivoVeiculo.Value) : (Second?)null,
				tempoProgramadoOperador.HasValue ? new Second(tempoProgramadoOperador.Value) : (Second?)null,
				tempoImprodutivoOperador.HasValue ? new Second(tempoImprodutivoOperador.Value) : (Second?)null,
				tempoProgramadoAtividade.HasValue ? new Second(tempoProgramadoAtividade.Value) : (Second?)null,
				tempoImprodutivoAtividade.HasValue ? new Second(tempoImprodutivoAtividade.Value) : (Second?)null,
				tempoProgramadoEmpresa.HasValue ? new Second(tempoProgramadoEmpresa.Value) : (Second?)null,
				mediaVelocidade.HasValue ? new KilometrePerHour(mediaVelocidade.Value) : (KilometrePerHour?)null,
				desvioPadraoVelocidade.HasValue ? new KilometrePerHour(desvioPadraoVelocidade.Value) : (KilometrePerHour?)null,
				reader.GetEntityVersion("version")
			);
		}

		/// <summary>
		/// Yields only the key parameters. The session overload enumerates this first, so the key
		/// names and conversions are defined in one place.
		/// </summary>
		public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeSessaoMissao value)
		{
			// The start date is written as UTC unix milliseconds, the form that
			// GetDateTimeFromUnixTime reads back for the same column.
			yield return new DbParameterDefinition("idmissionsession", DateTimeTransform.ToUnixTimeMillisecondsUtc(value.DataInicio));
			yield return new DbParameterDefinition("iddevice", value.Dispositivo.Valor);
		}

		/// <summary>
		/// This is an iterator, so nothing is read from the session until the caller enumerates it.
		/// The key parameters always come before the other columns.
		/// </summary>
		public IEnumerable<DbParameterDefinition> ToDbParameters(SessaoMissao value)
		{
			// Delegating to the identity overload keeps the idmissionsession and iddevice encoding
			// identical for keys and full rows.
			foreach (var parameter in ToDbParameters(value.Identidade))
				yield return parameter;

			yield return new DbParameterDefinition("idvehicle", value.IdentidadeVeiculo.Valor);
			yield return new DbParameterDefinition("idfleet", value.IdentidadeFrota.Valor);
			yield return new DbParameterDefinition("idworkfront", value.IdentidadeFrenteTrabalho.Valor);
			yield return new DbParameterDefinition("idimplement", value.IdentidadeImplemento.Valor);
			yield return new DbParameterDefinition("idperson", value.IdentidadeOperador.Valor);
			yield return new DbParameterDefinition("idworkshift", value.IdentidadeTurno.Valor);
			// These three values flatten the nested mission identity into the same columns that
			// FromDataReader rebuilds it from.
			yield return new DbParameterDefinition("idorderservice", value.IdentidadeMissao.ContratoOperacional.OrdemServico.Valor);
			yield return new DbParameterDefinition("idoperation", value.IdentidadeMissao.ContratoOperacional.Operacao.Valor);
			yield return new DbParameterDefinition("idfield", value.IdentidadeMissao.Talhao.Valor);
			// A missing end date gives a null parameter value through the null-conditional call,
			// rather than throwing an exception.
			yield return new DbParameterDefinition("endDateTime", value.DataFim?.ToUnixTimeMillisecondsUtc());
			// For each optional measure, ?.Value unwraps the unit struct to its raw number, so an
			// absent measure is written as null and read back as null.
			yield return new DbParameterDefinition("productive_area", value.AreaProdutiva?.Value);
			yield return new DbParameterDefinition("traveled_area", value.AreaPercorrida?.Value);
			yield return new DbParameterDefinition("productive_distance", value.DistanciaProdutiva?.Value);
			yield return new DbParameterDefinition("traveled_distance", value.DistanciaPercorrida?.Value);
			yield return new DbParameterDefinition("productive_time", value.TempoProdutivo?.Value);
			yield return new DbParameterDefinition("vehicle_programmed_time", value.TempoProgramadoVeiculo?.Value);
			yield return new DbParameterDefinition("vehicle_unproductive_time", value.TempoImprodutivoVeiculo?.Value);
			yield return new DbParameterDefinition("operator_programmed_time", value.TempoProgramadoOperador?.Value);
			yield return new DbParameterDefinition("operator_unproductive_time", value.TempoImprodutivoOperador?.Value);
			yield return new DbParameterDefinition("activity_programmed_time", value.TempoProgramadoAtividade?.Value);
			yield return new DbParameterDefinition("activity_unproductive_time", value.TempoImprodutivoAtividade?.Value);
			yield return new DbParameterDefinition("company_programmed_time", value.TempoProgramadoEmpresa?.Value);
			// The column name is spelled exactly as in FromDataReader. Both places must match the
			// table, so changing the spelling in only one of them breaks the round trip.
			yield return new DbParameterDefinition("speed_avarage", value.MediaVelocidade?.Value);
			yield return new DbParameterDefinition("speed_standarddeviation", value.DesvioPadraoVelocidade?.Value);
		}

		/// <summary>
		/// Converts the snapshot to SessaoMissao and returns that parameter list, so a snapshot and
		/// its session produce the same parameters in the same order.
		/// </summary>
		public IEnumerable<DbParameterDefinition> ToDbParameters(SessaoMissaoSnapshot value)
		{
			return ToDbParameters((SessaoMissao)value);
		}
	}
}
