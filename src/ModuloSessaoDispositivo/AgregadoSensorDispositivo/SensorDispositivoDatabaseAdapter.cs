/*
 * Translates between SensorDispositivo objects and database rows. Reading builds the composite
 * identity from four columns: sensor date, sensor event, session start date and device. It then
 * adds the position and the measured value. Writing has two overloads: one emits only the four key
 * columns for an identity, and the entity overload reuses it before appending latitude, longitude
 * and value.
 */
namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoSensorDispositivo
{
    using System.Collections.Generic;
    using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoSensorDispositivo;
    using Solribex.Infrastructure.Database.DataTransfer;

    internal sealed class SensorDispositivoDatabaseAdapter :
        DatabaseAdapter<SensorDispositivo>,
        DatabaseToObjectAdapter<SensorDispositivo>,
        ObjectToDatabaseAdapter<SensorDispositivo>,
        ObjectToDatabaseAdapter<Estrutura.Modelo.ModuloSessaoDispositivo.IdentidadeSensorDispositivo>
    {
        /// <summary>
        /// Both dates are read through GetDateTimeFromUnixTime from the same columns that
        /// ToDbParameters fills with Unix-time milliseconds. The session identity nests the device
        /// identity, matching how the writer reaches the device through SessaoDispositivo.
        /// </summary>
        public SensorDispositivo FromDataReader(MappedDbDataReader reader) =>
            new(
                new Estrutura.Modelo.ModuloSessaoDispositivo.IdentidadeSensorDispositivo(
                    reader.GetDateTimeFromUnixTime("iddevicesensor"),
                    new Capacidade.Dominio.Estrutura.Modelo.ModuloEvento.IdentidadeEventoSensor(reader.GetInt32("idsensorevent")),
                    new Estrutura.Modelo.ModuloSessaoDispositivo.IdentidadeSessaoDispositivo(
                        reader.GetDateTimeFromUnixTime("iddevicesession"),
                        new Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo.IdentidadeDispositivo(reader.GetInt32("iddevice")))),
                new Mathematics.Model.Geographic.Position2D(
                    new Mathematics.Model.Dimensions.PlaneAngle.ArcDegree(reader.GetDouble("latitude")),
                    new Mathematics.Model.Dimensions.PlaneAngle.ArcDegree(reader.GetDouble("longitude"))),
                reader.GetDouble("value"));

        /// <summary>
        /// Parameters are yielded lazily, so a null identity fails only when the sequence is
        /// enumerated, not when the method is called.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(Estrutura.Modelo.ModuloSessaoDispositivo.IdentidadeSensorDispositivo value)
        {
            yield return new DbParameterDefinition(
                "iddevicesensor",
                value.Data.ToUnixTimeMillisecondsUtc());

            yield return new DbParameterDefinition(
                "iddevice",
                value.SessaoDispositivo.Dispositivo.Valor);

            yield return new DbParameterDefinition(
                "iddevicesession",
                value.SessaoDispositivo.DataInicio.ToUnixTimeMillisecondsUtc());

            yield return new DbParameterDefinition(
                "idsensorevent",
                value.Evento.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(SensorDispositivo value)
        {
            // The key columns come from the identity overload, so both overloads emit the same
            // names in the same order: iddevicesensor, iddevice, iddevicesession, idsensorevent.
            foreach (var item in this.ToDbParameters(value.Identidade))
            {
                yield return item;
            }

            yield return new DbParameterDefinition(
                "latitude",
                value.Posicao.Latitude);

            yield return new DbParameterDefinition(
                "longitude",
                value.Posicao.Longitude);

            yield return new DbParameterDefinition(
                "value",
                value.Valor);
        }
    }
}
