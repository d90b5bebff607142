/*
 * Maps per-sensor occupation summaries between database rows and domain objects. Reading builds
 * the nested identity (occupation event, sensor event, device plus session start, recipe) and the
 * nullable measurements from named columns. Writing emits the identity's five key parameters
 * followed by the five measurement parameters. The snapshot write path reuses the summary mapping,
 * and the version read from the row is not written back by this adapter.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoResumoSensorOcupacaoContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSensorResumoOcupacaoContrato {
    internal sealed class ResumoSensorOcupacaoContratoDatabaseAdapter : DatabaseAdapter<ResumoSensorOcupacaoContratoSnapshot>, 
        DatabaseToObjectAdapter<ResumoSensorOcupacaoContratoSnapshot>,
        ObjectToDatabaseAdapter<ResumoSensorOcupacaoContratoSnapshot>,
        ObjectToDatabaseAdapter<ResumoSensorOcupacaoContrato>,
        ObjectToDatabaseAdapter<IdentidadeResumoSensorOcupacaoContrato> {
        public ResumoSensorOcupacaoContratoSnapshot FromDataReader(MappedDbDataReader reader) {
            // Area and distance are read as nullable floats, so a NULL column becomes a null
            // measurement rather than zero. For example, a covered_area of 12.5 becomes new
            // Hectare(12.5).
            var area = reader.GetNullableFloat("covered_area");
            var distancia = reader.GetNullableFloat("traveled_distance");

            return new ResumoSensorOcupacaoContratoSnapshot(
                identidade: new IdentidadeResumoSensorOcupacaoContrato(
                    eventoOcupacao: new IdentidadeEventoOcupacao(
                        valor: reader.GetInt32("idocupationevent")
                    ),
                    eventoSensor: new IdentidadeEventoSensor(
                        valor: reader.GetInt32("idsensorevent")
                    ),
                    contratoReceita: new IdentidadeSessaoReceitaContrato(
                        contrato: new IdentidadeSessaoContrato(
                            inicio: reader.GetDateTimeFromUnixTime("idcontractsession"),
                            dispositivo: new IdentidadeDispositivo(
                                valor: reader.GetInt32("iddevice")
                            )
                        ),
                        receita: new IdentidadeReceita(
                            valor: reader.GetInt32("idrecipe")
                        )
                    )
                ),
                quantidadeOcorrencias: reader.GetInt32("quantity"),
                areaCoberta: area.HasValue ? new Hectare(area.Value) : (Hectare?)null,
                distanciaPercorrida: distancia.HasValue ? new Kilometre(distancia.Value) : (Kilometre?)null,
                mediaValor: reader.GetNullableDouble("value_avarage"),
                desvioPadraoValor: reader.GetNullableDouble("value_standarddeviation"),
                version: reader.GetEntityVersion("version")
            );
        }

        /// <summary>
        /// Yields only the key columns, which the full summary mapping below also emits first.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeResumoSensorOcupacaoContrato value) {
            yield return new DbParameterDefinition("iddevice", value.SessaoReceitaContrato.SessaoContrato.Dispositivo.Valor);
            // A start one second after the Unix epoch becomes 1000, because the value is UTC
            // milliseconds since the epoch.
            yield return new DbParameterDefinition("idcontractsession", value.SessaoReceitaContrato.SessaoContrato.DataInicio.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("idocupationevent", value.EventoOcupacao.Valor);
            yield return new DbParameterDefinition("idsensorevent", value.EventoSensor.Valor);
            yield return new DbParameterDefinition("idrecipe", value.SessaoReceitaContrato.Receita.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(ResumoSensorOcupacaoContrato value) {
            foreach (var parameter in this.ToDbParameters(value.Identidade))
                yield return parameter;

            yield return new DbParameterDefinition("quantity", value.QuantidadeOcorrencias);
            // A null area or distance passes null as the parameter value instead of zero,
            // mirroring the nullable reads in FromDataReader.
            yield return new DbParameterDefinition("covered_area", value.AreaCoberta?.Value);
            yield return new DbParameterDefinition("traveled_distance", value.DistanciaPercorrida?.Value);
            yield return new DbParameterDefinition("value_avarage", value.MediaValor);
            yield return new DbParameterDefinition("value_standarddeviation", value.DesvioPadraoValor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(ResumoSensorOcupacaoContratoSnapshot value) {
            // The cast selects the ResumoSensorOcupacaoContrato overload. Calling
            // ToDbParameters(value) directly would resolve to this more specific snapshot overload
            // and recurse without end.
            return ((ObjectToDatabaseAdapter<ResumoSensorOcupacaoContrato>)this).ToDbParameters(value);
        }
    }
}
