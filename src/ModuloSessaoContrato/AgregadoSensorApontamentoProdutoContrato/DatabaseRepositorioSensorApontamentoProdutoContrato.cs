/*
 * Stores, loads, deletes and checks for SensorApontamentoProdutoContrato aggregates in a database.
 * The constructor builds the insert, find-one and delete statements once from their factories and
 * keeps them for every later call. Adicionar and Remover each run their statement inside a
 * ScopedUnitOfWork built from the optional caller context and the connection manager. Restaurar
 * and the existence check take only a cancellation token and open no unit of work here. Table
 * creation and the existence check itself come from the base class.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorApontamentoProdutoContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Model;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSensorApontamentoProdutoContrato
{
    /// <summary>
    /// One instance serves both the write interface and the read interface, so both use the same
    /// statements and connection manager.
    /// </summary>
    sealed class DatabaseRepositorioSensorApontamentoProdutoContrato : BancoDadosRepositorio<SensorApontamentoProdutoContrato, IdentidadeSensorApontamentoProdutoContrato>, RepositorioSensorApontamentoProdutoContrato, RepositorioLeituraSensorApontamentoProdutoContrato
    {
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<SensorApontamentoProdutoContrato> insertCommand;
        private readonly RepositoryQuery<IdentidadeSensorApontamentoProdutoContrato, SensorApontamentoProdutoContrato> findOneQuery;
        private readonly RepositoryCommand<IdentidadeSensorApontamentoProdutoContrato> deleteCommand;

        /// <summary>
        /// The create-table and exists factories go to the base class; the other three factories
        /// are each used once, here, and only their products are kept.
        /// </summary>
        public DatabaseRepositorioSensorApontamentoProdutoContrato(CreateTableFactory<SensorApontamentoProdutoContrato> createTableFactory, ExistsFactory<SensorApontamentoProdutoContrato, IdentidadeSensorApontamentoProdutoContrato> existsFactory, InsertOneFactory<SensorApontamentoProdutoContrato> insertOneFactory, FindOneFactory<SensorApontamentoProdutoContrato, IdentidadeSensorApontamentoProdutoContrato> findOneFactory, DeleteOneFactory<SensorApontamentoProdutoContrato, IdentidadeSensorApontamentoProdutoContrato> deleteOneFactory, ConnectionManager connectionManager) : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(SensorApontamentoProdutoContrato apontamentoProduto, WorkContext context = null)
        {
            // A null aggregate is rejected before any scope is created, so bad input never touches
            // a connection.
            Requires.NotNull(apontamentoProduto, nameof(apontamentoProduto));

            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                // Begin is awaited before the insert so the command runs on scope.Context; if the
                // insert throws, Commit is skipped and the scope is only disposed.
                await scope.Begin().NoSync();
                await insertCommand.Execute(apontamentoProduto, scope.Context).NoSync();
                scope.Commit();
            }
        }

        public async Task Remover(SensorApontamentoProdutoContrato apontamentoProduto, WorkContext context = null)
        {
            Requires.NotNull(apontamentoProduto, nameof(apontamentoProduto));

            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                await scope.Begin().NoSync();
                // Deletion needs only the identity; no other field of the aggregate is sent.
                await deleteCommand.Execute(apontamentoProduto.Identidade, scope.Context).NoSync();
                scope.Commit();
            }
        }

        public async Task<SensorApontamentoProdutoContrato> Restaurar(IdentidadeSensorApontamentoProdutoContrato identidade, CancellationToken cancellationToken = default)
        {
            var apontamentoProduto = await findOneQuery.Execute(identidade, cancellationToken).NoSync();
            // Both branches return the same value, so a lookup that finds nothing reaches the
            // caller as null.
            return apontamentoProduto == null ? null : apontamentoProduto;
        }
        /// <summary>
        /// The read interface's Existe is implemented explicitly and forwards to the base check, so
        /// it is reached only through that interface.
        /// </summary>
        Task<Boolean> RepositorioLeituraSensorApontamentoProdutoContrato.Existe(IdentidadeSensorApontamentoProdutoContrato identidade, CancellationToken cancellationToken) => base.Existe(identidade, cancellationToken);
    }
}
