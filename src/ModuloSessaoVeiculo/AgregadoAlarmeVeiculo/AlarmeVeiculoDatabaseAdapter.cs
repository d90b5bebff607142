/*
 * Maps vehicle alarms between database rows and domain objects, in both directions. FromDataReader
 * reads a row into an alarm, and the two ToDbParameters overloads turn an alarm identity, or a
 * whole alarm, into named parameters. Timestamps are stored as Unix time, and the nested identity
 * is spread over flat columns.
 */
using System.Collections.Generic;
using System.Data.Common;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoAlarmeVeiculo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoAlarmeVeiculo
{
    internal sealed class AlarmeVeiculoDatabaseAdapter : DatabaseAdapter<Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoAlarmeVeiculo.AlarmeVeiculo>, ObjectToDatabaseAdapter<IdentidadeAlarmeVeiculo>
    {
        /// <summary>
        /// Rebuilds the nested identity from four columns: the alarm time, the alarm event, and the
        /// vehicle session. The session is itself made of its start time and the device id.
        /// Latitude and longitude are read as degrees into the position, and "value" becomes the
        /// alarm's measured value.
        /// </summary>
        public Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoAlarmeVeiculo.AlarmeVeiculo FromDataReader(MappedDbDataReader reader)
            => new AlarmeVeiculo(new IdentidadeAlarmeVeiculo(reader.GetDateTimeFromUnixTime("idvehiclealarm"),
                new IdentidadeEventoAlarme(reader.GetInt32("idalarmevent")),
                new IdentidadeSessaoVeiculo(reader.GetDateTimeFromUnixTime("idvehiclesession"),
                    new IdentidadeDispositivo(reader.GetInt32("iddevice")))),
                new Position2D(
                    new ArcDegree(reader.GetDouble("latitude")),
                    new ArcDegree(reader.GetDouble("longitude"))),
            reader.GetDouble("value"));

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeAlarmeVeiculo value)
        {
            // The identity's DateTime is sent as Unix milliseconds in UTC, the same column that
            // FromDataReader reads back with GetDateTimeFromUnixTime.
            yield return new DbParameterDefinition("idvehiclealarm",
                DateTimeTransform.ToUnixTimeMillisecondsUtc(value.Data));

            // The session's device and start date become two separate columns. Parameters are
            // matched by name, so their order here need not follow the constructor's argument
            // order.
            yield return new DbParameterDefinition("iddevice", value.SessaoVeiculo.Dispositivo.Valor);

            yield return new DbParameterDefinition("idvehiclesession",
                DateTimeTransform.ToUnixTimeMillisecondsUtc(value.SessaoVeiculo.DataInicio));

            yield return new DbParameterDefinition("idalarmevent", value.Evento.Valor);
        }

        /// <summary>
        /// Starts with the identity's parameters so the key columns are defined in one place, then
        /// adds the position and value. Because of yield, nothing is read from value until the
        /// sequence is enumerated.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoAlarmeVeiculo.AlarmeVeiculo value)
        {
            foreach (var item in ToDbParameters(value.Identidade))
                yield return item;

            yield return new DbParameterDefinition("latitude", value.Posicao.Latitude);

            yield return new DbParameterDefinition("longitude", value.Posicao.Longitude);

            yield return new DbParameterDefinition("value", value.Valor);
        }
    }
}
