/*
 * Converts mission-session recipe records between database rows and SessaoReceitaMissao objects,
 * in both directions. FromDataReader reads the key columns and twelve nullable measurement
 * columns, then wraps each present measurement in its unit or quantity type. The two
 * ToDbParameters overloads write the same column names back as named parameters. The entity
 * overload first yields the identity overload's parameters, so the composite key is encoded in one
 * place. Every column name has to stay identical between the reading and writing code, exactly as
 * spelled here, or a round trip silently loses that value.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloMissao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSessaoReceitaMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSessaoReceitaMissao
{
    /// <summary>
    /// Handles both directions for the whole entity, but only the object-to-database direction for
    /// the identity alone.
    /// </summary>
    internal sealed class SessaoReceitaMissaoDatabaseAdapter :
        DatabaseAdapter<SessaoReceitaMissao>,
        DatabaseToObjectAdapter<SessaoReceitaMissao>,
        ObjectToDatabaseAdapter<SessaoReceitaMissao>,
        ObjectToDatabaseAdapter<IdentidadeSessaoReceitaMissao>
    {
        public SessaoReceitaMissao FromDataReader(MappedDbDataReader reader)
        {
            // Each measurement is read as a nullable float, so a NULL cell stays null and never
            // turns into zero.
            var productiveArea = reader.GetNullableFloat("productive_area");
            var traveledArea = reader.GetNullableFloat("traveled_area");
            var productiveDistance = reader.GetNullableFloat("productive_distance");
            var traveledDistance = reader.GetNullableFloat("traveled_distance");
            var totalProduct = reader.GetNullableFloat("total_product");
            var teoricDosage = reader.GetNullableFloat("teorichal_dosage");
            var dosageAvarage = reader.GetNullableFloat("dosage_avarage");
            var dosageStandardDeviation = reader.GetNullableFloat("dosage_standarddeviation");
            var dosageErrorAvarage = reader.GetNullableFloat("dosage_error_avarage");
            var dosageErrorStandardDeviation = reader.GetNullableFloat("dosage_error_standarddeviation");
            var speedAvarage = reader.GetNullableFloat("speed_avarage");
            var speedStandardDeviation = reader.GetNullableFloat("speed_standarddeviation");

            // The composite key has three parts: session start, device and recipe. ToDbParameters
            // writes the start as UTC milliseconds since the Unix epoch, and here it is read back
            // from that same column.
            var identidade = new IdentidadeSessaoReceitaMissao(
                new IdentidadeSessaoMissao(
                    reader.GetDateTimeFromUnixTime("idmissionsession"),
                    new IdentidadeDispositivo(
                        reader.GetInt32("iddevice"))),
                new IdentidadeReceita(reader.GetInt32("idrecipe")));

            // The mission identity is stored in the row as three flat columns: service order,
            // operation and field. It is not part of the key that the identity overload emits.
            var identidadeMissao = new IdentidadeMissao(
                new IdentidadeContratoOperacional(
                    new IdentidadeOrdemServico(reader.GetInt32("idorderservice")),
                    new IdentidadeOperacao(reader.GetInt32("idoperation"))),
                new IdentidadeTalhao(reader.GetInt32("idfield")));

            // The cast to Hectare? gives the conditional a type, because null and a bare struct
            // have none in common. For example, 12.5 in productive_area gives Hectare(12.5), and
            // NULL gives null.
            var areaProdutiva = productiveArea is null ? null : new Hectare(productiveArea.Value) as Hectare?;
            var areaPercorrida = traveledArea is null ? null : new Hectare(traveledArea.Value) as Hectare?;
            var distanciaProdutiva = productiveDistance is null ? null : new Kilometre(productiveDistance.Value) as Kilometre?;
            var distanciaPercorrida = traveledDistance is null ? null : new Kilometre(traveledDistance.Value) as Kilometre?;
            // No cast is needed here, because the null branch already converts to
            // QuantidadeProduto.
            var totalProduto = totalProduct is null ? null : new QuantidadeProduto(totalProduct.Value);
            var doseTeorica = teoricDosage is null ? null : new QuantidadeProduto(teoricDosage.Value);
            var mediaDoseReal = dosageAvarage is null ? null : new QuantidadeProduto(dosageAvarage.Value);
            var desvioPadraoDoseReal = dosageStandardDeviation is null ? null : new QuantidadeProduto(dosageStandardDeviation.Value);
            var mediaErroDose = dosageErrorAvarage is null ? null : new QuantidadeProduto(dosageErrorAvarage.Value);
            var desvioPadraoErroDose = dosageErrorStandardDeviation is null ? null : new QuantidadeProduto(dosageErrorStandardDeviation.Value);
            var mediaVelocidade = speedAvarage is null ? null : new KilometrePerHour(speedAvarage.Value) as KilometrePerHour?;
            var desvioPadraoVelocidade = speedStandardDeviation is null ? null : new KilometrePerHour(speedStandardDeviation.Value) as KilometrePerHour?;

            // The arguments are positional, so their order must follow the constructor's parameter
            // order exactly.
            return new SessaoReceitaMissao(
                identidade,
                identidadeMissao,
                areaProdutiva,
                areaPercorrida,
                distanciaProdutiva,
                distanciaPercorrida,
                totalProduto,
                doseTeorica,
                mediaDoseReal,
                desvioPadraoDoseReal,
                mediaErroDose,
                desvioPadraoErroDose,
                mediaVelocidade,
                desvioPadraoVelocidade);
        }

        /// <summary>
        /// Emits only the key columns. It serves identity-only uses and is also the first part of
        /// the full entity's parameter list.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeSessaoReceitaMissao value)
        {
            // The start date becomes UTC Unix milliseconds, the encoding the read side expects in
            // this column.
            yield return new DbParameterDefinition("idmissionsession", value.SessaoMissao.DataInicio.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("iddevice", value.SessaoMissao.Dispositivo.Valor);
            yield return new DbParameterDefinition("idrecipe", value.Receita.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(SessaoReceitaMissao value)
        {
            // Reuses the identity overload, so a change to the key encoding applies to full writes
            // too.
            foreach (var parameter in ToDbParameters(value.Identidade))
                yield return parameter;
            // The mission identity goes out flat, with one parameter per nested id, matching how
            // FromDataReader rebuilds it.
            yield return new DbParameterDefinition("idorderservice", value.IdentidadeMissao.ContratoOperacional.OrdemServico.Valor);
            yield return new DbParameterDefinition("idoperation", value.IdentidadeMissao.ContratoOperacional.Operacao.Valor);
            yield return new DbParameterDefinition("idfield", value.IdentidadeMissao.Talhao.Valor);
            // An absent measurement passes null as the parameter value, mirroring the null check
            // in FromDataReader.
            yield return new DbParameterDefinition("productive_area", value.AreaProdutiva?.Value);
            yield return new DbParameterDefinition("traveled_area", value.AreaPercorrida?.Value);
            yield return new DbParameterDefinition("productive_distance", value.DistanciaProdutiva?.Value);
            yield return new DbParameterDefinition("traveled_distance", value.DistanciaPercorrida?.Value);
            // Quantity values are read through Valor, while the area, distance and speed types
            // expose Value.
            yield return new DbParameterDefinition("total_product", value.TotalProduto?.Valor);
            yield return new DbParameterDefinition("teorichal_dosage", value.DoseTeorica?.Valor);
            yield return new DbParameterDefinition("dosage_avarage", value.MediaDoseReal?.Valor);
            yield return new DbParameterDefinition("dosage_standarddeviation", value.DesvioPadraoDoseReal?.Valor);
            yield return new DbParameterDefinition("dosage_error_avarage", value.MediaErroDose?.Valor);
            yield return new DbParameterDefinition("dosage_error_standarddeviation", value.DesvioPadraoErroDose?.Valor);
            yield return new DbParameterDefinition("speed_avarage", value.MediaVelocidade?.Value);
            yield return new DbParameterDefinition("speed_standarddeviation", value.DesvioPadraoVelocidade?.Value);
        }
    }
}
