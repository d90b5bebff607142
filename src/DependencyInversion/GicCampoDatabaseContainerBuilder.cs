/*
 * Builds the campo database container from five module builders: device, contract, operator,
 * vehicle and mission session. The base container receives them in that order.
 */
using System.Collections.Generic;
using Solribex.Infrastructure.DependencyInversion;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.DependencyInversion.Builders;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.DependencyInversion
{
    public sealed class GicCampoDatabaseContainerBuilder : ImmutableContainerBuilder
    {
        public GicCampoDatabaseContainerBuilder() : base(GetRegistrations())
        {
        }

        /// <summary>
        /// The sequence is produced by an iterator, so each builder is created only when the base
        /// enumerates it.
        /// </summary>
        private static IEnumerable<ContainerBuilder> GetRegistrations()
        {
            yield return new ModuloSessaoDispositivoContainerBuilder();
            yield return new ModuloSessaoContratoContainerBuilder();
            yield return new ModuloSessaoOperadorContainerBuilder();
            yield return new ModuloSessaoVeiculoContainerBuilder();
            yield return new ModuloSessaoMissaoContainerBuilder();
        }
    }
}
