/*
 * Persists and loads per-sensor occupation summaries of a contract session through commands and a
 * query built once from injected factories. Each write method opens a unit-of-work scope over the
 * caller's optional context. It runs its single command inside that scope and commits only after
 * the command returns. Inserts accept any summary, while deletes and updates demand the snapshot
 * subtype, which carries the version read from the database and is what the find query produces.
 * Table creation and existence checks come from the base class, whose existence check is also
 * exposed through the read-only repository interface.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoResumoSensorOcupacaoContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSensorResumoOcupacaoContrato {
    internal sealed class DatabaseRepositorioResumoSensorOcupacaoContrato : BancoDadosRepositorio<ResumoSensorOcupacaoContrato, IdentidadeResumoSensorOcupacaoContrato>, RepositorioResumoSensorOcupacaoContrato, RepositorioLeituraResumoSensorOcupacaoContrato {
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<ResumoSensorOcupacaoContrato> insertCommand;
        private readonly RepositoryQuery<IdentidadeResumoSensorOcupacaoContrato, ResumoSensorOcupacaoContratoSnapshot> findOneQuery;
        private readonly RepositoryCommand<ResumoSensorOcupacaoContratoSnapshot> updateCommand;
        private readonly RepositoryCommand<ResumoSensorOcupacaoContratoSnapshot> deleteCommand;

        /// <summary>
        /// Each factory's Create is called once here, so the three commands and the query are
        /// reused by every call on this repository instead of being rebuilt per operation.
        /// </summary>
        public DatabaseRepositorioResumoSensorOcupacaoContrato(CreateTableFactory<ResumoSensorOcupacaoContrato> createTableFactory, ExistsFactory<ResumoSensorOcupacaoContrato, IdentidadeResumoSensorOcupacaoContrato> existsFactory, InsertOneEntityFactory<ResumoSensorOcupacaoContrato> insertOneFactory, FindOneEntityFactory<ResumoSensorOcupacaoContratoSnapshot, IdentidadeResumoSensorOcupacaoContrato> findOneFactory, UpdateOneEntityFactory<ResumoSensorOcupacaoContratoSnapshot> updateOneFactory, DeleteOneEntityFactory<ResumoSensorOcupacaoContratoSnapshot, IdentidadeResumoSensorOcupacaoContrato> deleteOneFactory, ConnectionManager connectionManager) : base(createTableFactory, existsFactory) {
            this.connectionManager = connectionManager;
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            updateCommand = updateOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(ResumoSensorOcupacaoContrato ocupacaoContrato, WorkContext context = null) {
            Requires.NotNull(ocupacaoContrato, nameof(ocupacaoContrato));
            // The context may be null, as the default shows, and the scope is built from it either
            // way. If Execute throws, Commit is skipped and the using declaration still disposes
            // the scope.
            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            await insertCommand.Execute(ocupacaoContrato, scope.Context).NoSync();
            scope.Commit();
        }

        public async Task Remover(ResumoSensorOcupacaoContrato ocupacaoContrato, WorkContext context = null) {
            Requires.NotNull(ocupacaoContrato, nameof(ocupacaoContrato));
            // Only snapshots, such as those returned by Restaurar, can be deleted. A summary built
            // in memory and never loaded fails the Verify check before any scope is opened.
            var entidade = ocupacaoContrato as ResumoSensorOcupacaoContratoSnapshot;
            Verify.Operation(entidade != null, Strings.RemoverEntidadeNaoAdicionada);

            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            await deleteCommand.Execute(entidade, scope.Context).NoSync();
            scope.Commit();
        }

        /// <summary>
        /// Returns the snapshot found for the identity, or null when the query finds none. Reads
        /// pass only a cancellation token and open no unit of work.
        /// </summary>
        public async Task<ResumoSensorOcupacaoContrato> Restaurar(IdentidadeResumoSensorOcupacaoContrato identidade, CancellationToken cancellationToken = default) {
            var ocupacaoContrato = await findOneQuery.Execute(identidade, cancellationToken).NoSync();

            if (ocupacaoContrato == null)
                return null;

            return ocupacaoContrato;
        }

        public async Task Salvar(ResumoSensorOcupacaoContrato ocupacaoContrato, WorkContext context = null) {
            Requires.NotNull(ocupacaoContrato, nameof(ocupacaoContrato));
            // As in Remover, the check rejects non-snapshot summaries, so the update command only
            // ever receives instances that carry a loaded version.
            var entidade = ocupacaoContrato as ResumoSensorOcupacaoContratoSnapshot;
            Verify.Operation(entidade != null, Strings.SalvarEntidadeNaoAdicionada);

            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            await updateCommand.Execute(entidade, scope.Context).NoSync();
            scope.Commit();
        }

        /// <summary>
        /// This explicit interface member lets read-only consumers reach the base class existence
        /// check. It adds no logic of its own.
        /// </summary>
        Task<bool> RepositorioLeituraResumoSensorOcupacaoContrato.Existe(IdentidadeResumoSensorOcupacaoContrato identidade, CancellationToken cancellationToken) {
            return base.Existe(identidade, cancellationToken);
        }
    }
}
