/*
 * Registers the database plumbing of ten vehicle-session aggregates in a dependency container. A
 * lazy iterator yields one registration per type, grouped by aggregate: a table-mapping provider
 * binding the model type to its table mapping, for five aggregates a second provider binding a
 * snapshot type to that same mapping, then a database adapter and a database repository. The
 * builder hands the whole sequence to its base with isFinal set to true, and each entry is created
 * through CreateSingleton.
 */
using System.Collections.Generic;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.DependencyInversion;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoAlarmeVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoResumoOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoResumoSensorOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoSensorOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoSensorTelemetriaVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoSensorVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoSessaoVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoTelemetriaVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoAlarmeVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoResumoOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoResumoSensorOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorTelemetriaVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSessaoVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoTelemetriaVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.DependencyInversion.Builders
{
    /// <summary>
    /// Internal and sealed, so only this assembly constructs it and no builder can extend its
    /// registrations by inheritance.
    /// </summary>
    internal sealed class ModuloSessaoVeiculoContainerBuilder : ImmutableContainerBuilder
    {
        /// <summary>
        /// GetRegistrations is an iterator, so none of its yield statements run here; they run only
        /// when the base enumerates the sequence, and each enumeration calls CreateSingleton again.
        /// </summary>
        public ModuloSessaoVeiculoContainerBuilder() : base(GetRegistrations(), isFinal:true)
        {
        }

        /// <summary>
        /// Yields 35 registrations: five groups of four (model mapping, snapshot mapping, adapter,
        /// repository) followed by five groups of three without a snapshot mapping.
        /// </summary>
        private static IEnumerable<ContainerRegistration> GetRegistrations()
        {
            // Both providers in this group use SessaoVeiculoTableMapping, so the model and its
            // snapshot map onto one table definition; the same pairing repeats in the next four
            // groups.
            yield return CreateSingleton<ModelTableMappingProvider<SessaoVeiculo, SessaoVeiculoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<SessaoVeiculoSnapshot, SessaoVeiculoTableMapping>>();
            yield return CreateSingleton<SessaoVeiculoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioSessaoVeiculo>();

            yield return CreateSingleton<ModelTableMappingProvider<OcupacaoVeiculo, OcupacaoVeiculoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<OcupacaoVeiculoSnapshot, OcupacaoVeiculoTableMapping>>();
            yield return CreateSingleton<OcupacaoVeiculoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioOcupacaoVeiculo>();

            yield return CreateSingleton<ModelTableMappingProvider<ResumoOcupacaoVeiculo, ResumoOcupacaoVeiculoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<ResumoOcupacaoVeiculoSnapshot, ResumoOcupacaoVeiculoTableMapping>>();
            yield return CreateSingleton<ResumoOcupacaoVeiculoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioResumoOcupacaoVeiculo>();

            yield return CreateSingleton<ModelTableMappingProvider<SensorOcupacaoVeiculo, SensorOcupacaoVeiculoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<SensorOcupacaoVeiculoSnapshot, SensorOcupacaoVeiculoTableMapping>>();
            yield return CreateSingleton<SensorOcupacaoVeiculoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioSensorOcupacaoVeiculo>();

            yield return CreateSingleton<ModelTableMappingProvider<ResumoSensorOcupacaoVeiculo, ResumoSensorOcupacaoVeiculoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<ResumoSensorOcupacaoVeiculoSnapshot, ResumoSensorOcupacaoVeiculoTableMapping>>();
            yield return CreateSingleton<ResumoSensorOcupacaoVeiculoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioResumoSensorOcupacaoVeiculo>();

            // From here on the aggregates register no snapshot provider; adding one for them means
            // a line like the pairs above, pointing at the aggregate's existing table mapping.
            yield return CreateSingleton<ModelTableMappingProvider<AlarmeVeiculo, AlarmeVeiculoTableMapping>>();
            yield return CreateSingleton<AlarmeVeiculoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioAlarmeVeiculo>();

            yield return CreateSingleton<ModelTableMappingProvider<ManutencaoVeiculo, ManutencaoVeiculoTableMapping>>();
            yield return CreateSingleton<ManutencaoVeiculoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioManutencaoVeiculo>();

            yield return CreateSingleton<ModelTableMappingProvider<SensorVeiculo, SensorVeiculoTableMapping>>();
            yield return CreateSingleton<SensorVeiculoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioSensorVeiculo>();

            yield return CreateSingleton<ModelTableMappingProvider<SensorTelemetriaVeiculo, SensorTelemetriaVeiculoTableMapping>>();
            yield return CreateSingleton<SensorTelemetriaVeiculoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioSensorTelemetriaVeiculo>();

            yield return CreateSingleton<ModelTableMappingProvider<TelemetriaVeiculo, TelemetriaVeiculoTableMapping>>();
            yield return CreateSingleton<TelemetriaVeiculoDatabaseAdapter>();
            // This group ends the sequence; a new aggregate is appended after it, with using
            // directives for its model and infrastructure namespaces at the top of the file.
            yield return CreateSingleton<DatabaseRepositorioTelemetriaVeiculo>();
        }
    }
}
