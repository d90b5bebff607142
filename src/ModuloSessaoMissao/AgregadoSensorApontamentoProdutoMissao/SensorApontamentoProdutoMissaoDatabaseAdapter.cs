/*
 * Translates SensorApontamentoProdutoMissao between database rows and objects: it reads a row into
 * the aggregate and turns either the aggregate or its identity into named parameters. The identity
 * is a nested chain of seven key values, from the record's own date down to the mission session,
 * device and recipe, and both directions use the same column names for it. Dates are written as
 * Unix milliseconds and read back with GetDateTimeFromUnixTime. The full-object parameters repeat
 * the identity parameters before the measured data.
 */
using System.Collections.Generic;
using System.Data.Common;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSensorApontamentoProdutoMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSensorApontamentoProdutoMissao
{
    internal sealed class SensorApontamentoProdutoMissaoDatabaseAdapter
        : DatabaseAdapter<SensorApontamentoProdutoMissao>,
            DatabaseToObjectAdapter<SensorApontamentoProdutoMissao>,
            ObjectToDatabaseAdapter<SensorApontamentoProdutoMissao>,
            ObjectToDatabaseAdapter<IdentidadeSensorApontamentoProdutoMissao>
    {
        /// <summary>
        /// The identity is rebuilt from the inside out: the session from its start date and device,
        /// paired with the recipe, then combined with the occupation and sensor events into the
        /// summary identity, which the occupation-sensor date and then the record's own date wrap
        /// in turn.
        /// </summary>
        public SensorApontamentoProdutoMissao FromDataReader(MappedDbDataReader reader) =>
            new SensorApontamentoProdutoMissao(
                new IdentidadeSensorApontamentoProdutoMissao(
                    reader.GetDateTimeFromUnixTime("idmissiontproductutilizationsensor"),
                    new IdentidadeSensorOcupacaoMissao(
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
                                    reader.GetInt32("idrecipe")))))),
                new Position2D(
                    new ArcDegree(reader.GetDouble("latitude")),
                    new ArcDegree(reader.GetDouble("longitude"))),
                reader.GetDouble("value"),
                new Metre(reader.GetFloat("application_width")));

        /// <summary>
        /// Because this is an iterator, the long property chains are walked only when the
        /// parameters are enumerated, so a null part of the identity surfaces then rather than at
        /// the call.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(
            IdentidadeSensorApontamentoProdutoMissao value)
        {
            // Dates are converted to Unix milliseconds; for example, a moment one second after the
            // Unix epoch becomes 1000.
            yield return new DbParameterDefinition(
                "idmissiontproductutilizationsensor",
                value.Data.ToUnixTimeMillisecondsUtc());

            yield return new DbParameterDefinition(
                "idmissionoccupationsensor",
                value.SensorOcupacaoMissao.Data.ToUnixTimeMillisecondsUtc());

            // The mission session is keyed by its start date together with the device number
            // below.
            yield return new DbParameterDefinition(
                "idmissionsession",
                value.SensorOcupacaoMissao.ResumoSensorOcupacao.SessaoReceitaMissao.SessaoMissao.DataInicio.ToUnixTimeMillisecondsUtc());

            yield return new DbParameterDefinition(
                "iddevice",
                value.SensorOcupacaoMissao.ResumoSensorOcupacao.SessaoReceitaMissao.SessaoMissao.Dispositivo.Valor);

            yield return new DbParameterDefinition(
                "idocupationevent",
                value.SensorOcupacaoMissao.ResumoSensorOcupacao.EventoOcupacao.Valor);

            yield return new DbParameterDefinition(
                "idsensorevent",
                value.SensorOcupacaoMissao.ResumoSensorOcupacao.EventoSensor.Valor);

            yield return new DbParameterDefinition(
                "idrecipe",
                value.SensorOcupacaoMissao.ResumoSensorOcupacao.SessaoReceitaMissao.Receita.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(
            SensorApontamentoProdutoMissao value)
        {
            // Reusing the identity overload keeps the seven key columns identical between the
            // identity-only and the full-record parameter lists.
            foreach(DbParameterDefinition parameter in ToDbParameters(value.Identidade))
                yield return parameter;

            yield return new DbParameterDefinition(
                "latitude",
                value.Posicao.Latitude);

            yield return new DbParameterDefinition(
                "longitude",
                value.Posicao.Longitude);

            yield return new DbParameterDefinition(
                "value",
                value.Valor);

            // Only the numeric Value of the Metre width is stored; the reader wraps it in a new
            // Metre when loading.
            yield return new DbParameterDefinition(
                "application_width",
                value.LarguraAplicacao.Value);
        }
    }
}
