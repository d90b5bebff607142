/*
 * Supplies the ModuloSessaoOperador persistence registrations to ImmutableContainerBuilder, in the
 * same shape as the ModuloSessaoMissao builder. A static iterator yields 15 CreateSingleton
 * registrations across four aggregates. Each group lists its table-mapping providers first, then
 * the database adapter, then the repository. The constructor hands the sequence to the base class
 * with isFinal set to true.
 */
using System.Collections.Generic;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.DependencyInversion;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoOperador;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoOperador.AgregadoResumoOcupacaoOperador;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoOperador.AgregadoSessaoOperador;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoOperador.AgregadoOcupacaoOperador;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoOperador.AgregadoTelemetriaOperador;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoSessaoOperador;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoResumoOcupacaoOperador;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoOcupacaoOperador;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoTelemetriaOperador;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.DependencyInversion.Builders
{
    internal sealed class ModuloSessaoOperadorContainerBuilder : ImmutableContainerBuilder
    {
        /// <summary>
        /// GetRegistrations is lazy, so none of its yields run until the base class enumerates the
        /// sequence it is given here.
        /// </summary>
        public ModuloSessaoOperadorContainerBuilder() : base(GetRegistrations(), isFinal:true)
        {
        }

        private static IEnumerable<ContainerRegistration> GetRegistrations()
        {
            // SessaoOperador, ResumoOcupacaoOperador and OcupacaoOperador each register the model
            // type and its Snapshot type against one shared TableMapping class, giving four
            // entries per group.
            yield return CreateSingleton<ModelTableMappingProvider<SessaoOperador, SessaoOperadorTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<SessaoOperadorSnapshot, SessaoOperadorTableMapping>>();
            yield return CreateSingleton<SessaoOperadorDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioSessaoOperador>();

            yield return CreateSingleton<ModelTableMappingProvider<ResumoOcupacaoOperador, ResumoOcupacaoOperadorTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<ResumoOcupacaoOperadorSnapshot, ResumoOcupacaoOperadorTableMapping>>();
            yield return CreateSingleton<ResumoOcupacaoOperadorDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioResumoOcupacaoOperador>();

            yield return CreateSingleton<ModelTableMappingProvider<OcupacaoOperador, OcupacaoOperadorTableMapping>>();
            yield return CreateSingleton<ModelTableMappingProvider<OcupacaoOperadorSnapshot, OcupacaoOperadorTableMapping>>();
            yield return CreateSingleton<OcupacaoOperadorDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioOcupacaoOperador>();

            // TelemetriaOperador has no Snapshot provider, so this final group has three
            // registrations instead of four.
            yield return CreateSingleton<ModelTableMappingProvider<TelemetriaOperador, TelemetriaOperadorTableMapping>>();
            yield return CreateSingleton<TelemetriaOperadorDatabaseAdapter>();
            yield return CreateSingleton<DatabaseRepositorioTelemetriaOperador>();
        }
    }
}
