/*
 * Stores, deletes and loads operator telemetry records in a database. The constructor hands
 * table-creation and existence factories to the base class and builds the insert, find and delete
 * operations once, then reuses them on every call. Each write runs in its own ScopedUnitOfWork
 * built from the caller's optional WorkContext and the shared ConnectionManager, in a fixed order:
 * begin, execute, commit. Reads use the find query directly, with no unit of work.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoTelemetriaOperador;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoOperador;
using Solribex.Dominio.Infraestrutura.BancoDados;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoOperador.AgregadoTelemetriaOperador
{
    internal sealed class DatabaseRepositorioTelemetriaOperador
        :BancoDadosRepositorio<TelemetriaOperador, IdentidadeTelemetriaOperador>, RepositorioTelemetriaOperador, RepositorioLeituraTelemetriaOperador
    {
        /// <summary>
        /// Shared connection source for every unit of work this repository opens.
        /// </summary>
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<TelemetriaOperador> insertCommand;
        private readonly RepositoryQuery<IdentidadeTelemetriaOperador, TelemetriaOperador> findOneQuery;
        private readonly RepositoryCommand<IdentidadeTelemetriaOperador> deleteCommand;
        
        public DatabaseRepositorioTelemetriaOperador
        (
            CreateTableFactory<TelemetriaOperador> createTableFactory,
            ExistsFactory<TelemetriaOperador, IdentidadeTelemetriaOperador> existsFactory,
            InsertOneFactory<TelemetriaOperador> insertOneFactory,
            FindOneFactory<TelemetriaOperador, IdentidadeTelemetriaOperador> findOneFactory,
            DeleteOneFactory<TelemetriaOperador,IdentidadeTelemetriaOperador> deleteOneFactory,
            ConnectionManager connectionManager
        )
        : base
        (
            createTableFactory,
            existsFactory
        )
        {
            this.connectionManager = connectionManager;
            // Each factory is called once here, so all calls on this instance share the same
            // command and query objects.
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar
        (
            TelemetriaOperador eventoAlarmeOperador,
            WorkContext context = null
        )
        {
            // A null entity is rejected before any scope or connection is opened.
            Validation.Requires.NotNull(eventoAlarmeOperador, nameof(eventoAlarmeOperador));

            // With a caller context the insert can run inside the caller's work; with null the
            // scope relies on the ConnectionManager alone.
            using var scope = new ScopedUnitOfWork
            (
                context,
                connectionManager
            );
            
            await scope
                .Begin()
                .NoSync();
            
            // The command gets scope.Context, not the raw argument, so it runs on the connection
            // the scope has just begun.
            await insertCommand
                .Execute(eventoAlarmeOperador, scope.Context)
                .NoSync();
            
            // Commit is reached only if the insert completes; if Execute throws, the using
            // declaration still disposes the scope without Commit being called.
            scope.Commit();
        }

        public async Task Remover(TelemetriaOperador eventoAlarmeOperador, WorkContext context = null)
        {
            Validation.Requires.NotNull(eventoAlarmeOperador, nameof(eventoAlarmeOperador));

            using var scope = new ScopedUnitOfWork
            (
                context,
                connectionManager
            );
            
            await scope
                .Begin()
                .NoSync();
            
            // Only the identity is passed, so the row is matched by its key columns and the
            // entity's position, speed and width play no part.
            await deleteCommand
                .Execute(eventoAlarmeOperador.Identidade, scope.Context)
                .NoSync();
            
            scope.Commit();
        }

        public async Task<TelemetriaOperador> Restaurar
        (
            IdentidadeTelemetriaOperador identidade,
            CancellationToken cancellationToken = default
        )
        {
            // The query returns null when no row matches the identity, and that null is passed on
            // to the caller.
            var telemetriaOperador = await findOneQuery.Execute(identidade, cancellationToken).NoSync();

            if (telemetriaOperador == null)
                return null;
            
            return telemetriaOperador;
        }

        /// <summary>
        /// This explicit interface member has the read interface's signature and forwards to the
        /// base class Existe.
        /// </summary>
        Task<bool> RepositorioLeituraTelemetriaOperador.Existe
        (
            IdentidadeTelemetriaOperador identidade, 
            CancellationToken cancellationToken
        ) => Existe(identidade, cancellationToken);
    }
}
