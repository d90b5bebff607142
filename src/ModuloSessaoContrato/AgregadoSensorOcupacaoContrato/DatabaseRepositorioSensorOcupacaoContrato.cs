/*
 * Persists sensor occupation contract entities through database commands and a single-row query,
 * each created once in the constructor from injected factories. Adicionar, Salvar and Remover each
 * open a ScopedUnitOfWork over the optional caller context, begin it, run one command and commit.
 * Restaurar runs the find query without a unit of work. Salvar and Remover accept only
 * SensorOcupacaoContratoSnapshot instances, which is the type Restaurar returns, so an entity must
 * be read back before it can be updated or deleted. Table creation and existence checks come from
 * the BancoDadosRepositorio base, which receives their factories.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Model;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato
{
    /// <summary>
    /// Implements both the writable and the read-only repository interface on one class, so the
    /// read interface's Existe is bound explicitly at the end.
    /// </summary>
    internal sealed class DatabaseRepositorioSensorOcupacaoContrato :
        BancoDadosRepositorio<Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato.SensorOcupacaoContrato,
                              IdentidadeSensorOcupacaoContrato>,
        RepositorioSensorOcupacaoContrato,
        RepositorioLeituraSensorOcupacaoContrato
    {
        /// <summary>
        /// Handed to every ScopedUnitOfWork this class opens.
        /// </summary>
        private readonly ConnectionManager connectionManager;
        /// <summary>
        /// Insert takes the plain entity, while find, update and delete work on the snapshot type,
        /// which carries the version read from the database.
        /// </summary>
        private readonly RepositoryCommand<Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato.SensorOcupacaoContrato> insertCommand;
        private readonly RepositoryQuery<IdentidadeSensorOcupacaoContrato, SensorOcupacaoContratoSnapshot> findOneQuery;
        private readonly RepositoryCommand<SensorOcupacaoContratoSnapshot> updateCommand;
        private readonly RepositoryCommand<SensorOcupacaoContratoSnapshot> deleteCommand;

        public DatabaseRepositorioSensorOcupacaoContrato(
            CreateTableFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato.SensorOcupacaoContrato> createTableFactory,
            ExistsFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato.SensorOcupacaoContrato,
                           IdentidadeSensorOcupacaoContrato> existsFactory,
            InsertOneEntityFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato.SensorOcupacaoContrato> insertOneFactory,
            FindOneEntityFactory<SensorOcupacaoContratoSnapshot, IdentidadeSensorOcupacaoContrato> findOneFactory,
            UpdateOneEntityFactory<SensorOcupacaoContratoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<SensorOcupacaoContratoSnapshot, IdentidadeSensorOcupacaoContrato> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            // Commands and query are created here once and reused on every call, so the factories
            // are not consulted again.
            this.insertCommand = insertOneFactory.Create();
            this.findOneQuery = findOneFactory.Create();
            this.updateCommand = updateOneFactory.Create();
            this.deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato.SensorOcupacaoContrato ocupacaoContrato, WorkContext context = null)
        {
            // Any SensorOcupacaoContrato is accepted for insert, including a newly built one with
            // no version; only null is rejected.
            Requires.NotNull(ocupacaoContrato, nameof(ocupacaoContrato));

            // The scope is built from the optional caller context and the connection manager, and
            // the command then runs on scope.Context rather than on the argument itself.
            using (var scope = new ScopedUnitOfWork(context, this.connectionManager))
            {
                await scope
                    .Begin()
                    .NoSync();
                await this.insertCommand
                    .Execute(ocupacaoContrato, scope.Context)
                    .NoSync();
                // Reached only when the command completes without throwing; an exception leaves
                // the using block with Commit skipped before the scope is disposed.
                scope.Commit();
            }
        }

        public async Task Remover(Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato.SensorOcupacaoContrato ocupacaoContrato, WorkContext context = null)
        {
            Requires.NotNull(ocupacaoContrato, nameof(ocupacaoContrato));

            // A plain SensorOcupacaoContrato fails this cast and is refused with
            // RemoverEntidadeNaoAdicionada, so only snapshot instances, such as those returned by
            // Restaurar, can be deleted.
            SensorOcupacaoContratoSnapshot ocupacaoContratoSnapshot = ocupacaoContrato as SensorOcupacaoContratoSnapshot;
            Verify.Operation(ocupacaoContratoSnapshot != null, Strings.RemoverEntidadeNaoAdicionada);

            using (var scope = new ScopedUnitOfWork(context, this.connectionManager))
            {
                await scope
                    .Begin()
                    .NoSync();
                await this.deleteCommand
                    .Execute(ocupacaoContratoSnapshot, scope.Context)
                    .NoSync();
                scope.Commit();
            }
        }

        public async Task<Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato.SensorOcupacaoContrato>
            Restaurar(IdentidadeSensorOcupacaoContrato identidade, CancellationToken cancellationToken = new CancellationToken())
        {
            // The query yields a snapshot, so the returned entity keeps its version and can later
            // be passed to Salvar or Remover.
            SensorOcupacaoContratoSnapshot ocupacaoContrato = await this.findOneQuery
                                                                              .Execute(identidade, cancellationToken)
                                                                              .NoSync();

            return ocupacaoContrato != null
                       ? ocupacaoContrato
                       : null;
        }

        public async Task Salvar(Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato.SensorOcupacaoContrato ocupacaoContrato, WorkContext context = null)
        {
            Requires.NotNull(ocupacaoContrato, nameof(ocupacaoContrato));

            // As in Remover, an entity that is not a snapshot is refused, here with
            // SalvarEntidadeNaoAdicionada; new entities go through Adicionar instead.
            SensorOcupacaoContratoSnapshot ocupacaoContratoSnapshot = ocupacaoContrato as SensorOcupacaoContratoSnapshot;
            Verify.Operation(ocupacaoContratoSnapshot != null, Strings.SalvarEntidadeNaoAdicionada);

            using (var scope = new ScopedUnitOfWork(context, this.connectionManager))
            {
                await scope
                    .Begin()
                    .NoSync();
                await this.updateCommand
                    .Execute(ocupacaoContratoSnapshot, scope.Context)
                    .NoSync();
                scope.Commit();
            }
        }

        /// <summary>
        /// Forwards to the inherited Existe, so callers holding only
        /// RepositorioLeituraSensorOcupacaoContrato get the base class existence check.
        /// </summary>
        Task<bool> RepositorioLeituraSensorOcupacaoContrato.Existe(IdentidadeSensorOcupacaoContrato identidade, CancellationToken cancellationToken)
            => base.Existe(identidade, cancellationToken);
    }
}
