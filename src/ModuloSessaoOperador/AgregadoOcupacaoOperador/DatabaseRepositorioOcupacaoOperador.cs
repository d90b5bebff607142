/*
 * Persists operator occupation aggregates through commands and a query built once from injected
 * factories, and one instance serves as both the write repository and the read repository.
 * Adicionar, Salvar and Remover each open a ScopedUnitOfWork on the caller's WorkContext (or
 * none), begin it, run one command and commit. Restaurar returns the snapshot type produced by the
 * find query. Salvar and Remover demand that same snapshot type, so updates and deletes work on
 * aggregates previously loaded here.
 */
using System;
using System.Threading.Tasks;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoOcupacaoOperador;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoOperador;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoOperador.AgregadoOcupacaoOperador
{
    internal sealed class DatabaseRepositorioOcupacaoOperador : BancoDadosRepositorio<OcupacaoOperador,
            IdentidadeOcupacaoOperador>,
        RepositorioOcupacaoOperador,
        RepositorioLeituraOcupacaoOperador
    {
        /// <summary>
        /// Shared by every write scope; it is passed to each ScopedUnitOfWork along with the
        /// caller's context.
        /// </summary>
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<OcupacaoOperador> insertCommand;
        private readonly RepositoryQuery<IdentidadeOcupacaoOperador, OcupacaoOperadorSnapshot?> findOneQuery;
        private readonly RepositoryCommand<OcupacaoOperadorSnapshot> updateCommand;
        private readonly RepositoryCommand<OcupacaoOperadorSnapshot> deleteCommand;

        public DatabaseRepositorioOcupacaoOperador(
            CreateTableFactory<OcupacaoOperador> createTableFactory,
            ExistsFactory<OcupacaoOperador, IdentidadeOcupacaoOperador> existsFactory,
            InsertOneEntityFactory<OcupacaoOperador> insertOneFactory,
            FindOneEntityFactory<OcupacaoOperadorSnapshot, IdentidadeOcupacaoOperador> findOneFactory,
            UpdateOneEntityFactory<OcupacaoOperadorSnapshot> updateOneFactory,
            DeleteOneEntityFactory<OcupacaoOperadorSnapshot, IdentidadeOcupacaoOperador> deleteOneFactory,
            ConnectionManager connectionManager) : base(
            createTableFactory,
            existsFactory)
        {
            this.connectionManager = connectionManager;
            // Each factory is asked for its command or query once, so every call on this
            // repository reuses the same objects.
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            updateCommand = updateOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(OcupacaoOperador ocupacaoOperador, WorkContext? context = null)
        {
            Requires.NotNull(ocupacaoOperador, nameof(ocupacaoOperador));

            // Passing the caller's context lets the insert join that unit of work; with the
            // default null, the scope gets only the connection manager.
            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            await insertCommand.Execute(ocupacaoOperador, scope.Context).NoSync();
            // Commit is reached only when Begin and the insert finish without throwing; the using
            // declaration disposes the scope on both paths.
            scope.Commit();
        }

        public async Task Remover(OcupacaoOperador ocupacaoOperador, WorkContext? context = null)
        {
            Requires.NotNull(ocupacaoOperador, nameof(ocupacaoOperador));

            // Only an OcupacaoOperadorSnapshot, as returned by Restaurar, passes the check below;
            // an aggregate built in memory fails it with the RemoverEntidadeNaoAdicionada message.
            var ocupacaoOperadorSnapshot = ocupacaoOperador as OcupacaoOperadorSnapshot;
            Verify.Operation(ocupacaoOperadorSnapshot is not null, Strings.RemoverEntidadeNaoAdicionada);
            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            await deleteCommand.Execute(ocupacaoOperadorSnapshot, scope.Context).NoSync();
            scope.Commit();
        }

        public async Task<OcupacaoOperador?> Restaurar(IdentidadeOcupacaoOperador identidade,
            System.Threading.CancellationToken cancellationToken = default)
        {
            // The query yields null when no row matches the identity, and that null is passed on
            // to the caller.
            var ocupacaoOperador = await findOneQuery.Execute(identidade, cancellationToken).NoSync();
            if (ocupacaoOperador is null) return null;
            return ocupacaoOperador;
        }

        public async Task Salvar(OcupacaoOperador ocupacaoOperador, WorkContext? context = null)
        {
            Requires.NotNull(ocupacaoOperador, nameof(ocupacaoOperador));

            var ocupacaoOperadorSnapshot = ocupacaoOperador as OcupacaoOperadorSnapshot;
            // Same snapshot requirement as Remover, because the update command is typed on the
            // snapshot.
            Verify.Operation(ocupacaoOperadorSnapshot is not null, Strings.SalvarEntidadeNaoAdicionada);
            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();
            await updateCommand.Execute(ocupacaoOperadorSnapshot, scope.Context).NoSync();
            scope.Commit();
        }

        /// <summary>
        /// Explicit implementation for the read interface, forwarding to the base class check that
        /// was built from the existsFactory given to the constructor.
        /// </summary>
        Task<bool> RepositorioLeituraOcupacaoOperador.Existe(IdentidadeOcupacaoOperador identidade,
            System.Threading.CancellationToken cancellationToken) => base.Existe(identidade, cancellationToken);
    }
}
