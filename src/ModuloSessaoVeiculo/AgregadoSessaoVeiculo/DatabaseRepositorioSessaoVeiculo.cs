/*
 * Stores and loads vehicle-session aggregates in a database. The constructor builds an insert, a
 * find, an update and a delete command from injected factories and keeps them for the repository's
 * lifetime. Each write method checks its argument, opens a ScopedUnitOfWork over the caller's
 * WorkContext and the connection manager, runs one command inside it, then commits. Update and
 * delete accept only SessaoVeiculoSnapshot instances, which is the type the find query returns.
 * Reads run outside any unit of work, and existence checks are handed to the base class.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSessaoVeiculo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoSessaoVeiculo
{
    /// <summary>
    /// Serves both the write repository and the read repository contracts. The create-table and
    /// exists factories are passed to the base class.
    /// </summary>
    internal sealed class DatabaseRepositorioSessaoVeiculo : BancoDadosRepositorio<Campo.Modelo.ModuloSessaoVeiculo.AgregadoSessaoVeiculo.SessaoVeiculo, IdentidadeSessaoVeiculo>, RepositorioSessaoVeiculo, RepositorioLeituraSessaoVeiculo
    {
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<Campo.Modelo.ModuloSessaoVeiculo.AgregadoSessaoVeiculo.SessaoVeiculo> insertCommand;
        private readonly RepositoryQuery<IdentidadeSessaoVeiculo, SessaoVeiculoSnapshot> findOneQuery;
        private readonly RepositoryCommand<SessaoVeiculoSnapshot> updateCommand;
        private readonly RepositoryCommand<SessaoVeiculoSnapshot> deleteCommand;

        public DatabaseRepositorioSessaoVeiculo(CreateTableFactory<Campo.Modelo.ModuloSessaoVeiculo.AgregadoSessaoVeiculo.SessaoVeiculo> createTableFactory, ExistsFactory<Campo.Modelo.ModuloSessaoVeiculo.AgregadoSessaoVeiculo.SessaoVeiculo, IdentidadeSessaoVeiculo> existsFactory,
            InsertOneEntityFactory<Campo.Modelo.ModuloSessaoVeiculo.AgregadoSessaoVeiculo.SessaoVeiculo> insertOneFactory, FindOneEntityFactory<SessaoVeiculoSnapshot, IdentidadeSessaoVeiculo> findOneFactory, UpdateOneEntityFactory<SessaoVeiculoSnapshot> updateOneFactory, DeleteOneEntityFactory<SessaoVeiculoSnapshot, IdentidadeSessaoVeiculo> deleteOneFactory, ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            // Each command and query is built once here and reused by every later call.
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            updateCommand = updateOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(Campo.Modelo.ModuloSessaoVeiculo.AgregadoSessaoVeiculo.SessaoVeiculo sessaoVeiculo, Solribex.Domain.Model.WorkContext context = null)
        {
            Requires.NotNull(sessaoVeiculo, nameof(sessaoVeiculo));
            // When no context is passed, the context defaults to null. Commit below is reached
            // only if Begin and the command complete without throwing.
            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            await insertCommand.Execute(sessaoVeiculo, scope.Context).NoSync();
            scope.Commit();
        }

        public async Task Remover(Campo.Modelo.ModuloSessaoVeiculo.AgregadoSessaoVeiculo.SessaoVeiculo sessaoVeiculo, Solribex.Domain.Model.WorkContext context = null)
        {
            Requires.NotNull(sessaoVeiculo, nameof(sessaoVeiculo));
            // The as cast yields null for any SessaoVeiculo that is not a SessaoVeiculoSnapshot.
            // An aggregate obtained from Restaurar passes this check, because the find query
            // returns snapshots.
            var sessaoVeiculoSnapshot = sessaoVeiculo as SessaoVeiculoSnapshot;
            // Stops the delete with the RemoverEntidadeNaoAdicionada message before any unit of
            // work is opened.
            Verify.Operation(sessaoVeiculoSnapshot != null, Strings.RemoverEntidadeNaoAdicionada);

            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            await deleteCommand.Execute(sessaoVeiculoSnapshot, scope.Context).NoSync();
            scope.Commit();
        }

        public async Task<Campo.Modelo.ModuloSessaoVeiculo.AgregadoSessaoVeiculo.SessaoVeiculo> Restaurar(IdentidadeSessaoVeiculo identidade, CancellationToken cancellationToken = default)
        {
            // Runs directly with the cancellation token, without a ScopedUnitOfWork or
            // WorkContext. The snapshot comes back typed as the aggregate.
            var sessaoVeiculo = await findOneQuery.Execute(identidade, cancellationToken).NoSync();
            // If no row matches, the caller gets null rather than an error.
            if (sessaoVeiculo == null)
                return null;
            return sessaoVeiculo;
        }

        public async Task Salvar(Campo.Modelo.ModuloSessaoVeiculo.AgregadoSessaoVeiculo.SessaoVeiculo sessaoVeiculo, Solribex.Domain.Model.WorkContext context = null)
        {
            Requires.NotNull(sessaoVeiculo, nameof(sessaoVeiculo));
            var sessaoVeiculoSnapshot = sessaoVeiculo as SessaoVeiculoSnapshot;
            // Applies the same snapshot-only rule as Remover, but with the
            // SalvarEntidadeNaoAdicionada message.
            Verify.Operation(sessaoVeiculoSnapshot != null, Strings.SalvarEntidadeNaoAdicionada);

            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            await updateCommand.Execute(sessaoVeiculoSnapshot, scope.Context).NoSync();
            scope.Commit();
        }

        /// <summary>
        /// This explicit implementation forwards the read interface's Existe to the base class
        /// method with the same arguments.
        /// </summary>
        Task<bool> RepositorioLeituraSessaoVeiculo.Existe(IdentidadeSessaoVeiculo identidade, CancellationToken cancellationToken) => Existe(identidade, cancellationToken);
    }
}
