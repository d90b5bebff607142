/*
 * Maps sensor occupation contract rows to and from database values. FromDataReader rebuilds a
 * SensorOcupacaoContratoSnapshot from named columns, and the ToDbParameters overloads emit named
 * parameters for an identity, an entity or a snapshot. Entity parameters are the six identity key
 * parameters followed by position, area, distance and value statistics, and the snapshot overload
 * reuses the entity one. Column names must match on the read and write sides for a value to
 * round-trip.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato
{
    internal sealed class SensorOcupacaoContratoDatabaseAdapter :
        DatabaseAdapter<SensorOcupacaoContratoSnapshot>,
        DatabaseToObjectAdapter<SensorOcupacaoContratoSnapshot>,
        ObjectToDatabaseAdapter<SensorOcupacaoContratoSnapshot>,
        ObjectToDatabaseAdapter<Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato.SensorOcupacaoContrato>,
        ObjectToDatabaseAdapter<IdentidadeSensorOcupacaoContrato>
    {
        public SensorOcupacaoContratoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // Area and distance are read as nullable floats first so that a NULL column becomes a
            // null Hectare? or Kilometre? below instead of a zero measure; for example
            // covered_area 2.5 becomes Hectare(2.5) while NULL stays null.
            float? coveredArea = reader.GetNullableFloat("covered_area");
            float? traveledDistance = reader.GetNullableFloat("traveled_distance");

            // The composite identity nests six key columns: the occupation sensor date, the
            // occupation and sensor event ids, the contract session date with its device id, and
            // the recipe id; both dates are stored as Unix time and converted back with
            // GetDateTimeFromUnixTime.
            var identidade = new IdentidadeSensorOcupacaoContrato(
                    reader.GetDateTimeFromUnixTime("idcontractoccupationsensor"),
                    new IdentidadeResumoSensorOcupacaoContrato(
                        new IdentidadeEventoOcupacao(reader.GetInt32("idocupationevent")),
                        new IdentidadeEventoSensor(reader.GetInt32("idsensorevent")),
                        new IdentidadeSessaoReceitaContrato(
                            new IdentidadeSessaoContrato(
                                reader.GetDateTimeFromUnixTime("idcontractsession"),
                                new Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo.IdentidadeDispositivo(reader.GetInt32("iddevice"))
                            ),
                            new Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto.IdentidadeReceita(reader.GetInt32("idrecipe"))
                        )
                    )
                );


            var pontoGeografico = new Position2D(new ArcDegree(reader.GetDouble("latitude")), new ArcDegree(reader.GetDouble("longitude")));
            var areaCoberta = coveredArea == null
                                  ? null as Solribex.Mathematics.Model.Dimensions.Area.Hectare?
                                  : new Solribex.Mathematics.Model.Dimensions.Area.Hectare(coveredArea.Value);
            var distanciaPercorrida = traveledDistance == null
                                          ? null as Solribex.Mathematics.Model.Dimensions.Length.Kilometre?
                                          : new Solribex.Mathematics.Model.Dimensions.Length.Kilometre(traveledDistance.Value);
            // Average and standard deviation stay plain nullable doubles, so a NULL column passes
            // through as null.
            var mediaValor = reader.GetNullableDouble("value_avarage");
            var desvioPadrao = reader.GetNullableDouble("value_standarddeviation");

            // The version column is only read into the snapshot; none of the ToDbParameters
            // overloads here writes it.
            var version = reader.GetEntityVersion("version");

            return new SensorOcupacaoContratoSnapshot(identidade, pontoGeografico, areaCoberta, distanciaPercorrida, mediaValor, desvioPadrao, version);
        }

        /// <summary>
        /// Writes the same six key columns that FromDataReader reads, turning both dates into UTC
        /// Unix-time milliseconds and unwrapping each typed id through its Valor.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeSensorOcupacaoContrato value)
        {
            yield return new DbParameterDefinition("idcontractoccupationsensor", value.Data.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("iddevice", value.ResumoSensorOcupacao.SessaoReceitaContrato.SessaoContrato.Dispositivo.Valor);
            yield return new DbParameterDefinition("idcontractsession", value.ResumoSensorOcupacao.SessaoReceitaContrato.SessaoContrato.DataInicio.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("idocupationevent", value.ResumoSensorOcupacao.EventoOcupacao.Valor);
            yield return new DbParameterDefinition("idsensorevent", value.ResumoSensorOcupacao.EventoSensor.Valor);
            yield return new DbParameterDefinition("idrecipe", value.ResumoSensorOcupacao.SessaoReceitaContrato.Receita.Valor);
        }

        /// <summary>
        /// The cast to the base type selects the entity overload; without it, overload resolution
        /// would pick this method again and recurse without end. The snapshot's Version is
        /// therefore not among the emitted parameters.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(SensorOcupacaoContratoSnapshot value)
            => this.ToDbParameters((Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato.SensorOcupacaoContrato)value);

        public IEnumerable<DbParameterDefinition> ToDbParameters(Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato.SensorOcupacaoContrato value)
        {
            // Identity parameters come first, taken from the identity overload, so the key
            // parameter names stay identical for entity and identity writes.
            foreach (DbParameterDefinition parameter in this.ToDbParameters(value.Identidade))
                yield return parameter;
            yield return new DbParameterDefinition("latitude", value.PosicaoInicial.Latitude);
            yield return new DbParameterDefinition("longitude", value.PosicaoInicial.Longitude);
            // The null-conditional access turns a missing area or distance into a null parameter,
            // and the cast to float? matches the nullable float that FromDataReader reads from
            // these columns.
            yield return new DbParameterDefinition("covered_area", (float?)value.AreaCoberta?.Value);
            yield return new DbParameterDefinition("traveled_distance", (float?)value.DistanciaPercorrida?.Value);
            yield return new DbParameterDefinition("value_avarage", value.MediaValor);
            yield return new DbParameterDefinition("value_standarddeviation", value.DesvioPadraoValor);
        }
    }
}
