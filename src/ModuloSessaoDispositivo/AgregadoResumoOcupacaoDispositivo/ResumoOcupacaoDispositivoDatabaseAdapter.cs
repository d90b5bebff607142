/*
 * Maps device occupation summaries between database rows and objects. FromDataReader rebuilds a
 * ResumoOcupacaoDispositivoSnapshot from one row, wraps each numeric column in its unit type,
 * keeps nullable measures null and reads the row version. The ToDbParameters overloads map the
 * other way: the identity overload yields the three key parameters, the entity overload yields
 * those followed by the measure parameters, and the snapshot overload reuses the entity overload.
 * Parameter names match the column names that FromDataReader reads.
 */
using System.Collections.Generic;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoResumoOcupacaoDispositivo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoResumoOcupacaoDispositivo
{
    internal sealed class ResumoOcupacaoDispositivoDatabaseAdapter : DatabaseAdapter<ResumoOcupacaoDispositivoSnapshot>, DatabaseToObjectAdapter<ResumoOcupacaoDispositivoSnapshot>, ObjectToDatabaseAdapter<ResumoOcupacaoDispositivoSnapshot>, ObjectToDatabaseAdapter<ResumoOcupacaoDispositivo>, ObjectToDatabaseAdapter<IdentidadeResumoOcupacaoDispositivo>
    {
        public ResumoOcupacaoDispositivoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // Six optional measures are read as nullable floats, so a column that reads as null
            // becomes a null measure rather than a zero-valued one.
            var areaCoberta = reader.GetNullableFloat("covered_area");
            var mediaVelocidade = reader.GetNullableFloat("speed_avarage");
            var distanciaPercorrida = reader.GetNullableFloat("traveled_distance");
            var desvioPadraoVelocidade = reader.GetNullableFloat("speed_standarddeviation");
            var mediaAltitude = reader.GetNullableFloat("altitude_avarage");
            var desvioPadraoAltitude = reader.GetNullableFloat("altitude_standarddeviation");

            // The composite key is event id, session start and device id. The session start column
            // holds a Unix time, which GetDateTimeFromUnixTime turns back into a date.
            var identidade = new IdentidadeResumoOcupacaoDispositivo(
                new IdentidadeEventoOcupacao(reader.GetInt32("idocupationevent")),
                new IdentidadeSessaoDispositivo(
                    dataInicio: reader.GetDateTimeFromUnixTime("iddevicesession"),
                    dispositivo: new IdentidadeDispositivo(reader.GetInt32("iddevice"))));

            // Quantity and duration are read with non-nullable getters, so every row must have
            // them. Duration is taken as seconds.
            var quantidade = reader.GetInt32("quantity");
            var duracao = new Second(reader.GetFloat("duration"));
            // Example: a covered_area of 12.5 gives Hectare(12.5), and a null covered_area gives a
            // null Hectare?. The five lines below follow the same pattern with their own units.
            Hectare? areaCobertaValue = areaCoberta != null ? new Hectare(areaCoberta.Value) : null;
            Kilometre? distanciaPercorridaValue = distanciaPercorrida != null ? new Kilometre(distanciaPercorrida.Value) : null;
            KilometrePerHour? mediaVelocidadeValue = mediaVelocidade != null ? new KilometrePerHour(mediaVelocidade.Value) : null;
            KilometrePerHour? desvioPadraoVelocidadeValue = desvioPadraoVelocidade != null ? new KilometrePerHour(desvioPadraoVelocidade.Value) : null;
            Metre? mediaAltitudeValue = mediaAltitude != null ? new Metre(mediaAltitude.Value) : null;
            Metre? desvioPadraoAltitudeValue = desvioPadraoAltitude != null ? new Metre(desvioPadraoAltitude.Value) : null;

            // The row version is kept only on the snapshot; none of the ToDbParameters overloads
            // below emits it.
            return new ResumoOcupacaoDispositivoSnapshot(
                identidade: identidade,
                quantidadeOcorrencia: quantidade,
                duracao: duracao,
                areaCoberta: areaCobertaValue,
                distanciaPercorrida: distanciaPercorridaValue,
                mediaVelocidade: mediaVelocidadeValue,
                desvioPadraoVelocidade: desvioPadraoVelocidadeValue,
                mediaAltitude: mediaAltitudeValue,
                desvioPadraoAltitude: desvioPadraoAltitudeValue,
                version: reader.GetEntityVersion("version"));
        }

        /// <summary>
        /// Yields the key in the order device, session start, event. The session start is written
        /// as UTC Unix milliseconds.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeResumoOcupacaoDispositivo value)
        {
            yield return new DbParameterDefinition("iddevice", value.SessaoDispositivo.Dispositivo.Valor);
            yield return new DbParameterDefinition("iddevicesession", value.SessaoDispositivo.DataInicio.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("idocupationevent", value.Evento.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(ResumoOcupacaoDispositivo value)
        {
            // Reusing the identity overload for the key means both overloads always use the same
            // key names and encoding.
            foreach (var parametro in ToDbParameters(value.Identidade))
                yield return parametro;

            yield return new DbParameterDefinition("quantity", value.QuantidadeOcorrencias);
            yield return new DbParameterDefinition("duration", value.Duracao.Value);
            // Optional measures pass their raw value or null through ?.Value. For example, a
            // DistanciaPercorrida of Kilometre(3.2) yields 3.2 for traveled_distance, and a
            // missing one yields null.
            yield return new DbParameterDefinition("covered_area", value.AreaCoberta?.Value);
            yield return new DbParameterDefinition("traveled_distance", value.DistanciaPercorrida?.Value);
            yield return new DbParameterDefinition("speed_avarage", value.MediaVelocidade?.Value);
            yield return new DbParameterDefinition("speed_standarddeviation", value.DesvioPadraoVelocidade?.Value);
            yield return new DbParameterDefinition("altitude_avarage", value.MediaAltitude?.Value);
            yield return new DbParameterDefinition("altitude_standarddeviation", value.DesvioPadraoAltitude?.Value);
        }

        /// <summary>
        /// The snapshot is cast to the domain type so the entity overload is chosen. Without the
        /// cast, overload resolution would pick this method again and it would recurse forever.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(ResumoOcupacaoDispositivoSnapshot value)
            => ToDbParameters((ResumoOcupacaoDispositivo)value);
    }
}
