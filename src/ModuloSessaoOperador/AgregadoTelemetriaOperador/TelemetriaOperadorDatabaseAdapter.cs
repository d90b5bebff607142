/*
 * Converts operator telemetry between database rows and domain objects. Reading rebuilds a
 * five-level nested identity (telemetry, occupation, occupation summary, session, device) plus
 * position, speed and application width from named columns. Writing flattens the identity into
 * five key parameters, then adds the four value columns. Timestamps go into the database as Unix
 * milliseconds in UTC. The reader uses these same column names, so values written here can be read
 * back.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoTelemetriaOperador;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoOperador;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoOperador.AgregadoTelemetriaOperador
{
    internal sealed class TelemetriaOperadorDatabaseAdapter
        :DatabaseAdapter<TelemetriaOperador>, ObjectToDatabaseAdapter<IdentidadeTelemetriaOperador>
    {
        public TelemetriaOperador FromDataReader(MappedDbDataReader reader)
        {
            // The identity is built from the inside out: device and event ids first, then session,
            // summary and occupation, and finally the telemetry time at the top.
            return new TelemetriaOperador
            (
                new IdentidadeTelemetriaOperador
                (
                    reader.GetDateTimeFromUnixTime("idoperatortelemetry"),
                    new IdentidadeOcupacaoOperador
                    (
                        reader.GetDateTimeFromUnixTime("idoperatoroccupation"),
                        new IdentidadeResumoOcupacaoOperador
                        (
                            new IdentidadeEventoOcupacao
                            (
                                reader.GetInt32("idocupationevent")
                            ),
                            new IdentidadeSessaoOperador
                            (
                                reader.GetDateTimeFromUnixTime("idoperatorsession"),
                                new IdentidadeDispositivo
                                (
                                    reader.GetInt32("iddevice")
                                )
                            )
                        )
                    )
                ),
                new Position2D
                (
                    new ArcDegree
                    (
                        reader.GetDouble("latitude")
                    ),
                    new ArcDegree
                    (
                        reader.GetDouble("longitude")
                    )
                ),
                new KilometrePerHour
                (
                    reader.GetFloat("speed")
                ),
                new Metre
                (
                    reader.GetFloat("application_width")
                )
            );
        }

        /// <summary>
        /// Produces only the key columns, so an identity alone can act as the parameter set for a
        /// key lookup or delete.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters
        (
            IdentidadeTelemetriaOperador value
        )
        {
            // Each DateTime is converted to UTC milliseconds since the Unix epoch; for example,
            // 1970-01-01 00:00:02 UTC becomes 2000.
            yield return new DbParameterDefinition("idoperatortelemetry", value.Data.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("idoperatoroccupation", value.OcupacaoOperador.Data.ToUnixTimeMillisecondsUtc());
            // The device and occupation-event ids are written as their raw integer Valor, which
            // matches the GetInt32 reads in FromDataReader.
            yield return new DbParameterDefinition("iddevice", value.OcupacaoOperador.ResumoOcupacao.SessaoOperador.Dispositivo.Valor);
            yield return new DbParameterDefinition("idoperatorsession", value.OcupacaoOperador.ResumoOcupacao.SessaoOperador.DataInicio.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("idocupationevent", value.OcupacaoOperador.ResumoOcupacao.Evento.Valor);
        }
        
        public IEnumerable<DbParameterDefinition> ToDbParameters(TelemetriaOperador value)
        {
            // The full entity reuses the identity overload, so its five key parameters always come
            // first, followed by the four value columns.
            foreach (var identidadeParameters in ToDbParameters(value.Identidade))
                yield return identidadeParameters;
            
            yield return new DbParameterDefinition("latitude", value.Posicao.Latitude);
            yield return new DbParameterDefinition("longitude", value.Posicao.Longitude);
            // Speed is written as its raw Value in kilometres per hour and width in metres, the
            // same units FromDataReader wraps them back into.
            yield return new DbParameterDefinition("speed", value.Velocidade.Value);
            yield return new DbParameterDefinition("application_width", value.LarguraAplicacao.Value);
        }
    }
}
