/*
 * Maps vehicle-occupancy sensor summaries between database rows and command parameters.
 * FromDataReader builds a snapshot from a row, including its version. The ToDbParameters overloads
 * emit the identity key columns and the data columns under the same column names that the reader
 * uses. The snapshot overload delegates to the entity overload, which itself starts with the
 * identity overload, so all three produce the key columns in the same order.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoResumoSensorOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;

using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoResumoSensorOcupacaoVeiculo;

internal sealed class ResumoSensorOcupacaoVeiculoDatabaseAdapter :
    DatabaseAdapter<ResumoSensorOcupacaoVeiculoSnapshot>,
    DatabaseToObjectAdapter<ResumoSensorOcupacaoVeiculoSnapshot>,
    ObjectToDatabaseAdapter<ResumoSensorOcupacaoVeiculoSnapshot>,
    ObjectToDatabaseAdapter<ResumoSensorOcupacaoVeiculo>,
    ObjectToDatabaseAdapter<IdentidadeResumoSensorOcupacaoVeiculo>
{
    public ResumoSensorOcupacaoVeiculoSnapshot FromDataReader(MappedDbDataReader reader)
    {
        // Area and distance columns are nullable floats: a null stays a null Hectare or Kilometre,
        // and a value such as 2.5 becomes new Hectare(2.5) or new Kilometre(2.5).
        var distanciaPercorrida = reader.GetNullableFloat("traveled_distance");
        var areaCoberta = reader.GetNullableFloat("covered_area");
        return new ResumoSensorOcupacaoVeiculoSnapshot(
            new IdentidadeResumoSensorOcupacaoVeiculo(
                new IdentidadeEventoOcupacao(reader.GetInt32("idocupationevent")),
                new IdentidadeEventoSensor(reader.GetInt32("idsensorevent")),
                new IdentidadeSessaoVeiculo(
                    reader.GetDateTimeFromUnixTime("idvehiclesession"),
                    new IdentidadeDispositivo(reader.GetInt32("iddevice")))
            ),
            reader.GetInt32("quantity"),
            areaCoberta == null ? default(Hectare?) : new(areaCoberta.Value),
            distanciaPercorrida == null ? default(Kilometre?) : new(distanciaPercorrida.Value),
            reader.GetNullableDouble("value_avarage"),
            reader.GetNullableDouble("value_standarddeviation"),
            MappedDbDataReaderExtensions.GetEntityVersion(reader, "version"));
    }

    public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeResumoSensorOcupacaoVeiculo value)
    {
        yield return new DbParameterDefinition("iddevice", value.SessaoVeiculo.Dispositivo.Valor);
        // The session start is written as UTC Unix milliseconds, the numeric form kept in the
        // idvehiclesession key column.
        yield return new DbParameterDefinition("idvehiclesession", DateTimeTransform.ToUnixTimeMillisecondsUtc(value.SessaoVeiculo.DataInicio));
        yield return new DbParameterDefinition("idocupationevent", value.EventoOcupacao.Valor);
        yield return new DbParameterDefinition("idsensorevent", value.EventoSensor.Valor);
    }

    public IEnumerable<DbParameterDefinition> ToDbParameters(ResumoSensorOcupacaoVeiculo value)
    {
        foreach (var parameter in ToDbParameters(value.Identidade))
            yield return parameter;
        yield return new DbParameterDefinition("quantity", value.QuantidadeOcorrencias);
        // Optional values are passed as null when absent and are otherwise unwrapped from their
        // unit types to plain numbers.
        yield return new DbParameterDefinition("covered_area", value.AreaCoberta?.Value);
        yield return new DbParameterDefinition("traveled_distance", value.DistanciaPercorrida?.Value);
        yield return new DbParameterDefinition("value_avarage", value.MediaValor);
        yield return new DbParameterDefinition("value_standarddeviation", value.DesvioPadraoValor);
    }

    /// <summary>
    /// Upcasts to reuse the entity mapping, so a snapshot yields exactly the same parameters as the
    /// plain entity.
    /// </summary>
    public IEnumerable<DbParameterDefinition> ToDbParameters(ResumoSensorOcupacaoVeiculoSnapshot value)
        => ToDbParameters((ResumoSensorOcupacaoVeiculo)value);
}
