/*
 * Stores, deletes, reads and checks for vehicle telemetry records in a database through commands
 * and a query that factories build once in the constructor and every call then reuses. Table
 * creation and the existence check are handed to the base repository through its factories. Each
 * write opens a ScopedUnitOfWork over the caller's WorkContext, or over the ConnectionManager when
 * none is given, runs one command and then commits. Reads take no unit of work and only pass a
 * cancellation token.
 */
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoTelemetriaVeiculo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;
using Solribex.Validation;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoTelemetriaVeiculo
{
    /// <summary>
    /// Serves both the writing and the reading repository interfaces from one instance, so both
    /// share the same prepared commands.
    /// </summary>
    sealed class DatabaseRepositorioTelemetriaVeiculo : BancoDadosRepositorio<TelemetriaVeiculo, IdentidadeTelemetriaVeiculo>, RepositorioTelemetriaVeiculo, RepositorioLeituraTelemetriaVeiculo
    {
        readonly ConnectionManager connectionManager;

        /// <summary>
        /// Each built once per repository instance in the constructor, not per call.
        /// </summary>
        readonly RepositoryCommand<TelemetriaVeiculo> insertCommand;
        readonly RepositoryQuery<IdentidadeTelemetriaVeiculo, TelemetriaVeiculo> findOneQuery;
        readonly RepositoryCommand<IdentidadeTelemetriaVeiculo> deleteCommand;

        public DatabaseRepositorioTelemetriaVeiculo(CreateTableFactory<TelemetriaVeiculo> createTableFactory, ExistsFactory<TelemetriaVeiculo, IdentidadeTelemetriaVeiculo> existsFactory, InsertOneFactory<TelemetriaVeiculo> insertOneFactory, FindOneFactory<TelemetriaVeiculo, IdentidadeTelemetriaVeiculo> findOneFactory, DeleteOneFactory<TelemetriaVeiculo, IdentidadeTelemetriaVeiculo> deleteOneFactory, ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;

            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        /// <summary>
        /// Inserts one record; the null check throws before any unit of work is opened.
        /// </summary>
        public async Task Adicionar(TelemetriaVeiculo eventoAlarmeVeiculo, WorkContext context = null)
        {
            Requires.NotNull(eventoAlarmeVeiculo, nameof(eventoAlarmeVeiculo));

            using var scope = new ScopedUnitOfWork(context, connectionManager);
            // The insert must run only after Begin, so that it executes inside the scope's
            // context.
            await scope.Begin().NoSync();
            await insertCommand.Execute(eventoAlarmeVeiculo, scope.Context).NoSync();
            // Commit is reached only when the insert finished without throwing; on an exception
            // the using declaration still disposes the scope, but Commit is skipped.
            scope.Commit();
        }

        public async Task Remover(TelemetriaVeiculo eventoAlarmeVeiculo, WorkContext context = null)
        {
            Requires.NotNull(eventoAlarmeVeiculo, nameof(eventoAlarmeVeiculo));

            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            // The delete is keyed only by the record's identity, so the other telemetry values on
            // the object play no part in which row is removed.
            await deleteCommand.Execute(eventoAlarmeVeiculo.Identidade, scope.Context).NoSync();
            scope.Commit();
        }

        /// <summary>
        /// Returns null when the query finds no record for the given identity, so callers must
        /// handle a missing record.
        /// </summary>
        public async Task<TelemetriaVeiculo> Restaurar(IdentidadeTelemetriaVeiculo identidade, CancellationToken cancellationToken = default)
        {
            var telemetriaVeiculo = await findOneQuery.Execute(identidade, cancellationToken).NoSync();

            if (telemetriaVeiculo == null) return null;

            return telemetriaVeiculo;
        }

        /// <summary>
        /// Explicit interface implementation that forwards the reader interface's Existe to the
        /// inherited Existe.
        /// </summary>
        Task<bool> RepositorioLeituraTelemetriaVeiculo.Existe(IdentidadeTelemetriaVeiculo identidade, CancellationToken cancellationToken) => Existe(identidade, cancellationToken);
    }
}
