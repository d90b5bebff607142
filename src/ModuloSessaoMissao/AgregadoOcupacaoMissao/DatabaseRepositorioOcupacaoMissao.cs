/*
 * Stores, updates, deletes and loads mission occupation aggregates in a database. The constructor
 * builds one command or query object per operation from the injected factories, and every later
 * call reuses them. Each write wraps the caller's optional WorkContext in a ScopedUnitOfWork, then
 * begins it, runs its command and commits, in that order. Remove and save accept only instances
 * whose runtime type is OcupacaoMissaoSnapshot. Loading runs the find query directly with a
 * cancellation token, and the existence check is passed through to the base class.
 */
using Solribex.Dominio.Infraestrutura.BancoDados;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoOcupacaoMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoOcupacaoMissao
{
    /// <summary>
    /// Serves both the write and the read repository interfaces; the base class receives the
    /// table-creation and existence factories.
    /// </summary>
    internal sealed class DatabaseRepositorioOcupacaoMissao : BancoDadosRepositorio<OcupacaoMissao, IdentidadeOcupacaoMissao>, RepositorioOcupacaoMissao, RepositorioLeituraOcupacaoMissao
    {
        private readonly ConnectionManager connectionManager;
        /// <summary>
        /// Lookups produce snapshots, so update and delete operate on snapshots, while insert takes
        /// the plain aggregate.
        /// </summary>
        private readonly RepositoryQuery<IdentidadeOcupacaoMissao, OcupacaoMissaoSnapshot> findOneQuery;
        private readonly RepositoryCommand<OcupacaoMissao> insertCommand;
        private readonly RepositoryCommand<OcupacaoMissaoSnapshot> updateCommand;
        private readonly RepositoryCommand<OcupacaoMissaoSnapshot> deleteCommand;
        public DatabaseRepositorioOcupacaoMissao(CreateTableFactory<OcupacaoMissao> createTableFactory,
            ExistsFactory<OcupacaoMissao, IdentidadeOcupacaoMissao> existsFactory,
            InsertOneEntityFactory<OcupacaoMissao> insertOneFactory,
            FindOneEntityFactory<OcupacaoMissaoSnapshot, IdentidadeOcupacaoMissao> findOneFactory,
            UpdateOneEntityFactory<OcupacaoMissaoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<OcupacaoMissaoSnapshot, IdentidadeOcupacaoMissao> deleteOneFactory,
            ConnectionManager connectionManager) : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            updateCommand = updateOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }
        public async Task Adicionar(OcupacaoMissao ocupacaoMissao, WorkContext context = null)
        {
            Requires.NotNull(ocupacaoMissao, nameof(ocupacaoMissao));

            // The context may be null; Commit is reached only if Begin and the insert both finish
            // without throwing.
            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                await scope.Begin().NoSync();
                await insertCommand.Execute(ocupacaoMissao, scope.Context).NoSync();
                scope.Commit();
            }
        }

        public async Task Remover(OcupacaoMissao ocupacaoMissao, WorkContext context = null)
        {
            Requires.NotNull(ocupacaoMissao, nameof(ocupacaoMissao));

            // The `as` cast gives null for any other runtime type, so the check below raises the
            // operation error with its message instead of an invalid-cast exception.
            var ocupacaoMissaoSnapshot = ocupacaoMissao as OcupacaoMissaoSnapshot;

            Verify.Operation(ocupacaoMissaoSnapshot != null, Strings.RemoverEntidadeNaoAdicionada);

            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                await scope.Begin().NoSync();
                await deleteCommand.Execute(ocupacaoMissaoSnapshot, scope.Context).NoSync();
                scope.Commit();
            }
        }

        /// <summary>
        /// Uses no unit of work and no WorkContext; only the cancellation token reaches the query.
        /// </summary>
        public async Task<OcupacaoMissao> Restaurar(IdentidadeOcupacaoMissao identidade, CancellationToken cancellationToken = new CancellationToken())
        {
            var ocupacaoMissao = await findOneQuery.Execute(identidade, cancellationToken).NoSync();

            // When the query finds no row, the caller receives null rather than an exception.
            if (ocupacaoMissao == null)
                return null;

            return ocupacaoMissao;
        }

        public async Task Salvar(OcupacaoMissao ocupacaoMissao, WorkContext context = null)
        {
            Requires.NotNull(ocupacaoMissao, nameof(ocupacaoMissao));

            // Same type requirement as in Remover, reported with the save-specific message.
            var ocupacaoMissaoSnapshot = ocupacaoMissao as OcupacaoMissaoSnapshot;

            Verify.Operation(ocupacaoMissaoSnapshot != null, Strings.SalvarEntidadeNaoAdicionada);

            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                await scope.Begin().NoSync();
                await updateCommand.Execute(ocupacaoMissaoSnapshot, scope.Context).NoSync();
                scope.Commit();
            }
        }

        /// <summary>
        /// Explicit interface implementation, so the read interface exposes the inherited existence
        /// check unchanged.
        /// </summary>
        Task<bool> RepositorioLeituraOcupacaoMissao.Existe(IdentidadeOcupacaoMissao identidade, CancellationToken cancellationToken) => base.Existe(identidade, cancellationToken);
    }
}
