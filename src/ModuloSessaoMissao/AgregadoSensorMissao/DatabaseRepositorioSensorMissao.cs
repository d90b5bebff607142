/*
 * Repository for SensorMissao that writes through a scoped unit of work and reads directly through
 * a prebuilt query. Adicionar and Remover wrap the caller's optional WorkContext and the
 * connection manager in a ScopedUnitOfWork. Each then begins it, runs one command and commits.
 * Restaurar runs the find query with a cancellation token. Existe delegates to the base
 * repository.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSensorMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Validation;
using SensorMissao = Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSensorMissao.SensorMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSensorMissao
{
    internal sealed class DatabaseRepositorioSensorMissao : BancoDadosRepositorio<SensorMissao, IdentidadeSensorMissao>, RepositorioSensorMissao, RepositorioLeituraSensorMissao
    {
        #region Fields

        private readonly ConnectionManager connectionManager;

        private readonly RepositoryCommand<SensorMissao> insertCommand;

        private readonly RepositoryQuery<IdentidadeSensorMissao, SensorMissao> findOneQuery;

        private readonly RepositoryCommand<IdentidadeSensorMissao> deleteCommand;
        #endregion

        /// <summary>
        /// The factories are used only in this constructor. The command and query they create are
        /// stored once and shared by every call afterwards.
        /// </summary>
        public DatabaseRepositorioSensorMissao(CreateTableFactory<SensorMissao> createTableFactory, ExistsFactory<SensorMissao, IdentidadeSensorMissao> existsFactory, InsertOneFactory<SensorMissao> insertOneFactory, FindOneFactory<SensorMissao, IdentidadeSensorMissao> findOneFactory, DeleteOneFactory<SensorMissao, IdentidadeSensorMissao> deleteOneFactory, ConnectionManager connectionManager)
        : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        #region RepositorioSensorMissao

        public async Task Adicionar(SensorMissao eventoSensorMissao, WorkContext context = null)
        {
            // Rejects null up front so no unit of work is opened for it.
            Requires.NotNull(eventoSensorMissao, "eventoSensorMissao");
            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                await scope.Begin().NoSync();
                // The insert gets scope.Context rather than the raw parameter, so it runs on the
                // context the scope resolved from the optional argument.
                await insertCommand.Execute(eventoSensorMissao, scope.Context).NoSync();
                // Commit happens only after the insert finishes without throwing.
                scope.Commit();
            }
        }

        public async Task Remover(SensorMissao eventoSensorMissao, WorkContext context = null)
        {
            Requires.NotNull(eventoSensorMissao, "eventoSensorMissao");
            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                await scope.Begin().NoSync();
                // Deletion is keyed on Identidade alone.
                await deleteCommand.Execute(eventoSensorMissao.Identidade, scope.Context).NoSync();
                scope.Commit();
            }
        }

        #endregion

        #region RepositorioLeituraSensorMissao

        public async Task<SensorMissao> Restaurar(IdentidadeSensorMissao identidade, CancellationToken cancellationToken = default)
        {
            // Null from the query means nothing is stored under that identity, and it is passed
            // through as is.
            var eventoSensorMissao = await findOneQuery.Execute(identidade, cancellationToken).NoSync();
            if (eventoSensorMissao == null) return null;
            return eventoSensorMissao;
        }

        /// <summary>
        /// Satisfies the read interface by delegating to the inherited Existe.
        /// </summary>
        Task<bool> RepositorioLeituraSensorMissao.Existe(IdentidadeSensorMissao identidade, CancellationToken cancellationToken) =>
            base.Existe(identidade, cancellationToken);

        #endregion
    }
}
