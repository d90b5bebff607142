/*
 * Persists vehicle alarms through database commands built once at construction. Table creation and
 * existence checks come from the base repository. Adicionar and Remover each run a single command
 * inside a scoped unit of work that either joins a caller's WorkContext or opens its own.
 * Restaurar runs its query directly with a cancellation token instead.
 */
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Model;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Validation;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoAlarmeVeiculo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoAlarmeVeiculo
{
    internal sealed class DatabaseRepositorioAlarmeVeiculo
        : BancoDadosRepositorio<Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoAlarmeVeiculo.AlarmeVeiculo, IdentidadeAlarmeVeiculo>
    , RepositorioAlarmeVeiculo, RepositorioLeituraAlarmeVeiculo
    {
        private readonly ConnectionManager connectionManager;

        private readonly RepositoryCommand<Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoAlarmeVeiculo.AlarmeVeiculo> insertCommand;

        private readonly RepositoryQuery<IdentidadeAlarmeVeiculo, Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoAlarmeVeiculo.AlarmeVeiculo> findOneQuery;

        private readonly RepositoryCommand<IdentidadeAlarmeVeiculo> deleteCommand;

        /// <summary>
        /// The create-table and exists factories go to the base class. The insert, find and delete
        /// factories are each turned into one reusable command or query that is held for the
        /// repository's lifetime.
        /// </summary>
        public DatabaseRepositorioAlarmeVeiculo(CreateTableFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoAlarmeVeiculo.AlarmeVeiculo> createTableFactory,
            ExistsFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoAlarmeVeiculo.AlarmeVeiculo, IdentidadeAlarmeVeiculo> existsFactory,
            InsertOneFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoAlarmeVeiculo.AlarmeVeiculo> insertOneFactory,
            FindOneFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoAlarmeVeiculo.AlarmeVeiculo, IdentidadeAlarmeVeiculo> findOneFactory,
            DeleteOneFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoAlarmeVeiculo.AlarmeVeiculo, IdentidadeAlarmeVeiculo> deleteOneFactory,
            ConnectionManager connectionManager)
        :base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(AlarmeVeiculo eventoAlarmeVeiculo, WorkContext? context = null)
        {
            Requires.NotNull(eventoAlarmeVeiculo, nameof(eventoAlarmeVeiculo));

            // The scope works with the optional caller context. Disposal at the end of the method
            // releases it, and if Execute throws, Commit is skipped.
            using var scope = new ScopedUnitOfWork(context, connectionManager);

            await scope.Begin().NoSync();

            await insertCommand.Execute(eventoAlarmeVeiculo, scope.Context).NoSync();

            // Commit runs only after the insert has completed, so a failed insert leaves nothing
            // committed by this scope.
            scope.Commit();
        }

        public async Task Remover(AlarmeVeiculo eventoAlarmeVeiculo, WorkContext? context = null)
        {
            Requires.NotNull(eventoAlarmeVeiculo, nameof(eventoAlarmeVeiculo));

            using var scope = new ScopedUnitOfWork(context, connectionManager);

            await scope.Begin().NoSync();

            // Deletion needs only the alarm's identity, so the position and value of the passed
            // alarm are not used.
            await deleteCommand.Execute(eventoAlarmeVeiculo.Identidade, scope.Context).NoSync();

            scope.Commit();
        }

        public async Task<AlarmeVeiculo> Restaurar(IdentidadeAlarmeVeiculo identidade, CancellationToken cancellationToken = default)
        {
            var eventoAlarmeVeiculo = await findOneQuery.Execute(identidade, cancellationToken).NoSync();

            // When no row matches the identity, the caller receives null rather than an exception.
            if (eventoAlarmeVeiculo == null) return null;

            return eventoAlarmeVeiculo;
        }

        /// <summary>
        /// This explicit implementation makes the read interface's existence check delegate to the
        /// base repository.
        /// </summary>
        Task<bool> RepositorioLeituraAlarmeVeiculo.Existe(IdentidadeAlarmeVeiculo identidade, CancellationToken cancellationToken)
            => base.Existe(identidade, cancellationToken);
    }
}
