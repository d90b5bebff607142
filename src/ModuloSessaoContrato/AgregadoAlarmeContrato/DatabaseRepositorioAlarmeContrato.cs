/*
 * Persists contract alarms through three commands built once from injected factories: insert, find
 * by identity and delete by identity. Table creation and the existence check come from the
 * BancoDadosRepositorio base. Each write opens a ScopedUnitOfWork from the optional WorkContext
 * and the connection manager, calls Begin, runs its command on the scope's context and then calls
 * Commit. If the command throws, Commit is skipped and the using statement disposes the scope.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoAlarmeContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoAlarmeContrato
{
    internal sealed class DatabaseRepositorioAlarmeContrato
    : BancoDadosRepositorio<AlarmeContrato, IdentidadeAlarmeContrato>
    , RepositorioAlarmeContrato, RepositorioLeituraAlarmeContrato
    {
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<AlarmeContrato> insertCommand;
        private readonly RepositoryQuery<IdentidadeAlarmeContrato, AlarmeContrato> findOneQuery;
        private readonly RepositoryCommand<IdentidadeAlarmeContrato> deleteCommand;

        /// <summary>
        /// The factories are consulted only here. The resulting command and query objects are kept
        /// for the repository's lifetime and reused by every call.
        /// </summary>
        public DatabaseRepositorioAlarmeContrato(
            CreateTableFactory<AlarmeContrato> createTableFactory,
            ExistsFactory<AlarmeContrato, IdentidadeAlarmeContrato> existsFactory,
            InsertOneFactory<AlarmeContrato> insertOneFactory,
            FindOneFactory<AlarmeContrato, IdentidadeAlarmeContrato> findOneFactory,
            DeleteOneFactory<AlarmeContrato, IdentidadeAlarmeContrato> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        /// <summary>
        /// Runs the find query with the identity as its only input. It returns null when the query
        /// finds nothing and the loaded alarm otherwise.
        /// </summary>
        public async Task<AlarmeContrato?> Restaurar(IdentidadeAlarmeContrato identidade, CancellationToken cancellationToken = default)
        {
            var eventoAlarmeContrato = await findOneQuery.Execute(identidade, cancellationToken).NoSync();
            if (eventoAlarmeContrato == null) return null;
            return eventoAlarmeContrato;
        }

        /// <summary>
        /// The null check throws before any unit of work is opened, so a null alarm never touches
        /// the connection. A caller-supplied context is handed to the scope rather than used
        /// directly.
        /// </summary>
        public async Task Adicionar(AlarmeContrato eventoAlarmeContrato, WorkContext? context = null)
        {
            Requires.NotNull(eventoAlarmeContrato, nameof(eventoAlarmeContrato));
            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            await insertCommand.Execute(eventoAlarmeContrato, scope.Context).NoSync();
            scope.Commit();
        }

        /// <summary>
        /// Deletion is keyed only by the alarm's identity. Its position and value play no part in
        /// which row is removed.
        /// </summary>
        public async Task Remover(AlarmeContrato eventoAlarmeContrato, WorkContext? context = null)
        {
            Requires.NotNull(eventoAlarmeContrato, nameof(eventoAlarmeContrato));
            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            await deleteCommand.Execute(eventoAlarmeContrato.Identidade, scope.Context).NoSync();
            scope.Commit();
        }

        /// <summary>
        /// Explicit implementation for the read interface that forwards to the base Existe, so both
        /// interfaces share one existence check.
        /// </summary>
        Task<bool> RepositorioLeituraAlarmeContrato.Existe(IdentidadeAlarmeContrato identidade, CancellationToken cancellationToken)
        => base.Existe(identidade, cancellationToken);
    }
}
