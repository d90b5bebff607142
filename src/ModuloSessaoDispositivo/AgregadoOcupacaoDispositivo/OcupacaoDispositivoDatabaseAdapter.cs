/*
 * Maps device-occupation records between database rows and domain objects. FromDataReader turns
 * one row into an OcupacaoDispositivoSnapshot: it rebuilds the nested composite identity and wraps
 * raw numbers in unit types. The ToDbParameters overloads go the other way, flattening an
 * identity, an entity or a snapshot into named parameters. Reading and writing use the same column
 * names, plus a version column that only reading uses.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoOcupacaoDispositivo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoOcupacaoDispositivo
{
    /// <summary>
    /// The write overloads build on each other: the snapshot overload delegates to the entity
    /// overload, which starts with the identity overload.
    /// </summary>
    internal sealed class OcupacaoDispositivoDatabaseAdapter : DatabaseAdapter<OcupacaoDispositivoSnapshot>,
        DatabaseToObjectAdapter<OcupacaoDispositivoSnapshot>,
        ObjectToDatabaseAdapter<OcupacaoDispositivoSnapshot>,
        ObjectToDatabaseAdapter<OcupacaoDispositivo>,
        ObjectToDatabaseAdapter<IdentidadeOcupacaoDispositivo>
    {
        public OcupacaoDispositivoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // Optional measures are read as nullable floats. The conditionals below keep each null
            // as a null unit value instead of wrapping it.
            float? areaCobertaEmHectare = reader.GetNullableFloat("covered_area");
            float? distanciaPercorridaEmKilometro = reader.GetNullableFloat("traveled_distance");
            float? mediaVelocidadeEmKilometrePorHora = reader.GetNullableFloat("speed_avarage");
            float? desvioPadraoVelocidadeEmKilometrePorHora = reader.GetNullableFloat("speed_standarddeviation");
            float? mediaAltitudeEmMetro = reader.GetNullableFloat("altitude_avarage");
            float? desvioPadraoAltitudeEmMetro = reader.GetNullableFloat("altitude_standarddeviation");

            // The identity is nested: occupation time, then event id, then session identity
            // (session start time plus device id). ToDbParameters(IdentidadeOcupacaoDispositivo)
            // flattens it back into these four columns.
            var identidade = new IdentidadeOcupacaoDispositivo(
                reader.GetDateTimeFromUnixTime("iddeviceoccupation"),
                new IdentidadeResumoOcupacaoDispositivo(
                    new IdentidadeEventoOcupacao(reader.GetInt32("idocupationevent")),
                    new IdentidadeSessaoDispositivo(
                        reader.GetDateTimeFromUnixTime("iddevicesession"),
                        new IdentidadeDispositivo(reader.GetInt32("iddevice")))));

            var pontoGeografico = new Position2D(
                new ArcDegree(reader.GetDouble("latitude")),
                new ArcDegree(reader.GetDouble("longitude")));

            // Duration is required, so it uses GetFloat rather than the nullable variant.
            var duracao = new Second(reader.GetFloat("duration"));
            Hectare? areaCoberta = areaCobertaEmHectare == null ? default(Hectare?) : new Hectare(areaCobertaEmHectare.Value);
            Kilometre? distanciaPercorrida = distanciaPercorridaEmKilometro == null ? default(Kilometre?) : new Kilometre(distanciaPercorridaEmKilometro.Value);
            KilometrePerHour? mediaVelocidade = mediaVelocidadeEmKilometrePorHora == null ? default(KilometrePerHour?) : new KilometrePerHour(mediaVelocidadeEmKilometrePorHora.Value);
            KilometrePerHour? desvioPadraoVelocidade = desvioPadraoVelocidadeEmKilometrePorHora == null ? default(KilometrePerHour?) : new KilometrePerHour(desvioPadraoVelocidadeEmKilometrePorHora.Value);
            Metre? mediaAltitude = mediaAltitudeEmMetro == null ? default(Metre?) : new Metre(mediaAltitudeEmMetro.Value);
            Metre? desvioPadraoAltitude = desvioPadraoAltitudeEmMetro == null ? default(Metre?) : new Metre(desvioPadraoAltitudeEmMetro.Value);
            // The snapshot carries this version through OptimisticallyLocked, but ToDbParameters
            // does not write it.
            EntityVersion version = reader.GetEntityVersion("version");

            return new OcupacaoDispositivoSnapshot(
                identidade, pontoGeografico, duracao,
                areaCoberta, distanciaPercorrida, mediaVelocidade,
                desvioPadraoVelocidade, mediaAltitude, desvioPadraoAltitude, version);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeOcupacaoDispositivo value)
        {
            // Both time-based key parts are written as Unix milliseconds in UTC, the counterpart
            // of GetDateTimeFromUnixTime on the read side. For example, an identity with device 7
            // and event 3 yields iddevice = 7 and idocupationevent = 3 alongside the two
            // timestamps.
            yield return new DbParameterDefinition("iddeviceoccupation", value.Data.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("iddevice", value.ResumoOcupacao.SessaoDispositivo.Dispositivo.Valor);
            yield return new DbParameterDefinition(
                "iddevicesession", value.ResumoOcupacao.SessaoDispositivo.DataInicio.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("idocupationevent", value.ResumoOcupacao.Evento.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(
            OcupacaoDispositivo value)
        {
            // Key columns come first and reuse the identity overload, so entity writes and
            // identity writes stay in step.
            foreach (DbParameterDefinition parameter in ToDbParameters(value.Identidade))
                yield return parameter;

            yield return new DbParameterDefinition("latitude", value.PosicaoInicial.Latitude);
            yield return new DbParameterDefinition("longitude", value.PosicaoInicial.Longitude);
            yield return new DbParameterDefinition("duration", value.Duracao.Value);
            // For an absent measure the null-conditional yields null, so the parameter carries
            // null, mirroring how the reader keeps null columns null.
            yield return new DbParameterDefinition("covered_area", value.AreaCoberta?.Value);
            yield return new DbParameterDefinition("traveled_distance", value.DistanciaPercorrida?.Value);
            yield return new DbParameterDefinition("speed_avarage", value.MediaVelocidade?.Value);
            yield return new DbParameterDefinition("speed_standarddeviation", value.DesvioPadraoVelocidade?.Value);
            yield return new DbParameterDefinition("altitude_avarage", value.MediaAltitude?.Value);
            yield return new DbParameterDefinition("altitude_standarddeviation", value.DesvioPadraoAltitude?.Value);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(OcupacaoDispositivoSnapshot value)
        {
            // The cast selects the OcupacaoDispositivo overload. Without it, overload resolution
            // would pick this same method and recurse forever.
            return ToDbParameters((OcupacaoDispositivo)value);
        }
    }
}
