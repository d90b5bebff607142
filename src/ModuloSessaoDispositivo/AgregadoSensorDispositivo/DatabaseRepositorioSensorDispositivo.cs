/*
 * Stores, deletes and loads SensorDispositivo records by their composite identity, and answers
 * whether one exists. The constructor builds one insert command, one find query and one delete
 * command from the injected factories and keeps them for the life of the instance. Table creation
 * and existence checks are left to the base class. Each write runs inside a ScopedUnitOfWork built
 * from the caller's optional WorkContext and the shared connection manager: the scope is begun,
 * then the command runs, then the scope is committed.
 */
namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoSensorDispositivo
{
    using System.Threading.Tasks;
    using Solribex.Dominio.Infraestrutura.BancoDados;
    using Solribex.Domain.Model;
    using Solribex.Infrastructure.Database.DataAccess;
    using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
    using Solribex.Infrastructure.Database.RepositoryServicing;
    using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
    using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoSensorDispositivo;
    using Solribex.Validation;

    /// <summary>
    /// Implements both the write contract and the read contract, so one instance can serve callers
    /// of either interface.
    /// </summary>
    internal sealed class DatabaseRepositorioSensorDispositivo :
        BancoDadosRepositorio<SensorDispositivo, Estrutura.Modelo.ModuloSessaoDispositivo.IdentidadeSensorDispositivo>,
        RepositorioSensorDispositivo,
        RepositorioLeituraSensorDispositivo
    {
        /// <summary>
        /// Handed to every ScopedUnitOfWork this class creates, together with whatever context the
        /// caller supplied.
        /// </summary>
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<SensorDispositivo> insertCommand;
        private readonly RepositoryQuery<Estrutura.Modelo.ModuloSessaoDispositivo.IdentidadeSensorDispositivo, SensorDispositivo> findOneQuery;
        private readonly RepositoryCommand<Estrutura.Modelo.ModuloSessaoDispositivo.IdentidadeSensorDispositivo> deleteCommand;

        public DatabaseRepositorioSensorDispositivo(
            CreateTableFactory<SensorDispositivo> createTableFactory,
            ExistsFactory<SensorDispositivo, Estrutura.Modelo.ModuloSessaoDispositivo.IdentidadeSensorDispositivo> existsFactory,
            InsertOneFactory<SensorDispositivo> insertOneFactory,
            FindOneFactory<SensorDispositivo, Estrutura.Modelo.ModuloSessaoDispositivo.IdentidadeSensorDispositivo> findOneFactory,
            DeleteOneFactory<SensorDispositivo, Estrutura.Modelo.ModuloSessaoDispositivo.IdentidadeSensorDispositivo> deleteOneFactory,
            ConnectionManager connectionManager) : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            // The commands and the query are created once here and reused by every call, instead
            // of being built for each operation.
            this.insertCommand = insertOneFactory.Create();
            this.findOneQuery = findOneFactory.Create();
            this.deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(
            SensorDispositivo eventoSensorDispositivo,
            WorkContext context = null)
        {
            // A null sensor is rejected before any unit of work is opened.
            Requires.NotNull(eventoSensorDispositivo, nameof(eventoSensorDispositivo));

            // The caller's context, null by default, is passed to the scope unchanged. The using
            // declaration disposes the scope when the method exits, whether or not Commit was
            // reached.
            using var scope = new ScopedUnitOfWork(context, this.connectionManager);

            await scope.Begin().NoSync();

            await this.insertCommand.Execute(eventoSensorDispositivo, scope.Context).NoSync();

            // Commit is reached only if the insert finished without throwing. An exception skips
            // it and goes straight to disposal of the scope.
            scope.Commit();
        }

        public async Task Remover(
            SensorDispositivo eventoSensorDispositivo,
            WorkContext context = null)
        {
            Requires.NotNull(eventoSensorDispositivo, nameof(eventoSensorDispositivo));

            using var scope = new ScopedUnitOfWork(context, this.connectionManager);

            await scope.Begin().NoSync();

            // Only the identity is sent to the delete command, so the position and value of the
            // sensor passed in play no part.
            await this.deleteCommand.Execute(eventoSensorDispositivo.Identidade, scope.Context).NoSync();

            scope.Commit();
        }

        public async Task<SensorDispositivo> Restaurar(
            Estrutura.Modelo.ModuloSessaoDispositivo.IdentidadeSensorDispositivo identidade,
            System.Threading.CancellationToken cancellationToken = default)
        {
            // Looks up the row by the full composite identity. A null result means no row matched,
            // and that null is what the caller receives.
            var eventoSensorDispositivo = await this.findOneQuery.Execute(identidade, cancellationToken).NoSync();

            if (eventoSensorDispositivo == null)
                return null;

            return eventoSensorDispositivo;
        }

        /// <summary>
        /// Explicit implementation of the read contract that forwards to the base class's existence
        /// check with the same identity and token.
        /// </summary>
        Task<bool> RepositorioLeituraSensorDispositivo.Existe(
            Estrutura.Modelo.ModuloSessaoDispositivo.IdentidadeSensorDispositivo identidade,
            System.Threading.CancellationToken cancellationToken) =>
            base.Existe(identidade, cancellationToken);
    }
}
