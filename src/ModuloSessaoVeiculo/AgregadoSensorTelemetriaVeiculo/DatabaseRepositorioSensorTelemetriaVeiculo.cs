/*
 * Stores, deletes and loads SensorTelemetriaVeiculo records in the database. The constructor hands
 * the create-table and exists factories to the base class and builds the insert, find and delete
 * commands once, keeping them for every later call. Adicionar and Remover each open a
 * ScopedUnitOfWork from the caller's optional context and the connection manager, begin it, run
 * their command on the scope's context and then commit. Restaurar runs the find query on its own
 * with a cancellation token and no unit of work. The read interface's Existe forwards to the base
 * class.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Model;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorTelemetriaVeiculo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoSensorTelemetriaVeiculo
{
    internal sealed class DatabaseRepositorioSensorTelemetriaVeiculo : BancoDadosRepositorio<SensorTelemetriaVeiculo, IdentidadeSensorTelemetriaVeiculo>, RepositorioSensorTelemetriaVeiculo, RepositorioLeituraSensorTelemetriaVeiculo
    {
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<SensorTelemetriaVeiculo> insertCommand;
        private readonly RepositoryQuery<IdentidadeSensorTelemetriaVeiculo, SensorTelemetriaVeiculo> findOneQuery;
        private readonly RepositoryCommand<IdentidadeSensorTelemetriaVeiculo> deleteCommand;

        public DatabaseRepositorioSensorTelemetriaVeiculo(
            CreateTableFactory<SensorTelemetriaVeiculo> createTableFactory,
            ExistsFactory<SensorTelemetriaVeiculo, IdentidadeSensorTelemetriaVeiculo> existsFactory,
            InsertOneFactory<SensorTelemetriaVeiculo> insertOneFactory,
            FindOneFactory<SensorTelemetriaVeiculo, IdentidadeSensorTelemetriaVeiculo> findOneFactory,
            DeleteOneFactory<SensorTelemetriaVeiculo, IdentidadeSensorTelemetriaVeiculo> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(
                createTableFactory,
                existsFactory)
        {
            this.connectionManager = connectionManager;

            // The commands are built here once and kept in readonly fields, so each Adicionar,
            // Restaurar and Remover call reuses the same instance.
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(SensorTelemetriaVeiculo eventoAlarmeVeiculo, WorkContext context = null)
        {
            // The argument is checked before the scope is created, so a null sensor throws without
            // starting any unit of work.
            Requires.NotNull(eventoAlarmeVeiculo, nameof(eventoAlarmeVeiculo));

            // The command runs on scope.Context, not on the context argument, so it uses whatever
            // context the scope settles on for the given value, including null.
            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                await scope
                    .Begin()
                    .NoSync();

                await insertCommand
                    .Execute(eventoAlarmeVeiculo, scope.Context)
                    .NoSync();

                // Commit is reached only if the insert returns normally; if Execute throws, the
                // using block disposes the scope without committing.
                scope.Commit();
            }
        }

        public async Task Remover(SensorTelemetriaVeiculo eventoAlarmeVeiculo, WorkContext context = null)
        {
            Requires.NotNull(eventoAlarmeVeiculo, nameof(eventoAlarmeVeiculo));

            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                await scope
                    .Begin()
                    .NoSync();

                // Only the identity is passed to the delete, so no other field of the sensor is
                // read.
                await deleteCommand
                    .Execute(eventoAlarmeVeiculo.Identidade, scope.Context)
                    .NoSync();

                scope.Commit();
            }
        }

        public async Task<SensorTelemetriaVeiculo> Restaurar(IdentidadeSensorTelemetriaVeiculo identidade, CancellationToken cancellationToken = default)
        {
            var sensorTelemetriaVeiculo = await findOneQuery
                .Execute(identidade, cancellationToken)
                .NoSync();

            // When no row matches, the query's default result goes back unchanged, so callers of
            // Restaurar must handle null.
            if (sensorTelemetriaVeiculo == default)
                return default;

            return sensorTelemetriaVeiculo;
        }

        /// <summary>
        /// This explicit interface member is reachable only through
        /// RepositorioLeituraSensorTelemetriaVeiculo and forwards straight to the base class's
        /// Existe.
        /// </summary>
        Task<bool> RepositorioLeituraSensorTelemetriaVeiculo.Existe(IdentidadeSensorTelemetriaVeiculo identidade, CancellationToken cancellationToken)
            => base.Existe(identidade, cancellationToken);
    }
}
