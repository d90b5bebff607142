/*
 * Converts SensorMissao to and from database rows. Reading builds the nested identity, the
 * position and the value from named columns. Writing turns either the identity alone or the whole
 * entity into named parameters. Both timestamps are written as Unix time in milliseconds UTC and
 * read back with the reader's Unix-time helper.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;
using SensorMissao = Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSensorMissao.SensorMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSensorMissao
{
    internal sealed class SensorMissaoDatabaseAdapter : DatabaseAdapter<SensorMissao>,
        DatabaseToObjectAdapter<SensorMissao>, ObjectToDatabaseAdapter<SensorMissao>, ObjectToDatabaseAdapter<IdentidadeSensorMissao>
    {
        #region DatabaseToObjectAdapter

        /// <summary>
        /// The identity nests three levels: the record time and sensor event at the top, then the
        /// mission session made of its start time and device. The column names here must match
        /// those written by ToDbParameters.
        /// </summary>
        public SensorMissao FromDataReader(MappedDbDataReader reader)
        {
            return new SensorMissao(
                new IdentidadeSensorMissao(
                    reader.GetDateTimeFromUnixTime("idmissionsensor"),
                    new IdentidadeEventoSensor(reader.GetInt32("idsensorevent")),
                    new IdentidadeSessaoMissao(reader.GetDateTimeFromUnixTime("idmissionsession"),
                        new IdentidadeDispositivo(reader.GetInt32("iddevice"))
                    )),
                new Position2D(
                    new ArcDegree(reader.GetDouble("latitude")),
                    new ArcDegree(reader.GetDouble("longitude"))
                ), reader.GetDouble("value"));
        }

        #endregion

        #region ObjectToDatabaseAdapter

        /// <summary>
        /// Produces only the four key columns, and the entity overload below reuses it.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeSensorMissao value)
        {
            // Both timestamps go out as Unix milliseconds UTC, matching the Unix-time columns that
            // FromDataReader reads.
            yield return new DbParameterDefinition("idmissionsensor", value.Data.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("iddevice", value.SessaoMissao.Dispositivo.Valor);
            yield return new DbParameterDefinition("idmissionsession", value.SessaoMissao.DataInicio.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("idsensorevent", value.Evento.Valor);
        }
        /// <summary>
        /// Key parameters come first, then position and value, so a SensorMissao yields seven
        /// parameters in this order: idmissionsensor, iddevice, idmissionsession, idsensorevent,
        /// latitude, longitude, value.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(SensorMissao value)
        {
            foreach (var parameter in ToDbParameters(value.Identidade))
                yield return parameter;
            yield return new DbParameterDefinition("latitude", value.Posicao.Latitude);
            yield return new DbParameterDefinition("longitude", value.Posicao.Longitude);
            yield return new DbParameterDefinition("value", value.Valor);
        }

        #endregion
    }
}
