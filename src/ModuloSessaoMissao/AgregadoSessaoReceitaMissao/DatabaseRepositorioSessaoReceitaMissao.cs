/*
 * Stores, removes and loads SessaoReceitaMissao aggregates in a database, using an insert command,
 * a find-one query and a delete command that are built once from injected factories. Adicionar and
 * Remover each open a ScopedUnitOfWork over the caller's WorkContext and the connection manager,
 * begin it, run their command with the scope's context and then commit. Restaurar runs the query
 * directly with a cancellation token and opens no unit of work. The create-table and exists
 * factories go to the base class, and the read interface's Existe forwards to the inherited
 * Existe.
 */
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;

using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSessaoReceitaMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSessaoReceitaMissao
{
    internal sealed class DatabaseRepositorioSessaoReceitaMissao
        : BancoDadosRepositorio<SessaoReceitaMissao, IdentidadeSessaoReceitaMissao>
        , RepositorioSessaoReceitaMissao, RepositorioLeituraSessaoReceitaMissao
    {
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<SessaoReceitaMissao> insertCommand;
        private readonly RepositoryQuery<IdentidadeSessaoReceitaMissao, SessaoReceitaMissao> findOneQuery;
        private readonly RepositoryCommand<IdentidadeSessaoReceitaMissao> deleteCommand;

        public DatabaseRepositorioSessaoReceitaMissao(CreateTableFactory<SessaoReceitaMissao> createTableFactory,
            ExistsFactory<SessaoReceitaMissao, IdentidadeSessaoReceitaMissao> existsFactory,
            InsertOneFactory<SessaoReceitaMissao> insertOneFactory,
            FindOneFactory<SessaoReceitaMissao, IdentidadeSessaoReceitaMissao> findOneFactory,
            DeleteOneFactory<SessaoReceitaMissao, IdentidadeSessaoReceitaMissao> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            // Each factory is asked once here, so every later call reuses the same command and
            // query instances held in readonly fields.
            this.insertCommand = insertOneFactory.Create();
            this.findOneQuery = findOneFactory.Create();
            this.deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(SessaoReceitaMissao sessaoReceita, WorkContext context = default(WorkContext))
        {
            Validation.Requires.NotNull(sessaoReceita, nameof(sessaoReceita));

            // The using block disposes the scope whether or not the insert throws.
            using (var scope = new ScopedUnitOfWork(context, this.connectionManager))
            {
                await scope.Begin().NoSync();
                await
                    insertCommand.Execute(sessaoReceita, scope.Context)
                        .NoSync();

                // Commit is reached only if Begin and the insert both finished without an
                // exception; otherwise the scope is disposed without a commit.
                scope.Commit();
            }
        }

        public async Task Remover(SessaoReceitaMissao sessaoReceita, WorkContext context = default(WorkContext))
        {
            Validation.Requires.NotNull(sessaoReceita, nameof(sessaoReceita));

            using (var scope = new ScopedUnitOfWork(context, this.connectionManager))
            {
                await scope.Begin().NoSync();

                // Only the aggregate's identity reaches the delete command; none of its other
                // state is used.
                await deleteCommand.Execute(sessaoReceita.Identidade, scope.Context)
                    .NoSync();
                scope.Commit();
            }
        }

        public async Task<SessaoReceitaMissao> Restaurar(IdentidadeSessaoReceitaMissao identidade, CancellationToken cancellationToken = default(CancellationToken))
        {
            var sessaoReceita = await findOneQuery.Execute(identidade, cancellationToken).NoSync();
            // Both branches return the query result, so a missing row reaches the caller as null.
            if (sessaoReceita == null)
                return null;

            return sessaoReceita;
        }

        /// <summary>
        /// The explicit implementation routes the read interface's Existe to the inherited Existe
        /// with the same arguments.
        /// </summary>
        Task<bool> RepositorioLeituraSessaoReceitaMissao.Existe(IdentidadeSessaoReceitaMissao identidade, CancellationToken cancellationToken)
        {
            return Existe(identidade, cancellationToken);
        }
    }
}
