/*
 * Persists and restores the product-application aggregate through prebuilt database commands. The
 * constructor asks each factory once for its insert, find and delete command, and hands table
 * creation and existence checks to the base repository. Writes run inside a scoped unit of work
 * built from the caller's context and the shared connection manager: the scope is begun, the
 * command runs on it, then it is committed. Reads and existence checks take only a cancellation
 * token and use no unit of work.
 */
using System;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Model;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoApontamentoProdutoMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoApontamentoProdutoMissao
{
    internal sealed class DatabaseRepositorioApontamentoProdutoMissao : BancoDadosRepositorio<ApontamentoProdutoMissao, IdentidadeApontamentoProdutoMissao>,
        RepositorioApontamentoProdutoMissao,
        RepositorioLeituraApontamentoProdutoMissao
    {
        /// <summary>
        /// Shared by every write; each Adicionar or Remover call wraps it in a new scope together
        /// with the caller's context.
        /// </summary>
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<ApontamentoProdutoMissao> insertCommand;
        private readonly RepositoryQuery<IdentidadeApontamentoProdutoMissao, ApontamentoProdutoMissao> findOneQuery;
        private readonly RepositoryCommand<IdentidadeApontamentoProdutoMissao> deleteCommand;

        public DatabaseRepositorioApontamentoProdutoMissao(
            CreateTableFactory<ApontamentoProdutoMissao> createTableFactory,
            ExistsFactory<ApontamentoProdutoMissao,
                IdentidadeApontamentoProdutoMissao> existsFactory,
            InsertOneFactory<ApontamentoProdutoMissao> insertOneFactory,
            FindOneFactory<ApontamentoProdutoMissao, IdentidadeApontamentoProdutoMissao> findOneFactory,
            DeleteOneFactory<ApontamentoProdutoMissao, IdentidadeApontamentoProdutoMissao> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(
                  createTableFactory: createTableFactory,
                  existsFactory: existsFactory)
        {
            this.connectionManager = connectionManager;
            // Each command is created once here and reused for every later call, so what the
            // factories return must work across repeated executions.
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        /// <summary>
        /// Inserts the whole aggregate with all its key and measurement parameters. A null argument
        /// is rejected before any scope is opened, and the default context is passed on to the
        /// scope as given.
        /// </summary>
        public async Task Adicionar(ApontamentoProdutoMissao apontamentoProduto, WorkContext context = default)
        {
            Requires.NotNull(value: apontamentoProduto, name: nameof(apontamentoProduto));

            ScopedUnitOfWork scope = new ScopedUnitOfWork(workContext: context,
                                                          connectionManager: connectionManager);
            using (scope)
            {
                // The scope must be begun before the command runs, because the command executes on
                // scope.Context.
                await scope.Begin()
                    .NoSync();
                await insertCommand
                    .Execute(value: apontamentoProduto,
                             context: scope.Context)
                    .NoSync();
                // Commit is reached only if the insert completes without throwing; on an exception
                // the using block just disposes the scope.
                scope.Commit();
            }
        }

        /// <summary>
        /// Deletes by identity alone; the measurement fields of the passed aggregate play no part
        /// in the delete.
        /// </summary>
        public async Task Remover(ApontamentoProdutoMissao apontamentoProduto, WorkContext context = default)
        {
            Requires.NotNull(value: apontamentoProduto, name: nameof(apontamentoProduto));

            ScopedUnitOfWork scope = new ScopedUnitOfWork(workContext: context,
                                                          connectionManager: connectionManager);
            using (scope)
            {
                // Follows the same begin, execute and commit order as Adicionar, so a failing
                // delete skips Commit.
                await scope.Begin()
                    .NoSync();
                await deleteCommand
                    .Execute(value: apontamentoProduto.Identidade,
                             context: scope.Context)
                    .NoSync();
                scope.Commit();
            }
        }

        /// <summary>
        /// Runs the find query with the six key parameters and returns null when no row matches, so
        /// callers must check for null rather than expect an exception.
        /// </summary>
        public async Task<ApontamentoProdutoMissao> Restaurar(IdentidadeApontamentoProdutoMissao identidade, CancellationToken cancellationToken = default)
        {
            ApontamentoProdutoMissao apontamentoProduto =
                await findOneQuery.Execute(
                    value: identidade,
                    cancellationToken: cancellationToken)
                .NoSync();
            if (apontamentoProduto == null)
                return null;
            return apontamentoProduto;
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the base repository's check, which is
        /// built from the exists factory given to the constructor.
        /// </summary>
        Task<bool> RepositorioLeituraApontamentoProdutoMissao.Existe(IdentidadeApontamentoProdutoMissao identidade, CancellationToken cancellationToken)
            => base.Existe(identidade: identidade,
                           cancellationToken: cancellationToken);
    }
}
