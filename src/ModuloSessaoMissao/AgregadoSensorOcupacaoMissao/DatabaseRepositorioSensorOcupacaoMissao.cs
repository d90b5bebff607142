/*
 * Persists mission occupation sensor entities through prebuilt database commands, with each write
 * wrapped in its own scoped unit of work. Restaurar returns entities as snapshots that carry a
 * stored version. Salvar and Remover accept only such snapshots, so an entity passed to Adicionar
 * must be reloaded before it can be updated or deleted. Table creation and existence checks go to
 * the base repository.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSensorOcupacaoMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSensorOcupacaoMissao
{
    internal sealed class DatabaseRepositorioSensorOcupacaoMissao :
        BancoDadosRepositorio<SensorOcupacaoMissao, IdentidadeSensorOcupacaoMissao>,
        RepositorioSensorOcupacaoMissao,
        RepositorioLeituraSensorOcupacaoMissao
    {
        /// <summary>
        /// Passed, together with the caller's context, to every ScopedUnitOfWork these methods
        /// open.
        /// </summary>
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<SensorOcupacaoMissao> insertCommand;
        private readonly RepositoryQuery<IdentidadeSensorOcupacaoMissao, SensorOcupacaoMissaoSnapshot> findOneQuery;
        private readonly RepositoryCommand<SensorOcupacaoMissaoSnapshot> updateCommand;
        private readonly RepositoryCommand<SensorOcupacaoMissaoSnapshot> deleteCommand;

        public DatabaseRepositorioSensorOcupacaoMissao(
            CreateTableFactory<SensorOcupacaoMissao> createTableFactory,
            ExistsFactory<SensorOcupacaoMissao, IdentidadeSensorOcupacaoMissao> existsFactory,
            InsertOneEntityFactory<SensorOcupacaoMissao> insertOneFactory,
            FindOneEntityFactory<SensorOcupacaoMissaoSnapshot, IdentidadeSensorOcupacaoMissao> findOneFactory,
            UpdateOneEntityFactory<SensorOcupacaoMissaoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<SensorOcupacaoMissaoSnapshot, IdentidadeSensorOcupacaoMissao> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            // Each factory is called once here, and every later call reuses the resulting commands
            // and query instead of rebuilding them.
            this.insertCommand = insertOneFactory.Create();
            this.findOneQuery = findOneFactory.Create();
            this.updateCommand = updateOneFactory.Create();
            this.deleteCommand = deleteOneFactory.Create();

        }

        public async Task Adicionar(
            SensorOcupacaoMissao ocupacaoMissao,
            WorkContext context = null)
        {
            // The context defaults to null. The scope is built from it and the connection manager,
            // begun, used for the insert and then committed. If the insert throws, Commit is never
            // reached before the using declaration disposes the scope.
            Requires.NotNull(ocupacaoMissao, nameof(ocupacaoMissao));

            using ScopedUnitOfWork scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();

            await insertCommand.Execute(ocupacaoMissao, scope.Context).NoSync();

            scope.Commit();
        }

        public async Task Remover(
            SensorOcupacaoMissao ocupacaoMissao,
            WorkContext context = null)
        {
            Requires.NotNull(ocupacaoMissao, nameof(ocupacaoMissao));
            // The cast succeeds only for entities read back as snapshots. Any other
            // SensorOcupacaoMissao yields null, and the check below throws before a scope is
            // opened.
            SensorOcupacaoMissaoSnapshot ocupacaoMissaoSnapshot = ocupacaoMissao as SensorOcupacaoMissaoSnapshot;

            Verify.Operation(
                ocupacaoMissaoSnapshot != null,
                Strings.RemoverEntidadeNaoAdicionada);

            using ScopedUnitOfWork scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();

            // The delete is typed on the snapshot rather than the plain entity, so only loaded
            // entities, which carry Version, can reach it.
            await deleteCommand.Execute(ocupacaoMissaoSnapshot, scope.Context).NoSync();

            scope.Commit();
        }

        public async Task<SensorOcupacaoMissao> Restaurar(
            IdentidadeSensorOcupacaoMissao identidade,
            CancellationToken cancellationToken = default)
        {
            // Looks up by the full composite identity. The snapshot result is returned as the
            // domain type, and null means no row matched.
            SensorOcupacaoMissaoSnapshot ocupacaoMissao = await findOneQuery.Execute(
                identidade,
                cancellationToken).NoSync();

            if (ocupacaoMissao == null)
                return null;

            return ocupacaoMissao;
        }

        public async Task Salvar(
            SensorOcupacaoMissao ocupacaoMissao,
            WorkContext context = null)
        {
            Requires.NotNull(ocupacaoMissao, nameof(ocupacaoMissao));
            // As in Remover, only loaded snapshots pass. An entity built in memory fails here even
            // after Adicionar has stored it.
            SensorOcupacaoMissaoSnapshot ocupacaoMissaoSnapshot = ocupacaoMissao as SensorOcupacaoMissaoSnapshot;

            Verify.Operation(
                ocupacaoMissaoSnapshot != null,
                Strings.SalvarEntidadeNaoAdicionada);

            using ScopedUnitOfWork scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();

            await updateCommand.Execute(ocupacaoMissaoSnapshot, scope.Context).NoSync();

            scope.Commit();
        }

        /// <summary>
        /// Explicit implementation that exposes the base repository's existence check, reachable
        /// only through a RepositorioLeituraSensorOcupacaoMissao reference.
        /// </summary>
        Task<bool> RepositorioLeituraSensorOcupacaoMissao.Existe(IdentidadeSensorOcupacaoMissao identidade, CancellationToken cancellationToken)
            => base.Existe(identidade, cancellationToken);
    }
}
