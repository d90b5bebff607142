/*
 * Converts SensorTelemetriaVeiculo between database rows and parameter lists. FromDataReader
 * rebuilds the nested identity from six key columns, reading the time-based keys as Unix time,
 * then adds position, value and application width. The identity overload of ToDbParameters
 * flattens the same chain into six parameters, with times sent as Unix milliseconds in UTC. The
 * entity overload yields those key parameters followed by four data columns. Both directions use
 * the same column names, so renaming a column on one side means renaming it on the other.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorTelemetriaVeiculo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoSensorTelemetriaVeiculo
{
    internal sealed class SensorTelemetriaVeiculoDatabaseAdapter :
        DatabaseAdapter<SensorTelemetriaVeiculo>,
        DatabaseToObjectAdapter<SensorTelemetriaVeiculo>,
        ObjectToDatabaseAdapter<SensorTelemetriaVeiculo>,
        ObjectToDatabaseAdapter<IdentidadeSensorTelemetriaVeiculo>
    {
        public SensorTelemetriaVeiculo FromDataReader(MappedDbDataReader reader)
        {
            // The identity nests from the telemetry time down through the occupation sensor time,
            // then the summary of occupation event, sensor event and vehicle session, ending with
            // session start and device.
            return new SensorTelemetriaVeiculo(
                new IdentidadeSensorTelemetriaVeiculo(
                    reader.GetDateTimeFromUnixTime("idvehicletelemetrysensor"),
                    new IdentidadeSensorOcupacaoVeiculo(
                        reader.GetDateTimeFromUnixTime("idvehicleoccupationsensor"),
                        new IdentidadeResumoSensorOcupacaoVeiculo(
                            new IdentidadeEventoOcupacao(
                                reader.GetInt32("idocupationevent")),
                            new IdentidadeEventoSensor(
                                reader.GetInt32("idsensorevent")),
                            new IdentidadeSessaoVeiculo(
                                reader.GetDateTimeFromUnixTime("idvehiclesession"),
                                new IdentidadeDispositivo(
                                    reader.GetInt32("iddevice")))))),
                new Position2D(
                    new ArcDegree(
                        reader.GetDouble("latitude")),
                    new ArcDegree(
                        reader.GetDouble("longitude"))),
                reader.GetDouble("value"),
                new Metre(
                    reader.GetFloat("application_width")));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeSensorTelemetriaVeiculo value)
        {
            // Each DateTime key becomes Unix milliseconds in UTC here, while FromDataReader turns
            // the matching column back into a DateTime with GetDateTimeFromUnixTime.
            yield return new DbParameterDefinition("idvehicletelemetrysensor", value.Data.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("idvehicleoccupationsensor", value.SensorOcupacaoVeiculo.Data.ToUnixTimeMillisecondsUtc());
            // The parameters come out in a different order than FromDataReader reads them; each
            // name still matches a column read there.
            yield return new DbParameterDefinition("iddevice", value.SensorOcupacaoVeiculo.ResumoSensorOcupacao.SessaoVeiculo.Dispositivo.Valor);
            yield return new DbParameterDefinition("idvehiclesession", value.SensorOcupacaoVeiculo.ResumoSensorOcupacao.SessaoVeiculo.DataInicio.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("idocupationevent", value.SensorOcupacaoVeiculo.ResumoSensorOcupacao.EventoOcupacao.Valor);
            yield return new DbParameterDefinition("idsensorevent", value.SensorOcupacaoVeiculo.ResumoSensorOcupacao.EventoSensor.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(SensorTelemetriaVeiculo value)
        {
            // Key parameters come first, so one entity yields ten parameters: the six identity
            // columns, then latitude, longitude, value and application width.
            foreach (var parameter in ToDbParameters(value.Identidade))
                yield return parameter;

            // The position is split into two columns, the same two FromDataReader joins back into
            // a Position2D.
            yield return new DbParameterDefinition("latitude", value.Posicao.Latitude);
            yield return new DbParameterDefinition("longitude", value.Posicao.Longitude);
            yield return new DbParameterDefinition("value", value.Valor);
            yield return new DbParameterDefinition("application_width", value.LarguraAplicacao.Value);
        }
    }
}
