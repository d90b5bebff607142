/*
 * Maps mission occupation sensor rows to snapshot objects, and maps objects back to named database
 * parameters. Reading rebuilds the nested identity, the position and the optional measures, then
 * attaches the row version. Writing flattens the identity into six key parameters and appends the
 * measure columns. The entity and snapshot write paths share one parameter list. Column names and
 * date encodings must match on both sides for a row to round-trip.
 */
using System.Collections.Generic;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSensorOcupacaoMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSensorOcupacaoMissao
{
    internal sealed class SensorOcupacaoMissaoDatabaseAdapter :
        DatabaseAdapter<SensorOcupacaoMissaoSnapshot>,
        DatabaseToObjectAdapter<SensorOcupacaoMissaoSnapshot>,
        ObjectToDatabaseAdapter<SensorOcupacaoMissaoSnapshot>,
        ObjectToDatabaseAdapter<SensorOcupacaoMissao>,
        ObjectToDatabaseAdapter<IdentidadeSensorOcupacaoMissao>
    {
        public SensorOcupacaoMissaoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // Area and distance are read as nullable floats, so an empty column becomes a missing
            // measure rather than zero.
            float? areaCoberta = reader.GetNullableFloat("covered_area");
            float? distanciaPercorrida = reader.GetNullableFloat("traveled_distance");

            // The identity is nested. It holds its own date and a summary identity, which is made
            // of the occupation event, the sensor event and a recipe session. The recipe session
            // in turn pairs a mission session (start date plus device) with a recipe.
            IdentidadeSensorOcupacaoMissao identidade = new IdentidadeSensorOcupacaoMissao(
                reader.GetDateTimeFromUnixTime("idmissionoccupationsensor"),
                new IdentidadeResumoSensorOcupacaoMissao(
                    new IdentidadeEventoOcupacao(
                        reader.GetInt32("idocupationevent")),
                    new IdentidadeEventoSensor(
                        reader.GetInt32("idsensorevent")),
                    new IdentidadeSessaoReceitaMissao(
                        new IdentidadeSessaoMissao(
                            reader.GetDateTimeFromUnixTime("idmissionsession"),
                            new IdentidadeDispositivo(
                                reader.GetInt32("iddevice"))),
                                new IdentidadeReceita(
                                    reader.GetInt32("idrecipe")))));
            Position2D pontoGeografico = new Position2D(
                new ArcDegree(reader.GetDouble("latitude")),
                new ArcDegree(reader.GetDouble("longitude")));

            // A null area stays null, while a stored 12.5 becomes new Hectare(12.5); distance maps
            // to Kilometre the same way. Mean and standard deviation pass through as nullable
            // doubles, and the version column fills the snapshot's Version.
            return new SensorOcupacaoMissaoSnapshot(
                identidade,
                pontoGeografico,
                areaCoberta == null ? (Hectare?) null : new Hectare(areaCoberta.Value),
                distanciaPercorrida == null ? (Kilometre?) null : new Kilometre(distanciaPercorrida.Value),
                reader.GetNullableDouble("value_avarage"),
                reader.GetNullableDouble("value_standarddeviation"),
                reader.GetEntityVersion("version"));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(
            IdentidadeSensorOcupacaoMissao value)
        {
            // Dates are written as Unix milliseconds in UTC, the form that GetDateTimeFromUnixTime
            // reads back in FromDataReader.
            yield return new DbParameterDefinition(
                "idmissionoccupationsensor",
                DateTimeTransform.ToUnixTimeMillisecondsUtc(value.Data));
            yield return new DbParameterDefinition(
                "iddevice",
                value.ResumoSensorOcupacao.SessaoReceitaMissao.SessaoMissao.Dispositivo.Valor);
            yield return new DbParameterDefinition(
                "idmissionsession",
                DateTimeTransform.ToUnixTimeMillisecondsUtc(value.ResumoSensorOcupacao.SessaoReceitaMissao.SessaoMissao.DataInicio));
            yield return new DbParameterDefinition(
                "idocupationevent",
                value.ResumoSensorOcupacao.EventoOcupacao.Valor);
            yield return new DbParameterDefinition(
                "idsensorevent",
                value.ResumoSensorOcupacao.EventoSensor.Valor);
            yield return new DbParameterDefinition(
                "idrecipe",
                value.ResumoSensorOcupacao.SessaoReceitaMissao.Receita.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(
            SensorOcupacaoMissao value)
        {
            // Key parameters come first, taken from the identity overload, so an entity's list
            // always holds the same six key names used for lookups.
            foreach (var parameter in ToDbParameters(value.Identidade))
                yield return parameter;

            yield return new DbParameterDefinition(
                "latitude",
                value.PosicaoInicial.Latitude);
            yield return new DbParameterDefinition(
                "longitude",
                value.PosicaoInicial.Longitude);
            // The null-conditional yields null for an absent area or distance, so the column gets
            // a null value instead of the access throwing.
            yield return new DbParameterDefinition(
                "covered_area",
                value.AreaCoberta?.Value);
            yield return new DbParameterDefinition(
                "traveled_distance",
                value.DistanciaPercorrida?.Value);
            yield return new DbParameterDefinition(
                "value_avarage",
                value.MediaValor);
            yield return new DbParameterDefinition(
                "value_standarddeviation",
                value.DesvioPadraoValor);
        }

        /// <summary>
        /// The cast selects the entity overload, so a snapshot produces exactly the same
        /// parameters; its Version is not among them.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(
            SensorOcupacaoMissaoSnapshot value)
            => ToDbParameters((SensorOcupacaoMissao)value);
    }
}
