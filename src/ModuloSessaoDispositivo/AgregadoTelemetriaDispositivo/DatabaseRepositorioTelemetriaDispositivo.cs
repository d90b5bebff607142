/*
 * Stores, deletes and loads TelemetriaDispositivo records through prebuilt database commands, and
 * serves both the writable and the read-only telemetry repository contracts. The base class
 * supplies table creation and existence checks. The constructor builds the insert, find-one and
 * delete commands once, and every later call reuses them. Writes run inside a ScopedUnitOfWork
 * made from the caller's optional WorkContext and the shared ConnectionManager. Reads query
 * directly with a cancellation token and open no unit of work.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoTelemetriaDispositivo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;
using Solribex.Validation;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoTelemetriaDispositivo
{
    internal sealed class DatabaseRepositorioTelemetriaDispositivo
                    : BancoDadosRepositorio<TelemetriaDispositivo, IdentidadeTelemetriaDispositivo>
                        , RepositorioTelemetriaDispositivo
                        , RepositorioLeituraTelemetriaDispositivo
    {
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<TelemetriaDispositivo> insertCommand;
        private readonly RepositoryQuery<IdentidadeTelemetriaDispositivo, TelemetriaDispositivo> findOneQuery;
        private readonly RepositoryCommand<IdentidadeTelemetriaDispositivo> deleteCommand;

        public DatabaseRepositorioTelemetriaDispositivo(
            CreateTableFactory<TelemetriaDispositivo> createTableFactory,
            ExistsFactory<TelemetriaDispositivo, IdentidadeTelemetriaDispositivo> existsFactory,
            InsertOneFactory<TelemetriaDispositivo> insertOneFactory,
            FindOneFactory<TelemetriaDispositivo, IdentidadeTelemetriaDispositivo> findOneFactory,
            DeleteOneFactory<TelemetriaDispositivo, IdentidadeTelemetriaDispositivo> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            // Each factory is asked only once, here, so one command or query instance serves every
            // call on this repository.
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(TelemetriaDispositivo eventoAlarmeDispositivo, WorkContext context = null)
        {
            Requires.NotNull(eventoAlarmeDispositivo, nameof(eventoAlarmeDispositivo));

            // The caller's context may be null and is passed as is. The using declaration disposes
            // the scope when the method exits, whether or not the insert succeeded.
            using var scope = new ScopedUnitOfWork(context, connectionManager);
            
            await scope.Begin().NoSync();
            await insertCommand.Execute(eventoAlarmeDispositivo, scope.Context).NoSync();
            // Commit runs only after the insert completes. If Execute throws, this line is skipped
            // and the scope is only disposed.
            scope.Commit();
        }

        public async Task Remover(TelemetriaDispositivo eventoAlarmeDispositivo, WorkContext context = null)
        {
            Requires.NotNull(eventoAlarmeDispositivo, nameof(eventoAlarmeDispositivo));

            using var scope = new ScopedUnitOfWork(context, connectionManager);

            await scope.Begin().NoSync();
            // Only the identity goes to the delete command, so the measurements in the argument
            // play no part.
            await deleteCommand.Execute(eventoAlarmeDispositivo.Identidade, scope.Context).NoSync();
            scope.Commit();
        }

        public async Task<TelemetriaDispositivo?> Restaurar(IdentidadeTelemetriaDispositivo identidade, CancellationToken cancellationToken = default)
        {
            // A null result means no matching record was found, and it is returned as null.
            var telemetriaDispositivo = await findOneQuery.Execute(identidade, cancellationToken).NoSync();
            if (telemetriaDispositivo == null)
                return null;

            return telemetriaDispositivo;            
        }

        /// <summary>
        /// Explicit implementation that routes the read-only interface's Existe to the inherited
        /// Existe and passes the token through unchanged.
        /// </summary>
        Task<bool> RepositorioLeituraTelemetriaDispositivo.Existe(IdentidadeTelemetriaDispositivo identidade, CancellationToken cancellationToken)
            => Existe(identidade, cancellationToken);
    }
}
