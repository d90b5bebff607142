/*
 * Converts contract-session rows between database columns and domain objects. FromDataReader reads
 * columns by name into a SessaoContratoSnapshot and wraps each nullable float in a unit type
 * (Hectare, Kilometre, Second, KilometrePerHour), leaving it null when the column is null. The
 * ToDbParameters overloads go the other way: the identity overload yields the two key columns, the
 * SessaoContrato overload reuses it and adds the remaining columns under the same names, and the
 * snapshot overload casts and delegates. Column names must match in both directions, or a written
 * value is not read back.
 */
using System.Collections.Generic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSessaoContrato
{
	/// <summary>
	/// Has no fields, so one instance can serve any number of reads and writes; it implements
	/// reading for snapshots and writing for snapshots, sessions and bare identities.
	/// </summary>
	internal sealed class SessaoContratoDatabaseAdapter : DatabaseAdapter<SessaoContratoSnapshot>, DatabaseToObjectAdapter<SessaoContratoSnapshot>, ObjectToDatabaseAdapter<SessaoContratoSnapshot>, ObjectToDatabaseAdapter<SessaoContrato>, ObjectToDatabaseAdapter<IdentidadeSessaoContrato>
	{
		public SessaoContratoSnapshot FromDataReader(MappedDbDataReader reader)
		{
			// Raw measurements are read first as nullable floats, so a NULL column stays null all
			// the way into the snapshot instead of becoming zero.
			var productiveArea = reader.GetNullableFloat("productive_area");
			var traveledArea = reader.GetNullableFloat("traveled_area");
			var productiveDistance = reader.GetNullableFloat("productive_distance");
			var travelDistance = reader.GetNullableFloat("traveled_distance");
			var productiveTime = reader.GetNullableFloat("productive_time");
			var vehicleProgrammedTime = reader.GetNullableFloat("vehicle_programmed_time");
			var vehicleUnproductiveTime = reader.GetNullableFloat("vehicle_unproductive_time");
			var operatorProgrammedTime = reader.GetNullableFloat("operator_programmed_time");
			var operatorUnproductiveTime = reader.GetNullableFloat("operator_unproductive_time");
			var activityProgrammedTime = reader.GetNullableFloat("activity_programmed_time");
			var activityUnproductiveTime = reader.GetNullableFloat("activity_unproductive_time");
			var companyProgrammedTime = reader.GetNullableFloat("company_programmed_time");
			// The column name is spelled "speed_avarage" here and at the matching write below;
			// both must change together.
			var averageSpeed = reader.GetNullableFloat("speed_avarage");
			var deviationSpeed = reader.GetNullableFloat("speed_standarddeviation");

			// The identity is composite: the session start time together with the device id. The
			// start time is decoded from the Unix-time value that
			// ToDbParameters(IdentidadeSessaoContrato) writes as UTC milliseconds.
			var identidade = new IdentidadeSessaoContrato(reader.GetDateTimeFromUnixTime("idcontractsession"), new IdentidadeDispositivo(reader.GetInt32("iddevice")));
			var identidadeVeiculo = new IdentidadeVeiculo(reader.GetInt32("idvehicle"));
			var identidadeFrota = new IdentidadeFrota(reader.GetInt32("idfleet"));
			var identidadeFrenteDeTrabalho = new IdentidadeFrenteTrabalho(reader.GetInt32("idworkfront"));
			var identidadeImplemento = new IdentidadeImplemento(reader.GetInt32("idimplement"));
			var identidadeOperador = new IdentidadePessoa(reader.GetInt32("idperson"));
			var identidadeTurno = new IdentidadeTurno(reader.GetInt32("idworkshift"));
			// The operational contract is built from two separate columns, service order and
			// operation, which are written back as two parameters.
			var contratoOperacional = new IdentidadeContratoOperacional(new IdentidadeOrdemServico(reader.GetInt32("idorderservice")), new IdentidadeOperacao(reader.GetInt32("idoperation")));
			// A NULL end time is read as a null date.
			var dataFim = reader.GetDateTimeFromNullableUnixTime("endDateTime");
			// The cast to Hectare? gives both branches of the conditional the same type. For
			// example, productive_area 12.5 becomes Hectare(12.5), and NULL stays null.
			var areaProdutiva = productiveArea.HasValue ? (Hectare?)new Hectare(productiveArea.Value) : null;
			var areaPercorrida = traveledArea.HasValue ? (Hectare?)new Hectare(traveledArea.Value) : null;
			var distanciaProdutiva = productiveDistance.HasValue ? (Kilometre?)new Kilometre(productiveDistance.Value) : null;
			var distanciaPercorrida = travelDistance.HasValue ? (Kilometre?)new Kilometre(travelDistance.Value) : null;
			var tempoProdutivo = productiveTime.HasValue ? (Second?)new Second(productiveTime.Value) : null;
			var tempoProgramadoVeiculo = vehicleProgrammedTime.HasValue ? (Second?)new Second(vehicleProgrammedTime.Value) : null;
			var tempoImprodutivoVeiculo = vehicleUnproductiveTime.HasValue ? (Second?)new Second(vehicleUnproductiveTime.Value) : null;
			var tempoProgramadoOperador = operatorProgrammedTime.HasValue ? (Second?)new Second(operatorProgrammedTime.Value) : null;
			var tempoImprodutivoOperador = operatorUnproductiveTime.HasValue ? (Second?)new Second(operatorUnproductiveTime.Value) : null;
			var tempoProgramadoAtividade = activityProgrammedTime.HasValue ? (Second?)new Second(activityProgrammedTime.Value) : null;
			var tempoImprodutivoAtividade = activityUnproductiveTime.HasValue ? (Second?)new Second(activityUnproductiveTime.Value) : null;
			var tempoProgramadoEmpresa = companyProgrammedTime.HasValue ? (Second?)new Second(companyProgrammedTime.Value) : null;
			var mediaVelocidade = averageSpeed.HasValue ? (KilometrePerHour?)new KilometrePerHour(averageSpeed.Value) : null;
			var desvioPadraoVelocidade = deviationSpeed.HasValue ? (KilometrePerHour?)new KilometrePerHour(deviationSpeed.Value) : null;

			// Arguments are positional. Eight of them are Second? values in a row, so swapping two
			// would still compile but would store times in the wrong properties. The version comes
			// from its own column and is not one of the parameters written below.
			return new SessaoContratoSnapshot(identidade, identidadeVeiculo, identidadeFrota, identidadeFrenteDeTrabalho, identidadeImplemento, identidadeOperador, identidadeTurno, contratoOperacional, dataFim, areaProdutiva, areaPercorrida, distanciaProdutiva, distanciaPercorrida, tempoProdutivo, tempoProgramadoVeiculo, tempoImprodutivoVeiculo, tempoProgramadoOperador, tempoImprodutivoOperador, tempoProgramadoAtividade, tempoImprodutivoAtividade, tempoProgramadoEmpresa, mediaVelocidade, desvioPadraoVelocidade, reader.GetEntityVersion("version"));
		}

		/// <summary>
		/// Because this is an iterator, no values are read from the identity until the caller
		/// enumerates the result.
		/// </summary>
		public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeSessaoContrato value)
		{
			// The start time is written as UTC Unix milliseconds. For example,
			// 1970-01-01T00:00:01Z becomes 1000.
			yield return new DbParameterDefinition("idcontractsession", value.DataInicio.ToUnixTimeMillisecondsUtc());
			yield return new DbParameterDefinition("iddevice", value.Dispositivo.Valor);
		}

		public IEnumerable<DbParameterDefinition> ToDbParameters(SessaoContrato value)
		{
			// The key columns come first and are produced only by the identity overload, so the
			// key encoding has a single definition.
			foreach (var item in ToDbParameters(value.Identidade))
				yield return item;
			yield return new DbParameterDefinition("idvehicle", value.IdentidadeVeiculo.Valor);
			yield return new DbParameterDefinition("idfleet", value.IdentidadeFrota.Valor);
			yield return new DbParameterDefinition("idworkfront", value.IdentidadeFrenteTrabalho.Valor);
			yield return new DbParameterDefinition("idimplement", value.IdentidadeImplemento.Valor);
			yield return new DbParameterDefinition("idperson", value.IdentidadeOperador.Valor);
			yield return new DbParameterDefinition("idworkshift", value.IdentidadeTurno.Valor);
			yield return new DbParameterDefinition("idorderservice", value.IdentidadeContratoOperacional.OrdemServico.Valor);
			yield return new DbParameterDefinition("idoperation", value.IdentidadeContratoOperacional.Operacao.Valor);
			// A missing end time yields a parameter holding null rather than a default date.
			yield return new DbParameterDefinition("endDateTime", value.DataFim?.ToUnixTimeMillisecondsUtc());
			// Only the bare number is written, without its unit. A Hectare of 12.5 is stored as
			// 12.5 and is read back as hectares at the wrapping step above, so units must stay the
			// same in both methods.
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
			// This spelling must match the read of the average speed column.
			yield return new DbParameterDefinition("speed_avarage", value.MediaVelocidade?.Value);
			yield return new DbParameterDefinition("speed_standarddeviation", value.DesvioPadraoVelocidade?.Value);
		}

		/// <summary>
		/// The snapshot is cast to SessaoContrato and passed to that overload. It therefore writes
		/// exactly the same columns, and the version that FromDataReader reads is not among them.
		/// </summary>
		public IEnumerable<DbParameterDefinition> ToDbParameters(SessaoContratoSnapshot value)
		{
			return ToDbParameters((SessaoContrato)value);
		}
	}
}
