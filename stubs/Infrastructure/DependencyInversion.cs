// Stand-in for the maker's library Solribex.Infrastructure.DependencyInversion, on Microsoft.Extensions.DependencyInjection.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;

namespace Solribex.Infrastructure.DependencyInversion
{
    /// <summary>
    /// Builders add registrations to a ServiceCollection and build a provider. An immutable builder
    /// runs its nested builders first, then its own registrations, in order. CreateSingleton also
    /// maps each interface of a type to that single instance.
    /// </summary>
    public abstract class ContainerBuilder
    {
        internal abstract void Register(IServiceCollection services);

        public IServiceProvider Build()
        {
            var services = new ServiceCollection();
            Register(services);
            return services.BuildServiceProvider();
        }
    }

    public sealed class ContainerRegistration
    {
        internal ContainerRegistration(Action<IServiceCollection> register)
        {
            Register = register;
        }

        internal Action<IServiceCollection> Register { get; }
    }

    public class ImmutableContainerBuilder : ContainerBuilder
    {
        private readonly IReadOnlyList<ContainerBuilder> builders = Array.Empty<ContainerBuilder>();
        private readonly IReadOnlyList<ContainerRegistration> registrations = Array.Empty<ContainerRegistration>();

        public ImmutableContainerBuilder(IEnumerable<ContainerBuilder> builders)
        {
            this.builders = builders.ToList();
        }

        public ImmutableContainerBuilder(IEnumerable<ContainerRegistration> registrations, bool isFinal)
        {
            this.registrations = registrations.ToList();
        }

        internal override void Register(IServiceCollection services)
        {
            foreach (var builder in builders)
                builder.Register(services);
            foreach (var registration in registrations)
                registration.Register(services);
        }

        protected static ContainerRegistration CreateSingleton<T>() where T : class
        {
            return new ContainerRegistration(services =>
            {
                services.AddSingleton<T>();
                foreach (var contract in typeof(T).GetInterfaces())
                    services.AddSingleton(contract, provider => provider.GetRequiredService<T>());
            });
        }

        internal static ContainerRegistration Create(Action<IServiceCollection> register) => new ContainerRegistration(register);
    }
}
