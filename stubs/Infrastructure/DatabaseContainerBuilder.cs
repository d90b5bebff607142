// Stand-in for the maker's library: the registrations the database framework owns (connection, generic factories).
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.DependencyInversion;
using Entity = Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;

namespace Solribex.Infrastructure.Database
{
    /// <summary>
    /// Registers as singletons a ConnectionManager on the given string and the open generic
    /// factories for tables, existence, insert, find, delete and entity operations.
    /// </summary>
    public sealed class DatabaseContainerBuilder : ImmutableContainerBuilder
    {
        public DatabaseContainerBuilder(string connectionString) : base(GetRegistrations(connectionString), isFinal: true)
        {
        }

        private static IEnumerable<ContainerRegistration> GetRegistrations(string connectionString)
        {
            yield return Create(services => services.AddSingleton(new ConnectionManager(connectionString)));
            yield return Create(services => services.AddSingleton(typeof(CreateTableFactory<>)));
            yield return Create(services => services.AddSingleton(typeof(ExistsFactory<,>)));
            yield return Create(services => services.AddSingleton(typeof(InsertOneFactory<>)));
            yield return Create(services => services.AddSingleton(typeof(FindOneFactory<,>)));
            yield return Create(services => services.AddSingleton(typeof(DeleteOneFactory<,>)));
            yield return Create(services => services.AddSingleton(typeof(Entity.InsertOneEntityFactory<>)));
            yield return Create(services => services.AddSingleton(typeof(Entity.FindOneEntityFactory<,>)));
            yield return Create(services => services.AddSingleton(typeof(Entity.UpdateOneEntityFactory<>)));
            yield return Create(services => services.AddSingleton(typeof(Entity.DeleteOneEntityFactory<,>)));
        }
    }
}
