/*
 * Persists SensorContrato aggregates and maps them to and from database rows. The repository
 * builds its insert, find-one and delete statements once in the constructor and runs inserts and
 * deletes inside a ScopedUnitOfWork built from an optional caller context. Reads and the existence
 * check take only a cancellation token. The adapter turns a row into a SensorContrato and turns
 * either the key alone or the whole aggregate into named parameters. Dates in the key are written
 * as Unix-time milliseconds and read back through GetDateTimeFromUnixTime, so those two
 * conversions must agree for a row to round-trip.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorContrato;

using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Infrastructure.Database.RepositoryServicing;
using Solribex.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Domain.Model;
using Solribex.Validation;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSensorContrato
{
    /// <summary>
    /// Serves both the write and the read interface from one instance; table creation and the
    /// existence check are inherited from the base class.
    /// </summary>
    sealed class DatabaseRepositorioSensorContrato : BancoDadosRepositorio<SensorContrato, IdentidadeSensorContrato>, RepositorioSensorContrato, RepositorioLeituraSensorContrato
    {
        private readonly ConnectionManager connectionManager;
        private readonly RepositoryCommand<SensorContrato> insertCommand;
        private readonly RepositoryQuery<IdentidadeSensorContrato, SensorContrato> findOneQuery;
        private readonly RepositoryCommand<IdentidadeSensorContrato> deleteCommand;

        public DatabaseRepositorioSensorContrato(CreateTableFactory<SensorContrato> createTableFactory, ExistsFactory<SensorContrato, IdentidadeSensorContrato> existsFactory, InsertOneFactory<SensorContrato> insertOneFactory, FindOneFactory<SensorContrato, IdentidadeSensorContrato> findOneFactory, DeleteOneFactory<SensorContrato, IdentidadeSensorContrato> deleteOneFactory, ConnectionManager connectionManager) : base(createTableFactory, existsFactory)
        {
            this.connectionManager = connectionManager;
            insertCommand = insertOneFactory.Create();
            findOneQuery = findOneFactory.Create();
            deleteCommand = deleteOneFactory.Create();
        }

        public async Task Adicionar(SensorContrato eventoSensorContrato, WorkContext context = null)
        {
            // Null is rejected before the scope exists, so no connection work starts for it.
            Requires.NotNull(eventoSensorContrato, nameof(eventoSensorContrato));

            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                // The scope must be begun before the insert uses scope.Context; an exception skips
                // Commit and leaves the scope to its Dispose.
                await scope.Begin().NoSync();
                await insertCommand.Execute(eventoSensorContrato, scope.Context).NoSync();
                scope.Commit();
            }
        }

        public async Task Remover(SensorContrato eventoSensorContrato, WorkContext context = null)
        {
            Requires.NotNull(eventoSensorContrato, nameof(eventoSensorContrato));

            using (var scope = new ScopedUnitOfWork(context, connectionManager))
            {
                await scope.Begin().NoSync();
                // Only the composite identity reaches the delete, so position and value play no
                // part in which row goes.
                await deleteCommand.Execute(eventoSensorContrato.Identidade, scope.Context).NoSync();
                scope.Commit();
            }
        }
        public async Task<SensorContrato> Restaurar(IdentidadeSensorContrato identidade, CancellationToken cancellationToken = default)
        {
            var eventoSensorContrato = await findOneQuery.Execute(identidade, cancellationToken).NoSync();
            // A missing row comes back from the query as null and is passed on unchanged.
            return eventoSensorContrato == null ? null : eventoSensorContrato;
        }
        Task<Boolean> RepositorioLeituraSensorContrato.Existe(IdentidadeSensorContrato identidade, CancellationToken cancellationToken) => base.Existe(identidade, cancellationToken);
    }
    /// <summary>
    /// Two ToDbParameters overloads exist: one yields the four key columns only, the other yields
    /// those plus the three value columns.
    /// </summary>
    sealed class SensorContratoDatabaseAdapter : DatabaseAdapter<SensorContrato>, DatabaseToObjectAdapter<SensorContrato>, ObjectToDatabaseAdapter<SensorContrato>, ObjectToDatabaseAdapter<IdentidadeSensorContrato>
    {
        public SensorContrato FromDataReader(MappedDbDataReader reader)
        {
            // The key is rebuilt nested: the sensor date and event id wrap a session identity made
            // of the session start date and the device id. Latitude and longitude are read as
            // plain doubles and wrapped in ArcDegree to form the position.
            return new SensorContrato(new IdentidadeSensorContrato(reader.GetDateTimeFromUnixTime("idcontractsensor"),new IdentidadeEventoSensor(reader.GetInt32("idsensorevent")),new IdentidadeSessaoContrato(reader.GetDateTimeFromUnixTime("idcontractsession"),new IdentidadeDispositivo(reader.GetInt32("iddevice"))) ), new Mathematics.Model.Geographic.Position2D(new Mathematics.Model.Dimensions.PlaneAngle.ArcDegree(reader.GetDouble("latitude")),new Mathematics.Model.Dimensions.PlaneAngle.ArcDegree(reader.GetDouble("longitude")) ),reader.GetDouble("value")
                );
        }
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeSensorContrato value)
        {
            // Four key columns: the sensor date, the device and session start date of the contract
            // session, and the sensor event id. FromDataReader reads back these same column names.
            yield return new DbParameterDefinition("idcontractsensor", value.Data.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("iddevice", value.SessaoContrato.Dispositivo.Valor);
            yield return new DbParameterDefinition("idcontractsession", value.SessaoContrato.DataInicio.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("idsensorevent", value.Evento.Valor);
        }
        public IEnumerable<DbParameterDefinition> ToDbParameters(SensorContrato value)
        {
            // The full key set is yielded first, so an insert writes exactly the key columns the
            // identity overload produces.
            foreach (var item in ToDbParameters(value.Identidade))
                yield return item;
            // The column names here must match those FromDataReader reads, or a stored row cannot
            // be rebuilt.
            yield return new DbParameterDefinition("latitude", value.Posicao.Latitude);
            yield return new DbParameterDefinition("longitude", value.Posicao.Longitude);
            yield return new DbParameterDefinition("value", value.Valor);
        }
    }
}
