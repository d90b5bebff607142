/*
 * Maps TelemetriaDispositivo rows between the database and the domain model. FromDataReader
 * rebuilds the nested identity chain from five key columns and wraps the measured columns in their
 * unit types. The two ToDbParameters overloads flatten an identity or a full record back into
 * named parameters whose names match those columns. The full-record overload reuses the identity
 * overload, so key columns are shaped the same way for inserts and for identity-only commands.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoTelemetriaDispositivo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoTelemetriaDispositivo
{
    internal sealed class TelemetriaDispositivoDatabaseAdapter
        : DatabaseAdapter<TelemetriaDispositivo>
        , DatabaseToObjectAdapter<TelemetriaDispositivo>
        , ObjectToDatabaseAdapter<TelemetriaDispositivo>
        , ObjectToDatabaseAdapter<IdentidadeTelemetriaDispositivo>
    {
        public TelemetriaDispositivo FromDataReader(MappedDbDataReader reader)
        {
            // The identity is built from the inside out: first the device, then the session (its
            // start time plus the device), then the summary (occupation event plus session), then
            // the occupation (its time plus the summary), and finally the telemetry (its time plus
            // the occupation).
            var identidadeDispositivo = new IdentidadeDispositivo(reader.GetInt32("iddevice"));
            var identidadeSessao = new IdentidadeSessaoDispositivo(reader.GetDateTimeFromUnixTime("iddevicesession"), identidadeDispositivo);
            var identidadeEvento = new IdentidadeEventoOcupacao(reader.GetInt32("idocupationevent"));
            var identidadeResumo = new IdentidadeResumoOcupacaoDispositivo(identidadeEvento, identidadeSessao);
            var identidadeOcupacao = new IdentidadeOcupacaoDispositivo(reader.GetDateTimeFromUnixTime("iddeviceoccupation"), identidadeResumo);
            var identidadeTelemetria = new IdentidadeTelemetriaDispositivo(reader.GetDateTimeFromUnixTime("iddevicetelemetry"), identidadeOcupacao);
            // Latitude and longitude are read as doubles and wrapped as ArcDegree. Altitude,
            // heading and free storage stay as raw numbers with no unit type.
            var posicao = new Position2D(new ArcDegree(reader.GetDouble("latitude")), new ArcDegree(reader.GetDouble("longitude")));
            var altitude = reader.GetDouble("altitude");
            var direcao = reader.GetFloat("heading");
            var velocidade = new KilometrePerHour(reader.GetFloat("speed"));
            var larguraAplicacao = new Metre(reader.GetFloat("application_width"));
            // Battery, CPU and memory share the Porcentagem wrapper, and each is read from its own
            // float column.
            var bateria = new Porcentagem(reader.GetFloat("battery"));
            var usoCpu = new Porcentagem(reader.GetFloat("cpuUsage"));
            var usoMemoria = new Porcentagem(reader.GetFloat("memoryUsage"));
            var armazenamentoLivre = reader.GetFloat("freeStorage");
            return new TelemetriaDispositivo(identidadeTelemetria, posicao, altitude, direcao, velocidade, larguraAplicacao, bateria, usoCpu, usoMemoria, armazenamentoLivre);
        }

        /// <summary>
        /// This is an iterator method, so nothing is read from the identity until the sequence is
        /// enumerated, and a null value fails only at that point.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeTelemetriaDispositivo value)
        {
            // All three key timestamps go through the same conversion here, and FromDataReader
            // turns them back with GetDateTimeFromUnixTime, so both sides must agree on the unit.
            yield return new DbParameterDefinition("iddevicetelemetry", DateTimeTransform.ToUnixTimeMillisecondsUtc(value.Data));
            yield return new DbParameterDefinition("iddeviceoccupation", DateTimeTransform.ToUnixTimeMillisecondsUtc(value.OcupacaoDispositivo.Data));
            // The device id and the occupation event id are the Valor of their identity objects,
            // reached by walking through occupation, summary and session.
            yield return new DbParameterDefinition("iddevice", value.OcupacaoDispositivo.ResumoOcupacao.SessaoDispositivo.Dispositivo.Valor);
            yield return new DbParameterDefinition("iddevicesession", DateTimeTransform.ToUnixTimeMillisecondsUtc(value.OcupacaoDispositivo.ResumoOcupacao.SessaoDispositivo.DataInicio));
            yield return new DbParameterDefinition("idocupationevent", value.OcupacaoDispositivo.ResumoOcupacao.Evento.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(TelemetriaDispositivo value)
        {
            // Identity parameters are yielded first, so a full record carries the same five key
            // parameters as an identity-only command, followed by the ten measurement parameters.
            foreach (var parameter in ToDbParameters(value.Identidade))
                yield return parameter;

            yield return new DbParameterDefinition("latitude", value.Posicao.Latitude);
            yield return new DbParameterDefinition("longitude", value.Posicao.Longitude);
            yield return new DbParameterDefinition("altitude", value.Altitude);
            yield return new DbParameterDefinition("heading", value.Direcao);
            // Speed and application width are unwrapped through Value and the percentages through
            // Valor, while latitude, longitude, altitude, heading and free storage are passed as
            // the record holds them.
            yield return new DbParameterDefinition("speed", value.Velocidade.Value);
            yield return new DbParameterDefinition("application_width", value.LarguraAplicacao.Value);
            yield return new DbParameterDefinition("battery", value.Bateria.Valor);
            yield return new DbParameterDefinition("cpuUsage", value.UsoCpu.Valor);
            yield return new DbParameterDefinition("memoryUsage", value.UsoMemoria.Valor);
            yield return new DbParameterDefinition("freeStorage", value.ArmazenamentoLivre);
        }
    }
}
