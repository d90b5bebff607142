/*
 * Stores and loads sensor occupation summaries for a mission session through the table created and
 * checked by the base repository. Query and command objects are built once from the injected
 * factories and reused on every call. Each write opens a ScopedUnitOfWork over the caller's
 * WorkContext or the connection manager, runs one command, then commits. Adicionar accepts any
 * summary, while Remover and Salvar require a ResumoSensorOcupacaoMissaoSnapshot, the type
 * Restaurar returns, so only loaded entities can be deleted or updated.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Model;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoResumoSensorOcupacaoMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSensorResumoOcupacaoMissao
{
    /// <summary>
    /// Serves both the writable and the read-only repository contracts for the summary aggregate;
    /// table creation and existence checks come from the base class.
    /// </summary>
    internal sealed class DatabaseRepositorioResumoSensorOcupacaoMissao :
        BancoDadosRepositorio<ResumoSensorOcupacaoMissao, IdentidadeResumoSensorOcupacaoMissao>,
        RepositorioResumoSensorOcupacaoMissao,
        RepositorioLeituraResumoSensorOcupacaoMissao
    {
        /// <summary>
        /// Passed to every ScopedUnitOfWork so that a write with no caller context can still obtain
        /// a connection.
        /// </summary>
        private readonly ConnectionManager connectionManager;
        /// <summary>
        /// Insert works on the plain entity type, so a summary built in memory can be added without
        /// a version.
        /// </summary>
        private readonly RepositoryCommand<ResumoSensorOcupacaoMissao> insertCommand;
        private readonly RepositoryQuery<IdentidadeResumoSensorOcupacaoMissao, ResumoSensorOcupacaoMissaoSnapshot> findOneQuery;
        private readonly RepositoryCommand<ResumoSensorOcupacaoMissaoSnapshot> updateCommand;
        /// <summary>
        /// Update and delete take the snapshot type, so they are given the entity's stored version
        /// as read from the database.
        /// </summary>
        private readonly RepositoryCommand<ResumoSensorOcupacaoMissaoSnapshot> deleteCommand;

        public DatabaseRepositorioResumoSensorOcupacaoMissao(
            CreateTableFactory<ResumoSensorOcupacaoMissao> createTableFactory,
            ExistsFactory<ResumoSensorOcupacaoMissao, IdentidadeResumoSensorOcupacaoMissao> existsFactory,
            InsertOneEntityFactory<ResumoSensorOcupacaoMissao> insertOneFactory,
            FindOneEntityFactory<ResumoSensorOcupacaoMissaoSnapshot, IdentidadeResumoSensorOcupacaoMissao> findOneFactory,
            UpdateOneEntityFactory<ResumoSensorOcupacaoMissaoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<ResumoSensorOcupacaoMissaoSnapshot, IdentidadeResumoSensorOcupacaoMissao> deleteOneFactory,
            ConnectionManager connectionManager) : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            // Each factory's Create is called once here, and the instances are shared by every
            // later call on this repository.
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            updateCommand = updateOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(ResumoSensorOcupacaoMissao ocupacaoMissao, WorkContext context = null)
        {
            Requires.NotNull(ocupacaoMissao, nameof(ocupacaoMissao));

            // A null context is allowed; the scope then works from the connection manager, and the
            // using disposes it when the method exits.
            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();

            await insertCommand.Execute(ocupacaoMissao, scope.Context).NoSync();
            // Commit is reached only after the insert completes; an exception skips it, and the
            // scope is disposed without it.
            scope.Commit();
        }

        public async Task Remover(ResumoSensorOcupacaoMissao ocupacaoMissao, WorkContext context = null)
        {
            Requires.NotNull(ocupacaoMissao, nameof(ocupacaoMissao));

            // A summary that was never loaded is not a snapshot, so the cast gives null and the
            // check below rejects it.
            var ocupacaoMissaoSnapshot = ocupacaoMissao as ResumoSensorOcupacaoMissaoSnapshot;
            Verify.Operation(ocupacaoMissaoSnapshot != null, Strings.RemoverEntidadeNaoAdicionada);

            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();

            // The delete receives the snapshot, which carries the identity and the version read
            // when it was loaded.
            await deleteCommand.Execute(ocupacaoMissaoSnapshot, scope.Context).NoSync();
            scope.Commit();
        }

        /// <summary>
        /// Takes no WorkContext, so the lookup runs outside any unit of work the caller holds.
        /// </summary>
        public async Task<ResumoSensorOcupacaoMissao> Restaurar(IdentidadeResumoSensorOcupacaoMissao identidade, CancellationToken cancellationToken = default)
        {
            var ocupacaoMissao = await findOneQuery.Execute(identidade, cancellationToken).NoSync();
            // No matching row gives null to the caller instead of an exception.
            if (ocupacaoMissao == null)
                return null;

            return ocupacaoMissao;
        }

        public async Task Salvar(ResumoSensorOcupacaoMissao ocupacaoMissao, WorkContext context = null)
        {
            Requires.NotNull(ocupacaoMissao, nameof(ocupacaoMissao));

            // As in Remover, only a loaded snapshot can be saved; a new summary must go through
            // Adicionar first.
            var ocupacaoMissaoSnapshot = ocupacaoMissao as ResumoSensorOcupacaoMissaoSnapshot;
            Verify.Operation(ocupacaoMissaoSnapshot != null, Strings.SalvarEntidadeNaoAdicionada);

            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();

            await updateCommand.Execute(ocupacaoMissaoSnapshot, scope.Context).NoSync();
            scope.Commit();
        }

        /// <summary>
        /// Explicit implementation so that the read-only interface reaches the base class's
        /// existence check without a second public Existe.
        /// </summary>
        Task<bool> RepositorioLeituraResumoSensorOcupacaoMissao.Existe(IdentidadeResumoSensorOcupacaoMissao identidade, CancellationToken cancellationToken)
            => base.Existe(identidade, cancellationToken);
    }
}
