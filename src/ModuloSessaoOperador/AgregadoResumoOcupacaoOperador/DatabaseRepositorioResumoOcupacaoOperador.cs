/*
 * Persists ResumoOcupacaoOperador aggregates in a database through four command and query objects
 * built once from injected factories, while table creation and existence checks come from the
 * BancoDadosRepositorio base. Each write method opens a ScopedUnitOfWork over the caller's
 * optional WorkContext and the shared ConnectionManager, begins it, runs one command and commits.
 * Restaurar returns the ResumoOcupacaoOperadorSnapshot produced by the find query, and Salvar and
 * Remover accept only such snapshots, so an aggregate must be read through this repository before
 * it can be updated or deleted, while Adicionar takes any instance.
 */
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoResumoOcupacaoOperador;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoOperador;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using System.Threading;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Validation;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoOperador.AgregadoResumoOcupacaoOperador
{
    /// <summary>
    /// Serves both the write repository and the read-only repository interface, and the read
    /// interface's Existe is satisfied explicitly by forwarding to the base class.
    /// </summary>
    internal sealed class DatabaseRepositorioResumoOcupacaoOperador :
        BancoDadosRepositorio<ResumoOcupacaoOperador, IdentidadeResumoOcupacaoOperador>,
        RepositorioResumoOcupacaoOperador,
        RepositorioLeituraResumoOcupacaoOperador
    {
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<ResumoOcupacaoOperador> insertCommand;
        private readonly RepositoryQuery<IdentidadeResumoOcupacaoOperador, ResumoOcupacaoOperadorSnapshot> findOneQuery;
        private readonly RepositoryCommand<ResumoOcupacaoOperadorSnapshot> updateCommand;
        private readonly RepositoryCommand<ResumoOcupacaoOperadorSnapshot> deleteCommand;

        public DatabaseRepositorioResumoOcupacaoOperador(
            CreateTableFactory<ResumoOcupacaoOperador> createTableFactory,
            ExistsFactory<ResumoOcupacaoOperador, IdentidadeResumoOcupacaoOperador> existsFactory,
            InsertOneEntityFactory<ResumoOcupacaoOperador> insertOneFactory,
            FindOneEntityFactory<ResumoOcupacaoOperadorSnapshot, IdentidadeResumoOcupacaoOperador> findOneFactory,
            UpdateOneEntityFactory<ResumoOcupacaoOperadorSnapshot> updateOneFactory,
            DeleteOneEntityFactory<ResumoOcupacaoOperadorSnapshot, IdentidadeResumoOcupacaoOperador> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(
                  createTableFactory,
                  existsFactory)
        {
            this.connectionManager = connectionManager;

            // Each command and query is created once here and reused by every call, so the
            // factories are not consulted again after construction.
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            updateCommand = updateOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        /// <inheritdoc />
        public async Task Adicionar(ResumoOcupacaoOperador ocupacaoOperador, WorkContext? context = default)
        {
            // Throws before any unit of work is opened, so a null argument never reaches the
            // database.
            Requires.NotNull(ocupacaoOperador, nameof(ocupacaoOperador));

            using var scope = new ScopedUnitOfWork(context, connectionManager);

            await scope.Begin().NoSync();

            // The insert command takes the domain type directly, so a newly built aggregate that
            // is not a snapshot can still be added.
            await insertCommand.Execute(ocupacaoOperador, scope.Context).NoSync();

            // Commit is reached only when the insert completes; if Execute throws, the using
            // declaration disposes the scope without this call.
            scope.Commit();
        }

        /// <inheritdoc />
        public async Task Remover(ResumoOcupacaoOperador ocupacaoOperador, WorkContext? context = default)
        {
            Requires.NotNull(ocupacaoOperador, nameof(ocupacaoOperador));

            // The delete command takes a ResumoOcupacaoOperadorSnapshot, the type Restaurar
            // returns; an instance built elsewhere yields null here and Verify.Operation rejects
            // it with RemoverEntidadeNaoAdicionada.
            var resumoOcupacaoOperadorSnapshot = ocupacaoOperador as ResumoOcupacaoOperadorSnapshot;

            Verify.Operation(resumoOcupacaoOperadorSnapshot != null, Strings.RemoverEntidadeNaoAdicionada);

            using var scope = new ScopedUnitOfWork(context, connectionManager);

            await scope.Begin().NoSync();

            await deleteCommand.Execute(resumoOcupacaoOperadorSnapshot, scope.Context).NoSync();

            scope.Commit();
        }

        /// <inheritdoc />
        public async Task<ResumoOcupacaoOperador?> Restaurar(
            IdentidadeResumoOcupacaoOperador identidade,
            CancellationToken cancellationToken = default)
        {
            // No unit of work is opened for this read, and the query runs with only the
            // cancellation token; an unknown identity gives null rather than an exception.
            var resumoOcupacaoOperador = await findOneQuery.Execute(
                identidade, cancellationToken).NoSync();

            if (resumoOcupacaoOperador == null) return null;

            return resumoOcupacaoOperador;
        }

        /// <inheritdoc />
        public async Task Salvar(ResumoOcupacaoOperador ocupacaoOperador, WorkContext? context = default)
        {
            Requires.NotNull(ocupacaoOperador, nameof(ocupacaoOperador));

            // Same rule as Remover: only a snapshot, as returned by Restaurar, can be updated,
            // otherwise SalvarEntidadeNaoAdicionada is raised.
            var resumoOcupacaoOperadorSnapshot = ocupacaoOperador as ResumoOcupacaoOperadorSnapshot;

            Verify.Operation(resumoOcupacaoOperadorSnapshot != null, Strings.SalvarEntidadeNaoAdicionada);

            using var scope = new ScopedUnitOfWork(context, connectionManager);

            await scope.Begin().NoSync();

            await updateCommand.Execute(resumoOcupacaoOperadorSnapshot, scope.Context).NoSync();

            scope.Commit();
        }

        /// <summary>
        /// Explicit implementation, so this Existe is reachable only through
        /// RepositorioLeituraResumoOcupacaoOperador and delegates to the base class check.
        /// </summary>
        Task<bool> RepositorioLeituraResumoOcupacaoOperador.Existe(
            IdentidadeResumoOcupacaoOperador identidade,
            CancellationToken cancellationToken)
            => base.Existe(
                identidade,
                cancellationToken);
    }
}
