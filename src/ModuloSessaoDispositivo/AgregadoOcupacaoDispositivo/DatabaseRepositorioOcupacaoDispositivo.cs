/*
 * Stores and loads OcupacaoDispositivo aggregates using one insert command, one find query, one
 * update command and one delete command, all built in the constructor from injected factories;
 * table creation and existence checks are passed to the base class. Each write builds a
 * ScopedUnitOfWork from the optional caller context and the connection manager, begins it, runs
 * its single command with the scope's context, then commits. Removing and saving accept only
 * OcupacaoDispositivoSnapshot instances, the type the find query returns.
 */
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoOcupacaoDispositivo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Model;
using Solribex.Validation;
using System.Threading;
using System.Threading.Tasks;


namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoOcupacaoDispositivo {
	internal sealed class DatabaseRepositorioOcupacaoDispositivo : BancoDadosRepositorio<OcupacaoDispositivo, IdentidadeOcupacaoDispositivo>, RepositorioOcupacaoDispositivo, RepositorioLeituraOcupacaoDispositivo {
		private readonly ConnectionManager connectionManager;
		private readonly RepositoryCommand<OcupacaoDispositivo> insertCommand;
		private readonly RepositoryQuery<IdentidadeOcupacaoDispositivo, OcupacaoDispositivoSnapshot> findOneQuery;
		private readonly RepositoryCommand<OcupacaoDispositivoSnapshot> updateCommand;
		private readonly RepositoryCommand<OcupacaoDispositivoSnapshot> deleteCommand;

		/// <summary>
		/// Each factory is asked for its command or query only once, here, so every later call
		/// reuses the same objects; the create-table and exists factories go to the base
		/// constructor.
		/// </summary>
		public DatabaseRepositorioOcupacaoDispositivo(CreateTableFactory<OcupacaoDispositivo> createTableFactory, ExistsFactory<OcupacaoDispositivo, IdentidadeOcupacaoDispositivo> existsFactory,
					InsertOneEntityFactory<OcupacaoDispositivo> insertOneFactory, FindOneEntityFactory<OcupacaoDispositivoSnapshot, IdentidadeOcupacaoDispositivo> findOneFactory,
					UpdateOneEntityFactory<OcupacaoDispositivoSnapshot> updateOneFactory, DeleteOneEntityFactory<OcupacaoDispositivoSnapshot, IdentidadeOcupacaoDispositivo> deleteOneFactory,
					ConnectionManager connectionManager) : base(createTableFactory, existsFactory) {
			this.connectionManager = connectionManager;
			this.insertCommand = insertOneFactory.Create();
			this.findOneQuery = findOneFactory.Create();
			this.updateCommand = updateOneFactory.Create();
			this.deleteCommand = deleteOneFactory.Create();
		}

		public async Task Adicionar(OcupacaoDispositivo ocupacaoDispositivo, WorkContext? context = default) {
			Requires.NotNull(ocupacaoDispositivo, nameof(ocupacaoDispositivo));
			// If Begin or the insert throws, Commit is skipped, and the using declaration still
			// disposes the scope when the method exits.
			using var scope = new ScopedUnitOfWork(context, this.connectionManager);
			await scope.Begin().NoSync();
			await this.insertCommand.Execute(ocupacaoDispositivo, scope.Context).NoSync();
			scope.Commit();
		}

		public async Task Remover(OcupacaoDispositivo ocupacaoDispositivo, WorkContext? context = default) {
			Requires.NotNull(ocupacaoDispositivo, nameof(ocupacaoDispositivo));
			// The as cast gives null for any aggregate that is not a snapshot, such as one only
			// built and passed to Adicionar; Verify.Operation then rejects the call with the
			// RemoverEntidadeNaoAdicionada message before any scope is opened.
			var ocupacaoDispositivoSnapshot = ocupacaoDispositivo as OcupacaoDispositivoSnapshot;
			Verify.Operation(ocupacaoDispositivoSnapshot is not null, Strings.RemoverEntidadeNaoAdicionada);
			using var scope = new ScopedUnitOfWork(context, this.connectionManager);
			await scope.Begin().NoSync();
			await this.deleteCommand.Execute(ocupacaoDispositivoSnapshot, scope.Context).NoSync();
			scope.Commit();
		}

		public async Task<OcupacaoDispositivo?> Restaurar(IdentidadeOcupacaoDispositivo identidade, CancellationToken cancellationToken = default) {
			var ocupacaoDispositivo = await this.findOneQuery.Execute(identidade, cancellationToken).NoSync();
			// When no row matches, the query's null is passed on; a found snapshot is returned
			// typed as the aggregate.
			if (ocupacaoDispositivo is null) return default;
			return ocupacaoDispositivo;
		}

		public async Task Salvar(OcupacaoDispositivo ocupacaoDispositivo, WorkContext? context = default) {
			Requires.NotNull(ocupacaoDispositivo, nameof(ocupacaoDispositivo));
			var ocupacaoDispositivoSnapshot = ocupacaoDispositivo as OcupacaoDispositivoSnapshot;
			// This is the same snapshot check as in Remover, with its own message; the update
			// command receives the snapshot itself.
			Verify.Operation(ocupacaoDispositivoSnapshot is not null, Strings.SalvarEntidadeNaoAdicionada);
			using var scope = new ScopedUnitOfWork(context, this.connectionManager);
			await scope.Begin().NoSync();
			await this.updateCommand.Execute(ocupacaoDispositivoSnapshot, scope.Context).NoSync();
			scope.Commit();
		}

		/// <summary>
		/// This explicit implementation forwards the read interface's Existe to the base class, so
		/// callers holding RepositorioLeituraOcupacaoDispositivo get the same existence check as
		/// the repository.
		/// </summary>
		Task<bool> RepositorioLeituraOcupacaoDispositivo.Existe(IdentidadeOcupacaoDispositivo identidade, CancellationToken cancellationToken) => base.Existe(identidade, cancellationToken);
	}
}
