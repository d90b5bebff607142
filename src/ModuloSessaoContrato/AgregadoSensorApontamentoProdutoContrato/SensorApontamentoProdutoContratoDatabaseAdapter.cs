/*
 * Maps SensorApontamentoProdutoContrato rows to objects and back. FromDataReader rebuilds the
 * nested identity chain from flat columns, then adds position, value and application width. The
 * two ToDbParameters overloads flatten the same chain into named parameters, and the entity
 * overload emits the identity parameters before its own four values. Date-based identity parts are
 * read with GetDateTimeFromUnixTime and written with ToUnixTimeMillisecondsUtc, so the column
 * names on the reading and writing sides must stay matched.
 */
using System.Collections.Generic;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSensorApontamentoProdutoContrato
{
    using Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
    using Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
    using Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
    using Infrastructure.Database.DataTransfer;
    using Mathematics.Model.Dimensions.Length;
    using Mathematics.Model.Dimensions.PlaneAngle;
    using Mathematics.Model.Geographic;
    using Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;
    using Campo.Modelo.ModuloSessaoContrato.AgregadoSensorApontamentoProdutoContrato;

    internal sealed class SensorApontamentoProdutoContratoDatabaseAdapter : DatabaseAdapter<SensorApontamentoProdutoContrato>,
        DatabaseToObjectAdapter<SensorApontamentoProdutoContrato>,
        ObjectToDatabaseAdapter<SensorApontamentoProdutoContrato>,
        ObjectToDatabaseAdapter<IdentidadeSensorApontamentoProdutoContrato>
    {
        /// <summary>
        /// The identity nests outward. The session start and device form the session, which with
        /// the recipe forms the session-recipe pair. That pair, with the occupation and sensor
        /// events, forms the summary. The summary with its own date forms the occupation sensor,
        /// which with its own date forms this record's identity.
        /// </summary>
        public SensorApontamentoProdutoContrato FromDataReader(MappedDbDataReader reader) =>
           new SensorApontamentoProdutoContrato(new IdentidadeSensorApontamentoProdutoContrato(reader.GetDateTimeFromUnixTime("idcontractproductutilizationsensor"),
                new IdentidadeSensorOcupacaoContrato(reader.GetDateTimeFromUnixTime("idcontractoccupationsensor"),
                    new IdentidadeResumoSensorOcupacaoContrato(new IdentidadeEventoOcupacao(reader.GetInt32("idocupationevent")),
                        new IdentidadeEventoSensor(reader.GetInt32("idsensorevent")),
                        new IdentidadeSessaoReceitaContrato(new IdentidadeSessaoContrato(reader.GetDateTimeFromUnixTime("idcontractsession"),
                            new IdentidadeDispositivo(reader.GetInt32("iddevice"))),
                            new IdentidadeReceita(reader.GetInt32("idrecipe")))))),
                        new Position2D(new ArcDegree(reader.GetDouble("latitude")), new ArcDegree(reader.GetDouble("longitude"))),
                        reader.GetDouble("value"), new Metre(reader.GetFloat("application_width")));

        /// <summary>
        /// Walks SensorOcupacaoContrato.ResumoSensorOcupacao down to the session and recipe, so an
        /// identity alone supplies all seven key parameters.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeSensorApontamentoProdutoContrato value)
        {
            yield return new DbParameterDefinition("idcontractproductutilizationsensor", value.Data.ToUnixTimeMillisecondsUtc());

            yield return new DbParameterDefinition("idcontractoccupationsensor", value.SensorOcupacaoContrato.Data.ToUnixTimeMillisecondsUtc());

            // The session column carries the session's DataInicio, the same value FromDataReader
            // reads back into IdentidadeSessaoContrato.
            yield return new DbParameterDefinition("idcontractsession", value.SensorOcupacaoContrato.ResumoSensorOcupacao.SessaoReceitaContrato.SessaoContrato.DataInicio.ToUnixTimeMillisecondsUtc());

            yield return new DbParameterDefinition("iddevice", value.SensorOcupacaoContrato.ResumoSensorOcupacao.SessaoReceitaContrato.SessaoContrato.Dispositivo.Valor);

            yield return new DbParameterDefinition("idocupationevent", value.SensorOcupacaoContrato.ResumoSensorOcupacao.EventoOcupacao.Valor);

            yield return new DbParameterDefinition("idsensorevent", value.SensorOcupacaoContrato.ResumoSensorOcupacao.EventoSensor.Valor);

            yield return new DbParameterDefinition("idrecipe", value.SensorOcupacaoContrato.ResumoSensorOcupacao.SessaoReceitaContrato.Receita.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(SensorApontamentoProdutoContrato value)
        {
            // Reuses the identity overload, so the key columns are named and converted in one
            // place.
            foreach (DbParameterDefinition parameterDefinition in ToDbParameters(value.Identidade))
                yield return parameterDefinition;

            // Latitude and longitude are passed as the Posicao members, while FromDataReader reads
            // each as a double and wraps it in ArcDegree.
            yield return new DbParameterDefinition("latitude", value.Posicao.Latitude);

            yield return new DbParameterDefinition("longitude", value.Posicao.Longitude);

            yield return new DbParameterDefinition("value", value.Valor);

            // Width is written as the Metre's Value. Reading uses GetFloat for this column and
            // GetDouble for value.
            yield return new DbParameterDefinition("application_width", value.LarguraAplicacao.Value);
        }
    }
}
