/*
 * Stores, deletes and reloads vehicle-session maintenance records in a relational database. The
 * constructor hands the create-table and exists factories to the base repository and builds the
 * insert, find-one and delete operations once from their own factories. Adicionar and Remover each
 * run a single command inside a ScopedUnitOfWork built from the caller's WorkContext and the
 * shared ConnectionManager, beginning it before the command and committing after. Restaurar skips
 * the unit of work and runs the find query directly with a cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Model;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo
{
    internal sealed class DatabaseRepositorioManutencaoVeiculo : BancoDadosRepositorio<Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo.ManutencaoVeiculo, IdentidadeManutencaoVeiculo>, RepositorioManutencaoVeiculo, RepositorioLeituraManutencaoVeiculo
    {
        /// <summary>
        /// Shared by every write call to open or join the unit of work; it is not used on the read
        /// path.
        /// </summary>
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo.ManutencaoVeiculo> insertCommand;
        private readonly RepositoryQuery<IdentidadeManutencaoVeiculo, Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo.ManutencaoVeiculo> findOneQuery;
        private readonly RepositoryCommand<IdentidadeManutencaoVeiculo> deleteCommand;

        public DatabaseRepositorioManutencaoVeiculo(CreateTableFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo.ManutencaoVeiculo> createTableFactory, ExistsFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo.ManutencaoVeiculo, IdentidadeManutencaoVeiculo> existsFactory,
            InsertOneFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo.ManutencaoVeiculo> insertOneFactory, FindOneFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo.ManutencaoVeiculo, IdentidadeManutencaoVeiculo> findOneFactory,
            DeleteOneFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo.ManutencaoVeiculo, IdentidadeManutencaoVeiculo> deleteOneFactory, ConnectionManager connectionManager)
        : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            // Each operation is built once here and then reused by every later call on this
            // instance.
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }


        public async Task Adicionar(Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo.ManutencaoVeiculo eventoManutencaoVeiculo, WorkContext context = null)
        {
            Validation.Requires.NotNull(eventoManutencaoVeiculo, nameof(eventoManutencaoVeiculo));
            // The context is null when the caller passes none; the scope is disposed on leaving
            // the using block, whether or not Commit was reached.
            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                // Begin must finish before the command runs, because the command executes on
                // scope.Context.
                await scope.Begin().NoSync();
                await insertCommand.Execute(eventoManutencaoVeiculo, scope.Context).NoSync();
                // Commit runs only after the insert succeeds; if Execute throws, Commit is skipped
                // and the exception propagates out of the using block.
                scope.Commit();
            }
        }

        public async Task Remover(Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo.ManutencaoVeiculo eventoManutencaoVeiculo, WorkContext context = null)
        {
            Validation.Requires.NotNull(eventoManutencaoVeiculo, nameof(eventoManutencaoVeiculo));
            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                await scope.Begin().NoSync();
                // Only the identity is handed to the delete, so the record's position and value
                // play no part in choosing the row to remove.
                await deleteCommand.Execute(eventoManutencaoVeiculo.Identidade, scope.Context).NoSync();
                scope.Commit();
            }
        }

        public async Task<Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo.ManutencaoVeiculo> Restaurar(IdentidadeManutencaoVeiculo identidade, CancellationToken cancellationToken = default(CancellationToken))
        {
            var eventoManutencaoVeiculo = await findOneQuery.Execute(identidade, cancellationToken).NoSync();
            // A null result means no row matched the identity, and the caller receives null rather
            // than an exception.
            return eventoManutencaoVeiculo == null ? null : eventoManutencaoVeiculo;

        }
        /// <summary>
        /// Explicit interface member that forwards to the Existe reachable on this class, so
        /// callers holding the read interface reach the same existence check.
        /// </summary>
        Task<bool> RepositorioLeituraManutencaoVeiculo.Existe(IdentidadeManutencaoVeiculo identidade, CancellationToken cancellationToken) => Existe(identidade, cancellationToken);
    }
}
