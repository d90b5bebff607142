/*
 * Maps a vehicle session between database rows and domain objects, in both directions.
 * FromDataReader reads a row through MappedDbDataReader and builds a SessaoVeiculoSnapshot,
 * wrapping each nullable numeric column in its unit type. The ToDbParameters overloads go the
 * other way and produce named parameters whose names match the columns that FromDataReader reads.
 * The identity overload supplies the key pair, the SessaoVeiculo overload starts with that pair
 * and adds every measured field, and the snapshot overload casts to SessaoVeiculo and reuses that
 * overload.
 */
using Solribex.Infrastructure.Database.DataTransfer;

using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Temperature;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Pressure;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Time;

using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;

using Solribex.Domain.Infrastructure.Database;

using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSessaoVeiculo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;

using System.Collections.Generic;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoSessaoVeiculo
{
  /// <summary>
  /// A single stateless adapter that implements the read contract for snapshots and the write
  /// contract for snapshots, live sessions and identities, so one set of column names serves all of
  /// them.
  /// </summary>
  internal sealed class SessaoVeiculoDatabaseAdapter :
    DatabaseAdapter<SessaoVeiculoSnapshot>,
    DatabaseToObjectAdapter<SessaoVeiculoSnapshot>,
    ObjectToDatabaseAdapter<SessaoVeiculoSnapshot>,
    ObjectToDatabaseAdapter<SessaoVeiculo>,
    ObjectToDatabaseAdapter<IdentidadeSessaoVeiculo>
  {
    /// <summary>
    /// Builds a snapshot from the reader's current row. The identity and dimension ids are read as
    /// non-nullable values, while end time and every metric go through nullable getters and stay
    /// null when the column holds no value.
    /// </summary>
    public SessaoVeiculoSnapshot FromDataReader(MappedDbDataReader reader)
    {
      // The end time is nullable, unlike the start time that is part of the identity, so a row for
      // a session that has not ended yet can still be read.
      var dataFim = reader.GetDateTimeFromNullableUnixTime("endDateTime");
      // The raw floats are read into locals first so each one can be tested for null before it is
      // wrapped in its unit type in the constructor call below.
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
      var mediaTemperaturaMotor = reader.GetNullableFloat("enginetemperature_avarage");
      var desvioPadraoTemperaturaMotor = reader.GetNullableFloat("enginetemperature_standarddeviation");
      var mediaPressaoOleo = reader.GetNullableFloat("oilpressure_avarage");
      var desvioPadraoPressaoOleo = reader.GetNullableFloat("oilpressure_standarddeviation");

      // A session is identified by its start instant together with its device, so two sessions of
      // the same device differ only by start time.
      var idSessaoVeiculo =
        new IdentidadeSessaoVeiculo(
          reader.GetDateTimeFromUnixTime("idvehiclesession"),
          new IdentidadeDispositivo(reader.GetInt32("iddevice")));

      var idVeiculo = new IdentidadeVeiculo(reader.GetInt32("idvehicle"));
      var idFrota = new IdentidadeFrota(reader.GetInt32("idfleet"));
      var idFrenteTrabalho = new IdentidadeFrenteTrabalho(reader.GetInt32("idworkfront"));
      var idTurno = new IdentidadeTurno(reader.GetInt32("idworkshift"));

      // Arguments are positional, so this order must match the snapshot constructor. Each metric
      // is rebuilt in the unit it is stored in: for example, a productive_area of 12.5 becomes new
      // Hectare(12.5) and a null column becomes a null Hectare?. Rpm has no unit type here, so its
      // float passes through unchanged.
      return new SessaoVeiculoSnapshot(
        idSessaoVeiculo,
        idVeiculo,
        idFrota,
        idFrenteTrabalho,
        idTurno,
        dataFim,
        areaProdutiva == null ? null : (Hectare?)new Hectare(areaProdutiva.Value),
        areaPercorrida == null ? null : (Hectare?)new Hectare(areaPercorrida.Value),
        distanciaProdutiva == null ? null : (Kilometre?)new Kilometre(distanciaProdutiva.Value),
        distanciaPercorrida == null ? null : (Kilometre?)new Kilometre(distanciaPercorrida.Value),
        tempoProdutivo == null ? null : (Second?)new Second(tempoProdutivo.Value),
        tempoProgramadoVeiculo == null ? null : (Second?)new Second(tempoProgramadoVeiculo.Value),
        tempoImprodutivoVeiculo == null ? null : (Second?)new Second(tempoImprodutivoVeiculo.Value),
        tempoProgramadoOperador == null ? null : (Second?)new Second(tempoProgramadoOperador.Value),
        tempoImprodutivoOperador == null ? null : (Second?)new Second(tempoImprodutivoOperador.Value),
        tempoProgramadoAtividade == null ? null : (Second?)new Second(tempoProgramadoAtividade.Value),
        tempoImprodutivoAtividade == null ? null : (Second?)new Second(tempoImprodutivoAtividade.Value),
        tempoProgramadoEmpresa == null ? null : (Second?)new Second(tempoProgramadoEmpresa.Value),
        mediaVelocidade == null ? null : (KilometrePerHour?)new KilometrePerHour(mediaVelocidade.Value),
        desvioPadraoVelocidade == null ? null : (KilometrePerHour?)new KilometrePerHour(desvioPadraoVelocidade.Value),
        reader.GetNullableFloat("rpm_avarage"),
        reader.GetNullableFloat("rpm_standarddeviation"),
        mediaTemperaturaMotor == null ? null : (Celsius?)new Celsius(mediaTemperaturaMotor.Value),
        desvioPadraoTemperaturaMotor == null ? null : (Celsius?)new Celsius(desvioPadraoTemperaturaMotor.Value),
        mediaPressaoOleo == null ? null : (Bar?)new Bar(mediaPressaoOleo.Value),
        desvioPadraoPressaoOleo == null ? null : (Bar?)new Bar(desvioPadraoPressaoOleo.Value),
        reader.GetEntityVersion("version"));
    }

    /// <summary>
    /// Produces the two key parameters used by both the full session and any lookup by identity.
    /// </summary>
    public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeSessaoVeiculo value)
    {
      // The start instant is stored as a Unix-time number in milliseconds, in UTC, under the same
      // column that FromDataReader reads back as the start time.
      yield return new DbParameterDefinition(
        "idvehiclesession",
        value.DataInicio.ToUnixTimeMillisecondsUtc());

      // The device identity is unwrapped to its raw Valor for storage.
      yield return new DbParameterDefinition("iddevice", value.Dispositivo.Valor);
    }

    /// <summary>
    /// Yields the identity pair first, then the four dimension ids, the end time and every metric.
    /// The sequence is lazy, so the value is read only while a caller enumerates it.
    /// </summary>
    public IEnumerable<DbParameterDefinition> ToDbParameters(SessaoVeiculo value)
    {
      // Reusing the identity overload keeps the key columns named and encoded the same way in both
      // places.
      foreach (var item in ToDbParameters(value.Identidade))
        yield return item;

      yield return new DbParameterDefinition("idvehicle", value.IdentidadeVeiculo.Valor);
      yield return new DbParameterDefinition("idfleet", value.IdentidadeFrota.Valor);
      yield return new DbParameterDefinition("idworkfront", value.IdentidadeFrenteTrabalho.Valor);
      yield return new DbParameterDefinition("idworkshift", value.IdentidadeTurno.Valor);
      // A missing end time becomes a null parameter instead of a number, which matches the
      // nullable read in FromDataReader.
      yield return new DbParameterDefinition("endDateTime", value.DataFim == null ? null :(long?)value.DataFim.Value.ToUnixTimeMillisecondsUtc());
      // The first .Value unwraps the nullable, and the second takes the unit type's raw number.
      // For example, a Hectare of 12.5 is written as 12.5f, and a null area is written as null.
      yield return new DbParameterDefinition("productive_area", value.AreaProdutiva == null ? null : (float?)value.AreaProdutiva.Value.Value);
      yield return new DbParameterDefinition("traveled_area", value.AreaPercorrida == null ? null : (float?)value.AreaPercorrida.Value.Value);
      yield return new DbParameterDefinition("productive_distance", value.DistanciaProdutiva == null ? null : (float?)value.DistanciaProdutiva.Value.Value);
      yield return new DbParameterDefinition("traveled_distance", value.DistanciaPercorrida == null ? null : (float?)value.DistanciaPercorrida.Value.Value);
      // Times are written as seconds, which is the unit FromDataReader wraps them in when reading
      // them back.
      yield return new DbParameterDefinition("productive_time", value.TempoProdutivo == null ? null : (float?)value.TempoProdutivo.Value.Value);
      yield return new DbParameterDefinition("vehicle_programmed_time", value.TempoProgramadoVeiculo == null ? null : (float?)value.TempoProgramadoVeiculo.Value.Value);
      yield return new DbParameterDefinition("vehicle_unproductive_time", value.TempoImprodutivoVeiculo == null ? null : (float?)value.TempoImprodutivoVeiculo.Value.Value);
      yield return new DbParameterDefinition("operator_programmed_time", value.TempoProgramadoOperador == null ? null : (float?)value.TempoProgramadoOperador.Value.Value);
      yield return new DbParameterDefinition("operator_unproductive_time", value.TempoImprodutivoOperador == null ? null : (float?)value.TempoImprodutivoOperador.Value.Value);
      yield return new DbParameterDefinition("activity_programmed_time", value.TempoProgramadoAtividade == null ? null : (float?)value.TempoProgramadoAtividade.Value.Value);
      yield return new DbParameterDefinition("activity_unproductive_time", value.TempoImprodutivoAtividade == null ? null : (float?)value.TempoImprodutivoAtividade.Value.Value);
      yield return new DbParameterDefinition("company_programmed_time", value.TempoProgramadoEmpresa == null ? null : (float?)value.TempoProgramadoEmpresa.Value.Value);
      // Speed statistics are stored in kilometres per hour, the same unit used on read.
      yield return new DbParameterDefinition("speed_avarage", value.MediaVelocidade == null ? null : (float?)value.MediaVelocidade.Value.Value);
      yield return new DbParameterDefinition("speed_standarddeviation", value.DesvioPadraoVelocidade == null ? null : (float?)value.DesvioPadraoVelocidade.Value.Value);
      // Rpm values are already plain floats, so they pass through with no unwrapping.
      yield return new DbParameterDefinition("rpm_avarage", value.MediaRpm);
      yield return new DbParameterDefinition("rpm_standarddeviation", value.DesvioPadraoRpm);
      // Temperatures are stored as Celsius and oil pressures as bar, and both are rebuilt in those
      // same units on read.
      yield return new DbParameterDefinition("enginetemperature_avarage", value.MediaTemperaturaMotor == null ? null : (float?)value.MediaTemperaturaMotor.Value.Value);
      yield return new DbParameterDefinition("enginetemperature_standarddeviation", value.DesvioPadraoTemperaturaMotor == null ? null : (float?)value.DesvioPadraoTemperaturaMotor.Value.Value);
      yield return new DbParameterDefinition("oilpressure_avarage", value.MediaPressaoOleo == null ? null : (float?)value.MediaPressaoOleo.Value.Value);
      yield return new DbParameterDefinition("oilpressure_standarddeviation", value.DesvioPadraoPressaoOleo == null ? null : (float?)value.DesvioPadraoPressaoOleo.Value.Value);
    }

    /// <summary>
    /// The snapshot is cast to SessaoVeiculo and sent to that overload, so snapshots and live
    /// sessions write the same set of columns in the same order.
    /// </summary>
    public IEnumerable<DbParameterDefinition> ToDbParameters(SessaoVeiculoSnapshot value)
    {
      return ToDbParameters((SessaoVeiculo)value);
    }
  }
}
