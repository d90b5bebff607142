/*
 * Converts operator-occupation rows to and from domain objects. FromDataReader reads one row into
 * an OcupacaoOperadorSnapshot, which pairs the domain OcupacaoOperador with the row's version. The
 * ToDbParameters overloads turn an identity, an occupation or a snapshot into named column
 * parameters. The occupation overload reuses the identity overload, and the snapshot overload
 * delegates to the occupation one, so every write path shares one column list.
 */
using System;
using System.Collections.Generic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoOcupacaoOperador;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoOperador;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoOperador.AgregadoOcupacaoOperador
{
    /// <summary>
    /// Domain occupation paired with the version read from its row, so code that loaded it can
    /// carry that version along for optimistic locking; the version is set once at construction and
    /// never changes.
    /// </summary>
    internal sealed class OcupacaoOperadorSnapshot : OcupacaoOperador, OptimisticallyLocked
    {
        public OcupacaoOperadorSnapshot(IdentidadeOcupacaoOperador identidade,
                                        Mathematics.Model.Geographic.Position2D pontoGeografico,
                                        Mathematics.Model.Dimensions.Time.Second duracao,
                                        Mathematics.Model.Dimensions.Area.Hectare? areaCoberta,
                                        Mathematics.Model.Dimensions.Length.Kilometre? distanciaPercorrida,
                                        Mathematics.Model.Dimensions.Speed.KilometrePerHour? mediaVelocidade,
                                        Mathematics.Model.Dimensions.Speed.KilometrePerHour? desvioPadraoVelocidade,
                                        Domain.Model.EntityVersion version)
            : base(identidade,
                   pontoGeografico,
                   duracao,
                   areaCoberta,
                   distanciaPercorrida,
                   mediaVelocidade,
                   desvioPadraoVelocidade)
        {
            Version = version;
        }

        public Domain.Model.EntityVersion Version { get; }
    }

    internal sealed class OcupacaoOperadorDatabaseAdapter :
        DatabaseAdapter<OcupacaoOperadorSnapshot>,
        DatabaseToObjectAdapter<OcupacaoOperadorSnapshot>,
        ObjectToDatabaseAdapter<OcupacaoOperadorSnapshot>,
        ObjectToDatabaseAdapter<OcupacaoOperador>,
        ObjectToDatabaseAdapter<IdentidadeOcupacaoOperador>
    {
        /// <summary>
        /// Reads the nullable measures first, then builds the nested identity: the occupation date
        /// wraps a summary made of the occupation event and the operator session, and the session
        /// holds its start date and the device.
        /// </summary>
        public OcupacaoOperadorSnapshot FromDataReader(MappedDbDataReader reader)
        {
            var distancia = reader.GetNullableFloat("traveled_distance");
            var area = reader.GetNullableFloat("covered_area");
            var media = reader.GetNullableFloat("speed_avarage");
            var desvioPadrao = reader.GetNullableFloat("speed_standarddeviation");

            // Both date keys are stored as Unix time, and the writer below emits them in
            // milliseconds through ToUnixTimeMillisecondsUtc, so a written row gives back the same
            // identity only if GetDateTimeFromUnixTime reads that same unit.
            var identidade = new IdentidadeOcupacaoOperador(reader.GetDateTimeFromUnixTime("idoperatoroccupation"),
                                                            new IdentidadeResumoOcupacaoOperador(new Capacidade.Dominio.Estrutura.Modelo.ModuloEvento.IdentidadeEventoOcupacao(reader.GetInt32("idocupationevent")),
                                                                                                 new IdentidadeSessaoOperador(reader.GetDateTimeFromUnixTime("idoperatorsession"),
                                                                                                                              new Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo.IdentidadeDispositivo(reader.GetInt32("iddevice")))));
            var pontoGeografico = new Mathematics.Model.Geographic.Position2D(latitude: new Mathematics.Model.Dimensions.PlaneAngle.ArcDegree(reader.GetDouble("latitude")),
                                                                              longitude: new Mathematics.Model.Dimensions.PlaneAngle.ArcDegree(reader.GetDouble("longitude")));
            var duracao = new Mathematics.Model.Dimensions.Time.Second(reader.GetFloat("duration"));
            // A NULL column becomes an empty nullable rather than a zero measure; for example a
            // NULL covered_area gives AreaCoberta null, which ToDbParameters writes back as null
            // through ?.Value.
            var areaCoberta = (area == null) ? new Mathematics.Model.Dimensions.Area.Hectare?() : new Mathematics.Model.Dimensions.Area.Hectare(area.Value);
            var distanciaPercorrida = (distancia == null) ? new Mathematics.Model.Dimensions.Length.Kilometre?() : new Mathematics.Model.Dimensions.Length.Kilometre(distancia.Value);
            var mediaVelocidade = (media == null) ? new Mathematics.Model.Dimensions.Speed.KilometrePerHour?() : new Mathematics.Model.Dimensions.Speed.KilometrePerHour(media.Value);
            var desvioPadraoVelocidade = (desvioPadrao == null) ? new Mathematics.Model.Dimensions.Speed.KilometrePerHour?() : new Mathematics.Model.Dimensions.Speed.KilometrePerHour(desvioPadrao.Value);

            // The version column is read only here; none of the ToDbParameters overloads emits it.
            return new OcupacaoOperadorSnapshot(identidade,
                                                pontoGeografico,
                                                duracao,
                                                areaCoberta,
                                                distanciaPercorrida,
                                                mediaVelocidade,
                                                desvioPadraoVelocidade,
                                                reader.GetEntityVersion("version"));
        }


        /// <summary>
        /// Emits the four key columns: both dates converted to UTC Unix milliseconds, and the
        /// device and event as their raw values.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeOcupacaoOperador value)
        {
            yield return new DbParameterDefinition("idoperatoroccupation", value.Data.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("iddevice", value.ResumoOcupacao.SessaoOperador.Dispositivo.Valor);
            yield return new DbParameterDefinition("idoperatorsession", value.ResumoOcupacao.SessaoOperador.DataInicio.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("idocupationevent", value.ResumoOcupacao.Evento.Valor);
        }

        /// <summary>
        /// Key columns come first, followed by the seven data columns, for eleven parameters in
        /// all. Latitude and longitude come from PosicaoInicial, and each optional measure is
        /// passed as null when it is absent.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(OcupacaoOperador value)
        {
            foreach (var item in ToDbParameters(value.Identidade))
            {
                yield return item;
            }

            yield return new DbParameterDefinition("latitude", value.PosicaoInicial.Latitude);
            yield return new DbParameterDefinition("longitude", value.PosicaoInicial.Longitude);
            yield return new DbParameterDefinition("duration", value.Duracao.Value);
            yield return new DbParameterDefinition("covered_area", value.AreaCoberta?.Value);
            yield return new DbParameterDefinition("traveled_distance", value.DistanciaPercorrida?.Value);
            yield return new DbParameterDefinition("speed_avarage", value.MediaVelocidade?.Value);
            yield return new DbParameterDefinition("speed_standarddeviation", value.DesvioPadraoVelocidade?.Value);
        }

        /// <summary>
        /// The cast selects the OcupacaoOperador overload; without it, overload resolution would
        /// choose this method again and recurse without end. As a result, the snapshot's Version is
        /// not written.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(OcupacaoOperadorSnapshot value)
        {
            return ToDbParameters((OcupacaoOperador)value);
        }

    }
}
