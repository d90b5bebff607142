/*
 * Persists SessaoContrato aggregates in the database and reads them back. The constructor builds
 * one insert, one find, one update and one delete command from the injected factories, and these
 * are reused on every call. Each write method opens a ScopedUnitOfWork on the caller's context,
 * begins it, runs its command and then commits. Restaurar runs the find query directly, with no
 * unit of work. The create-table and exists factories are passed to the base class, which also
 * answers Existe.
 */
#pragma warning disable 1591

using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSessaoContrato
{
    internal sealed class DatabaseRepositorioSessaoContrato : BancoDadosRepositorio<SessaoContrato, IdentidadeSessaoContrato>, RepositorioSessaoContrato, RepositorioLeituraSessaoContrato
    {
        private readonly Infrastructure.Database.DataAccess.ConnectionManager connectionManager;
        private readonly RepositoryCommand<SessaoContrato> insertCommand;
        private readonly RepositoryQuery<IdentidadeSessaoContrato, SessaoContratoSnapshot> findOneQuery;
        private readonly RepositoryCommand<SessaoContratoSnapshot> updateCommand;
        private readonly RepositoryCommand<SessaoContratoSnapshot> deleteCommand;

        /// <summary>
        /// Factories are called once here, so each repository instance shares a single command or
        /// query object per operation across all calls.
        /// </summary>
        public DatabaseRepositorioSessaoContrato(CreateTableFactory<SessaoContrato> createTableFactory, ExistsFactory<SessaoContrato, IdentidadeSessaoContrato> existsFactory, Domain.Infrastructure.Database.RepositoryServicing.Factories.InsertOneEntityFactory<SessaoContrato> insertOneFactory, Domain.Infrastructure.Database.RepositoryServicing.Factories.FindOneEntityFactory<SessaoContratoSnapshot, IdentidadeSessaoContrato> findOneFactory, Domain.Infrastructure.Database.RepositoryServicing.Factories.UpdateOneEntityFactory<SessaoContratoSnapshot> updateOneFactory, Domain.Infrastructure.Database.RepositoryServicing.Factories.DeleteOneEntityFactory<SessaoContratoSnapshot, IdentidadeSessaoContrato> deleteOneFactory, ConnectionManager connectionManager) : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;

            this.insertCommand = insertOneFactory.Create();
            this.findOneQuery = findOneFactory.Create();
            this.updateCommand = updateOneFactory.Create();
            this.deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(SessaoContrato sessaoContrato, Domain.Model.WorkContext context = null)
        {
            Validation.Requires.NotNull(sessaoContrato, nameof(sessaoContrato));

            // A null context is passed through unchanged to the scope. Commit is reached only if
            // Begin and the insert complete without throwing.
            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                await scope.Begin().NoSync();

                await insertCommand.Execute(sessaoContrato, scope.Context).NoSync();

                scope.Commit();
            }
        }

        public async Task Remover(SessaoContrato sessaoContrato, Domain.Model.WorkContext context = null)
        {
            Validation.Requires.NotNull(sessaoContrato, nameof(sessaoContrato));

            // The as cast yields null for any SessaoContrato that is not a SessaoContratoSnapshot,
            // which is the type the find query returns.
            var sessaoContratoSnapshot = sessaoContrato as SessaoContratoSnapshot;

            // Stops here, before any unit of work is opened, when the instance is not a snapshot.
            Validation.Verify.Operation(sessaoContratoSnapshot != null, Strings.RemoverEntidadeNaoAdicionada);

            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                await scope.Begin().NoSync();

                // Delete receives the snapshot rather than the aggregate, because the delete
                // command is typed on SessaoContratoSnapshot.
                await deleteCommand.Execute(sessaoContratoSnapshot, scope.Context).NoSync();

                scope.Commit();
            }
        }

        public async Task<SessaoContrato> Restaurar(IdentidadeSessaoContrato identidade, CancellationToken cancellationToken = default)
        {
            // The query yields null when no row matches the identity. The cancellation token goes
            // only to this query.
            var sessaoContrato = await findOneQuery.Execute(identidade, cancellationToken).NoSync();

            // Null and non-null results are both returned as they are. This check adds no other
            // behaviour.
            if (sessaoContrato == null)
                return null;

            return sessaoContrato;
        }

        public async Task Salvar(SessaoContrato sessaoContrato, Domain.Model.WorkContext context = null)
        {
            Validation.Requires.NotNull(sessaoContrato, nameof(sessaoContrato));

            var sessaoContratoSnapshot = sessaoContrato as SessaoContratoSnapshot;

            // Same snapshot requirement as Remover, with its own failure message.
            Validation.Verify.Operation(sessaoContratoSnapshot != null, Strings.SalvarEntidadeNaoAdicionada);

            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                await scope.Begin().NoSync();

                await updateCommand.Execute(sessaoContratoSnapshot, scope.Context).NoSync();

                scope.Commit();
            }
        }

        /// <summary>
        /// Explicit interface implementation, so Existe is reachable through
        /// RepositorioLeituraSessaoContrato and simply forwards to the base class check.
        /// </summary>
        Task<bool> RepositorioLeituraSessaoContrato.Existe(IdentidadeSessaoContrato identidade, CancellationToken cancellationToken) => base.Existe(identidade, cancellationToken);
    }
}
