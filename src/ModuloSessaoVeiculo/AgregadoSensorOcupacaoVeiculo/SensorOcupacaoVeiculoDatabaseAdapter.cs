/*
 * Maps vehicle occupation sensor data between C# objects and database rows. Reading turns one row
 * into a versioned snapshot. It rebuilds the composite identity, the position and the optional
 * measurements. Writing flattens an identity, an entity or a snapshot into named parameters.
 * Timestamps are stored as Unix time in milliseconds, and each entity parameter list begins with
 * the five identity columns.
 */
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;
using System.Collections.Generic;

#nullable disable

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoSensorOcupacaoVeiculo
{
    /// <summary>
    /// The same adapter serves reads and all three write shapes, so the column names here must
    /// match on both sides.
    /// </summary>
    internal sealed class SensorOcupacaoVeiculoDatabaseAdapter: DatabaseAdapter<SensorOcupacaoVeiculoSnapshot>, 
        DatabaseToObjectAdapter<SensorOcupacaoVeiculoSnapshot>, ObjectToDatabaseAdapter<SensorOcupacaoVeiculoSnapshot>,
        ObjectToDatabaseAdapter<SensorOcupacaoVeiculo>, ObjectToDatabaseAdapter<IdentidadeSensorOcupacaoVeiculo> {

        public SensorOcupacaoVeiculoSnapshot FromDataReader(MappedDbDataReader reader) {

            // Area and distance are nullable columns; the float read is later wrapped in a unit
            // type only when a value exists.
            var distanciaPercorrida = reader.GetNullableFloat("traveled_distance");
            var areaCoberta = reader.GetNullableFloat("covered_area");

            // The identity nests four levels: the sensor timestamp, then a summary made of the
            // occupation event, the sensor event and the vehicle session, where the session is its
            // start time plus the device.
            var identidade = new IdentidadeSensorOcupacaoVeiculo(reader.GetDateTimeFromUnixTime("idvehicleoccupationsensor"), 
                new IdentidadeResumoSensorOcupacaoVeiculo(new Capacidade.Dominio.Estrutura.Modelo.ModuloEvento.IdentidadeEventoOcupacao(reader.GetInt32("idocupationevent")),
                new Capacidade.Dominio.Estrutura.Modelo.ModuloEvento.IdentidadeEventoSensor(reader.GetInt32("idsensorevent")), 
                new IdentidadeSessaoVeiculo(reader.GetDateTimeFromUnixTime("idvehiclesession"), 
                new Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo.IdentidadeDispositivo(reader.GetInt32("iddevice")))));

            // Latitude and longitude are read as doubles and wrapped as arc degrees to form the
            // position.
            var pontoGeografico = new Mathematics.Model.Geographic.Position2D(new Mathematics.Model.Dimensions.PlaneAngle.ArcDegree(reader.GetDouble("latitude")),
                new Mathematics.Model.Dimensions.PlaneAngle.ArcDegree(reader.GetDouble("longitude")));

            // A null covered_area gives a null area; a stored 2.5 gives Hectare(2.5). Distance
            // follows the same rule in kilometres.
            var area = areaCoberta == null ? (Mathematics.Model.Dimensions.Area.Hectare?)null : new Mathematics.Model.Dimensions.Area.Hectare(areaCoberta.Value);
            var distancia = distanciaPercorrida == null ? (Mathematics.Model.Dimensions.Length.Kilometre?)null : 
                new Mathematics.Model.Dimensions.Length.Kilometre(distanciaPercorrida.Value);

            // The version column ends up on the snapshot, which lets the update and delete
            // commands receive it.
            return new SensorOcupacaoVeiculoSnapshot(identidade, pontoGeografico, area, distancia, reader.GetNullableDouble("value_avarage"),
                reader.GetNullableDouble("value_standarddeviation"), reader.GetEntityVersion("version"));
        }
        
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeSensorOcupacaoVeiculo value) {

            // Both dates go through ToUnixTimeMillisecondsUtc, the counterpart of
            // GetDateTimeFromUnixTime on the read side.
            yield return new DbParameterDefinition("idvehicleoccupationsensor", value.Data.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("iddevice", value.ResumoSensorOcupacao.SessaoVeiculo.Dispositivo.Valor);
            yield return new DbParameterDefinition("idvehiclesession", value.ResumoSensorOcupacao.SessaoVeiculo.DataInicio.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("idocupationevent", value.ResumoSensorOcupacao.EventoOcupacao.Valor);
            yield return new DbParameterDefinition("idsensorevent", value.ResumoSensorOcupacao.EventoSensor.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(SensorOcupacaoVeiculo value) {

            // Reuses the identity overload so the key columns are written the same way for lookups
            // and for full rows.
            foreach (var item in ToDbParameters(value.Identidade))
                yield return item;

            yield return new DbParameterDefinition("latitude", value.PosicaoInicial.Latitude);
            yield return new DbParameterDefinition("longitude", value.PosicaoInicial.Longitude);
            // The null-conditional passes null for a missing area or distance, which keeps those
            // columns nullable.
            yield return new DbParameterDefinition("covered_area", value.AreaCoberta?.Value);
            yield return new DbParameterDefinition("traveled_distance", value.DistanciaPercorrida?.Value);
            yield return new DbParameterDefinition("value_avarage", value.MediaValor);
            yield return new DbParameterDefinition("value_standarddeviation", value.DesvioPadraoValor);
        }

        /// <summary>
        /// Casts to the base entity, so a snapshot emits exactly the entity's parameters and its
        /// Version is not added here.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(SensorOcupacaoVeiculoSnapshot value) {
            return ToDbParameters((SensorOcupacaoVeiculo)value);
        }
    }
}
