/*
 * Maps operator occupation summaries between database rows and domain values. FromDataReader reads
 * a row into a versioned snapshot, wrapping raw floats in unit types. The ToDbParameters overloads
 * flatten an identity, a summary or a snapshot into named parameters. The summary overload starts
 * with the identity parameters, and the snapshot overload goes through the summary overload, so
 * all three use the same column names.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoResumoOcupacaoOperador;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoOperador;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoOperador.AgregadoResumoOcupacaoOperador
{
    internal sealed class ResumoOcupacaoOperadorDatabaseAdapter :
        DatabaseAdapter<ResumoOcupacaoOperadorSnapshot>,
        DatabaseToObjectAdapter<ResumoOcupacaoOperadorSnapshot>,
        ObjectToDatabaseAdapter<ResumoOcupacaoOperadorSnapshot>,
        ObjectToDatabaseAdapter<ResumoOcupacaoOperador>,
        ObjectToDatabaseAdapter<IdentidadeResumoOcupacaoOperador>
    {
        public ResumoOcupacaoOperadorSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // The four optional measures are read as nullable floats, and a null column stays null
            // in the matching Hectare, Kilometre or KilometrePerHour below rather than becoming
            // zero.
            float? traveledDistance = reader.GetNullableFloat("traveled_distance");
            float? coveredArea = reader.GetNullableFloat("covered_area");
            float? speedAvarage = reader.GetNullableFloat("speed_avarage");
            float? speedStandardDeviation = reader.GetNullableFloat("speed_standarddeviation");
            
            // The identity nests the occupation event inside an operator session, which is itself
            // keyed by its start time and the device id.
            var identity = new IdentidadeResumoOcupacaoOperador(
                new IdentidadeEventoOcupacao(reader.GetInt32("idocupationevent")),
                new IdentidadeSessaoOperador(
                    reader.GetDateTimeFromUnixTime("idoperatorsession"),
                    new IdentidadeDispositivo(reader.GetInt32("iddevice"))));
            
            var quantity = reader.GetInt32("quantity");
            
            // Duration is read with the non-nullable GetFloat, unlike the four optional measures
            // above.
            var duration = new Second(reader.GetFloat("duration"));
            Hectare? area = coveredArea is null ? null : new Hectare(coveredArea.Value);
            Kilometre? distance = traveledDistance is null ? null : new Kilometre(traveledDistance.Value);
            KilometrePerHour? avarageVelocity = speedAvarage is null ? null : new KilometrePerHour(speedAvarage.Value);
            KilometrePerHour? standardDeviation =
                speedStandardDeviation is null ? null : new KilometrePerHour(speedStandardDeviation.Value);

            return new ResumoOcupacaoOperadorSnapshot(
                identity, quantity, duration, area, distance, avarageVelocity, standardDeviation,
                reader.GetEntityVersion("version"));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeResumoOcupacaoOperador value)
        {
            yield return new DbParameterDefinition("iddevice", value.SessaoOperador.Dispositivo.Valor);
            // The session start is written as Unix milliseconds in UTC, so a start one second
            // after the epoch is sent as 1000; FromDataReader turns the column back into a
            // DateTime with GetDateTimeFromUnixTime.
            yield return new DbParameterDefinition("idoperatorsession",
                value.SessaoOperador.DataInicio.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("idocupationevent", value.Evento.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(ResumoOcupacaoOperador value)
        {
            // Identity parameters come first, then the measures; an absent optional measure is
            // sent as a null value through the ?. operator.
            foreach (var parameter in ToDbParameters(value.Identidade)) yield return parameter;
            yield return new DbParameterDefinition("quantity", value.QuantidadeOcorrencias);
            yield return new DbParameterDefinition("duration", value.Duracao.Value);
            yield return new DbParameterDefinition("covered_area", value.AreaCoberta?.Value);
            yield return new DbParameterDefinition("traveled_distance", value.DistanciaPercorrida?.Value);
            yield return new DbParameterDefinition("speed_avarage", value.MediaVelocidade?.Value);
            yield return new DbParameterDefinition("speed_standarddeviation", value.DesvioPadraoVelocidade?.Value);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(ResumoOcupacaoOperadorSnapshot value)
        {
            // The cast selects the ResumoOcupacaoOperador overload; without it, overload
            // resolution would pick this snapshot overload again and recurse endlessly. The
            // snapshot's Version is not among the resulting parameters.
            return ToDbParameters((ResumoOcupacaoOperador)value);
        }
    }
}
