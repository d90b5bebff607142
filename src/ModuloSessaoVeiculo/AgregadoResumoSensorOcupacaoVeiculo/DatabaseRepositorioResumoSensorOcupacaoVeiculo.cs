/*
 * Persists vehicle-occupancy sensor summaries in the database: Adicionar inserts a new summary,
 * Restaurar loads one by its composite identity, and Salvar and Remover update or delete one that
 * was loaded. Insert takes the plain domain object, while find, update and delete work on the
 * snapshot subtype that also carries an entity version. A summary must therefore come back from
 * Restaurar before it can be saved or removed. Each write runs its prebuilt command inside a
 * ScopedUnitOfWork built from the optional WorkContext and the shared ConnectionManager.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Model;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoResumoSensorOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;
using Solribex.Validation;

using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoResumoSensorOcupacaoVeiculo;

internal sealed class DatabaseRepositorioResumoSensorOcupacaoVeiculo :
    BancoDadosRepositorio<ResumoSensorOcupacaoVeiculo, IdentidadeResumoSensorOcupacaoVeiculo>,
    RepositorioResumoSensorOcupacaoVeiculo,
    RepositorioLeituraResumoSensorOcupacaoVeiculo
{
    private readonly ConnectionManager connectionManager;
    private readonly RepositoryCommand<ResumoSensorOcupacaoVeiculo> insertCommand;
    private readonly
        RepositoryQuery<
            IdentidadeResumoSensorOcupacaoVeiculo,
            ResumoSensorOcupacaoVeiculoSnapshot> findOneQuery;
    private readonly RepositoryCommand<ResumoSensorOcupacaoVeiculoSnapshot> updateCommand;
    private readonly RepositoryCommand<ResumoSensorOcupacaoVeiculoSnapshot> deleteCommand;

    public DatabaseRepositorioResumoSensorOcupacaoVeiculo(
        CreateTableFactory<ResumoSensorOcupacaoVeiculo> createTableFactory,
        ExistsFactory<ResumoSensorOcupacaoVeiculo, IdentidadeResumoSensorOcupacaoVeiculo> existsFactory,
        InsertOneEntityFactory<ResumoSensorOcupacaoVeiculo> insertOneFactory,
        FindOneEntityFactory<ResumoSensorOcupacaoVeiculoSnapshot, IdentidadeResumoSensorOcupacaoVeiculo> findOneFactory,
        UpdateOneEntityFactory<ResumoSensorOcupacaoVeiculoSnapshot> updateOneFactory,
        DeleteOneEntityFactory<ResumoSensorOcupacaoVeiculoSnapshot, IdentidadeResumoSensorOcupacaoVeiculo>
            deleteOneFactory,
        ConnectionManager connectionManager)
        : base(createTableFactory, existsFactory)
    {
        this.connectionManager = connectionManager;
        // Each command and query is built once here from its factory and reused by every call,
        // while the create-table and exists factories go to the base class, which backs Existe.
        insertCommand = insertOneFactory.Create();
        findOneQuery = findOneFactory.Create();
        updateCommand = updateOneFactory.Create();
        deleteCommand = deleteOneFactory.Create();
    }

    public async Task Adicionar(ResumoSensorOcupacaoVeiculo ocupacaoVeiculo, WorkContext? context = null)
    {
        Requires.NotNull(ocupacaoVeiculo, nameof(ocupacaoVeiculo));

        // The optional context and the connection manager both go into the scope, and Commit is
        // reached only if Begin and the insert finish without throwing; otherwise the using block
        // disposes the scope without committing.
        using var scope = new ScopedUnitOfWork(context, connectionManager);

        await scope.Begin().NoSync();

        await WorkContextExtensions.Execute(insertCommand, ocupacaoVeiculo, scope.Context).NoSync();

        scope.Commit();
    }

    /// <summary>
    /// Explicit implementation for the read-only interface that forwards to the base class lookup,
    /// so the existence check is reachable through that interface as well.
    /// </summary>
    Task<bool> RepositorioLeituraResumoSensorOcupacaoVeiculo.Existe(
        IdentidadeResumoSensorOcupacaoVeiculo identidade,
        CancellationToken cancellationToken)
        => base.Existe(identidade, cancellationToken);

    public async Task Remover(ResumoSensorOcupacaoVeiculo ocupacaoVeiculo, WorkContext? context = null)
    {
        Requires.NotNull(ocupacaoVeiculo, nameof(ocupacaoVeiculo));
        // A summary built by the caller rather than loaded through Restaurar is not a snapshot, so
        // the cast gives null and Verify.Operation rejects it with the not-added message before
        // any scope is opened.
        var ocupacaoVeiculoSnapshot = (ocupacaoVeiculo as ResumoSensorOcupacaoVeiculoSnapshot)!;
        Verify.Operation(ocupacaoVeiculoSnapshot is not null, Strings.RemoverEntidadeNaoAdicionada);

        using var scope = new ScopedUnitOfWork(context, connectionManager);

        await scope.Begin().NoSync();

        await WorkContextExtensions.Execute(deleteCommand, ocupacaoVeiculoSnapshot, scope.Context).NoSync();

        scope.Commit();
    }

    public async Task<ResumoSensorOcupacaoVeiculo?> Restaurar(
        IdentidadeResumoSensorOcupacaoVeiculo identidade,
        CancellationToken cancellationToken = default)
    {
        var ocupacaoVeiculo = await RepositoryQueryExtensions
            .Execute(findOneQuery, identidade, cancellationToken).NoSync();
        // No matching row gives null; otherwise the result is the snapshot, which is itself a
        // ResumoSensorOcupacaoVeiculo and keeps the version it was read with.
        if (ocupacaoVeiculo == null)
            return default;
        return ocupacaoVeiculo;
    }

    public async Task Salvar(ResumoSensorOcupacaoVeiculo ocupacaoVeiculo, WorkContext? context = null)
    {
        Requires.NotNull(ocupacaoVeiculo, nameof(ocupacaoVeiculo));
        var ocupacaoVeiculoSnapshot = (ocupacaoVeiculo as ResumoSensorOcupacaoVeiculoSnapshot)!;
        // Same guard as Remover: only a loaded snapshot, together with its version, is handed to
        // the update command.
        Verify.Operation(ocupacaoVeiculoSnapshot is not null, Strings.SalvarEntidadeNaoAdicionada);

        using var scope = new ScopedUnitOfWork(context, connectionManager);

        await scope.Begin().NoSync();

        await WorkContextExtensions.Execute(updateCommand, ocupacaoVeiculoSnapshot, scope.Context).NoSync();

        scope.Commit();
    }
}
