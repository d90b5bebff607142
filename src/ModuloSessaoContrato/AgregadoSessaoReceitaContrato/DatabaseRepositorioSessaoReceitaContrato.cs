/*
 * Stores, removes and loads SessaoReceitaContrato aggregates, keyed by
 * IdentidadeSessaoReceitaContrato, behind both the writing and the read-only repository
 * interfaces. The constructor builds one insert command, one find-one query and one delete command
 * from injected factories, and gives the table-creation and existence factories to the base class.
 * Each write wraps its command in a ScopedUnitOfWork built from the caller's optional WorkContext
 * and the shared connection manager, in the order begin, execute, commit, dispose. Reads call the
 * query directly with a cancellation token and open no unit of work.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Model;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoReceitaContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSessaoReceitaContrato
{
    internal sealed class DatabaseRepositorioSessaoReceitaContrato :
        BancoDadosRepositorio<Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoReceitaContrato.SessaoReceitaContrato,
            IdentidadeSessaoReceitaContrato>,
        RepositorioSessaoReceitaContrato,
        RepositorioLeituraSessaoReceitaContrato

    {
        /// <summary>
        /// Kept so that each write can build its own unit of work around the caller's context.
        /// </summary>
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoReceitaContrato.SessaoReceitaContrato> insertCommand;
        private readonly RepositoryQuery<IdentidadeSessaoReceitaContrato,
            Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoReceitaContrato.SessaoReceitaContrato> findOneQuery;
        private readonly RepositoryCommand<IdentidadeSessaoReceitaContrato> deleteCommand;

        public DatabaseRepositorioSessaoReceitaContrato(
            CreateTableFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoReceitaContrato.SessaoReceitaContrato> createTableFactory,
            ExistsFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoReceitaContrato.SessaoReceitaContrato,
                IdentidadeSessaoReceitaContrato> existsFactory,
            InsertOneFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoReceitaContrato.SessaoReceitaContrato> insertOneFactory,
            FindOneFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoReceitaContrato.SessaoReceitaContrato,
                IdentidadeSessaoReceitaContrato> findOneFactory,
            DeleteOneFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoReceitaContrato.SessaoReceitaContrato,
                IdentidadeSessaoReceitaContrato> deleteOneFactory,
            ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            // The commands and query are created once here and reused by every call on this
            // instance.
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(SessaoReceitaContrato sessaoReceita, WorkContext context = null)
        {
            // Rejects a null aggregate before any unit of work is opened.
            Requires.NotNull(sessaoReceita, "sessaoReceita");

            // The context defaults to null, so callers may pass their own WorkContext or leave it
            // out.
            var scope = new ScopedUnitOfWork(context, connectionManager);
            try
            {
                await scope.Begin().NoSync();
                await insertCommand.Execute(sessaoReceita, scope.Context).NoSync();
                // Commit is reached only if both awaits finish; if the insert throws, commit is
                // skipped and the finally block still disposes the scope.
                scope.Commit();
            }
            finally
            {
                scope.Dispose();
            }
        }

        public async Task Remover(SessaoReceitaContrato sessaoReceita, WorkContext context = null)
        {
            Requires.NotNull(sessaoReceita, "sessaoReceita");

            var scope = new ScopedUnitOfWork(context, connectionManager);
            try
            {
                await scope.Begin().NoSync();
                // Deletion is keyed only on the aggregate's Identidade; no other field of the
                // aggregate is sent to the command.
                await deleteCommand.Execute(sessaoReceita.Identidade, scope.Context).NoSync();
                scope.Commit();
            }
            finally
            {
                scope.Dispose();
            }
        }

        public async Task<SessaoReceitaContrato> Restaurar(IdentidadeSessaoReceitaContrato identidade,
            CancellationToken cancellationToken = default)
        {
            // Takes a cancellation token instead of a WorkContext, so this read does not join a
            // caller's unit of work.
            var sessaoReceita = await findOneQuery.Execute(identidade, cancellationToken).NoSync();
            if (sessaoReceita == null) return null;

            return sessaoReceita;
        }

        /// <summary>
        /// The explicit interface member forwards to the base class's Existe, which was built from
        /// the exists factory.
        /// </summary>
        Task<bool> RepositorioLeituraSessaoReceitaContrato.Existe(IdentidadeSessaoReceitaContrato identidade, CancellationToken cancellationToken) =>
            base.Existe(identidade, cancellationToken);
    }
}
