/*
 * Persists and loads SensorVeiculo entities keyed by IdentidadeSensorVeiculo, building on
 * BancoDadosRepositorio, whose constructor receives the table-creation and existence factories.
 * The constructor turns the insert, find-one and delete factories into one command or query each,
 * held for the life of the repository. Adicionar and Remover each wrap a single command in a
 * ScopedUnitOfWork built from the caller's optional WorkContext and the shared ConnectionManager,
 * calling Begin, then the command, then Commit in that order. Restaurar reads through the find-one
 * query with only an identity and a cancellation token, and Existe forwards to the base class.
 */
using System.Threading.Tasks;

using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;
using Solribex.Domain.Model;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoSensorVeiculo
{
    internal sealed class DatabaseRepositorioSensorVeiculo
        : BancoDadosRepositorio<
            Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo.SensorVeiculo,
            Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo.IdentidadeSensorVeiculo>,
            Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo
                .RepositorioSensorVeiculo,
            Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo
                .RepositorioLeituraSensorVeiculo
    {
        /// <summary>
        /// Shared by every ScopedUnitOfWork this repository opens in Adicionar and Remover.
        /// </summary>
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo.SensorVeiculo> insertCommand;
        private readonly RepositoryQuery<Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo.IdentidadeSensorVeiculo, Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo.SensorVeiculo> findOneQuery;
        private readonly RepositoryCommand<Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo.IdentidadeSensorVeiculo> deleteCommand;

        public DatabaseRepositorioSensorVeiculo(
            CreateTableFactory<Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo.SensorVeiculo>
                createTableFactory,
            ExistsFactory<Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo.SensorVeiculo, Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo.IdentidadeSensorVeiculo>
                existsFactory,
            InsertOneFactory<Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo.SensorVeiculo>
                insertOneFactory,
            FindOneFactory<Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo.SensorVeiculo, Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo.IdentidadeSensorVeiculo>
                findOneFactory,
            DeleteOneFactory<Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo.SensorVeiculo, Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo.IdentidadeSensorVeiculo>
                deleteOneFactory,
            ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            // Each factory's Create is called once here, so the same command and query instances
            // serve every later call, and the factories themselves are not kept.
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(
            Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo.SensorVeiculo
                eventoSensorVeiculo,
            WorkContext context = null
        )
        {
            // The null check runs before any scope is created, so invalid input fails without
            // touching the connection manager.
            Requires.NotNull(eventoSensorVeiculo, nameof(eventoSensorVeiculo));

            // context may be null, which is the default, and both it and connectionManager go to
            // the scope; the using declaration disposes the scope when the method exits, including
            // when Begin or the insert throws.
            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            await insertCommand.Execute(eventoSensorVeiculo, scope.Context).NoSync();
            // Commit is reached only after the insert completes; if Execute throws, the method
            // leaves without committing.
            scope.Commit();
        }

        public async Task Remover(
            Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo.SensorVeiculo
                eventoSensorVeiculo,
            WorkContext context = null
        )
        {
            Requires.NotNull(eventoSensorVeiculo, nameof(eventoSensorVeiculo));

            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            // Only the Identidade is passed, so the delete is keyed by the identity alone and the
            // entity's position and value play no part.
            await deleteCommand.Execute(eventoSensorVeiculo.Identidade, scope.Context).NoSync();
            scope.Commit();
        }

        public async Task<Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo.SensorVeiculo> Restaurar(
            Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo.IdentidadeSensorVeiculo identidade,
            System.Threading.CancellationToken cancellationToken = default
        )
        {
            // Unlike the writes, this read takes no WorkContext; the query gets just the identity
            // and the token.
            var eventoSensorVeiculo = await findOneQuery.Execute(identidade, cancellationToken).NoSync();

            // When no row matches the identity the method returns null, so callers must check for
            // null rather than expect an exception.
            if (eventoSensorVeiculo == null)
                return null;

            return eventoSensorVeiculo;
        }

        /// <summary>
        /// Explicit implementation of the read interface's Existe that forwards to the base class,
        /// so callers holding a RepositorioLeituraSensorVeiculo reach the base check.
        /// </summary>
        Task<bool>
            Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo.
                RepositorioLeituraSensorVeiculo.Existe(
                    Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo.IdentidadeSensorVeiculo identidade,
                    System.Threading.CancellationToken cancellationToken
                )
            => base.Existe(identidade, cancellationToken);
    }
}
