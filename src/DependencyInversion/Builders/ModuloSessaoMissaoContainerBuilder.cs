/*
 * Supplies the ModuloSessaoMissao persistence registrations to the shared
 * ImmutableContainerBuilder. A static iterator yields one CreateSingleton registration per type,
 * grouped by aggregate. Each group starts with table-mapping providers that pair a model type, and
 * for some aggregates also its Snapshot type, with that aggregate's single TableMapping class. The
 * aggregate's database adapter follows, then its database repository. The constructor passes this
 * sequence to the base class with isFinal set to true. The class has no other members, so editing
 * GetRegistrations is the only way to change what it contributes.
 */
using System.Collections.Generic;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.DependencyInversion;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoAlarmeMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoApontamentoProdutoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoOcupacaoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoResumoOcupacaoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSensorApontamentoProdutoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSensorMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSensorOcupacaoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSensorResumoOcupacaoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSessaoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSessaoReceitaMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoAlarmeMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoApontamentoProdutoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoOcupacaoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoResumoOcupacaoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSensorApontamentoProdutoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSensorMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSensorOcupacaoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoResumoSensorOcupacaoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSessaoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSessaoReceitaMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.DependencyInversion.Builders
{
    /// <summary>
    /// Internal and sealed, so no subclass can extend or replace the registration list; changes go
    /// into GetRegistrations itself.
    /// </summary>
    internal sealed class ModuloSessaoMissaoContainerBuilder : ImmutableContainerBuilder
    {
        /// <summary>
        /// GetRegistrations is an iterator, so calling it here runs none of its body. The yields
        /// happen only when the base class enumerates the sequence, and each new enumeration
        /// rebuilds the registrations from the start.
        /// </summary>
        public ModuloSessaoMissaoContainerBuilder() : base(GetRegistrations(), isFinal:true)
        {
        }

        /// <summary>
        /// Yields 35 registrations across ten aggregates in a fixed order: for every aggregate, the
        /// mapping provider or providers, then the adapter, then the repository. A new aggregate is
        /// added by appending its own group in the same shape.
        /// </summary>
        private static IEnumerable<ContainerRegistration> GetRegistrations()
        {
            // SessaoMissao and SessaoMissaoSnapshot both use SessaoMissaoTableMapping, so a change
            // to that mapping class affects both providers.
            yield return CreateSingleton<ModelTableMappingProvider<SessaoMissao, SessaoMissaoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<SessaoMissaoSnapshot, SessaoMissaoTableMapping>>();
            yield return CreateSingleton<SessaoMissaoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioSessaoMissao>();

            yield return CreateSingleton<ModelTableMappingProvider<OcupacaoMissao, OcupacaoMissaoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<OcupacaoMissaoSnapshot, OcupacaoMissaoTableMapping>>();
            yield return CreateSingleton<OcupacaoMissaoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioOcupacaoMissao>();

            yield return CreateSingleton<ModelTableMappingProvider<ResumoOcupacaoMissao, ResumoOcupacaoMissaoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<ResumoOcupacaoMissaoSnapshot, ResumoOcupacaoMissaoTableMapping>>();
            yield return CreateSingleton<ResumoOcupacaoMissaoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioResumoOcupacaoMissao>();

            // AlarmeMissao and the four groups after it register only the model type's provider,
            // with no Snapshot provider, so each of these groups has three entries instead of
            // four.
            yield return CreateSingleton<ModelTableMappingProvider<AlarmeMissao, AlarmeMissaoTableMapping>>();
            yield return CreateSingleton<AlarmeMissaoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioAlarmeMissao>();

            yield return CreateSingleton<ModelTableMappingProvider<SensorMissao, SensorMissaoTableMapping>>();
            yield return CreateSingleton<SensorMissaoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioSensorMissao>();

            yield return CreateSingleton<ModelTableMappingProvider<SessaoReceitaMissao, SessaoReceitaMissaoTableMapping>>();
            yield return CreateSingleton<SessaoReceitaMissaoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioSessaoReceitaMissao>();

            yield return CreateSingleton<ModelTableMappingProvider<ApontamentoProdutoMissao,ApontamentoProdutoMissaoTableMapping>>();
            yield return CreateSingleton<ApontamentoProdutoMissaoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioApontamentoProdutoMissao>();

            yield return CreateSingleton<ModelTableMappingProvider<SensorApontamentoProdutoMissao, SensorApontamentoProdutoMissaoTableMapping>>();
            yield return CreateSingleton<SensorApontamentoProdutoMissaoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioSensorApontamentoProdutoMissao>();

            // Like the first three groups, SensorOcupacaoMissao and ResumoSensorOcupacaoMissao
            // register a Snapshot provider next to the model provider. Both providers in each pair
            // use the aggregate's single TableMapping class.
            yield return CreateSingleton<ModelTableMappingProvider<SensorOcupacaoMissao,SensorOcupacaoMissaoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<SensorOcupacaoMissaoSnapshot,SensorOcupacaoMissaoTableMapping>>();
            yield return CreateSingleton<SensorOcupacaoMissaoDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioSensorOcupacaoMissao>();

            yield return CreateSingleton<ModelTableMappingProvider<ResumoSensorOcupacaoMissao, ResumoSensorOcupacaoMissaoTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<ResumoSensorOcupacaoMissaoSnapshot, ResumoSensorOcupacaoMissaoTableMapping>>();
            yield return CreateSingleton<ResumoSensorOcupacaoMissaoDatabaseAdapter>();
            // Last entry of the sequence. Enumeration ends after this repository, so any new group
            // must be placed before the closing brace of the iterator.
            yield return CreateSingleton<DatabaseRepositorioResumoSensorOcupacaoMissao>();
        }
    }
}
