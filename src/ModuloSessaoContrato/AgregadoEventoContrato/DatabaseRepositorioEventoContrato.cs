/*
 * Persists contract events with three commands built once from injected factories: insert, find by
 * identity and delete by identity. Table creation and existence checks are inherited from
 * BancoDadosRepositorio. Adicionar and Remover both run inside a ScopedUnitOfWork built from the
 * optional WorkContext and the connection manager. Each calls Begin, runs its command on
 * scope.Context and commits only after the command completes. An exception skips Commit and leaves
 * disposal to the using statement.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoEventoContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoEventoContrato
{
    internal sealed class DatabaseRepositorioEventoContrato
    : BancoDadosRepositorio<EventoContrato, IdentidadeEventoContrato>
    , RepositorioEventoContrato, RepositorioLeituraEventoContrato
    {
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<EventoContrato> insertCommand;
        private readonly RepositoryQuery<IdentidadeEventoContrato, EventoContrato> findOneQuery;
        private readonly RepositoryCommand<IdentidadeEventoContrato> deleteCommand;

        /// <summary>
        /// Each factory is called once here. The created commands and query are reused by every
        /// call for the lifetime of this instance.
        /// </summary>
        public DatabaseRepositorioEventoContrato(
            CreateTableFactory<EventoContrato> createTableFactory,
            ExistsFactory<EventoContrato, IdentidadeEventoContrato> existsFactory,
            InsertOneFactory<EventoContrato> insertOneFactory,
            FindOneFactory<EventoContrato, IdentidadeEventoContrato> findOneFactory,
            DeleteOneFactory<EventoContrato, IdentidadeEventoContrato> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        /// <summary>
        /// Executes the find query for the given identity and returns null when nothing is found.
        /// Otherwise it returns the rebuilt event.
        /// </summary>
        public async Task<EventoContrato?> Restaurar(IdentidadeEventoContrato id, CancellationToken cancellationToken = default)
        {
            var eventoContrato = await findOneQuery.Execute(id, cancellationToken).NoSync();
            if (eventoContrato == null)
            {
                return null;
            }
            return eventoContrato;
        }

        /// <summary>
        /// Validation happens before the scope exists, so a null event throws without opening or
        /// beginning any unit of work.
        /// </summary>
        public async Task Adicionar(EventoContrato contrato, WorkContext? context = null)
        {
            Requires.NotNull(contrato, nameof(contrato));
            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            await insertCommand.Execute(contrato, scope.Context).NoSync();
            scope.Commit();
        }

        /// <summary>
        /// Only the event's identity reaches the delete command. The row is matched by event time,
        /// device, session start and event.
        /// </summary>
        public async Task Remover(EventoContrato contrato, WorkContext? context = null)
        {
            Requires.NotNull(contrato, nameof(contrato));
            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            await deleteCommand.Execute(contrato.Identidade, scope.Context).NoSync();
            scope.Commit();
        }

        /// <summary>
        /// Read-side existence check, implemented explicitly and delegated to the base class's
        /// Existe.
        /// </summary>
        Task<bool> RepositorioLeituraEventoContrato.Existe(IdentidadeEventoContrato identidade, CancellationToken cancellationToken)
        => base.Existe(identidade, cancellationToken);
    }
}
