/*
 * Persists and reads device occupation summaries in the database. Adicionar, Remover and Salvar
 * each open a ScopedUnitOfWork over the caller's optional WorkContext, begin it, run one prebuilt
 * command against scope.Context and commit only after that command completes. Remover and Salvar
 * accept the domain type, but the instance must actually be a ResumoOcupacaoDispositivoSnapshot,
 * which is the type Restaurar's query returns. Table creation and existence checks are handled by
 * the base repository.
 */
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoResumoOcupacaoDispositivo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoResumoOcupacaoDispositivo
{
    /// <summary>
    /// Serves both the read/write repository interface and the read-only one, and routes the
    /// read-only Existe to the base implementation.
    /// </summary>
    internal sealed class DatabaseRepositorioResumoOcupacaoDispositivo : Solribex.Dominio.Infraestrutura.BancoDados.BancoDadosRepositorio<ResumoOcupacaoDispositivo, IdentidadeResumoOcupacaoDispositivo>, RepositorioResumoOcupacaoDispositivo, RepositorioLeituraResumoOcupacaoDispositivo
    {
        private readonly ConnectionManager connectionManager;
        /// <summary>
        /// Insert takes the plain domain type, while update and delete take the snapshot type; this
        /// matches the casts in Salvar and Remover.
        /// </summary>
        private readonly RepositoryCommand<ResumoOcupacaoDispositivo> insertCommand;
        private readonly RepositoryQuery<IdentidadeResumoOcupacaoDispositivo, ResumoOcupacaoDispositivoSnapshot> findOneQuery;
        private readonly RepositoryCommand<ResumoOcupacaoDispositivoSnapshot> updateCommand;
        private readonly RepositoryCommand<ResumoOcupacaoDispositivoSnapshot> deleteCommand;

        /// <summary>
        /// Each command and query is built once here from its factory and reused on every call. The
        /// table-creation and existence factories go to the base class.
        /// </summary>
        public DatabaseRepositorioResumoOcupacaoDispositivo(CreateTableFactory<ResumoOcupacaoDispositivo> createTableFactory, ExistsFactory<ResumoOcupacaoDispositivo, IdentidadeResumoOcupacaoDispositivo> existsFactory, InsertOneEntityFactory<ResumoOcupacaoDispositivo> insertOneFactory, FindOneEntityFactory<ResumoOcupacaoDispositivoSnapshot, IdentidadeResumoOcupacaoDispositivo> findOneFactory, UpdateOneEntityFactory<ResumoOcupacaoDispositivoSnapshot> updateOneFactory, DeleteOneEntityFactory<ResumoOcupacaoDispositivoSnapshot, IdentidadeResumoOcupacaoDispositivo> deleteOneFactory, ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            this.insertCommand = insertOneFactory.Create();
            this.findOneQuery = findOneFactory.Create();
            this.updateCommand = updateOneFactory.Create();
            this.deleteCommand = deleteOneFactory.Create();
        }

        public async System.Threading.Tasks.Task Adicionar(ResumoOcupacaoDispositivo ocupacaoDispositivo, WorkContext context = default)
        {
            Requires.NotNull(ocupacaoDispositivo, nameof(ocupacaoDispositivo));

            // The context may be default. The using declaration disposes the scope on every exit,
            // and an exception from Execute skips Commit.
            using var scope = new ScopedUnitOfWork(context, this.connectionManager);

            await scope.Begin().NoSync();

            await this.insertCommand
                .Execute(ocupacaoDispositivo, scope.Context)
                .NoSync();

            scope.Commit();
        }

        public async System.Threading.Tasks.Task Remover(ResumoOcupacaoDispositivo ocupacaoDispositivo, WorkContext context = default)
        {
            Requires.NotNull(ocupacaoDispositivo, nameof(ocupacaoDispositivo));

            // A plain ResumoOcupacaoDispositivo that is not a snapshot yields null here and fails
            // the next check, so deletion needs an instance obtained from Restaurar.
            var resumoOcupacaoDispositivoSnapshot = ocupacaoDispositivo as ResumoOcupacaoDispositivoSnapshot;

            Verify.Operation(resumoOcupacaoDispositivoSnapshot != null, Strings.RemoverEntidadeNaoAdicionada);

            using var scope = new ScopedUnitOfWork(context, this.connectionManager);

            await scope.Begin().NoSync();

            await this.deleteCommand
                .Execute(resumoOcupacaoDispositivoSnapshot, scope.Context)
                .NoSync();

            scope.Commit();
        }

        /// <summary>
        /// Returns the snapshot found for the identity, or null when the query yields none. No unit
        /// of work is opened, so a read takes only a cancellation token.
        /// </summary>
        public async System.Threading.Tasks.Task<ResumoOcupacaoDispositivo> Restaurar(IdentidadeResumoOcupacaoDispositivo identidade, System.Threading.CancellationToken cancellationToken = default)
        {
            var resumoOcupacaoDispositivo = await this.findOneQuery
                .Execute(identidade, cancellationToken)
                .NoSync();

            if (resumoOcupacaoDispositivo == null)
                return null;

            return resumoOcupacaoDispositivo;
        }

        public async System.Threading.Tasks.Task Salvar(ResumoOcupacaoDispositivo ocupacaoDispositivo, WorkContext context = default)
        {
            Requires.NotNull(ocupacaoDispositivo, nameof(ocupacaoDispositivo));

            // This has the same snapshot requirement as Remover: an update runs only on a loaded
            // snapshot, not on an entity built in memory.
            var resumoOcupacaoDispositivoSnapshot = ocupacaoDispositivo as ResumoOcupacaoDispositivoSnapshot;

            Verify.Operation(resumoOcupacaoDispositivoSnapshot != null, Strings.SalvarEntidadeNaoAdicionada);

            using var scope = new ScopedUnitOfWork(context, this.connectionManager);

            await scope.Begin().NoSync();

            await this.updateCommand
                .Execute(resumoOcupacaoDispositivoSnapshot, scope.Context)
                .NoSync();

            scope.Commit();
        }

        /// <summary>
        /// This explicit implementation of the read-only interface forwards the call to the base
        /// class's Existe.
        /// </summary>
        System.Threading.Tasks.Task<bool> RepositorioLeituraResumoOcupacaoDispositivo.Existe(IdentidadeResumoOcupacaoDispositivo identidade, System.Threading.CancellationToken cancellationToken)
            => base.Existe(identidade, cancellationToken);
    }
}
