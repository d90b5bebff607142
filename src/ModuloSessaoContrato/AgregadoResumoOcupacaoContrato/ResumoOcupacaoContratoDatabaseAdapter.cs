/*
 * Moves contract occupation summaries between database rows and domain objects. FromDataReader
 * rebuilds a ResumoOcupacaoContratoSnapshot from one row, carrying the row's version. The
 * ToDbParameters overloads go the other way: the identity overload yields the four key columns,
 * the summary overload yields those keys plus every measurement column, and the snapshot overload
 * reuses the summary one. Column names are the shared contract between both directions, so a name
 * changed on one side must change on the other.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoResumoOcupacaoContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoResumoOcupacaoContrato
{
    /// <summary>
    /// One adapter serves reading, writing keys only, and writing a full summary, so the same
    /// column names cover all three.
    /// </summary>
    internal sealed class ResumoOcupacaoContratoDatabaseAdapter : DatabaseAdapter<ResumoOcupacaoContratoSnapshot>,
        DatabaseToObjectAdapter<ResumoOcupacaoContratoSnapshot>,
        ObjectToDatabaseAdapter<ResumoOcupacaoContratoSnapshot>,
        ObjectToDatabaseAdapter<ResumoOcupacaoContrato>,
        ObjectToDatabaseAdapter<IdentidadeResumoOcupacaoContrato>
    {
        /// <summary>
        /// Builds the identity and measurements from one row; reading a missing column or a NULL in
        /// a non-nullable read is left to MappedDbDataReader.
        /// </summary>
        public ResumoOcupacaoContratoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // The ten measurement columns are read as nullable floats, so a NULL column becomes an
            // absent measurement instead of zero.
            var areaCoberta = reader.GetNullableFloat("covered_area");
            var distanciaPercorrida = reader.GetNullableFloat("traveled_distance");
            var totalProduto = reader.GetNullableFloat("total_product");
            var doseTeorica = reader.GetNullableFloat("teorichal_dosage");
            var mediaDoseReal = reader.GetNullableFloat("dosage_avarage");
            var desvioPadraoDoseReal = reader.GetNullableFloat("dosage_standarddeviation");
            var mediaErroDose = reader.GetNullableFloat("dosage_error_avarage");
            var desvioPadraoErroDose = reader.GetNullableFloat("dosage_error_standarddeviation");
            var mediaVelocidade = reader.GetNullableFloat("speed_avarage");
            var desvioPadraoVelocidade = reader.GetNullableFloat("speed_standarddeviation");
            // Nests the keys: an occupation event plus a recipe session, which itself holds a
            // contract session keyed by start time and device.
            var identidade = new IdentidadeResumoOcupacaoContrato(new IdentidadeEventoOcupacao(reader.GetInt32("idocupationevent"))
            , new IdentidadeSessaoReceitaContrato(new IdentidadeSessaoContrato(reader.GetDateTimeFromUnixTime("idcontractsession")
            , new IdentidadeDispositivo(reader.GetInt32("iddevice"))), new Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto.IdentidadeReceita(reader.GetInt32("idrecipe"))));
            // Quantity and duration are read as non-nullable, so every row must hold a value for
            // both.
            var quantidadeOcorrencias = reader.GetInt32("quantity");
            var duracao = new Second(reader.GetFloat("duration"));
            // Each present value is wrapped in its unit, e.g. 12.5 in covered_area becomes a 12.5
            // Hectare; a NULL stays a null Hectare?.
            var areaCobertaModel = areaCoberta.HasValue ? new Hectare(areaCoberta.Value) : default(Hectare?);
            var distanciaPercorridaModel = distanciaPercorrida.HasValue ? new Kilometre(distanciaPercorrida.Value) : default(Kilometre?);
            // QuantidadeProduto values fall back to plain null, unlike the unit structs above,
            // which use default of their nullable type.
            var totalProdutoModel = totalProduto.HasValue ? new Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto.QuantidadeProduto(totalProduto.Value) : null;
            var doseTeoricaModel = doseTeorica.HasValue ? new Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto.QuantidadeProduto( doseTeorica.Value) : null;
            var mediaDoseRealModel = mediaDoseReal.HasValue ? new Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto.QuantidadeProduto(mediaDoseReal.Value) : null;
            var desvioPadraoDoseRealModel = desvioPadraoDoseReal.HasValue ? new Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto.QuantidadeProduto(desvioPadraoDoseReal.Value) : null;
            var mediaErroDoseModel = mediaErroDose.HasValue ? new Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto.QuantidadeProduto(mediaErroDose.Value) : null;
            var desvioPadraoErroDoseModel = desvioPadraoErroDose.HasValue ? new Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto.QuantidadeProduto(desvioPadraoErroDose.Value) : null;
            var mediaVelocidadeModel = mediaVelocidade.HasValue ? new KilometrePerHour(mediaVelocidade.Value) : default(KilometrePerHour?);
            var desvioPadraoVelocidadeModel = desvioPadraoVelocidade.HasValue ? new KilometrePerHour(desvioPadraoVelocidade.Value) : default(KilometrePerHour?);
            // The row's version is passed along so the snapshot can later serve optimistic
            // locking.
            return new ResumoOcupacaoContratoSnapshot(identidade, quantidadeOcorrencias, duracao, areaCobertaModel, distanciaPercorridaModel, totalProdutoModel, doseTeoricaModel, mediaDoseRealModel, desvioPadraoDoseRealModel, mediaErroDoseModel, desvioPadraoErroDoseModel, mediaVelocidadeModel, desvioPadraoVelocidadeModel, reader.GetEntityVersion("version"));
        }
        /// <summary>
        /// Yields the key columns only, suitable for lookups or deletes by identity.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeResumoOcupacaoContrato value)
        {
            yield return new DbParameterDefinition("iddevice", value.SessaoReceitaContrato.SessaoContrato.Dispositivo.Valor);
            // The session start is written as UTC Unix time in milliseconds, and FromDataReader
            // turns the stored value back into a date.
            yield return new DbParameterDefinition("idcontractsession", value.SessaoReceitaContrato.SessaoContrato.DataInicio.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("idocupationevent", value.Evento.Valor);
            yield return new DbParameterDefinition("idrecipe", value.SessaoReceitaContrato.Receita.Valor);
        }

        /// <summary>
        /// Yields the identity columns first, then every measurement column.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(ResumoOcupacaoContrato value)
        {
            // Reuses the identity overload, so both kinds of write produce the same key columns.
            foreach (var parameter in ToDbParameters(value.Identidade))
                yield return parameter;
            yield return new DbParameterDefinition("quantity", value.QuantidadeOcorrencias);
            yield return new DbParameterDefinition("duration", value.Duracao.Value);
            // Absent measurements are written as null parameters instead of being skipped, so the
            // column set stays the same for every summary.
            yield return new DbParameterDefinition("covered_area", value.AreaCoberta?.Value);
            yield return new DbParameterDefinition("traveled_distance", value.DistanciaPercorrida?.Value);
            yield return new DbParameterDefinition("total_product", value.TotalProduto?.Valor);
            yield return new DbParameterDefinition("teorichal_dosage", value.DoseTeorica?.Valor);
            yield return new DbParameterDefinition("dosage_avarage", value.MediaDoseReal?.Valor);
            yield return new DbParameterDefinition("dosage_standarddeviation", value.DesvioPadraoDoseReal?.Valor);
            yield return new DbParameterDefinition("dosage_error_avarage", value.MediaErroDose?.Valor);
            yield return new DbParameterDefinition("dosage_error_standarddeviation", value.DesvioPadraoErroDose?.Valor);
            yield return new DbParameterDefinition("speed_avarage", value.MediaVelocidade?.Value);
            yield return new DbParameterDefinition("speed_standarddeviation", value.DesvioPadraoVelocidade?.Value);
        }

        /// <summary>
        /// The cast sends a snapshot through the summary overload, so its Version is not written as
        /// a parameter here.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(ResumoOcupacaoContratoSnapshot value)
            => ToDbParameters((ResumoOcupacaoContrato)value);
    }
}
