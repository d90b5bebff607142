/*
 * Maps maintenance records between database rows and domain objects. Reading builds the nested
 * identity from four key columns, then the position and measured value. Writing yields the four
 * key parameters through the identity overload, then latitude, longitude and value, so the key
 * mapping is defined in a single place. Timestamps are written as Unix milliseconds in UTC and
 * read back with GetDateTimeFromUnixTime.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;


namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo
{
    internal sealed class ManutencaoVeiculoDatabaseAdapter : DatabaseAdapter<Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo.ManutencaoVeiculo>, DatabaseToObjectAdapter<Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo.ManutencaoVeiculo>, ObjectToDatabaseAdapter<Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo.ManutencaoVeiculo>, ObjectToDatabaseAdapter<IdentidadeManutencaoVeiculo>
    {
        public Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo.ManutencaoVeiculo FromDataReader(MappedDbDataReader reader)
        {
            // The identity nests three levels: maintenance timestamp, event id, and session, where
            // the session is its start timestamp plus the device id.
            return new Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo.ManutencaoVeiculo(new IdentidadeManutencaoVeiculo(reader.GetDateTimeFromUnixTime("idvehiclemaintenance"), new IdentidadeEventoManutencao(reader.GetInt32("idmaintenanceevent")), new IdentidadeSessaoVeiculo(reader.GetDateTimeFromUnixTime("idvehiclesession"), new IdentidadeDispositivo(reader.GetInt32("iddevice")))), new Position2D(new ArcDegree(reader.GetDouble("latitude")), new ArcDegree(reader.GetDouble("longitude"))), reader.GetDouble("value"));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeManutencaoVeiculo value)
        {
            // For example, a UTC time one second after the Unix epoch is written as 1000; column
            // names match those read in FromDataReader.
            yield return new DbParameterDefinition("idvehiclemaintenance", value.Data.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("iddevice", value.SessaoVeiculo.Dispositivo.Valor);
            yield return new DbParameterDefinition("idvehiclesession", value.SessaoVeiculo.DataInicio.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("idmaintenanceevent", value.Evento.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo.ManutencaoVeiculo value)
        {
            // Key parameters come first, reusing the identity overload so both mappings emit the
            // same four key columns.
            foreach (var item in ToDbParameters(value.Identidade))
                yield return item;
            // The Latitude and Longitude properties are passed directly here, while reading wraps
            // the raw doubles in ArcDegree.
            yield return new DbParameterDefinition("latitude", value.Posicao.Latitude);
            yield return new DbParameterDefinition("longitude", value.Posicao.Longitude);
            yield return new DbParameterDefinition("value", value.Valor);
        }
    }
}
