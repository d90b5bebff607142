/*
 * Stores, deletes, loads and checks mission alarms in the database. The constructor turns the
 * factories into one insert command, one find query and one delete command, which every call
 * reuses. Table creation and the existence check go to the base repository. Each write runs inside
 * a ScopedUnitOfWork built from an optional caller context and the connection manager, in three
 * steps: begin, execute, then commit. Reads take only a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoAlarmeMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;
using Solribex.Validation;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoAlarmeMissao;

internal sealed class DatabaseRepositorioAlarmeMissao :
    BancoDadosRepositorio<Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoAlarmeMissao.AlarmeMissao, IdentidadeAlarmeMissao>,
    RepositorioAlarmeMissao
{
    /// <summary>
    /// Used only to build each ScopedUnitOfWork; the commands themselves receive the scope's
    /// context.
    /// </summary>
    private readonly ConnectionManager connectionManager;
    private readonly RepositoryCommand<Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoAlarmeMissao.AlarmeMissao> insertCommand;
    private readonly RepositoryQuery<IdentidadeAlarmeMissao, Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoAlarmeMissao.AlarmeMissao> findOneQuery;
    private readonly RepositoryCommand<IdentidadeAlarmeMissao> deleteCommand;

    public DatabaseRepositorioAlarmeMissao(
        CreateTableFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoAlarmeMissao.AlarmeMissao> createTableFactory,
        ExistsFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoAlarmeMissao.AlarmeMissao, IdentidadeAlarmeMissao> existsFactory,
        InsertOneFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoAlarmeMissao.AlarmeMissao> insertOneFactory,
        FindOneFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoAlarmeMissao.AlarmeMissao, IdentidadeAlarmeMissao> findOneFactory,
        DeleteOneFactory<Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoAlarmeMissao.AlarmeMissao, IdentidadeAlarmeMissao> deleteOneFactory,
        ConnectionManager connectionManager)
        : base(createTableFactory, existsFactory)
    {
        this.connectionManager = connectionManager;

        insertCommand = insertOneFactory.Create();
        findOneQuery = findOneFactory.Create();
        deleteCommand = deleteOneFactory.Create();
    }

    public async Task Adicionar(Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoAlarmeMissao.AlarmeMissao eventoAlarmeMissao, WorkContext? context = null)
    {
        Requires.NotNull(eventoAlarmeMissao, nameof(eventoAlarmeMissao));

        // A null context is allowed; the scope also receives the connection manager. The using
        // declaration disposes the scope on every exit. If Begin or the insert throws, the scope
        // is disposed without Commit having been called.
        using var scope = new ScopedUnitOfWork(context, connectionManager);

        await scope.Begin().NoSync();

        await insertCommand
            .Execute(eventoAlarmeMissao, scope.Context)
            .NoSync();

        scope.Commit();
    }

    public async Task Remover(Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoAlarmeMissao.AlarmeMissao eventoAlarmeMissao, WorkContext? context = null)
    {
        Requires.NotNull(eventoAlarmeMissao, nameof(eventoAlarmeMissao));

        using var scope = new ScopedUnitOfWork(context, connectionManager);

        await scope.Begin().NoSync();

        // Deletion is keyed by the identity alone, so the alarm's position and value play no part
        // in choosing the row to remove.
        await deleteCommand
            .Execute(eventoAlarmeMissao.Identidade, scope.Context)
            .NoSync();

        scope.Commit();
    }

    public async Task<Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoAlarmeMissao.AlarmeMissao?>
        Restaurar(IdentidadeAlarmeMissao identidade, CancellationToken cancellationToken = default)
    {
        // Takes no WorkContext, only the cancellation token. A missing row comes back as null.
        var eventoAlarmeMissao = await findOneQuery
            .Execute(identidade, cancellationToken)
            .NoSync();

        if (eventoAlarmeMissao == null)
            return null;

        return eventoAlarmeMissao;
    }

    /// <summary>
    /// Explicit implementation of the read interface's Existe. It forwards to the base repository,
    /// whose check is built from the exists factory.
    /// </summary>
    Task<bool> RepositorioLeituraAlarmeMissao.Existe(IdentidadeAlarmeMissao identidade, CancellationToken cancellationToken) =>
        base.Existe(identidade, cancellationToken);
}
