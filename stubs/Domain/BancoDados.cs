// Stand-in for the maker's library Solribex.Dominio.Infraestrutura.BancoDados: the base of the database repositories.
using System.Threading;
using System.Threading.Tasks;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;

namespace Solribex.Dominio.Infraestrutura.BancoDados
{
    /// <summary>A repository whose table a caller creates, for every repository of the container in one loop.</summary>
    public interface RepositorioBancoDados
    {
        Task CriarTabela(CancellationToken cancellationToken = default);
    }

    public abstract class BancoDadosRepositorio<T, TId> : RepositorioBancoDados
    {
        private readonly CreateTableFactory<T> createTableFactory;
        private readonly RepositoryQuery<TId, bool> existsQuery;

        protected BancoDadosRepositorio(CreateTableFactory<T> createTableFactory, ExistsFactory<T, TId> existsFactory)
        {
            this.createTableFactory = createTableFactory;
            existsQuery = existsFactory.Create();
        }

        public Task CriarTabela(CancellationToken cancellationToken = default) => createTableFactory.CreateTable(cancellationToken);

        protected Task<bool> Existe(TId identidade, CancellationToken cancellationToken) => existsQuery.Execute(identidade, cancellationToken);
    }
}
