/*
 * Stores, removes and loads device alarms using repository commands built once at construction.
 * The constructor passes the table-creation and existence factories to the BancoDadosRepositorio
 * base and creates the insert, find-one and delete objects that this instance keeps. Adicionar and
 * Remover each open a ScopedUnitOfWork over the optional WorkContext, run their command on the
 * scope's context and commit. Restaurar runs the find query directly with a cancellation token and
 * gives null when no alarm matches. Existence checks through the read-only interface forward to
 * the base class.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Model;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoAlarmeDispositivo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;
using static Solribex.Infrastructure.Database.RepositoryServicing.RepositoryQueryExtensions;
using static Solribex.Validation.Requires;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoAlarmeDispositivo
{
    internal sealed class DatabaseRepositorioAlarmeDispositivo: BancoDadosRepositorio<AlarmeDispositivo, IdentidadeAlarmeDispositivo>, RepositorioAlarmeDispositivo, RepositorioLeituraAlarmeDispositivo
    {
        public DatabaseRepositorioAlarmeDispositivo
        (
            CreateTableFactory<AlarmeDispositivo> createTableFactory,
            ExistsFactory<AlarmeDispositivo, IdentidadeAlarmeDispositivo> existsFactory,
            InsertOneFactory<AlarmeDispositivo> insertOneFactory,
            FindOneFactory<AlarmeDispositivo, IdentidadeAlarmeDispositivo> findOneFactory,
            DeleteOneFactory<AlarmeDispositivo, IdentidadeAlarmeDispositivo> deleteOneFactory,
            ConnectionManager connectionManager
        ) : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            // Each factory is called once here, and every later call reuses the same command or
            // query.
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(AlarmeDispositivo eventoAlarmeDispositivo, WorkContext? context = default)
        {
            // Null input is rejected before any unit of work is opened.
            NotNull(eventoAlarmeDispositivo);

            // The scope is disposed when the method exits, and if the insert throws, Commit is
            // never reached.
            using var scope = new ScopedUnitOfWork(context, connectionManager);
            // Begin must finish before the command runs, because the command uses scope.Context.
            await scope.Begin().NoSync();
            await insertCommand.Execute(eventoAlarmeDispositivo, scope.Context).NoSync();
            scope.Commit();
        }

        public async Task Remover(AlarmeDispositivo eventoAlarmeDispositivo, WorkContext? context = default)
        {
            NotNull(eventoAlarmeDispositivo);

            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            // Only the identity is passed, so the row is matched by the alarm time, device,
            // session start and event keys.
            await deleteCommand.Execute(eventoAlarmeDispositivo.Identidade, scope.Context).NoSync();
            scope.Commit();
        }

        public async Task<AlarmeDispositivo?> Restaurar(IdentidadeAlarmeDispositivo identidade, CancellationToken cancellationToken = default)
        {
            // No unit of work is opened for reads, so this query does not join a caller's
            // WorkContext.
            var eventoAlarmeDispositivo = await findOneQuery.Execute(identidade, cancellationToken).NoSync();
            return eventoAlarmeDispositivo == null ? null : eventoAlarmeDispositivo;
        }

        /// <summary>
        /// Explicit implementation exposes the base existence check through the read-only
        /// interface.
        /// </summary>
        Task<bool> RepositorioLeituraAlarmeDispositivo.Existe(IdentidadeAlarmeDispositivo identidade, CancellationToken cancellationToken) => base.Existe(identidade, cancellationToken);

        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<AlarmeDispositivo> insertCommand;
        private readonly RepositoryQuery<IdentidadeAlarmeDispositivo, AlarmeDispositivo> findOneQuery;
        private readonly RepositoryCommand<IdentidadeAlarmeDispositivo> deleteCommand;
    }
}
