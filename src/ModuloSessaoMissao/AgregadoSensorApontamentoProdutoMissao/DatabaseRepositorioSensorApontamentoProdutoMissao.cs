/*
 * Inserts, deletes and reads SensorApontamentoProdutoMissao records using one insert command, one
 * find query and one delete command, each built once from injected factories. Table creation and
 * existence checks come from the BancoDadosRepositorio base, which receives the first two
 * factories. Adicionar and Remover each open a ScopedUnitOfWork from the optional WorkContext and
 * the shared connection manager. Inside it they begin, run a single command against the scope's
 * context and commit. Restaurar and Existe take a cancellation token instead and call the query or
 * the base directly, with no unit of work.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSensorApontamentoProdutoMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Validation;
using SensorApontamentoProdutoMissao = Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSensorApontamentoProdutoMissao.SensorApontamentoProdutoMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSensorApontamentoProdutoMissao
{
    /// <summary>
    /// One class serves both the write interface and the read interface, so both share the same
    /// command and query instances.
    /// </summary>
    internal sealed class DatabaseRepositorioSensorApontamentoProdutoMissao : BancoDadosRepositorio<SensorApontamentoProdutoMissao, IdentidadeSensorApontamentoProdutoMissao>, RepositorioSensorApontamentoProdutoMissao, RepositorioLeituraSensorApontamentoProdutoMissao
    {
        #region Fields

        private readonly ConnectionManager connectionManager;

        private readonly RepositoryCommand<SensorApontamentoProdutoMissao> insertCommand;

        private readonly RepositoryQuery<IdentidadeSensorApontamentoProdutoMissao, SensorApontamentoProdutoMissao> findOneQuery;

        private readonly RepositoryCommand<IdentidadeSensorApontamentoProdutoMissao> deleteCommand;
        #endregion

        /// <summary>
        /// Each factory's Create is called only here, and the resulting objects sit in readonly
        /// fields that every later call reuses for the repository's lifetime.
        /// </summary>
        public DatabaseRepositorioSensorApontamentoProdutoMissao(CreateTableFactory<SensorApontamentoProdutoMissao> createTableFactory, ExistsFactory<SensorApontamentoProdutoMissao, IdentidadeSensorApontamentoProdutoMissao> existsFactory, InsertOneFactory<SensorApontamentoProdutoMissao> insertOneFactory, FindOneFactory<SensorApontamentoProdutoMissao, IdentidadeSensorApontamentoProdutoMissao> findOneFactory, DeleteOneFactory<SensorApontamentoProdutoMissao, IdentidadeSensorApontamentoProdutoMissao> deleteOneFactory, ConnectionManager connectionManager)
        : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        #region RepositorioSensorApontamentoProdutoMissao

        public async Task Adicionar(SensorApontamentoProdutoMissao apontamentoProduto, WorkContext context = null)
        {
            // A null argument fails here, before any scope is created or the connection manager is
            // touched.
            Requires.NotNull(apontamentoProduto, "apontamentoProduto");
            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                // Begin has to complete before the insert, because the command runs on
                // scope.Context.
                await scope.Begin().NoSync();
                await insertCommand.Execute(apontamentoProduto, scope.Context).NoSync();
                // If the insert throws, Commit is never reached and the using block disposes the
                // scope without it.
                scope.Commit();
            }
        }

        public async Task Remover(SensorApontamentoProdutoMissao apontamentoProduto, WorkContext context = null)
        {
            Requires.NotNull(apontamentoProduto, "apontamentoProduto");
            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                await scope.Begin().NoSync();
                // Only the Identidade is passed to the delete command; no other state of the
                // entity is used.
                await deleteCommand.Execute(apontamentoProduto.Identidade, scope.Context).NoSync();
                scope.Commit();
            }
        }

        #endregion

        #region RepositorioLeituraSensorApontamentoProdutoMissao

        public async Task<SensorApontamentoProdutoMissao> Restaurar(IdentidadeSensorApontamentoProdutoMissao identidade, CancellationToken cancellationToken = default)
        {
            // A missing row yields null, which is returned to the caller unchanged, so callers
            // must check for it.
            var apontamentoProduto = await findOneQuery.Execute(identidade, cancellationToken).NoSync();
            if (apontamentoProduto == null) return null;
            return apontamentoProduto;
        }

        /// <summary>
        /// Explicit interface member that forwards to the inherited Existe, whose check is built
        /// from the existence factory passed to the base constructor.
        /// </summary>
        Task<bool> RepositorioLeituraSensorApontamentoProdutoMissao.Existe(IdentidadeSensorApontamentoProdutoMissao identidade, CancellationToken cancellationToken) =>
            base.Existe(identidade, cancellationToken);

        #endregion
    }
}
