/*
 * Maps product-application records between database rows and the domain object in both directions,
 * using the same column names on each side. Reading rebuilds a nested identity from timestamp and
 * integer key columns, then adds position, dosages, speed and application width. Writing flattens
 * that identity back into six key parameters, and the full-record writer reuses them before
 * appending the measured values. The identity-only writer lets key-based operations bind just the
 * key columns.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoApontamentoProdutoContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoApontamentoProdutoContrato
{
    /// <summary>
    /// Implements both read and write adapters for the aggregate, plus a write adapter for its
    /// identity alone, so callers can bind either a whole record or only its key.
    /// </summary>
    internal sealed class ApontamentoProdutoContratoDatabaseAdapter :
        DatabaseAdapter<ApontamentoProdutoContrato>,
        DatabaseToObjectAdapter<ApontamentoProdutoContrato>,
        ObjectToDatabaseAdapter<ApontamentoProdutoContrato>,
        ObjectToDatabaseAdapter<IdentidadeApontamentoProdutoContrato>
    {
        /// <summary>
        /// Builds the identity from the inside out: the session (start time plus device) and recipe
        /// form the session-recipe key. The occupation event and that key form the occupation
        /// summary, which becomes the occupation key and finally the application key. The timestamp
        /// columns hold Unix times and are turned back into DateTime values here.
        /// </summary>
        public ApontamentoProdutoContrato FromDataReader(MappedDbDataReader reader)
        {
            return new ApontamentoProdutoContrato(
                    new IdentidadeApontamentoProdutoContrato(
                        reader.GetDateTimeFromUnixTime("idcontractproductutilization"),
                        new IdentidadeOcupacaoContrato(
                            reader.GetDateTimeFromUnixTime("idcontractoccupation"),
                            new IdentidadeResumoOcupacaoContrato(
                                new IdentidadeEventoOcupacao(reader.GetInt32("idocupationevent")),
                                new IdentidadeSessaoReceitaContrato(
                                    new IdentidadeSessaoContrato(
                                        reader.GetDateTimeFromUnixTime("idcontractsession"),
                                        new IdentidadeDispositivo(reader.GetInt32("iddevice"))),
                                    new IdentidadeReceita(reader.GetInt32("idrecipe")))))),
                    new Position2D(
                        new Radian(reader.GetDouble("latitude")),
                        new Radian(reader.GetDouble("longitude"))),
                    new QuantidadeProduto(reader.GetFloat("teorichal_dosage")),
                    new QuantidadeProduto(reader.GetFloat("real_dosage")),
                    new Porcentagem(reader.GetFloat("dosage_error")),
                    new KilometrePerHour(reader.GetFloat("speed")),
                    new Metre(reader.GetFloat("application_width"))
                    );
        }

        /// <summary>
        /// Emits the six key columns by walking the nested identity, the reverse of the
        /// construction in FromDataReader. Timestamps are written as Unix milliseconds in UTC.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeApontamentoProdutoContrato value)
        {
            yield return new DbParameterDefinition(
                "idcontractproductutilization",
                DateTimeTransform
                    .ToUnixTimeMillisecondsUtc(value.Data));
            yield return new DbParameterDefinition(
                "idcontractoccupation",
                DateTimeTransform
                    .ToUnixTimeMillisecondsUtc(value.OcupacaoContrato.Data));
            // The session key is the session start time (DataInicio), reached through occupation,
            // summary and session-recipe; it must match the idcontractsession value that
            // FromDataReader reads.
            yield return new DbParameterDefinition(
                "idcontractsession",
                DateTimeTransform
                    .ToUnixTimeMillisecondsUtc(value.OcupacaoContrato.ResumoOcupacao.SessaoReceitaContrato.SessaoContrato.DataInicio));
            yield return new DbParameterDefinition(
                "iddevice",
                value.OcupacaoContrato.ResumoOcupacao.SessaoReceitaContrato.SessaoContrato.Dispositivo.Valor);
            yield return new DbParameterDefinition(
                "idocupationevent",
                value.OcupacaoContrato.ResumoOcupacao.Evento.Valor);
            yield return new DbParameterDefinition(
                "idrecipe",
                value.OcupacaoContrato.ResumoOcupacao.SessaoReceitaContrato.Receita.Valor);
        }

        /// <summary>
        /// Yields the six identity parameters first, then the seven measured values, 13 parameters
        /// in total. Being an iterator, nothing is read from value until the sequence is
        /// enumerated.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(ApontamentoProdutoContrato value)
        {
            foreach (DbParameterDefinition parametro in ToDbParameters(value.Identidade))
            {
                yield return parametro;
            }
            // Position is stored as raw radian numbers taken from TotalRadians.Value, so
            // FromDataReader can rebuild it directly as Radian values.
            yield return new DbParameterDefinition(
                    "latitude",
                    value.Posicao.Latitude.TotalRadians.Value);
            yield return new DbParameterDefinition(
                "longitude",
                value.Posicao.Longitude.TotalRadians.Value);
            yield return new DbParameterDefinition(
                "teorichal_dosage",
                value.DoseTeorica.Valor);
            yield return new DbParameterDefinition(
                "real_dosage",
                value.DoseReal.Valor);
            yield return new DbParameterDefinition(
                "dosage_error",
                value.ErroDose.Valor);
            // Speed is written in km/h and width in metres, the same units FromDataReader assumes
            // when it wraps the stored numbers.
            yield return new DbParameterDefinition(
                "speed",
                value.Velocidade.Value);
            yield return new DbParameterDefinition(
                "application_width",
                value.LarguraAplicacao.Value);
        }
    }
}
