/*
 * Converts contract events between database rows and domain objects. FromDataReader rebuilds an
 * event's identity from four columns: event time, event, session start and device. ToDbParameters
 * writes back exactly those columns and nothing more. Because only the identity is stored, an
 * event read back carries default for its second constructor argument, whatever value it was saved
 * with.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoEventoContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoEventoContrato
{
    internal sealed class EventoContratoDatabaseAdapter
    : DatabaseAdapter<EventoContrato>, DatabaseToObjectAdapter<EventoContrato>
    , ObjectToDatabaseAdapter<EventoContrato>, ObjectToDatabaseAdapter<IdentidadeEventoContrato>
    {
        /// <summary>
        /// Times are read as Unix time, the inverse of the millisecond UTC values written below.
        /// The second constructor argument is not read from any column and is always default.
        /// </summary>
        public EventoContrato FromDataReader(MappedDbDataReader reader)
        {
            return new EventoContrato(
                    new(
                        reader.GetDateTimeFromUnixTime("idcontractevent"),
                        new(reader.GetInt32("idevent")),
                        new IdentidadeSessaoContrato(
                            reader.GetDateTimeFromUnixTime("idcontractsession"),
                            new(reader.GetInt32("iddevice"))
                        )
                    ),
                    default
                );
        }

        /// <summary>
        /// Key columns for an identity. A session starting at 1970-01-01T00:00:02Z becomes 2000 in
        /// idcontractsession.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeEventoContrato value)
        {
            yield return new("idcontractevent", DateTimeTransform.ToUnixTimeMillisecondsUtc(value.DataEvento));
            yield return new("iddevice", value.SessaoContrato.Dispositivo.Valor);
            yield return new("idcontractsession", DateTimeTransform.ToUnixTimeMillisecondsUtc(value.SessaoContrato.DataInicio));
            yield return new("idevent", value.Evento.Valor);
        }

        /// <summary>
        /// A whole event is written as just its identity.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(EventoContrato value) => ToDbParameters(value.Identidade);
    }
}
