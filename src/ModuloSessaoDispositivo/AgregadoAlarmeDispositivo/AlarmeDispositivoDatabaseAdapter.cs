/*
 * Converts device alarms to and from database rows. FromDataReader rebuilds an AlarmeDispositivo
 * from one row. The two ToDbParameters overloads turn either a whole alarm or only its identity
 * into named parameters. Alarm and session times are written as Unix milliseconds in UTC and read
 * back as DateTime. The whole-alarm overload yields the identity parameters first, so both
 * overloads share the same key columns.
 */
using System.Collections.Generic;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoAlarmeDispositivo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoAlarmeDispositivo
{
    internal sealed class AlarmeDispositivoDatabaseAdapter : DatabaseAdapter<AlarmeDispositivo>, DatabaseToObjectAdapter<AlarmeDispositivo>, ObjectToDatabaseAdapter<AlarmeDispositivo>, ObjectToDatabaseAdapter<IdentidadeAlarmeDispositivo>
    {
        /// <summary>
        /// Builds the identity from alarm time, event id and session (session start and device id),
        /// then the position in arc degrees, then the value.
        /// </summary>
        public AlarmeDispositivo FromDataReader(MappedDbDataReader reader) => new(
            new(
                reader.GetDateTimeFromUnixTime("iddevicealarm"),
                new(reader.GetInt32("idalarmevent")),
                new(
                    reader.GetDateTimeFromUnixTime("iddevicesession"),
                    new(reader.GetInt32("iddevice"))
                )
            ),
            new(
                new ArcDegree(reader.GetDouble("latitude")),
                new ArcDegree(reader.GetDouble("longitude"))
            ),
            reader.GetDouble("value")
        );

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeAlarmeDispositivo value)
        {
            // The DateTime identity fields become Unix milliseconds in UTC, so they match the
            // integer key columns.
            yield return new("iddevicealarm", DateTimeTransform.ToUnixTimeMillisecondsUtc(value.Data));
            yield return new("iddevice", value.SessaoDispositivo.Dispositivo.Valor);
            yield return new("iddevicesession", DateTimeTransform.ToUnixTimeMillisecondsUtc(value.SessaoDispositivo.DataInicio));
            yield return new("idalarmevent", value.Evento.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(AlarmeDispositivo value)
        {
            // Reusing the identity overload keeps the key parameters of insert identical to those
            // used by lookup and delete.
            foreach (var parameter in ToDbParameters(value.Identidade))
                yield return parameter;

            yield return new("latitude", value.Posicao.Latitude);
            yield return new("longitude", value.Posicao.Longitude);
            yield return new("value", value.Valor);
        }
    }
}
