/*
 * Persists and loads SessaoDispositivo aggregates in a relational database, building one command
 * or query per operation from injected factories when the repository is constructed. Adicionar,
 * Remover and Salvar each run inside a ScopedUnitOfWork built from the caller's optional
 * WorkContext and the shared ConnectionManager, following the order begin, execute, commit, and
 * dispose in a finally block. Remover and Salvar accept only instances of
 * SessaoDispositivoSnapshot, the type the find query yields, while Adicionar takes any
 * SessaoDispositivo. Table creation and existence checks come from the base class through the two
 * factories passed to it.
 */
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoSessaoDispositivo;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoSessaoDispositivo
{
    ///<summary>
    /// O repositório para um agregado do tipo SessaoDispositivo que utiliza uma estratégia de modelo relacional
    ///</summary>
    internal sealed class DatabaseRepositorioSessaoDispositivo :
        Solribex.Dominio.Infraestrutura.BancoDados.BancoDadosRepositorio<Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoSessaoDispositivo.SessaoDispositivo, Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo.IdentidadeSessaoDispositivo>
        , Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoSessaoDispositivo.RepositorioSessaoDispositivo
        , Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoSessaoDispositivo.RepositorioLeituraSessaoDispositivo
    {
        /// <summary>
        /// Shared by all write methods; every unit of work they open is built on this manager.
        /// </summary>
        private readonly ConnectionManager connectionManager;
        /// <summary>
        /// Typed on the aggregate itself rather than the snapshot, so a newly built aggregate can
        /// be inserted without first being loaded.
        /// </summary>
        private readonly RepositoryCommand<SessaoDispositivo> insertCommand;
        private readonly RepositoryQuery<Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo.IdentidadeSessaoDispositivo,SessaoDispositivoSnapshot> findOneQuery;
        /// <summary>
        /// Update and delete both work on snapshots, which is why Salvar and Remover cast their
        /// argument before using these commands.
        /// </summary>
        private readonly RepositoryCommand<SessaoDispositivoSnapshot> updateCommand;
        private readonly RepositoryCommand<SessaoDispositivoSnapshot> deleteCommand;

        ///<summary>
        /// Cria uma nova instância da classe
        ///</summary>
        /// <param name="createTableFactory">Uma fábrica para execução da declaração de criação da tabela</param>
        /// <param name="existsFactory">Uma fábrica para execução da declaração de verificação de existência</param>
        /// <param name="insertOneFactory">Uma fábrica para execução da declaração de persistência de uma entidade</param>
        /// <param name="findOneFactory">Uma fábrica para execução da declaração de consulta por identidade</param>
        /// <param name="updateOneFactory">Uma fábrica para execução da declaração de atualização de uma entidade</param>
        /// <param name="deleteOneFactory">Uma fábrica para execução da declaração de exclusão de uma entidade</param>
        /// <param name="connectionManager">Um gerenciador de conexão com a fonte de dados</param>
        public DatabaseRepositorioSessaoDispositivo(
            Solribex.Infrastructure.Database.RepositoryServicing.Factories.CreateTableFactory<SessaoDispositivo> createTableFactory
            , Solribex.Infrastructure.Database.RepositoryServicing.Factories.ExistsFactory<SessaoDispositivo,Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo.IdentidadeSessaoDispositivo> existsFactory
            , Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.InsertOneEntityFactory<SessaoDispositivo> insertOneFactory
            , Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.FindOneEntityFactory<
                SessaoDispositivoSnapshot,Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo.IdentidadeSessaoDispositivo>
                findOneFactory
            , Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.UpdateOneEntityFactory<SessaoDispositivoSnapshot> updateOneFactory
            , Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories.DeleteOneEntityFactory<
                SessaoDispositivoSnapshot,Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo.IdentidadeSessaoDispositivo>
                deleteOneFactory
            , ConnectionManager connectionManager)
            : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;

            // Each factory is asked once here, and the resulting command or query is reused by
            // every later call on this repository instance.
            this.insertCommand = insertOneFactory.Create();
            this.findOneQuery = findOneFactory.Create();
            this.updateCommand = updateOneFactory.Create();
            this.deleteCommand = deleteOneFactory.Create();
        }


    /// <summary>
    /// Inserts a new aggregate; a null argument fails validation before any unit of work is
    /// created.
    /// </summary>
    public async System.Threading.Tasks.Task Adicionar(SessaoDispositivo sessaoDispositivo, Solribex.Domain.Model.WorkContext context = null)
    {
        Solribex.Validation.Requires.NotNull(sessaoDispositivo, "sessaoDispositivo");

        // Passing the caller's context lets the insert join work the caller already has open,
        // while a null context leaves the scope to the connection manager.
        ScopedUnitOfWork scope = new ScopedUnitOfWork(context, this.connectionManager);
        try
        {
            // Begin is awaited before the command runs so the command receives a ready
            // scope.Context.
            await scope.Begin().NoSync();
            await this.insertCommand.Execute(sessaoDispositivo, scope.Context).NoSync();
            // Commit is reached only if the insert finished without throwing; on an exception
            // control goes straight to Dispose.
            scope.Commit();
        }
        finally
        {
            // Dispose runs on both success and failure, so the scope is released even when Begin
            // or the command throws.
            if (scope != null)
                scope.Dispose();
        }
    }




    /// <summary>
    /// Deletes an aggregate, following the same begin, execute, commit, dispose sequence as
    /// Adicionar.
    /// </summary>
    public async System.Threading.Tasks.Task Remover(SessaoDispositivo sessaoDispositivo, Solribex.Domain.Model.WorkContext context = null)
    {
        Solribex.Validation.Requires.NotNull(sessaoDispositivo, "sessaoDispositivo");
        // A plain SessaoDispositivo that is not a snapshot yields null here instead of throwing an
        // InvalidCastException.
        SessaoDispositivoSnapshot sessaoDispositivoSnapshot = sessaoDispositivo as SessaoDispositivoSnapshot;

        // Rejects such objects with the RemoverEntidadeNaoAdicionada message before any scope is
        // opened, so nothing reaches the database.
        Solribex.Validation.Verify.Operation(sessaoDispositivoSnapshot != null, Strings.RemoverEntidadeNaoAdicionada);

        ScopedUnitOfWork scope = new ScopedUnitOfWork(context, this.connectionManager);
        try
        {
            await scope.Begin().NoSync();
            await this.deleteCommand.Execute(sessaoDispositivoSnapshot, scope.Context).NoSync();
            scope.Commit();
        }
        finally
        {
            if (scope != null)
                scope.Dispose();
        }
    }




    /// <summary>
    /// Loads an aggregate by identity without opening a unit of work; only the cancellation token
    /// is passed on.
    /// </summary>
    public async System.Threading.Tasks.Task<SessaoDispositivo> Restaurar(Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo.IdentidadeSessaoDispositivo identidade, System.Threading.CancellationToken cancellationToken = default)
    {
        // The query yields a snapshot, which is returned as the aggregate, so callers get an
        // object that Salvar and Remover will accept.
        SessaoDispositivoSnapshot sessaoDispositivo = await this.findOneQuery.Execute(identidade, cancellationToken).NoSync();
        // An identity with no stored row yields null to the caller rather than an exception.
        if (sessaoDispositivo == null)
            return null;

        return sessaoDispositivo;
    }




    /// <summary>
    /// Updates an existing aggregate using the same scope sequence as Adicionar.
    /// </summary>
    public async System.Threading.Tasks.Task Salvar(SessaoDispositivo sessaoDispositivo, Solribex.Domain.Model.WorkContext context = null)
    {
        Solribex.Validation.Requires.NotNull(sessaoDispositivo, "sessaoDispositivo");
        // As in Remover, only snapshot instances pass; any other SessaoDispositivo fails the next
        // check with SalvarEntidadeNaoAdicionada.
        SessaoDispositivoSnapshot sessaoDispositivoSnapshot = sessaoDispositivo as SessaoDispositivoSnapshot;

        Solribex.Validation.Verify.Operation(sessaoDispositivoSnapshot != null, Strings.SalvarEntidadeNaoAdicionada);

        ScopedUnitOfWork scope = new ScopedUnitOfWork(context, this.connectionManager);
        try
        {
            await scope.Begin().NoSync();
            // The update command receives the snapshot object, not the aggregate reference passed
            // in.
            await this.updateCommand.Execute(sessaoDispositivoSnapshot, scope.Context).NoSync();
            scope.Commit();
        }
        finally
        {
            if (scope != null)
                scope.Dispose();
        }
    }


    /// <summary>
    /// Explicit implementation of the read interface that forwards directly to the base class
    /// Existe with the same identity and token.
    /// </summary>
    System.Threading.Tasks.Task<bool> RepositorioLeituraSessaoDispositivo.Existe(Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo.IdentidadeSessaoDispositivo identidade, System.Threading.CancellationToken cancellationToken)
        => base.Existe(identidade, cancellationToken);
    }
}
