/*
 * Persists and reads vehicle occupancy summaries through database commands and a query, all built
 * once in the constructor from injected factories. Each write method (Adicionar, Salvar, Remover)
 * opens a ScopedUnitOfWork from the caller's optional WorkContext and the shared connection
 * manager, calls Begin, runs one command with the scope's context, and then commits. Update and
 * delete accept only instances of the snapshot type, which is the type the find query returns to
 * Restaurar, while insert takes the plain entity. Table creation and existence checks come from
 * the base repository, and the read interface's Existe forwards to it.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoResumoOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoResumoOcupacaoVeiculo
{
    /// <summary>
    /// Representa o repositório de escrita/leitura da composição de ocupação do veículo.
    /// </summary>
    internal sealed class DatabaseRepositorioResumoOcupacaoVeiculo : BancoDadosRepositorio<ResumoOcupacaoVeiculo, IdentidadeResumoOcupacaoVeiculo>, RepositorioResumoOcupacaoVeiculo, RepositorioLeituraResumoOcupacaoVeiculo
    {
        /// <summary>
        /// Shared by every ScopedUnitOfWork that the write methods open; Restaurar does not use it,
        /// since its query runs with only the identity and cancellation token.
        /// </summary>
        private readonly ConnectionManager connectionManager;
        /// <summary>
        /// Insert works on the entity type itself, unlike the update and delete commands below,
        /// which are typed to the snapshot.
        /// </summary>
        private readonly Infrastructure.Database.RepositoryServicing.RepositoryCommand<ResumoOcupacaoVeiculo> insertCommand;
        /// <summary>
        /// Yields the snapshot type, so objects returned by Restaurar can later be passed to Salvar
        /// or Remover.
        /// </summary>
        private readonly Infrastructure.Database.RepositoryServicing.RepositoryQuery<IdentidadeResumoOcupacaoVeiculo, ResumoOcupacaoVeiculoSnapshot> findOneQuery;
        private readonly Infrastructure.Database.RepositoryServicing.RepositoryCommand<ResumoOcupacaoVeiculoSnapshot> updateCommand;
        private readonly Infrastructure.Database.RepositoryServicing.RepositoryCommand<ResumoOcupacaoVeiculoSnapshot> deleteCommand;

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="DatabaseRepositorioResumoOcupacaoVeiculo"/>.
        /// </summary>
        /// <param name="createTableFactory">O gerador de comandos para criação de estrutura de tabela.</param>
        /// <param name="existsFactory">O gerador de comandos de verificação da existência de registros.</param>
        /// <param name="insertOneFactory">O gerador de comandos de registro de composição de ocupação.</param>
        /// <param name="findOneFactory">O gerador de consultas de composição de ocupação.</param>
        /// <param name="updateOneFactory">O gerador de comandos de atualização de registro de composição de ocupação.</param>
        /// <param name="deleteOneFactory">O gerador de comandos de exclusão de composição de ocupação.</param>
        /// <param name="connectionManager">O gerenciador de conexões do repositório.</param>
        public DatabaseRepositorioResumoOcupacaoVeiculo(
            Infrastructure.Database.RepositoryServicing.Factories.CreateTableFactory<ResumoOcupacaoVeiculo> createTableFactory,
            Infrastructure.Database.RepositoryServicing.Factories.ExistsFactory<ResumoOcupacaoVeiculo, IdentidadeResumoOcupacaoVeiculo> existsFactory,
            Domain.Infrastructure.Database.RepositoryServicing.Factories.InsertOneEntityFactory<ResumoOcupacaoVeiculo> insertOneFactory,
            Domain.Infrastructure.Database.RepositoryServicing.Factories.FindOneEntityFactory<ResumoOcupacaoVeiculoSnapshot, IdentidadeResumoOcupacaoVeiculo> findOneFactory,
            Domain.Infrastructure.Database.RepositoryServicing.Factories.UpdateOneEntityFactory<ResumoOcupacaoVeiculoSnapshot> updateOneFactory,
            Domain.Infrastructure.Database.RepositoryServicing.Factories.DeleteOneEntityFactory<ResumoOcupacaoVeiculoSnapshot, IdentidadeResumoOcupacaoVeiculo> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory)
        {
            // Each factory is called once here, and the resulting commands and query are kept and
            // reused on every call of this instance.
            this.connectionManager = connectionManager;
            insertCommand = insertOneFactory.Create();
            findOneQuery  = findOneFactory.Create();
            updateCommand = updateOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        /// <summary>
        /// Inserts a new summary inside its own scope; a null argument fails the Requires check
        /// before any scope is created.
        /// </summary>
        public async Task Adicionar(ResumoOcupacaoVeiculo ocupacaoVeiculo, Domain.Model.WorkContext? context = null)
        {
            //--------------------------------------------------------------------------------------------------
            Requires.NotNull(ocupacaoVeiculo, "ocupacaoVeiculo");
            //--------------------------------------------------------------------------------------------------
            using var scope = new Domain.Infrastructure.Database.RepositoryServicing.ScopedUnitOfWork(context, connectionManager);
            //--------------------------------------------------------------------------------------------------
            await scope.Begin().NoSync();                        
            // Begin must complete before the command runs, because the command receives
            // scope.Context from the started scope.
            await insertCommand.Execute(ocupacaoVeiculo, scope.Context).NoSync();            
            // Reached only if the insert did not throw; otherwise the using declaration disposes
            // the scope without Commit being called.
            scope.Commit();
            //--------------------------------------------------------------------------------------------------
        }

        /// <summary>
        /// Deletes the stored record of a summary. The argument must be a snapshot instance, such
        /// as one returned by Restaurar; any other ResumoOcupacaoVeiculo makes the cast yield null,
        /// and the Verify.Operation check runs on that before a scope is opened.
        /// </summary>
        public async Task Remover(ResumoOcupacaoVeiculo ocupacaoVeiculo, Domain.Model.WorkContext? context = null)
        {
            //--------------------------------------------------------------------------------------------------
            Requires.NotNull(ocupacaoVeiculo, "ocupacaoVeiculo");
            //--------------------------------------------------------------------------------------------------
            var ocupacaoVeiculoSnapshot = ocupacaoVeiculo as ResumoOcupacaoVeiculoSnapshot;
            //--------------------------------------------------------------------------------------------------
            Verify.Operation(ocupacaoVeiculoSnapshot != null, Strings.RemoverEntidadeNaoAdicionada);
            //--------------------------------------------------------------------------------------------------
            using var scope = new Domain.Infrastructure.Database.RepositoryServicing.ScopedUnitOfWork(context, connectionManager);
            //--------------------------------------------------------------------------------------------------           
            await scope.Begin().NoSync();                        
            // The delete command is given the cast reference, which is the same object seen
            // through the snapshot type.
            await deleteCommand.Execute(ocupacaoVeiculoSnapshot, scope.Context).NoSync();                       
            // As in Adicionar, skipped when the delete throws, leaving the scope to be disposed
            // uncommitted.
            scope.Commit();
            //--------------------------------------------------------------------------------------------------
        }

        /// <summary>
        /// Loads a summary by identity without a WorkContext or unit of work, so it does not take
        /// part in a caller's scope; the token is handed straight to the query.
        /// </summary>
        public async Task<ResumoOcupacaoVeiculo?> Restaurar(IdentidadeResumoOcupacaoVeiculo identidade, CancellationToken cancellationToken = default)
        {
            //--------------------------------------------------------------------------------------------------
            var ocupacaoVeiculo = await findOneQuery.Execute(identidade, cancellationToken).NoSync();
            //--------------------------------------------------------------------------------------------------
            if (ocupacaoVeiculo == null) return null;            
            // Passes through whatever the query returned, a snapshot typed as the base entity; a
            // null result has already been returned on the line above.
            return ocupacaoVeiculo;
            //--------------------------------------------------------------------------------------------------
        }

        /// <summary>
        /// Updates a stored summary under the same snapshot requirement as Remover: an entity that
        /// was only built and passed to Adicionar, and is not a snapshot instance, fails the check.
        /// </summary>
        public async Task Salvar(ResumoOcupacaoVeiculo ocupacaoVeiculo, Domain.Model.WorkContext? context = null)
        {
            //--------------------------------------------------------------------------------------------------
            Requires.NotNull(ocupacaoVeiculo, "ocupacaoVeiculo");
            //--------------------------------------------------------------------------------------------------
            var ocupacaoVeiculoSnapshot = ocupacaoVeiculo as ResumoOcupacaoVeiculoSnapshot;
            //--------------------------------------------------------------------------------------------------
            Verify.Operation(ocupacaoVeiculoSnapshot != null, Strings.SalvarEntidadeNaoAdicionada);
            //--------------------------------------------------------------------------------------------------
            using var scope = new Domain.Infrastructure.Database.RepositoryServicing.ScopedUnitOfWork(context, connectionManager);
            //--------------------------------------------------------------------------------------------------
            await scope.Begin().NoSync();                        
            // Follows the same begin, execute, commit order as the other writes, with the update
            // command taking the snapshot.
            await updateCommand.Execute(ocupacaoVeiculoSnapshot, scope.Context).NoSync();            
            scope.Commit();
            //--------------------------------------------------------------------------------------------------
        }

        /// <summary>
        /// Explicit interface member, callable only through a
        /// RepositorioLeituraResumoOcupacaoVeiculo reference; it forwards to the base repository's
        /// Existe, whose base was built with the exists factory passed to the constructor.
        /// </summary>
        Task<bool> RepositorioLeituraResumoOcupacaoVeiculo.Existe(IdentidadeResumoOcupacaoVeiculo identidade, CancellationToken cancellationToken) =>
            base.Existe(identidade, cancellationToken);
    }
}
