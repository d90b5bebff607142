/*
 * Registers the persistence parts for eleven contract-session aggregates as singletons, so that an
 * immutable container can be built from them. The constructor passes the registration sequence
 * from GetRegistrations to the ImmutableContainerBuilder base, along with a true flag whose
 * meaning the base class defines. For each aggregate, the sequence yields three things in order: a
 * ModelTableMappingProvider that pairs the model with its table mapping, a database adapter, and a
 * database repository. Five aggregates also map a Snapshot type onto the same table mapping as
 * their model. The class has no fields of its own.
 */
using System.Collections.Generic;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.DependencyInversion;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSessaoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoResumoOcupacaoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoResumoOcupacaoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoOcupacaoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoOcupacaoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoAlarmeContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoAlarmeContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSensorContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSessaoReceitaContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoReceitaContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoApontamentoProdutoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoApontamentoProdutoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSensorApontamentoProdutoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorApontamentoProdutoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSensorResumoOcupacaoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoResumoSensorOcupacaoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoEventoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoEventoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.DependencyInversion.Builders
{
    /// <summary>
    /// Because the class is sealed, no subclass can add to its registration set; changing what the
    /// module provides means editing GetRegistrations.
    /// </summary>
    sealed class ModuloSessaoContratoContainerBuilder : ImmutableContainerBuilder
    {
        /// <summary>
        /// Passes the iterator itself rather than a built list, so none of the CreateSingleton
        /// calls run until the base class enumerates the sequence.
        /// </summary>
        public ModuloSessaoContratoContainerBuilder()
            : base(GetRegistrations(), true)
        {
        }

        /// <summary>
        /// Iterator that yields 38 registrations: eleven groups of mapping provider, adapter and
        /// repository (33), plus five extra Snapshot mapping providers. A new aggregate needs its
        /// own group here and the using directives for its model and infrastructure namespaces.
        /// </summary>
        static IEnumerable<ContainerRegistration> GetRegistrations()
        {
            // This provider and the Snapshot one after it share SessaoContratoTableMapping but are
            // two different closed generic types, so each is registered as its own singleton.
            yield return CreateSingleton<ModelTableMappingProvider<SessaoContrato, SessaoContratoTableMapping>>();
            
            yield return CreateSingleton<ModelTableMappingProvider<SessaoContratoSnapshot, SessaoContratoTableMapping>>();
            
            // Every group uses the same order: mapping providers first, then the adapter, then the
            // repository.
            yield return CreateSingleton<SessaoContratoDatabaseAdapter>();
            
            yield return CreateSingleton<DatabaseRepositorioSessaoContrato>();
            
            

            // Follows the SessaoContrato pattern of four registrations (model mapping, Snapshot
            // mapping, adapter, repository), as does the OcupacaoContrato group below.
            yield return CreateSingleton<ModelTableMappingProvider<ResumoOcupacaoContrato, ResumoOcupacaoContratoTableMapping>>();
            
            yield return CreateSingleton<ModelTableMappingProvider<ResumoOcupacaoContratoSnapshot, ResumoOcupacaoContratoTableMapping>>();
            
            yield return CreateSingleton<ResumoOcupacaoContratoDatabaseAdapter>();
            
            yield return CreateSingleton<DatabaseRepositorioResumoOcupacaoContrato>();
            
            

            yield return CreateSingleton<ModelTableMappingProvider<OcupacaoContrato, OcupacaoContratoTableMapping>>();
            
            yield return CreateSingleton<ModelTableMappingProvider<OcupacaoContratoSnapshot, OcupacaoContratoTableMapping>>();
            
            yield return CreateSingleton<OcupacaoContratoDatabaseAdapter>();
            
            yield return CreateSingleton<DatabaseRepositorioOcupacaoContrato>();
            
            

            // From here through SensorApontamentoProdutoContrato, the groups have no Snapshot
            // type, so each yields only three registrations.
            yield return CreateSingleton<ModelTableMappingProvider<AlarmeContrato, AlarmeContratoTableMapping>>();
            
            yield return CreateSingleton<AlarmeContratoDatabaseAdapter>();
            
            yield return CreateSingleton<DatabaseRepositorioAlarmeContrato>();
            
            

            yield return CreateSingleton<ModelTableMappingProvider<SensorContrato, SensorContratoTableMapping>>();
            
            yield return CreateSingleton<SensorContratoDatabaseAdapter>();
            
            yield return CreateSingleton<DatabaseRepositorioSensorContrato>();
            
            

            yield return CreateSingleton<ModelTableMappingProvider<SessaoReceitaContrato, SessaoReceitaContratoTableMapping>>();
            
            yield return CreateSingleton<SessaoReceitaContratoDatabaseAdapter>();
            
            yield return CreateSingleton<DatabaseRepositorioSessaoReceitaContrato>();
            
            

            yield return CreateSingleton<ModelTableMappingProvider<ApontamentoProdutoContrato, ApontamentoProdutoContratoTableMapping>>();
            
            yield return CreateSingleton<ApontamentoProdutoContratoDatabaseAdapter>();
            
            yield return CreateSingleton<DatabaseRepositorioApontamentoProdutoContrato>();
            
            

            yield return CreateSingleton<ModelTableMappingProvider<SensorApontamentoProdutoContrato, SensorApontamentoProdutoContratoTableMapping>>();
            
            yield return CreateSingleton<SensorApontamentoProdutoContratoDatabaseAdapter>();
            
            yield return CreateSingleton<DatabaseRepositorioSensorApontamentoProdutoContrato>();
            
            

            // Snapshot groups resume here: SensorOcupacaoContrato and ResumoSensorOcupacaoContrato
            // each map both model and Snapshot onto one table mapping.
            yield return CreateSingleton<ModelTableMappingProvider<SensorOcupacaoContrato, SensorOcupacaoContratoTableMapping>>();
            
            yield return CreateSingleton<ModelTableMappingProvider<SensorOcupacaoContratoSnapshot, SensorOcupacaoContratoTableMapping>>();
            
            yield return CreateSingleton<SensorOcupacaoContratoDatabaseAdapter>();
            
            yield return CreateSingleton<DatabaseRepositorioSensorOcupacaoContrato>();
            
            

            // The model ResumoSensorOcupacaoContrato comes from the
            // AgregadoResumoSensorOcupacaoContrato namespace. Its table mapping is imported from
            // AgregadoSensorResumoOcupacaoContrato, where the words are in a different order.
            yield return CreateSingleton<ModelTableMappingProvider<ResumoSensorOcupacaoContrato, ResumoSensorOcupacaoContratoTableMapping>>();
            
            yield return CreateSingleton<ModelTableMappingProvider<ResumoSensorOcupacaoContratoSnapshot, ResumoSensorOcupacaoContratoTableMapping>>();
            
            yield return CreateSingleton<ResumoSensorOcupacaoContratoDatabaseAdapter>();
            
            yield return CreateSingleton<DatabaseRepositorioResumoSensorOcupacaoContrato>();

            // EventoContrato is the last group and, like the alarm and sensor groups, has no
            // Snapshot mapping. The iterator ends after its repository, giving 38 registrations in
            // total.
            yield return CreateSingleton<ModelTableMappingProvider<EventoContrato, EventoContratoTableMapping>>();

            yield return CreateSingleton<EventoContratoDatabaseAdapter>();

            yield return CreateSingleton<DatabaseRepositorioEventoContrato>();
            
            
        }
    }
}
