/*
 * Persists the ResumoOcupacaoMissao aggregate through prebuilt database commands and serves it
 * back for reads. The write methods share one pattern: validate the argument, open a
 * ScopedUnitOfWork over the optional caller context and the shared ConnectionManager, run one
 * command, then commit. Remover and Salvar accept only instances that Restaurar produced, since
 * the find query yields snapshots and those two methods demand one. Table creation and existence
 * checks come from the base repository, built from the first two factories.
 */
using System;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoResumoOcupacaoMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoResumoOcupacaoMissao
{
    internal sealed class DatabaseRepositorioResumoOcupacaoMissao :
        BancoDadosRepositorio<ResumoOcupacaoMissao, IdentidadeResumoOcupacaoMissao>,
        RepositorioResumoOcupacaoMissao,
        RepositorioLeituraResumoOcupacaoMissao
    {
        /// <summary>
        /// Every write method opens its unit of work through this manager; reads go straight
        /// through the find query and do not use it.
        /// </summary>
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<ResumoOcupacaoMissao> insertCommand;
        private readonly RepositoryQuery<IdentidadeResumoOcupacaoMissao, ResumoOcupacaoMissaoSnapshot> findOneQuery;
        private readonly RepositoryCommand<ResumoOcupacaoMissaoSnapshot> updateCommand;
        private readonly RepositoryCommand<ResumoOcupacaoMissaoSnapshot> deleteCommand;

        public DatabaseRepositorioResumoOcupacaoMissao(
            Infrastructure.Database.RepositoryServicing.Factories.CreateTableFactory<ResumoOcupacaoMissao> createTableFactory,
            Infrastructure.Database.RepositoryServicing.Factories.ExistsFactory<ResumoOcupacaoMissao, IdentidadeResumoOcupacaoMissao> existsFactory,
            Domain.Infrastructure.Database.RepositoryServicing.Factories.InsertOneEntityFactory<ResumoOcupacaoMissao> insertOneFactory,
            Domain.Infrastructure.Database.RepositoryServicing.Factories.FindOneEntityFactory<ResumoOcupacaoMissaoSnapshot, IdentidadeResumoOcupacaoMissao> findOneFactory,
            Domain.Infrastructure.Database.RepositoryServicing.Factories.UpdateOneEntityFactory<ResumoOcupacaoMissaoSnapshot> updateOneFactory,
            Domain.Infrastructure.Database.RepositoryServicing.Factories.DeleteOneEntityFactory<ResumoOcupacaoMissaoSnapshot, IdentidadeResumoOcupacaoMissao> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            // Each factory is asked only once, here, so every call to the repository reuses the
            // same command or query object instead of building one per operation.
            this.insertCommand = insertOneFactory.Create();
            this.findOneQuery = findOneFactory.Create();
            this.updateCommand = updateOneFactory.Create();
            this.deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(
            ResumoOcupacaoMissao ocupacaoContrato,
            WorkContext context = null)
        {
            Requires.NotNull(ocupacaoContrato, nameof(ocupacaoContrato));

            using(ScopedUnitOfWork scope = new ScopedUnitOfWork(context, this.connectionManager))
            {
                // The command runs against scope.Context, so the scope is begun before the insert.
                await scope.Begin().NoSync();

                await this.insertCommand.Execute(
                        ocupacaoContrato,
                        scope.Context)
                    .NoSync();

                // Commit is reached only when the insert finished without throwing; an exception
                // leaves the using block with the scope disposed and uncommitted.
                scope.Commit();
            }
        }

        public async Task Remover(
            ResumoOcupacaoMissao ocupacaoContrato,
            WorkContext context = null)
        {
            Requires.NotNull(ocupacaoContrato, nameof(ocupacaoContrato));

            // A plain aggregate that never came from Restaurar is not a snapshot, so this cast
            // gives null and the check below stops the delete.
            ResumoOcupacaoMissaoSnapshot resumoOcupacaoMissaoSnapshot = ocupacaoContrato as ResumoOcupacaoMissaoSnapshot;

            Verify.Operation(resumoOcupacaoMissaoSnapshot != null, Strings.RemoverEntidadeNaoAdicionada);

            using(ScopedUnitOfWork scope = new ScopedUnitOfWork(context, this.connectionManager))
            {
                await scope.Begin().NoSync();

                await this.deleteCommand.Execute(
                        resumoOcupacaoMissaoSnapshot,
                        scope.Context)
                    .NoSync();

                scope.Commit();
            }
        }

        public async Task<ResumoOcupacaoMissao> Restaurar(
            IdentidadeResumoOcupacaoMissao identidade,
            CancellationToken cancellationToken = default)
        {
            // No unit of work or WorkContext is involved here; the query runs directly with the
            // caller's cancellation token.
            ResumoOcupacaoMissaoSnapshot resumoOcupacaoMissao =
                await this.findOneQuery.Execute(identidade, cancellationToken)
                    .NoSync();

            // A missing identity yields null rather than an exception, so callers must test the
            // result.
            if (resumoOcupacaoMissao == null) return null;

            return resumoOcupacaoMissao;
        }

        public async Task Salvar(
            ResumoOcupacaoMissao ocupacaoContrato,
            WorkContext context = null)
        {
            Requires.NotNull(ocupacaoContrato, nameof(ocupacaoContrato));

            // As in Remover, only a snapshot obtained from Restaurar can be updated; a freshly
            // built aggregate fails the check below.
            ResumoOcupacaoMissaoSnapshot resumoOcupacaoMissaoSnapshot = ocupacaoContrato as ResumoOcupacaoMissaoSnapshot;

            Verify.Operation(resumoOcupacaoMissaoSnapshot != null, Strings.SalvarEntidadeNaoAdicionada);

            using(ScopedUnitOfWork scope = new ScopedUnitOfWork(context, this.connectionManager))
            {
                await scope.Begin().NoSync();

                await this.updateCommand.Execute(
                        resumoOcupacaoMissaoSnapshot,
                        scope.Context)
                    .NoSync();

                scope.Commit();
            }
        }

        /// <summary>
        /// This is an explicit implementation, so the read interface's Existe forwards to the base
        /// repository's existence check built from existsFactory.
        /// </summary>
        Task<bool> RepositorioLeituraResumoOcupacaoMissao.Existe(
            IdentidadeResumoOcupacaoMissao identidade,
            CancellationToken cancellationToken) =>
            base.Existe(identidade, cancellationToken);
    }
}
