/*
 * Maps SensorVeiculo between the entity and the database, both as column reads and as command
 * parameters. FromDataReader rebuilds the nested identity (a timestamp, a sensor event id, and a
 * vehicle session made of its start time and device id) plus the position and value from named
 * columns. The two ToDbParameters overloads produce the matching parameter lists: the identity
 * overload yields the four key columns, and the entity overload reuses it before adding position
 * and value, so both use the same key names.
 */
using System.Collections.Generic;

using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoSensorVeiculo
{
    internal sealed class SensorVeiculoDatabaseAdapter
        : DatabaseAdapter<Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo.SensorVeiculo>,
            DatabaseToObjectAdapter<
                Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo.SensorVeiculo>,
            ObjectToDatabaseAdapter<
                Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo.SensorVeiculo>,
            ObjectToDatabaseAdapter<Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo.IdentidadeSensorVeiculo>
    {
        public Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo.SensorVeiculo FromDataReader(
            MappedDbDataReader reader
        )
        {
            // The two timestamp columns, idvehiclesensor and idvehiclesession, are read as Unix
            // time, matching ToDbParameters, which writes them through
            // DateTimeTransform.ToUnixTimeMillisecondsUtc under the same names.
            return new Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo.SensorVeiculo(
                new Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo.IdentidadeSensorVeiculo(
                    data: reader.GetDateTimeFromUnixTime("idvehiclesensor"),
                    evento: new Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento.IdentidadeEventoSensor(
                        valor: reader.GetInt32("idsensorevent")
                    ),
                    sessaoVeiculo: new Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo.IdentidadeSessaoVeiculo(
                        dataInicio: reader.GetDateTimeFromUnixTime("idvehiclesession"),
                        dispositivo: new Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo.IdentidadeDispositivo(
                            valor: reader.GetInt32("iddevice")
                        )
                    )
                ),
                new Position2D(
                    latitude: new ArcDegree(value: reader.GetDouble("latitude")),
                    longitude: new ArcDegree(value: reader.GetDouble("longitude"))
                ),
                valor: reader.GetDouble("value")
            );
        }

        /// <summary>
        /// Lazy iterator: parameters are built only when the sequence is enumerated, and they come
        /// in the order idvehiclesensor, iddevice, idvehiclesession, idsensorevent.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(
            Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo.IdentidadeSensorVeiculo value
        )
        {
            yield return new DbParameterDefinition("idvehiclesensor", DateTimeTransform.ToUnixTimeMillisecondsUtc(value.Data));
            yield return new DbParameterDefinition("iddevice", value.SessaoVeiculo.Dispositivo.Valor);
            yield return new DbParameterDefinition(
                "idvehiclesession",
                DateTimeTransform.ToUnixTimeMillisecondsUtc(value.SessaoVeiculo.DataInicio)
            );
            yield return new DbParameterDefinition("idsensorevent", value.Evento.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(
            Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo.SensorVeiculo value
        )
        {
            // The four identity parameters are yielded first, then latitude, longitude and value,
            // seven in total.
            foreach (var item in ToDbParameters(value.Identidade))
                yield return item;

            // Latitude and longitude are passed as the Posicao members themselves, not as the
            // plain doubles that FromDataReader reads back.
            yield return new DbParameterDefinition("latitude", value.Posicao.Latitude);
            yield return new DbParameterDefinition("longitude", value.Posicao.Longitude);
            yield return new DbParameterDefinition("value", value.Valor);
        }
    }
}
