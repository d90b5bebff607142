/*
 * Converts contract alarms between database rows and domain objects. FromDataReader rebuilds an
 * alarm from named columns: an identity made of the alarm time, the alarm event and the contract
 * session (device plus session start), then a position and a value. ToDbParameters writes the same
 * columns in the other direction, identity first and then position and value. Both directions must
 * use identical column names and units.
 */
using System.Collections.Generic;
using System.Data.Common;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoAlarmeContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoAlarmeContrato
{
    internal sealed class AlarmeContratoDatabaseAdapter
    : DatabaseAdapter<AlarmeContrato>, DatabaseToObjectAdapter<AlarmeContrato>
    , ObjectToDatabaseAdapter<AlarmeContrato>
    , ObjectToDatabaseAdapter<IdentidadeAlarmeContrato>
    {
        /// <summary>
        /// Both time columns are read as Unix time, the inverse of the millisecond UTC conversion
        /// used when writing. Latitude and longitude are wrapped directly in Radian, so the stored
        /// doubles are radians, not degrees.
        /// </summary>
        public AlarmeContrato FromDataReader(MappedDbDataReader reader)
        {
            return new AlarmeContrato(
                new(
                    reader.GetDateTimeFromUnixTime("idcontractalarm"),
                    new(reader.GetInt32("idalarmevent")),
                    new IdentidadeSessaoContrato(
                        reader.GetDateTimeFromUnixTime("idcontractsession"),
                        new(reader.GetInt32("iddevice"))
                    )
                ),
                new Position2D(new Radian(reader.GetDouble("latitude")), new Radian(reader.GetDouble("longitude"))),
                reader.GetDouble("value")
            );
        }

        /// <summary>
        /// Emits only the four key columns, in the order alarm time, device, session start, event.
        /// Times become Unix milliseconds in UTC, so a session starting at 1970-01-01T00:00:01Z is
        /// written as 1000.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeAlarmeContrato value)
        {
            yield return new("idcontractalarm", DateTimeTransform.ToUnixTimeMillisecondsUtc(value.Data));
            yield return new("iddevice", value.SessaoContrato.Dispositivo.Valor);
            yield return new("idcontractsession", DateTimeTransform.ToUnixTimeMillisecondsUtc(value.SessaoContrato.DataInicio));
            yield return new("idalarmevent", value.Evento.Valor);
        }

        /// <summary>
        /// Reuses the identity overload so the key columns are written exactly as when the identity
        /// is written alone.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(AlarmeContrato value)
        {
            foreach (var item in ToDbParameters(value.Identidade))
            {
                yield return item;
            }
            // Writes raw radian values to match the Radian wrapping in FromDataReader.
            yield return new DbParameterDefinition("latitude", value.Posicao.Latitude.TotalRadians.Value);
            yield return new DbParameterDefinition("longitude", value.Posicao.Longitude.TotalRadians.Value);
            yield return new DbParameterDefinition("value", value.Valor);
        }
    }
}
