/*
 * Stores, updates, deletes and loads contract occupancy aggregates, using database commands and a
 * query that injected factories build once in the constructor. Each write method checks its
 * argument, opens a ScopedUnitOfWork over the caller's optional WorkContext and the shared
 * connection manager, begins it, runs one command with the scope's context and then commits.
 * Removing and saving accept only instances that are OcupacaoContratoSnapshot, the type the find
 * query returns, while adding accepts any OcupacaoContrato. Table creation and existence checks
 * come from the base class through the two factories handed to it.
 */
#region Imports

using System;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Model;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoOcupacaoContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;
using Solribex.Validation;

#endregion

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoOcupacaoContrato
{
    /// <summary>
    /// Serves both the write interface and the read interface over one set of commands, so reads
    /// and writes share the same connection manager.
    /// </summary>
    internal sealed class DatabaseRepositorioOcupacaoContrato : BancoDadosRepositorio<OcupacaoContrato, IdentidadeOcupacaoContrato>, RepositorioOcupacaoContrato, RepositorioLeituraOcupacaoContrato
    {
        private readonly ConnectionManager connectionManager;

        private readonly RepositoryCommand<OcupacaoContrato> insertCommand;

        private readonly
            RepositoryQuery<IdentidadeOcupacaoContrato, OcupacaoContratoSnapshot> findOneQuery;

        private readonly
            RepositoryCommand<OcupacaoContratoSnapshot> updateCommand;

        private readonly
            RepositoryCommand<OcupacaoContratoSnapshot> deleteCommand;

        public DatabaseRepositorioOcupacaoContrato(CreateTableFactory<OcupacaoContrato>
            createTableFactory,
            ExistsFactory<OcupacaoContrato, IdentidadeOcupacaoContrato> existsFactory,
            InsertOneEntityFactory<OcupacaoContrato> insertOneFactory,
            FindOneEntityFactory<OcupacaoContratoSnapshot,
                IdentidadeOcupacaoContrato> findOneFactory,
            UpdateOneEntityFactory<OcupacaoContratoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<OcupacaoContratoSnapshot,
                IdentidadeOcupacaoContrato> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            // The commands and query are created once here and reused by every call, so the
            // factories are not consulted again after construction.
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            updateCommand = updateOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(OcupacaoContrato ocupacaoContrato,
            WorkContext context = null)
        {
            Requires.NotNull(ocupacaoContrato, nameof(ocupacaoContrato));
            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                // Begin must finish before the command runs, because the command receives
                // scope.Context from the begun scope.
                await scope.Begin()
                    .NoSync();

                await insertCommand.Execute(ocupacaoContrato, scope.Context)
                    .NoSync();

                // Commit is reached only when the insert did not throw; on an exception the using
                // block disposes the scope without committing.
                scope.Commit();
            }
        }

        public async Task Remover(OcupacaoContrato ocupacaoContrato,
            WorkContext context = null)
        {
            Requires.NotNull(ocupacaoContrato, nameof(ocupacaoContrato));
            // An object built in memory rather than loaded from the database is not a snapshot, so
            // the cast yields null and Verify.Operation throws before anything is deleted.
            var ocupacaoContratoSnapshot = ocupacaoContrato as OcupacaoContratoSnapshot;
            Verify.Operation(ocupacaoContratoSnapshot != null,
                Strings.RemoverEntidadeNaoAdicionada);

            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                await scope.Begin()
                    .NoSync();

                await deleteCommand.
                    Execute(ocupacaoContratoSnapshot, scope.Context)
                    .NoSync();

                scope.Commit();
            }
        }

        public async
            Task<OcupacaoContrato> Restaurar(
            IdentidadeOcupacaoContrato identidade,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            // When no row matches the identity the query result is null, and the method passes
            // that null back to the caller rather than throwing.
            var ocupacaoContrato = await findOneQuery
                .Execute(identidade, cancellationToken)
                .NoSync();
            if (ocupacaoContrato == null)
                return null;

            return ocupacaoContrato;
        }

        /// <summary>
        /// Explicit implementation that forwards to the base class check, so this overload is
        /// reachable only through a RepositorioLeituraOcupacaoContrato reference.
        /// </summary>
        Task<bool> RepositorioLeituraOcupacaoContrato.Existe(
            IdentidadeOcupacaoContrato identidade,
            CancellationToken cancellationToken) =>
            base.Existe(identidade, cancellationToken);

        public async Task Salvar(OcupacaoContrato ocupacaoContrato,
            WorkContext context = null)
        {
            Requires.NotNull(ocupacaoContrato, nameof(ocupacaoContrato));
            // Same rule as removal: only a loaded snapshot can be updated, otherwise
            // Verify.Operation throws with the save message.
            var ocupacaoContratoSnapshot = ocupacaoContrato as OcupacaoContratoSnapshot;
            Verify.Operation(ocupacaoContratoSnapshot != null,
                Strings.SalvarEntidadeNaoAdicionada);

            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                await scope.Begin()
                    .NoSync();

                await updateCommand
                    .Execute(ocupacaoContratoSnapshot, scope.Context)
                    .NoSync();

                // As with insert and delete, a failing update leaves this line unreached, so the
                // scope is disposed uncommitted.
                scope.Commit();
            }
        }
    }
}
