/*
 * Stores, updates, deletes and reloads mission session aggregates, using commands and a query
 * built once from injected factories, while table creation and the existence check come from the
 * base repository. Each write method checks its argument for null, opens a ScopedUnitOfWork from
 * the optional caller WorkContext and the connection manager, begins it, runs one command against
 * scope.Context, and then commits. Remover and Salvar accept only sessions that are also
 * SessaoMissaoSnapshot, because that is the type the delete and update commands take. Restaurar
 * runs its query with just the identity and a cancellation token, outside any unit of work.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSessaoMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Validation;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSessaoMissao
{
    internal sealed class DatabaseRepositorioSessaoMissao : BancoDadosRepositorio<Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSessaoMissao.SessaoMissao, IdentidadeSessaoMissao>, RepositorioSessaoMissao, RepositorioLeituraSessaoMissao
    {
        /// <summary>
        /// Handed to every ScopedUnitOfWork together with the optional caller context.
        /// </summary>
        private readonly ConnectionManager connectionManager;

        private readonly RepositoryCommand<Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSessaoMissao.SessaoMissao> _insertCommand;
        private readonly RepositoryQuery<IdentidadeSessaoMissao, SessaoMissaoSnapshot> _findOneQuery;
        private readonly RepositoryCommand<SessaoMissaoSnapshot> _updateCommand;
        private readonly RepositoryCommand<SessaoMissaoSnapshot> _deleteCommand;

        public DatabaseRepositorioSessaoMissao(CreateTableFactory<Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSessaoMissao.SessaoMissao> createTableFactory, ExistsFactory<Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSessaoMissao.SessaoMissao, IdentidadeSessaoMissao> existsFactory, InsertOneEntityFactory<Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSessaoMissao.SessaoMissao> insertOneFactory, FindOneEntityFactory<SessaoMissaoSnapshot, IdentidadeSessaoMissao> findOneFactory, UpdateOneEntityFactory<SessaoMissaoSnapshot> updateOneFactory, DeleteOneEntityFactory<SessaoMissaoSnapshot, IdentidadeSessaoMissao> deleteOneFactory, ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;

            // The factories are called only here, so the same command and query instances serve
            // every later call.
            _insertCommand = insertOneFactory.Create();
            _findOneQuery = findOneFactory.Create();
            _updateCommand = updateOneFactory.Create();
            _deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSessaoMissao.SessaoMissao sessaoMissao, WorkContext context = null)
        {
            Requires.NotNull(sessaoMissao, nameof(sessaoMissao));

            using var scope = new ScopedUnitOfWork(context, connectionManager);

            await scope.Begin().NoSync();

            // The insert command takes the aggregate type itself, so no snapshot cast is needed
            // here, unlike in Remover and Salvar.
            await _insertCommand.Execute(sessaoMissao, scope.Context).NoSync();

            // Commit is reached only after Execute completes; if the command throws, the using
            // declaration disposes the scope without committing.
            scope.Commit();
        }

        public async Task Remover(Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSessaoMissao.SessaoMissao sessaoMissao, WorkContext context = null)
        {
            Requires.NotNull(sessaoMissao, nameof(sessaoMissao));

            var sessaoMissaoSnapshot = sessaoMissao as SessaoMissaoSnapshot;
            // A session that is not a SessaoMissaoSnapshot fails here, before any unit of work is
            // opened or any delete is attempted.
            Verify.Operation(sessaoMissaoSnapshot != null, Strings.RemoverEntidadeNaoAdicionada);

            using var scope = new ScopedUnitOfWork(context, connectionManager);

            await scope.Begin().NoSync();

            await _deleteCommand.Execute(sessaoMissaoSnapshot, scope.Context).NoSync();

            scope.Commit();
        }

        public async Task<Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSessaoMissao.SessaoMissao> Restaurar(IdentidadeSessaoMissao identidade, CancellationToken cancellationToken = default)
        {
            // The query returns a snapshot, which is handed back as a SessaoMissao, so Remover and
            // Salvar can later cast it back.
            var sessaoMissao = await _findOneQuery.Execute(identidade, cancellationToken).NoSync();

            // When no row matches the identity, callers receive null rather than an exception.
            if(sessaoMissao == null)
                return null;

            return sessaoMissao;
        }

        public async Task Salvar(Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSessaoMissao.SessaoMissao sessaoMissao, WorkContext context = null)
        {
            Requires.NotNull(sessaoMissao, nameof(sessaoMissao));

            var sessaoMissaoSnapshot = sessaoMissao as SessaoMissaoSnapshot;
            // The update command is typed on SessaoMissaoSnapshot, so a session that is not one is
            // rejected here before the scope begins.
            Verify.Operation(sessaoMissaoSnapshot != null, Strings.SalvarEntidadeNaoAdicionada);

            using var scope = new ScopedUnitOfWork(context, connectionManager);

            await scope.Begin().NoSync();

            await _updateCommand.Execute(sessaoMissaoSnapshot, scope.Context).NoSync();

            scope.Commit();
        }



        /// <summary>
        /// This explicit interface implementation forwards the read-side existence check to the
        /// base repository's Existe.
        /// </summary>
        Task<bool> RepositorioLeituraSessaoMissao.Existe(IdentidadeSessaoMissao identidade, CancellationToken cancellationToken) => base.Existe(identidade, cancellationToken);
    }
}
