/*
 * Persists vehicle occupation sensor records to a database and reads them back. The constructor
 * builds one insert, find, update and delete command from injected factories, and the public
 * methods reuse them. Each write checks its argument and opens a ScopedUnitOfWork from the
 * optional WorkContext and the shared ConnectionManager. It then runs its command and commits.
 * Update and delete accept only the snapshot subtype, which comes from the read path and carries a
 * version.
 */
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Model;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;
using Solribex.Validation;
using System.Threading;
using System.Threading.Tasks;

#nullable disable

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoSensorOcupacaoVeiculo {

    /// <summary>
    /// Serves as both the write repository and the read repository; table creation and existence
    /// checks come from the base class through the two factories it is given.
    /// </summary>
    internal sealed class DatabaseRepositorioSensorOcupacaoVeiculo : BancoDadosRepositorio<SensorOcupacaoVeiculo, 
        IdentidadeSensorOcupacaoVeiculo>, RepositorioSensorOcupacaoVeiculo, RepositorioLeituraSensorOcupacaoVeiculo {

        /// <summary>
        /// Shared by every write so each ScopedUnitOfWork can obtain its connection when no outer
        /// context is supplied.
        /// </summary>
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<SensorOcupacaoVeiculo> insertCommand;
        /// <summary>
        /// Yields the snapshot subtype, so any entity returned by Restaurar can later be passed to
        /// Salvar or Remover.
        /// </summary>
        private readonly RepositoryQuery<IdentidadeSensorOcupacaoVeiculo, SensorOcupacaoVeiculoSnapshot> findOneQuery;
        private readonly RepositoryCommand<SensorOcupacaoVeiculoSnapshot> updateCommand;
        private readonly RepositoryCommand<SensorOcupacaoVeiculoSnapshot> deleteCommand;

        public DatabaseRepositorioSensorOcupacaoVeiculo(CreateTableFactory<SensorOcupacaoVeiculo> createTableFactory, 
            ExistsFactory<SensorOcupacaoVeiculo, IdentidadeSensorOcupacaoVeiculo> existsFactory, InsertOneEntityFactory<SensorOcupacaoVeiculo> insertOneFactory, 
            FindOneEntityFactory<SensorOcupacaoVeiculoSnapshot, IdentidadeSensorOcupacaoVeiculo> findOneFactory, 
            UpdateOneEntityFactory<SensorOcupacaoVeiculoSnapshot> updateOneFactory, 
            DeleteOneEntityFactory<SensorOcupacaoVeiculoSnapshot, IdentidadeSensorOcupacaoVeiculo> deleteOneFactory, ConnectionManager connectionManager): base(createTableFactory, existsFactory) {

            this.connectionManager = connectionManager;
            // Each command is created once here and reused by every call, rather than rebuilt for
            // each operation.
            this.insertCommand = insertOneFactory.Create();
            this.findOneQuery = findOneFactory.Create();
            this.updateCommand = updateOneFactory.Create();
            this.deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(SensorOcupacaoVeiculo ocupacaoVeiculo, WorkContext context = null) {

            Requires.NotNull(ocupacaoVeiculo, nameof(ocupacaoVeiculo));
            // Commit runs only after the insert completes; if Execute throws, Commit is skipped
            // and the using declaration still disposes the scope.
            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            await insertCommand.Execute(ocupacaoVeiculo, scope.Context).NoSync();
            scope.Commit();
        }

        public async Task Remover(SensorOcupacaoVeiculo ocupacaoVeiculo, WorkContext context = null) {

            Requires.NotNull(ocupacaoVeiculo, nameof(ocupacaoVeiculo));

            // An entity built directly in domain code is not a snapshot, so the cast yields null
            // and Verify.Operation rejects it before any database work starts.
            var ocupacaoVeiculoSnapshot = ocupacaoVeiculo as SensorOcupacaoVeiculoSnapshot;
            Verify.Operation(ocupacaoVeiculoSnapshot != null, Strings.RemoverEntidadeNaoAdicionada);

            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            await deleteCommand.Execute(ocupacaoVeiculoSnapshot, scope.Context).NoSync();
            scope.Commit();
        }

        public async Task<SensorOcupacaoVeiculo> Restaurar(IdentidadeSensorOcupacaoVeiculo identidade,
            CancellationToken cancellationToken = default) {

            // No argument check is made on identidade; the result is whatever the query returns,
            // including null when no record matches.
            SensorOcupacaoVeiculo ocupacaoVeiculo = await findOneQuery.Execute(identidade, cancellationToken).NoSync();
            if (ocupacaoVeiculo == null)
                return null;

            return ocupacaoVeiculo;
        }

        public async Task Salvar(SensorOcupacaoVeiculo ocupacaoVeiculo, WorkContext context = null) {

            Requires.NotNull(ocupacaoVeiculo, nameof(ocupacaoVeiculo));

            // Same precondition as Remover: only entities obtained from this repository, which are
            // snapshots with a version, can be updated.
            var ocupacaoVeiculoSnapshot = ocupacaoVeiculo as SensorOcupacaoVeiculoSnapshot;
            Verify.Operation(ocupacaoVeiculoSnapshot != null, Strings.SalvarEntidadeNaoAdicionada);

            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            await updateCommand.Execute(ocupacaoVeiculoSnapshot, scope.Context).NoSync();
            scope.Commit();
        }

        /// <summary>
        /// Explicit implementation of the read interface's Existe that forwards to the base class
        /// check built from the exists factory.
        /// </summary>
        Task<bool> RepositorioLeituraSensorOcupacaoVeiculo.Existe(IdentidadeSensorOcupacaoVeiculo identidade, CancellationToken cancellationToken) {
            return base.Existe(identidade, cancellationToken);
        }
    }
}
