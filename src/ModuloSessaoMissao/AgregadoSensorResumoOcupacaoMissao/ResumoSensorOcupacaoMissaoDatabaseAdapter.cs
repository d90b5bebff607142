/*
 * Maps sensor occupation summaries between database rows and domain objects. Reading builds a
 * snapshot with its nested identity, its optional measures and its version from named columns.
 * Writing turns the identity into key parameters and the entity into those keys plus its values,
 * and the snapshot overload reuses the entity mapping.
 */
using System.Collections.Generic;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoResumoSensorOcupacaoMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSensorResumoOcupacaoMissao
{
    /// <summary>
    /// One adapter serves reads of snapshots and parameter writes for the snapshot, the plain
    /// entity and the identity alone.
    /// </summary>
    internal sealed class ResumoSensorOcupacaoMissaoDatabaseAdapter : DatabaseAdapter<ResumoSensorOcupacaoMissaoSnapshot>,
        DatabaseToObjectAdapter<ResumoSensorOcupacaoMissaoSnapshot>,
        ObjectToDatabaseAdapter<ResumoSensorOcupacaoMissaoSnapshot>,
        ObjectToDatabaseAdapter<ResumoSensorOcupacaoMissao>,
        ObjectToDatabaseAdapter<IdentidadeResumoSensorOcupacaoMissao>
    {
        public ResumoSensorOcupacaoMissaoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // Area and distance may be null in the row and are read as nullable floats before they
            // are wrapped in unit types.
            float? areaCoberta = reader.GetNullableFloat("covered_area");
            float? distanciaPercorrida = reader.GetNullableFloat("traveled_distance");

            // The identity nests in this order: occupation event, sensor event, then a
            // session–recipe pair whose session is its start time plus device.
            return new ResumoSensorOcupacaoMissaoSnapshot(
                new IdentidadeResumoSensorOcupacaoMissao(
                    new IdentidadeEventoOcupacao(reader.GetInt32("idocupationevent")),
                    new IdentidadeEventoSensor(reader.GetInt32("idsensorevent")),
                    new IdentidadeSessaoReceitaMissao(
                        new IdentidadeSessaoMissao(
                            reader.GetDateTimeFromUnixTime("idmissionsession"),
                            new IdentidadeDispositivo(reader.GetInt32("iddevice"))),
                        new IdentidadeReceita(reader.GetInt32("idrecipe")))),
                reader.GetInt32("quantity"),
                areaCoberta != null ? new Hectare(areaCoberta.Value) : (Hectare?)null,
                distanciaPercorrida != null ? new Kilometre(distanciaPercorrida.Value) : (Kilometre?)null,
                reader.GetNullableDouble("value_avarage"),
                reader.GetNullableDouble("value_standarddeviation"),
                reader.GetEntityVersion("version")
            );
        }

        /// <summary>
        /// Emits only the five key columns, so lookups and deletes by identity need no other entity
        /// data.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeResumoSensorOcupacaoMissao value)
        {
            yield return new DbParameterDefinition("iddevice", value.SessaoReceitaMissao.SessaoMissao.Dispositivo.Valor);
            // The session start is stored as Unix milliseconds in UTC; for example, one second
            // after the epoch is written as 1000. FromDataReader converts it back with
            // GetDateTimeFromUnixTime.
            yield return new DbParameterDefinition("idmissionsession", DateTimeTransform.ToUnixTimeMillisecondsUtc(value.SessaoReceitaMissao.SessaoMissao.DataInicio));
            yield return new DbParameterDefinition("idocupationevent", value.EventoOcupacao.Valor);
            yield return new DbParameterDefinition("idsensorevent", value.EventoSensor.Valor);
            yield return new DbParameterDefinition("idrecipe", value.SessaoReceitaMissao.Receita.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(ResumoSensorOcupacaoMissao value)
        {
            // Key parameters come first, and the value columns follow.
            foreach (var parameter in ToDbParameters(value.Identidade))
                yield return parameter;

            yield return new DbParameterDefinition("quantity", value.QuantidadeOcorrencias);
            // A missing area gives a null parameter, which matches the nullable read in
            // FromDataReader.
            yield return new DbParameterDefinition("covered_area", value.AreaCoberta?.Value);
            yield return new DbParameterDefinition("traveled_distance", value.DistanciaPercorrida?.Value);
            yield return new DbParameterDefinition("value_avarage", value.MediaValor);
            // The version is not written here, even though FromDataReader reads a "version"
            // column.
            yield return new DbParameterDefinition("value_standarddeviation", value.DesvioPadraoValor);
        }

        /// <summary>
        /// The cast picks the entity overload; without it, overload resolution would choose this
        /// method again and it would recurse endlessly.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(ResumoSensorOcupacaoMissaoSnapshot value)
            => ToDbParameters((ResumoSensorOcupacaoMissao)value);
    }
}
