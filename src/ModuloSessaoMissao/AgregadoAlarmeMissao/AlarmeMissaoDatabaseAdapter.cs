/*
 * Converts mission alarms between database rows and domain objects. FromDataReader rebuilds the
 * nested identity from named columns: the alarm time, the alarm event, and the mission session
 * made of a start time and a device. It then rebuilds the latitude/longitude position and the
 * value. The two ToDbParameters overloads write the same column names back. The full-object
 * overload reuses the identity overload, so key parameters are defined in one place for both
 * whole-object and identity-only commands.
 */
using System.Collections.Generic;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoAlarmeMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoAlarmeMissao;

internal sealed class AlarmeMissaoDatabaseAdapter :
    DatabaseAdapter<Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoAlarmeMissao.AlarmeMissao>,
    DatabaseToObjectAdapter<Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoAlarmeMissao.AlarmeMissao>,
    ObjectToDatabaseAdapter<Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoAlarmeMissao.AlarmeMissao>,
    ObjectToDatabaseAdapter<IdentidadeAlarmeMissao>
{
    public AlarmeMissao FromDataReader(MappedDbDataReader reader)
    {
        // Both timestamp columns are read with GetDateTimeFromUnixTime and written with
        // ToUnixTimeMillisecondsUtc, so they hold Unix-time integers, and reading and writing must
        // use the same unit.
        var identidade = new IdentidadeAlarmeMissao(
            reader.GetDateTimeFromUnixTime("idmissionalarm"),
            new Capacidade.Dominio.Estrutura.Modelo.ModuloEvento.IdentidadeEventoAlarme(
                reader.GetInt32("idalarmevent")),
            new IdentidadeSessaoMissao(reader.GetDateTimeFromUnixTime("idmissionsession"),
                new Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo.IdentidadeDispositivo(
                    reader.GetInt32("iddevice"))));

        var posicao =
            new Mathematics.Model.Geographic.Position2D(
                new Mathematics.Model.Dimensions.PlaneAngle.ArcDegree(reader.GetDouble("latitude")),
                new Mathematics.Model.Dimensions.PlaneAngle.ArcDegree(reader.GetDouble("longitude")));

        var valor = reader.GetDouble("value");

        return new AlarmeMissao(identidade, posicao, valor);
    }

    /// <summary>
    /// Yields four parameters, two of which come from the session: its device id, and its start
    /// time as UTC Unix milliseconds.
    /// </summary>
    public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeAlarmeMissao value)
    {
        yield return new DbParameterDefinition("idmissionalarm",
            value.Data.ToUnixTimeMillisecondsUtc());

        yield return new DbParameterDefinition("iddevice",
            value.SessaoMissao.Dispositivo.Valor);

        yield return new DbParameterDefinition("idmissionsession",
            value.SessaoMissao.DataInicio.ToUnixTimeMillisecondsUtc());

        yield return new DbParameterDefinition("idalarmevent",
            value.Evento.Valor);
    }

    public IEnumerable<DbParameterDefinition> ToDbParameters(AlarmeMissao value)
    {
        // The identity parameters come first, then latitude, longitude and value, seven parameters
        // in all. These names must match the ones FromDataReader reads.
        foreach (var parameter in ToDbParameters(value.Identidade))
            yield return parameter;

        yield return new DbParameterDefinition("latitude",
            value.Posicao.Latitude);

        yield return new DbParameterDefinition("longitude",
            value.Posicao.Longitude);

        yield return new DbParameterDefinition("value",
            value.Valor);
    }
}
