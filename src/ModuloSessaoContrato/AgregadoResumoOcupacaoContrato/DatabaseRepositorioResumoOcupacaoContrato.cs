/*
 * Persists ResumoOcupacaoContrato aggregates through database commands built once per operation.
 * Each write method checks its argument, then opens a ScopedUnitOfWork over the caller's
 * WorkContext and the shared ConnectionManager. It awaits Begin, runs its command on the scope's
 * context and calls Commit. Restaurar reads without a unit of work and returns the
 * ResumoOcupacaoContratoSnapshot that the query produces. Salvar and Remover accept only that
 * snapshot type, so an aggregate is normally obtained through Restaurar before it is updated or
 * deleted.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoResumoOcupacaoContrato
{
    using Solribex.Dominio.Infraestrutura.BancoDados;
    using Domain.Infrastructure.Database.RepositoryServicing;
    using Domain.Infrastructure.Database.RepositoryServicing.Factories;
    using Domain.Model;
    using Infrastructure.Database.DataAccess;
    using Infrastructure.Database.RepositoryServicing;
    using Infrastructure.Database.RepositoryServicing.Factories;
    using Validation;
    using Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;
    using Campo.Modelo.ModuloSessaoContrato.AgregadoResumoOcupacaoContrato;

    /// <summary>
    /// Implements both the write and the read repository contracts. Table creation and existence
    /// checks come from the base class, which is built from the first two factories.
    /// </summary>
    internal sealed class DatabaseRepositorioResumoOcupacaoContrato :
        BancoDadosRepositorio<ResumoOcupacaoContrato, IdentidadeResumoOcupacaoContrato>,
        RepositorioResumoOcupacaoContrato,
        RepositorioLeituraResumoOcupacaoContrato
    {
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<ResumoOcupacaoContrato> insertCommand;
        private readonly RepositoryQuery<IdentidadeResumoOcupacaoContrato, ResumoOcupacaoContratoSnapshot> findOneQuery;
        private readonly RepositoryCommand<ResumoOcupacaoContratoSnapshot> updateCommand;
        private readonly RepositoryCommand<ResumoOcupacaoContratoSnapshot> deleteCommand;

        public DatabaseRepositorioResumoOcupacaoContrato(CreateTableFactory<ResumoOcupacaoContrato> createTableFactory,
            ExistsFactory<ResumoOcupacaoContrato, IdentidadeResumoOcupacaoContrato> existsFactory,
            InsertOneEntityFactory<ResumoOcupacaoContrato> insertOneFactory,
            FindOneEntityFactory<ResumoOcupacaoContratoSnapshot, IdentidadeResumoOcupacaoContrato> findOneFactory,
            UpdateOneEntityFactory<ResumoOcupacaoContratoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<ResumoOcupacaoContratoSnapshot, IdentidadeResumoOcupacaoContrato> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            // Each factory's Create runs once here, so every later call shares the same command
            // and query objects. The update and delete commands are typed on the snapshot, which
            // is why Salvar and Remover cast their argument.
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            updateCommand = updateOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(ResumoOcupacaoContrato ocupacaoContrato, WorkContext context = default)
        {
            Requires.NotNull(ocupacaoContrato, nameof(ocupacaoContrato));

            // The caller's WorkContext, which is default when omitted, is handed to the scope. The
            // command then runs on scope.Context rather than on the argument itself.
            ScopedUnitOfWork scope = new ScopedUnitOfWork(context, connectionManager);

            using (scope)
            {
                await scope.Begin().NoSync();

                await insertCommand.Execute(ocupacaoContrato, scope.Context).NoSync();

                // Reached only when the insert completes; if it throws, the using block disposes
                // the scope without calling Commit.
                scope.Commit();
            }
        }

        public async Task Remover(ResumoOcupacaoContrato ocupacaoContrato, WorkContext context = default)
        {
            Requires.NotNull(ocupacaoContrato, nameof(ocupacaoContrato));

            // An aggregate that is not a ResumoOcupacaoContratoSnapshot makes this cast yield
            // null, so the check below fails with the not-added message; one built in memory and
            // only passed to Adicionar is an example.
            ResumoOcupacaoContratoSnapshot ocupacaoContratoSnapshot = ocupacaoContrato as ResumoOcupacaoContratoSnapshot;

            Verify.Operation(ocupacaoContratoSnapshot != null, Strings.RemoverEntidadeNaoAdicionada);

            ScopedUnitOfWork scope = new ScopedUnitOfWork(context, connectionManager);

            using (scope)
            {
                await scope.Begin().NoSync();

                await deleteCommand.Execute(ocupacaoContratoSnapshot, scope.Context).NoSync();

                scope.Commit();
            }
        }

        public async Task<ResumoOcupacaoContrato> Restaurar(IdentidadeResumoOcupacaoContrato identidade, CancellationToken cancellationToken = default)
        {
            // A null result means no row matched the identity, and the caller gets null rather
            // than an exception.
            ResumoOcupacaoContratoSnapshot ocupacaoContrato = await findOneQuery.Execute(identidade, cancellationToken).NoSync();

            if (ocupacaoContrato == null)
                return null;

            // The snapshot is returned under the aggregate type and keeps the runtime type that
            // Salvar and Remover require.
            return ocupacaoContrato;
        }

        public async Task Salvar(ResumoOcupacaoContrato ocupacaoContrato, WorkContext context = default)
        {
            Requires.NotNull(ocupacaoContrato, nameof(ocupacaoContrato));

            ResumoOcupacaoContratoSnapshot ocupacaoContratoSnapshot = ocupacaoContrato as ResumoOcupacaoContratoSnapshot;

            Verify.Operation(ocupacaoContratoSnapshot != null, Strings.SalvarEntidadeNaoAdicionada);

            ScopedUnitOfWork scope = new ScopedUnitOfWork(context, connectionManager);

            using (scope)
            {
                await scope.Begin().NoSync();

                await updateCommand.Execute(ocupacaoContratoSnapshot, scope.Context).NoSync();

                scope.Commit();
            }
        }

        /// <summary>
        /// Explicit implementation that forwards the read interface's Existe to the base class
        /// check.
        /// </summary>
        Task<bool> RepositorioLeituraResumoOcupacaoContrato.Existe(IdentidadeResumoOcupacaoContrato identidade, CancellationToken cancellationToken) =>
            base.Existe(identidade, cancellationToken);
    }
}
