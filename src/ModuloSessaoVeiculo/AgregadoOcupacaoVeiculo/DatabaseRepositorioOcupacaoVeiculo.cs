/*
 * Persists vehicle occupancy aggregates to a database through command and query objects that the
 * injected factories build once, at construction. Each write (add, remove, save) wraps the
 * caller's optional WorkContext in a ScopedUnitOfWork, begins it, runs one command and then
 * commits. Reads go straight to the find query. Remove and save accept only
 * OcupacaoVeiculoSnapshot instances, which is the type the find query yields. Table creation and
 * existence checks are passed to the base class through its constructor.
 */
namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoOcupacaoVeiculo
{
    using Infrastructure.Database.DataAccess;
    using Infrastructure.Database.RepositoryServicing;
    using Infrastructure.Database.RepositoryServicing.Factories;
    using Solribex.Dominio.Infraestrutura.BancoDados;
    using Domain.Infrastructure.Database.RepositoryServicing;
    using Domain.Infrastructure.Database.RepositoryServicing.Factories;
    using Domain.Model;
    using Estrutura.Modelo.ModuloSessaoVeiculo;
    using Campo.Modelo.ModuloSessaoVeiculo.AgregadoOcupacaoVeiculo;
    using System.Threading;
    using System.Threading.Tasks;
    using Strings = Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.Strings;
    using static Infrastructure.Database.RepositoryServicing.RepositoryQueryExtensions;

    internal sealed class DatabaseRepositorioOcupacaoVeiculo
    :
        BancoDadosRepositorio<OcupacaoVeiculo, IdentidadeOcupacaoVeiculo>,
        RepositorioOcupacaoVeiculo,
        RepositorioLeituraOcupacaoVeiculo
    {
        private readonly ConnectionManager connectionManager;
        /// <summary>
        /// Each command and query is created once by its factory and reused by every later call on
        /// this instance.
        /// </summary>
        private readonly RepositoryCommand<OcupacaoVeiculo> insertCommand;
        private readonly RepositoryQuery<IdentidadeOcupacaoVeiculo, OcupacaoVeiculoSnapshot> findOneQuery;
        private readonly RepositoryCommand<OcupacaoVeiculoSnapshot> updateCommand;
        private readonly RepositoryCommand<OcupacaoVeiculoSnapshot> deleteCommand;

        public DatabaseRepositorioOcupacaoVeiculo(
            CreateTableFactory<OcupacaoVeiculo> createTableFactory,
            ExistsFactory<OcupacaoVeiculo, IdentidadeOcupacaoVeiculo> existsFactory,
            InsertOneEntityFactory<OcupacaoVeiculo> insertOneFactory, 
            FindOneEntityFactory<OcupacaoVeiculoSnapshot, IdentidadeOcupacaoVeiculo> findOneFactory, 
            UpdateOneEntityFactory<OcupacaoVeiculoSnapshot> updateOneFactory,
            DeleteOneEntityFactory<OcupacaoVeiculoSnapshot, IdentidadeOcupacaoVeiculo> deleteOneFactory,
            ConnectionManager connectionManager)
        :
            base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            this.insertCommand = insertOneFactory.Create();
            this.findOneQuery = findOneFactory.Create();
            this.updateCommand = updateOneFactory.Create();
            this.deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(OcupacaoVeiculo ocupacaoVeiculo, WorkContext context = null)
        {
            Validation.Requires.NotNull(ocupacaoVeiculo, nameof(ocupacaoVeiculo));
            // The scope is built from the caller's context, which defaults to null, and is
            // disposed when the method exits, whether or not the command succeeded.
            using var scope = new ScopedUnitOfWork(context, this.connectionManager);
            await scope.Begin().NoSync();
            await this.insertCommand.Execute(ocupacaoVeiculo, scope.Context).NoSync();
            // Commit runs only after the awaited insert returns, so an exception from the command
            // reaches disposal with the scope uncommitted.
            scope.Commit();
        }

        public async Task Remover(OcupacaoVeiculo ocupacaoVeiculo, WorkContext context = null)
        {
            Validation.Requires.NotNull(ocupacaoVeiculo, nameof(ocupacaoVeiculo));
            // The as-cast gives null for any instance that is not a snapshot, and the check on the
            // next line then fails with the "remove entity not added" message before any scope is
            // opened.
            var ocupacaoVeiculoSnapshot = ocupacaoVeiculo as OcupacaoVeiculoSnapshot;
            Validation.Verify.Operation(ocupacaoVeiculoSnapshot != null, Strings.RemoverEntidadeNaoAdicionada);
            using var scope = new ScopedUnitOfWork(context, this.connectionManager);
            await scope.Begin().NoSync();
            // The delete command takes the snapshot itself, so the identity and any stored state
            // it carries are what drive the delete.
            await this.deleteCommand.Execute(ocupacaoVeiculoSnapshot, scope.Context).NoSync();
            scope.Commit();
        }

        public async Task<OcupacaoVeiculo> Restaurar(
            IdentidadeOcupacaoVeiculo identidade, CancellationToken cancellationToken = default)
        {
            // The identity is passed through without a null check, and no unit of work is opened
            // for this read.
            var ocupacaoVeiculo = await this.findOneQuery.Execute(identidade, cancellationToken).NoSync();
            // A missing record surfaces as a null result rather than an exception, so callers must
            // test for null.
            if (ocupacaoVeiculo == null)
                return null;
            return ocupacaoVeiculo;
        }

        public async Task Salvar(OcupacaoVeiculo ocupacaoVeiculo, WorkContext context = null)
        {
            Validation.Requires.NotNull(ocupacaoVeiculo, nameof(ocupacaoVeiculo));
            // Same snapshot requirement as Remover: an occupancy that is not a snapshot is
            // rejected with the "save entity not added" message.
            var ocupacaoVeiculoSnapshot = ocupacaoVeiculo as OcupacaoVeiculoSnapshot;
            Validation.Verify.Operation(ocupacaoVeiculoSnapshot != null, Strings.SalvarEntidadeNaoAdicionada);
            using var scope = new ScopedUnitOfWork(context, this.connectionManager);
            await scope.Begin().NoSync();
            await this.updateCommand.Execute(ocupacaoVeiculoSnapshot, scope.Context).NoSync();
            scope.Commit();
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the base class check, so Existe is
        /// reachable through this type only via RepositorioLeituraOcupacaoVeiculo.
        /// </summary>
        Task<bool> RepositorioLeituraOcupacaoVeiculo.Existe(
            IdentidadeOcupacaoVeiculo identidade, CancellationToken cancellationToken) =>
                base.Existe(identidade, cancellationToken);
    }
}
