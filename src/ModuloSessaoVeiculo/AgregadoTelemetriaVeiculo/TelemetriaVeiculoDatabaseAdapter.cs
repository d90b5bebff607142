/*
 * Maps vehicle telemetry records to and from database columns. FromDataReader rebuilds a
 * TelemetriaVeiculo and its nested chain of identities from one reader row. Two ToDbParameters
 * overloads flatten objects into named parameters: one gives the five key columns of the identity,
 * and the other reuses it and then adds the ten measurement columns. The column names used here
 * must match the ones the read side expects.
 */
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Mathematics.Model.Dimensions.Pressure;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Temperature;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoTelemetriaVeiculo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;
using System.Collections.Generic;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoTelemetriaVeiculo
{
    sealed class TelemetriaVeiculoDatabaseAdapter : DatabaseAdapter<TelemetriaVeiculo>, DatabaseToObjectAdapter<TelemetriaVeiculo>, ObjectToDatabaseAdapter<TelemetriaVeiculo>, ObjectToDatabaseAdapter<IdentidadeTelemetriaVeiculo>
    {
        /// <summary>
        /// Builds the composite key from the inside out: device and session start make the session
        /// identity, which joins the occupation event to make the summary identity. The occupation
        /// timestamp is added to that, and the telemetry timestamp is added last.
        /// </summary>
        public TelemetriaVeiculo FromDataReader(MappedDbDataReader reader)
        {
            return new TelemetriaVeiculo(

            new IdentidadeTelemetriaVeiculo(
            reader.GetDateTimeFromUnixTime("idvehicletelemetry"),
            new IdentidadeOcupacaoVeiculo(
                reader.GetDateTimeFromUnixTime("idvehicleoccupation"),
                new IdentidadeResumoOcupacaoVeiculo(
                    new IdentidadeEventoOcupacao(
                            reader.GetInt32("idocupationevent")),
                        new IdentidadeSessaoVeiculo(
                            reader.GetDateTimeFromUnixTime("idvehiclesession"),
                        new IdentidadeDispositivo(
                            reader.GetInt32("iddevice"))

                        )))),

          new Position2D(
              new Radian(
                  reader.GetDouble("latitude")
                  ),
              new Radian(
                  reader.GetDouble("longitude")
                  )
              ),

          new Metre(
              reader.GetFloat("altitude")
              ),
              reader.GetFloat("heading"),

              reader.GetFloat("inclination"),

              new KilometrePerHour(

                  reader.GetFloat("speed")

                  ),

              reader.GetFloat("rpm"),

              new Metre(
                  reader.GetFloat("application_width")
                  ),

              new Celsius(
                  reader.GetFloat("engine_temperature")
                  ),

              new Bar(
                  reader.GetFloat("oil_pressure")
                  )
              );
        }

        /// <summary>
        /// Because this is a yield iterator, the values are read only when the sequence is
        /// enumerated. A null value or a null nested identity therefore throws at that point, not
        /// at the call.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeTelemetriaVeiculo value)
        {
            // Each timestamp key is written as Unix time in milliseconds in UTC. The reader side
            // turns the same columns back into DateTime values with GetDateTimeFromUnixTime.
            yield return new DbParameterDefinition(
                "idvehicletelemetry",
                value.Data.ToUnixTimeMillisecondsUtc());


            yield return new DbParameterDefinition(
                "idvehicleoccupation",
                value.OcupacaoVeiculo.Data.ToUnixTimeMillisecondsUtc());

            // Device and event identities are stored through their Valor and read back with
            // GetInt32. Parameters are matched by name, so they can be emitted in a different
            // order from the reader's.
            yield return new DbParameterDefinition(
                "iddevice",
                value.OcupacaoVeiculo.ResumoOcupacao.SessaoVeiculo.Dispositivo.Valor);

            yield return new DbParameterDefinition(
                "idvehiclesession",
                value.OcupacaoVeiculo.ResumoOcupacao.SessaoVeiculo.DataInicio.ToUnixTimeMillisecondsUtc());

            yield return new DbParameterDefinition(
                "idocupationevent",
                value.OcupacaoVeiculo.ResumoOcupacao.Evento.Valor);


        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(TelemetriaVeiculo value)
        {
            // Emits the key columns first by reusing the identity overload, so the insert and
            // delete commands share a single key mapping.
            foreach (var parameter in ToDbParameters(value.Identidade))
                yield return parameter;

            // Writes the plain radian numbers; for example, a latitude of π/4 rad is stored as
            // about 0.785.
            yield return new DbParameterDefinition(
            "latitude",
            value.Posicao.Latitude.TotalRadians.Value
            );

            yield return new DbParameterDefinition(
                "longitude",
                value.Posicao.Longitude.TotalRadians.Value
                );

            // Altitude is passed as the Metre object itself, while speed, application width,
            // temperature and pressure are unwrapped through Value.
            yield return new DbParameterDefinition(
                "altitude",
                value.Altitude
                );

            yield return new DbParameterDefinition(
                "heading",
                value.Direcao
                );

            yield return new DbParameterDefinition(
                "inclination",
                value.Inclinacao
                );

            yield return new DbParameterDefinition(
                "speed",
                value.Velocidade.Value
                );

            yield return new DbParameterDefinition(
                "rpm",
                value.Rpm
                );

            yield return new DbParameterDefinition(
                "application_width",
                value.LarguraAplicacao.Value
                );

            yield return new DbParameterDefinition(
                "engine_temperature",
                value.TemperaturaMotor.Value
                );

            yield return new DbParameterDefinition(
                "oil_pressure",
                value.PressaoMotor.Value
                );
        }
    }
}
