/*
 * Maps a mission product-application record between database rows and its domain aggregate.
 * Reading rebuilds the nested identity chain (session start and device, recipe, occupation event,
 * occupation date, then the record's own date) plus position, dosages, dosage error, speed and
 * width from named columns. Writing flattens the same chain back into named parameters. The
 * full-entity overload reuses the identity overload, so key-only commands and full inserts bind
 * the same six key parameters under the same names, which must match the column names read back.
 */
using System.Collections.Generic;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoApontamentoProdutoMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoApontamentoProdutoMissao
{
    /// <summary>
    /// Implements both read and write for the aggregate, and write for its identity alone, so
    /// lookups and deletes can bind just the key columns.
    /// </summary>
    internal sealed class ApontamentoProdutoMissaoDatabaseAdapter : DatabaseAdapter<ApontamentoProdutoMissao>,
                                                                     DatabaseToObjectAdapter<ApontamentoProdutoMissao>,
                                                                     ObjectToDatabaseAdapter<ApontamentoProdutoMissao>,
                                                                     ObjectToDatabaseAdapter<IdentidadeApontamentoProdutoMissao>
    {
        /// <summary>
        /// Builds the identity from the inside out: the session start and device form the session
        /// identity, which joins the recipe, then the occupation event, then the occupation date,
        /// and finally the record date. ToDbParameters writes the three date columns as Unix
        /// milliseconds in UTC, so this Unix-time read must stay consistent with that conversion or
        /// round-trips will shift the keys.
        /// </summary>
        public ApontamentoProdutoMissao FromDataReader(MappedDbDataReader reader)
        {
            return new ApontamentoProdutoMissao(
                identidade: new IdentidadeApontamentoProdutoMissao(
                    dataMissao: reader.GetDateTimeFromUnixTime("idmissionproductutilization"),
                    ocupacaoMissao: new IdentidadeOcupacaoMissao(
                        data: reader.GetDateTimeFromUnixTime("idmissionoccupation"),
                        resumoOcupacao: new IdentidadeResumoOcupacaoMissao(
                            evento: new Capacidade.Dominio.Estrutura.Modelo.ModuloEvento.IdentidadeEventoOcupacao(reader.GetInt32("idocupationevent")),
                            sessaoReceitaMissao: new IdentidadeSessaoReceitaMissao(
                                sessaoMissao: new IdentidadeSessaoMissao(
                                    dataInicio: reader.GetDateTimeFromUnixTime("idmissionsession"),
                                    dispositivo: new Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo.IdentidadeDispositivo(reader.GetInt32("iddevice"))),
                                receita: new Capacidade.Dominio.Estrutura.Modelo.ModuloProduto.IdentidadeReceita(reader.GetInt32("idrecipe")))))),
                posicao: new Mathematics.Model.Geographic.Position2D(
                    latitude: new Mathematics.Model.Dimensions.PlaneAngle.ArcDegree(value: reader.GetDouble("latitude")),
                    longitude: new Mathematics.Model.Dimensions.PlaneAngle.ArcDegree(value: reader.GetDouble("longitude"))),
                doseTeorica: new Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto.QuantidadeProduto(quantidadeProduto: reader.GetFloat("teorichal_dosage")),
                doseReal: new Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto.QuantidadeProduto(quantidadeProduto: reader.GetFloat("real_dosage")),
                erroDose: new Capacidade.Dominio.Estrutura.Modelo.Porcentagem(porcentagem: reader.GetFloat("dosage_error")),
                velocidade: new Mathematics.Model.Dimensions.Speed.KilometrePerHour(value: reader.GetFloat("speed")),
                larguraAplicacao: new Mathematics.Model.Dimensions.Length.Metre(value: reader.GetFloat("application_width"))
                );
        }

        /// <summary>
        /// Yields the six key parameters in this order: record date, occupation date, session
        /// start, device, occupation event and recipe. Each name equals a column read in
        /// FromDataReader, which is what lets a key bound here find the row read there.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeApontamentoProdutoMissao value)
        {
            // Because this is an iterator, nothing runs until the caller enumerates it, so a null
            // anywhere along these navigation chains throws only at enumeration time.
            yield return new DbParameterDefinition(name: "idmissionproductutilization",
                                                   value: DateTimeTransform.ToUnixTimeMillisecondsUtc(value.Data));
            yield return new DbParameterDefinition(name: "idmissionoccupation",
                                                   value: DateTimeTransform.ToUnixTimeMillisecondsUtc(value.OcupacaoMissao.Data));
            // The session start is four levels down the identity, reached through the occupation,
            // its summary and the session-recipe pair.
            yield return new DbParameterDefinition(name: "idmissionsession",
                                                   value: DateTimeTransform.ToUnixTimeMillisecondsUtc(value.OcupacaoMissao.ResumoOcupacao.SessaoReceitaMissao.SessaoMissao.DataInicio));
            yield return new DbParameterDefinition(name: "iddevice",
                                                   value: value.OcupacaoMissao.ResumoOcupacao.SessaoReceitaMissao.SessaoMissao.Dispositivo.Valor);
            yield return new DbParameterDefinition(name: "idocupationevent",
                                                   value: value.OcupacaoMissao.ResumoOcupacao.Evento.Valor);
            yield return new DbParameterDefinition(name: "idrecipe",
                                                   value: value.OcupacaoMissao.ResumoOcupacao.SessaoReceitaMissao.Receita.Valor);
        }

        /// <summary>
        /// Emits the key parameters first by delegating to the identity overload, then the seven
        /// measurement values, thirteen parameters in all.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(ApontamentoProdutoMissao value)
        {
            foreach (DbParameterDefinition parameter in ToDbParameters(value.Identidade))
                yield return parameter;

            yield return new DbParameterDefinition(name: "latitude",
                                                   value: value.Posicao.Latitude);
            yield return new DbParameterDefinition(name: "longitude",
                                                   value: value.Posicao.Longitude);
            yield return new DbParameterDefinition(name: "teorichal_dosage",
                                                   value: value.DoseTeorica.Valor);
            yield return new DbParameterDefinition(name: "real_dosage",
                                                   value: value.DoseReal.Valor);
            yield return new DbParameterDefinition(name: "dosage_error",
                                                   value: value.ErroDose.Valor);
            yield return new DbParameterDefinition(name: "speed",
                                                   value: value.Velocidade.Value);
            yield return new DbParameterDefinition(name: "application_width",
                                                   value: value.LarguraAplicacao.Value);
        }
    }
}
