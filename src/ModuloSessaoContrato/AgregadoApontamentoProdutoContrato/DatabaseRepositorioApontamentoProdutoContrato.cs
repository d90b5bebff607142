/*
 * Persists product-application records through prebuilt insert, delete and find-by-identity
 * operations, while table creation and existence checks come from the base repository. Each write
 * opens a scoped unit of work, joining the caller's context or creating its own, runs one command
 * and commits. Reads query directly with a cancellation token and give back null when nothing
 * matches.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoApontamentoProdutoContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoApontamentoProdutoContrato
{
    internal sealed class DatabaseRepositorioApontamentoProdutoContrato :
        BancoDadosRepositorio<ApontamentoProdutoContrato, IdentidadeApontamentoProdutoContrato>,
        RepositorioApontamentoProdutoContrato,
        RepositorioLeituraApontamentoProdutoContrato
    {
        /// <summary>
        /// Passed to each ScopedUnitOfWork so a write can open its own connection when the caller
        /// supplies no context.
        /// </summary>
        private readonly ConnectionManager connectionManager;

        private readonly RepositoryCommand<ApontamentoProdutoContrato> insertCommand;
        private readonly RepositoryQuery<IdentidadeApontamentoProdutoContrato, ApontamentoProdutoContrato> findOneQuery;
        private readonly RepositoryCommand<IdentidadeApontamentoProdutoContrato> deleteCommand;

        public DatabaseRepositorioApontamentoProdutoContrato(
            CreateTableFactory<ApontamentoProdutoContrato> createTableFactory,
            ExistsFactory<ApontamentoProdutoContrato, IdentidadeApontamentoProdutoContrato> existsFactory,
            InsertOneFactory<ApontamentoProdutoContrato> insertOneFactory,
            FindOneFactory<ApontamentoProdutoContrato, IdentidadeApontamentoProdutoContrato> findOneFactory,
            DeleteOneFactory<ApontamentoProdutoContrato, IdentidadeApontamentoProdutoContrato> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(
                  createTableFactory,
                  existsFactory)
        {
            this.connectionManager = connectionManager;

            // The commands are created once here and reused by every call, instead of being
            // rebuilt per operation.
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        /// <summary>
        /// Explicit implementation of the read interface; it only forwards to the base class's
        /// existence check.
        /// </summary>
        Task<bool> RepositorioLeituraApontamentoProdutoContrato.Existe(IdentidadeApontamentoProdutoContrato identidade, CancellationToken cancellationToken)
        {
            return base.Existe(identidade, cancellationToken);
        }

        /// <summary>
        /// Begin must finish before the insert so the command runs in scope.Context. Commit is the
        /// last step, so if the insert throws, the scope is disposed without committing.
        /// </summary>
        public async Task Adicionar(ApontamentoProdutoContrato apontamentoProduto, WorkContext context = default)
        {
            Requires.NotNull(apontamentoProduto, nameof(apontamentoProduto));

            using ScopedUnitOfWork scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin()
                .NoSync();

            await insertCommand
                .Execute(apontamentoProduto, scope.Context)
                .NoSync();

            scope.Commit();
        }

        /// <summary>
        /// Only the identity is passed to the delete command; the measured values in the argument
        /// are ignored.
        /// </summary>
        public async Task Remover(ApontamentoProdutoContrato apontamentoProduto, WorkContext context = default)
        {
            Requires.NotNull(apontamentoProduto, nameof(apontamentoProduto));

            using ScopedUnitOfWork scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin()
                .NoSync();

            await deleteCommand
                .Execute(apontamentoProduto.Identidade, scope.Context)
                .NoSync();

            scope.Commit();
        }

        /// <summary>
        /// No unit of work is opened here; the query runs with just the cancellation token. A
        /// missing row comes back as null, not as an exception.
        /// </summary>
        public async Task<ApontamentoProdutoContrato> Restaurar(IdentidadeApontamentoProdutoContrato identidade, CancellationToken cancellationToken = default)
        {
            ApontamentoProdutoContrato apontamentoProduto = await findOneQuery.Execute(identidade, cancellationToken)
                .NoSync();
            if (apontamentoProduto == null)
                return null;

            return apontamentoProduto;
        }
    }
}
