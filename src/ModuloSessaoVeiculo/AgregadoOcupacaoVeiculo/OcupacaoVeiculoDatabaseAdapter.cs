/*
 * Converts vehicle occupation records between database rows and domain objects, in both
 * directions. FromDataReader reads every column, wraps raw numbers in unit types (hectares,
 * kilometres, km/h, Celsius, bar), rebuilds the nested identity and returns a snapshot that also
 * carries the row version. The ToDbParameters overloads go the other way. The identity overload
 * emits the four key columns, and the occupation overload emits those keys and then the
 * measurements. The snapshot overload reuses the occupation overload, so the version is never
 * written as a parameter.
 */
namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoOcupacaoVeiculo
{
    using Mathematics.Model.Dimensions.Area;
    using Mathematics.Model.Dimensions.Length;
    using Mathematics.Model.Dimensions.PlaneAngle;
    using Mathematics.Model.Dimensions.Pressure;
    using Mathematics.Model.Dimensions.Speed;
    using Mathematics.Model.Dimensions.Temperature;
    using Mathematics.Model.Dimensions.Time;
    using Infrastructure.Database.DataTransfer;
    using Domain.Infrastructure.Database;
    using Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;
    using Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoOcupacaoVeiculo;
    using System.Collections.Generic;

    internal sealed class OcupacaoVeiculoDatabaseAdapter :
        DatabaseAdapter<OcupacaoVeiculoSnapshot>,
        DatabaseToObjectAdapter<OcupacaoVeiculoSnapshot>,
        ObjectToDatabaseAdapter<OcupacaoVeiculoSnapshot>,
        ObjectToDatabaseAdapter<OcupacaoVeiculo>,
        ObjectToDatabaseAdapter<IdentidadeOcupacaoVeiculo>
    {
        public OcupacaoVeiculoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // Optional columns are read as nullable floats first so that each can be tested before
            // wrapping; a null column stays null instead of turning into a zero quantity.
            var traveledDistance = reader.GetNullableFloat("traveled_distance");
            var coveredArea = reader.GetNullableFloat("covered_area");
            var speedAvarage = reader.GetNullableFloat("speed_avarage");
            var speedStandardDeviation = reader.GetNullableFloat("speed_standarddeviation");
            var engineTemperatureAvarage = reader.GetNullableFloat("enginetemperature_avarage");
            var engineTemperatureStandardDeviation = reader.GetNullableFloat("enginetemperature_standarddeviation");
            var oilPressureAvarage = reader.GetNullableFloat("oilpressure_avarage");
            var oilPressureStandardDeviation = reader.GetNullableFloat("oilpressure_standarddeviation");

            // Rebuilds the identity from the inside out: device id and session start form the
            // session, the session and event id form the summary, and the occupation time
            // completes it. Both times are stored as Unix time.
            var identidadeOcupacao = new IdentidadeOcupacaoVeiculo(reader.GetDateTimeFromUnixTime("idvehicleoccupation"), new IdentidadeResumoOcupacaoVeiculo(new Capacidade.Dominio.Estrutura.Modelo.ModuloEvento.IdentidadeEventoOcupacao(reader.GetInt32("idocupationevent")), new IdentidadeSessaoVeiculo(reader.GetDateTimeFromUnixTime("idvehiclesession"), new Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo.IdentidadeDispositivo(reader.GetInt32("iddevice")))));
            // Position and duration are required columns and are read without null handling,
            // unlike the measurements below.
            var ponto = new Mathematics.Model.Geographic.Position2D(new ArcDegree(reader.GetDouble("latitude")), new ArcDegree(reader.GetDouble("longitude")));
            var duracao = new Second(reader.GetFloat("duration"));
            // Every optional measurement follows the same rule: null stays null, otherwise the
            // number is wrapped in its unit, e.g. covered_area 2.5 becomes Hectare(2.5).
            var areaCoberta = coveredArea == null ? (Hectare?)null : new Hectare(coveredArea.Value);
            var distanciaPercorrida = traveledDistance == null ? (Kilometre?)null : new Kilometre(traveledDistance.Value);
            var speedAvarageValue = speedAvarage == null ? (KilometrePerHour?)null : new KilometrePerHour(speedAvarage.Value);
            var speedStandardDeviationValue = speedStandardDeviation == null ? (KilometrePerHour?)null : new KilometrePerHour(speedStandardDeviation.Value);
            // RPM has no unit type, so its nullable float is passed through unchanged.
            var rpmAvarage = reader.GetNullableFloat("rpm_avarage");
            var rpmStandardDeviation = reader.GetNullableFloat("rpm_standarddeviation");
            var engineTemperatureAvarageValue = engineTemperatureAvarage == null ? (Celsius?)null : new Celsius(engineTemperatureAvarage.Value);
            var engineTemperatureStandardDeviationValue = engineTemperatureStandardDeviation == null ? (Celsius?)null : new Celsius(engineTemperatureStandardDeviation.Value);
            var oilPressureAvarageValue = oilPressureAvarage == null ? (Bar?)null : new Bar(oilPressureAvarage.Value);
            var oilPressureStandardDeviationValue = oilPressureStandardDeviation == null ? (Bar?)null : new Bar(oilPressureStandardDeviation.Value);

            // Arguments are positional and must follow the snapshot constructor's order. Swapping
            // two values of the same unit type would still compile.
            return new OcupacaoVeiculoSnapshot(identidadeOcupacao, ponto, duracao, areaCoberta, distanciaPercorrida, speedAvarageValue, speedStandardDeviationValue, rpmAvarage, rpmStandardDeviation, engineTemperatureAvarageValue, engineTemperatureStandardDeviationValue, oilPressureAvarageValue, oilPressureStandardDeviationValue, reader.GetEntityVersion("version"));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeOcupacaoVeiculo value)
        {
            // Both timestamps are written as UTC Unix milliseconds, and the two ids as their plain
            // Valor numbers. Together these four columns form the key.
            yield return new DbParameterDefinition("idvehicleoccupation", DateTimeTransform.ToUnixTimeMillisecondsUtc(value.Data));
            yield return new DbParameterDefinition("iddevice", value.ResumoOcupacao.SessaoVeiculo.Dispositivo.Valor);
            yield return new DbParameterDefinition("idvehiclesession", DateTimeTransform.ToUnixTimeMillisecondsUtc(value.ResumoOcupacao.SessaoVeiculo.DataInicio));
            yield return new DbParameterDefinition("idocupationevent", value.ResumoOcupacao.Evento.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(OcupacaoVeiculo value)
        {
            // Key parameters come first and are shared with the identity-only overload, so the key
            // columns are always written the same way.
            foreach (var parameter in this.ToDbParameters(value.Identidade))
                yield return parameter;
            yield return new DbParameterDefinition("latitude", value.PosicaoInicial.Latitude);
            yield return new DbParameterDefinition("longitude", value.PosicaoInicial.Longitude);
            yield return new DbParameterDefinition("duration", value.Duracao.Value);
            // The null-conditional ?.Value unwraps present quantities to raw numbers and sends
            // null for absent ones, mirroring the null checks in FromDataReader.
            yield return new DbParameterDefinition("covered_area", value.AreaCoberta?.Value);
            yield return new DbParameterDefinition("traveled_distance", value.DistanciaPercorrida?.Value);
            yield return new DbParameterDefinition("speed_avarage", value.MediaVelocidade?.Value);
            yield return new DbParameterDefinition("speed_standarddeviation", value.DesvioPadraoVelocidade?.Value);
            // RPM values are already plain nullable floats and need no unwrapping.
            yield return new DbParameterDefinition("rpm_avarage", value.MediaRpm);
            yield return new DbParameterDefinition("rpm_standarddeviation", value.DesvioPadraoRpm);
            yield return new DbParameterDefinition("enginetemperature_avarage", value.MediaTemperaturaMotor?.Value);
            yield return new DbParameterDefinition("enginetemperature_standarddeviation", value.DesvioPadraoTemperaturaMotor?.Value);
            yield return new DbParameterDefinition("oilpressure_avarage", value.MediaPressaoOleo?.Value);
            yield return new DbParameterDefinition("oilpressure_standarddeviation", value.DesvioPadraoPressaoOleo?.Value);
        }

        /// <summary>
        /// The cast selects the OcupacaoVeiculo overload; without it this call would resolve back
        /// to itself. The version is therefore left out of the parameters.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(OcupacaoVeiculoSnapshot value) => this.ToDbParameters((OcupacaoVeiculo)value);
    }
}
