/*
 * Stores operator session aggregates in a database, serving as both the write repository and a
 * read repository. The constructor builds one command or query per operation from injected
 * factories, and hands the table-creation and existence factories to the base class. Each write
 * method checks its argument, opens a ScopedUnitOfWork over the caller's WorkContext and the
 * shared ConnectionManager, begins it, runs its command and commits. Removing and saving accept
 * only sessions that are SessaoOperadorSnapshot instances, which is the type the find query
 * yields, while adding takes any session.
 */
using System;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Model;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoSessaoOperador;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoOperador;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoOperador.AgregadoSessaoOperador
{
    internal sealed class DatabaseRepositorioSessaoOperador :
    BancoDadosRepositorio<Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoSessaoOperador.SessaoOperador, IdentidadeSessaoOperador>,
    Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoSessaoOperador.RepositorioSessaoOperador,
    RepositorioLeituraSessaoOperador
    {
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoSessaoOperador.SessaoOperador> insertCommand;
        /// <summary>
        /// The query yields SessaoOperadorSnapshot, so sessions obtained through Restaurar pass the
        /// snapshot checks in Remover and Salvar.
        /// </summary>
        private readonly RepositoryQuery<IdentidadeSessaoOperador, SessaoOperadorSnapshot> findOneQuery;
        private readonly RepositoryCommand<SessaoOperadorSnapshot> updateCommand;
        private readonly RepositoryCommand<SessaoOperadorSnapshot> deleteCommand;

        public DatabaseRepositorioSessaoOperador(
            CreateTableFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoSessaoOperador.SessaoOperador> createTableFactory,
            ExistsFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoSessaoOperador.SessaoOperador, IdentidadeSessaoOperador> existsFactory,
            InsertOneEntityFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoSessaoOperador.SessaoOperador> insertOneFactory,
            FindOneEntityFactory<SessaoOperadorSnapshot, IdentidadeSessaoOperador> findOneFactory,
            UpdateOneEntityFactory<SessaoOperadorSnapshot> updateOneFactory,
            DeleteOneEntityFactory<SessaoOperadorSnapshot, IdentidadeSessaoOperador> deleteOneFactory,
            ConnectionManager connectionManager) : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;

            // Each command and query is created once here and reused by every later call on this
            // instance.
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            updateCommand = updateOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        public async System.Threading.Tasks.Task Adicionar(Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoSessaoOperador.SessaoOperador sessaoOperador, WorkContext context = default)
        {
            Requires.NotNull(sessaoOperador, nameof(sessaoOperador));

            // The scope is disposed when the method ends, including when the insert throws; in
            // that case Commit is never reached.
            using var scope = new ScopedUnitOfWork(context, connectionManager);

            await scope.Begin().NoSync();

            await insertCommand.Execute(sessaoOperador, scope.Context).NoSync();

            scope.Commit();

        }

        public async System.Threading.Tasks.Task Remover(Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoSessaoOperador.SessaoOperador sessaoOperador, WorkContext context = default)
        {
            Requires.NotNull(sessaoOperador, nameof(sessaoOperador));

            // A session that is not a snapshot, such as one built directly rather than restored,
            // yields null here.
            var sessaoOperadorSnapshot = sessaoOperador as SessaoOperadorSnapshot;

            // A null snapshot is rejected here, before any unit of work is opened or any database
            // work is done.
            Verify.Operation(sessaoOperadorSnapshot != null, Strings.RemoverEntidadeNaoAdicionada);

            using var scope = new ScopedUnitOfWork(context, connectionManager);

            await scope.Begin().NoSync();

            await deleteCommand.Execute(sessaoOperadorSnapshot, scope.Context).NoSync();

            scope.Commit();
        }

        public async System.Threading.Tasks.Task<Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoSessaoOperador.SessaoOperador> Restaurar(IdentidadeSessaoOperador identidade, System.Threading.CancellationToken cancellationToken = default)
        {
            // Restaurar takes no WorkContext, so the lookup runs with only the cancellation token
            // and outside any caller's unit of work.
            var sessaoOperador = await findOneQuery.Execute(identidade, cancellationToken).NoSync();
            // An identity with no matching row gives the caller null rather than an exception.
            if (sessaoOperador == null)
                return null;

            return sessaoOperador;
        }

        public async System.Threading.Tasks.Task Salvar(Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoSessaoOperador.SessaoOperador sessaoOperador, WorkContext context = default)
        {
            Requires.NotNull(sessaoOperador, nameof(sessaoOperador));

            var sessaoOperadorSnapshot = sessaoOperador as SessaoOperadorSnapshot;

            // Same snapshot rule as Remover, because the update command works on the snapshot
            // type, not on the domain aggregate.
            Verify.Operation(sessaoOperadorSnapshot != null, Strings.SalvarEntidadeNaoAdicionada);

            using var scope = new ScopedUnitOfWork(context, connectionManager);
            await scope.Begin().NoSync();

            await updateCommand.Execute(sessaoOperadorSnapshot, scope.Context).NoSync();

            // Commit is reached only after the update has completed without throwing.
            scope.Commit();
        }

        /// <summary>
        /// The read interface's Existe is implemented explicitly and forwards to the class's own
        /// Existe, so read-only callers use the same existence check.
        /// </summary>
        System.Threading.Tasks.Task<bool> RepositorioLeituraSessaoOperador.Existe(IdentidadeSessaoOperador identidade, System.Threading.CancellationToken cancellationToken) => Existe(identidade, cancellationToken);

    }
}
