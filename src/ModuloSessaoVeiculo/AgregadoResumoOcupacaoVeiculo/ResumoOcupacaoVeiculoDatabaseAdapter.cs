/*
 * Maps a vehicle occupation summary to and from a database row. FromDataReader turns a reader row
 * into a ResumoOcupacaoVeiculoSnapshot that carries the row version. The ToDbParameters overloads
 * flatten an identity, a summary or a snapshot into named parameters. The summary overload emits
 * the identity's three key columns and then the measures, and the snapshot overload reuses it, so
 * all write paths share one column list. Measures with units are unwrapped to raw floats on write
 * and wrapped again in their unit types on read, and SQL nulls stay null both ways.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoResumoOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoResumoOcupacaoVeiculo
{
    /// <summary>
    /// The same column-name strings, spelled exactly as here, are used for reading and for writing,
    /// so they must match the table's columns character for character.
    /// </summary>
    internal sealed class ResumoOcupacaoVeiculoDatabaseAdapter :
        DatabaseAdapter<ResumoOcupacaoVeiculoSnapshot>,
        DatabaseToObjectAdapter<ResumoOcupacaoVeiculoSnapshot>,
        ObjectToDatabaseAdapter<ResumoOcupacaoVeiculoSnapshot>,
        ObjectToDatabaseAdapter<ResumoOcupacaoVeiculo>,
        ObjectToDatabaseAdapter<IdentidadeResumoOcupacaoVeiculo>
    {
        public ResumoOcupacaoVeiculoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // Optional measures are read as float? first, so a NULL column becomes a null unit
            // value rather than zero. For example, a NULL covered_area gives a null areaCoberta,
            // while 12.5 gives a Hectare of 12.5.
            var distanciaPercorrida = reader.GetNullableFloat("traveled_distance");
            var areaCoberta = reader.GetNullableFloat("covered_area");
            var mediaVelocidade = reader.GetNullableFloat("speed_avarage");
            var desvioPadraoVelocidade = reader.GetNullableFloat("speed_standarddeviation");
            var mediaTemperaturaMotor = reader.GetNullableFloat("enginetemperature_avarage");
            var desvioPadraoTemperaturaMotor = reader.GetNullableFloat("enginetemperature_standarddeviation");
            var mediaPressaoOleo = reader.GetNullableFloat("oilpressure_avarage");
            var desvioPadraoPressaoOleo = reader.GetNullableFloat("oilpressure_standarddeviation");

            // The composite key is rebuilt from three columns: the occupation event id, the
            // session start stored as Unix time, and the device id. These are the same three
            // columns that ToDbParameters writes for the identity.
            var identidade = new IdentidadeResumoOcupacaoVeiculo(
                new IdentidadeEventoOcupacao(reader.GetInt32("idocupationevent")),
                new IdentidadeSessaoVeiculo(
                    reader.GetDateTimeFromUnixTime("idvehiclesession"),
                    new IdentidadeDispositivo(reader.GetInt32("iddevice"))));

            // Quantity and duration use non-nullable getters, so every row is expected to hold a
            // value in both columns.
            var quantidade = reader.GetInt32("quantity");
            var duracao = reader.GetFloat("duration");

            // Each nullable measure is wrapped in its unit type only when a value is present. RPM
            // has no unit type and passes through as a raw float?. The version is read here and
            // kept on the snapshot for optimistic locking.
            return new ResumoOcupacaoVeiculoSnapshot(
                identidade: identidade,
                quantidadeOcorrencia: quantidade,
                duracao: new Mathematics.Model.Dimensions.Time.Second(duracao),
                areaCoberta: areaCoberta is null ? (Mathematics.Model.Dimensions.Area.Hectare?)null : new Mathematics.Model.Dimensions.Area.Hectare(areaCoberta.Value),
                distanciaPercorrida: distanciaPercorrida is null ? (Mathematics.Model.Dimensions.Length.Kilometre?)null : new Mathematics.Model.Dimensions.Length.Kilometre(distanciaPercorrida.Value),
                mediaVelocidade: mediaVelocidade is null ? (Mathematics.Model.Dimensions.Speed.KilometrePerHour?)null : new Mathematics.Model.Dimensions.Speed.KilometrePerHour(mediaVelocidade.Value),
                desvioPadraoVelocidade: desvioPadraoVelocidade is null ? (Mathematics.Model.Dimensions.Speed.KilometrePerHour?)null : new Mathematics.Model.Dimensions.Speed.KilometrePerHour(desvioPadraoVelocidade.Value),
                mediaRpm: reader.GetNullableFloat("rpm_avarage"),
                desvioPadraoRpm: reader.GetNullableFloat("rpm_standarddeviation"),
                mediaTemperaturaMotor: mediaTemperaturaMotor is null ? (Mathematics.Model.Dimensions.Temperature.Celsius?)null : new Mathematics.Model.Dimensions.Temperature.Celsius(mediaTemperaturaMotor.Value),
                desvioPadraoTemperaturaMotor: desvioPadraoTemperaturaMotor is null ? (Mathematics.Model.Dimensions.Temperature.Celsius?)null : new Mathematics.Model.Dimensions.Temperature.Celsius(desvioPadraoTemperaturaMotor.Value),
                mediaPressaoOleo: mediaPressaoOleo is null ? (Mathematics.Model.Dimensions.Pressure.Bar?)null : new Mathematics.Model.Dimensions.Pressure.Bar(mediaPressaoOleo.Value),
                desvioPadraoPressaoOleo: desvioPadraoPressaoOleo is null ? (Mathematics.Model.Dimensions.Pressure.Bar?)null : new Mathematics.Model.Dimensions.Pressure.Bar(desvioPadraoPressaoOleo.Value),
                version: reader.GetEntityVersion("version"));
        }

        /// <summary>
        /// Writes the key as the three columns that FromDataReader reads back, converting the
        /// session start date to Unix milliseconds in UTC.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeResumoOcupacaoVeiculo value)
        {
            yield return new DbParameterDefinition("iddevice", value.SessaoVeiculo.Dispositivo.Valor);
            yield return new DbParameterDefinition("idvehiclesession", value.SessaoVeiculo.DataInicio.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("idocupationevent", value.Evento.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(ResumoOcupacaoVeiculo value)
        {
            // The identity parameters are yielded first, so a summary's parameter set always
            // includes the full key. The iterator is lazy, so nothing runs until a caller
            // enumerates it.
            foreach (var p in ToDbParameters(value.Identidade))
            {
                yield return p;
            }
            yield return new DbParameterDefinition("quantity", value.QuantidadeOcorrencias);
            yield return new DbParameterDefinition("duration", value.Duracao.Value);
            // An absent optional measure becomes a parameter with a null value through ?.Value,
            // mirroring the null checks in FromDataReader. Quantity and duration are always
            // written with a value.
            yield return new DbParameterDefinition("covered_area", value.AreaCoberta?.Value);
            yield return new DbParameterDefinition("traveled_distance", value.DistanciaPercorrida?.Value);
            yield return new DbParameterDefinition("speed_avarage", value.MediaVelocidade?.Value);
            yield return new DbParameterDefinition("speed_standarddeviation", value.DesvioPadraoVelocidade?.Value);
            yield return new DbParameterDefinition("rpm_avarage", value.MediaRpm);
            yield return new DbParameterDefinition("rpm_standarddeviation", value.DesvioPadraoRpm);
            yield return new DbParameterDefinition("enginetemperature_avarage", value.MediaTemperaturaMotor?.Value);
            yield return new DbParameterDefinition("enginetemperature_standarddeviation", value.DesvioPadraoTemperaturaMotor?.Value);
            yield return new DbParameterDefinition("oilpressure_avarage", value.MediaPressaoOleo?.Value);
            yield return new DbParameterDefinition("oilpressure_standarddeviation", value.DesvioPadraoPressaoOleo?.Value);
        }

        /// <summary>
        /// The cast is required. Without it, overload resolution would pick this same snapshot
        /// overload again and recurse without end. The snapshot's Version is not emitted as a
        /// parameter by this path.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(ResumoOcupacaoVeiculoSnapshot value) =>
            ToDbParameters((ResumoOcupacaoVeiculo)value);
    }
}
