/*
 * Converts mission occupation summaries between database rows and domain objects. FromDataReader
 * reads one row by column name into a ResumoOcupacaoMissaoSnapshot. It wraps each optional float
 * in its unit type and keeps the row's version. The ToDbParameters overloads go the other way:
 * they emit the four identity key parameters first, then the measured values. The snapshot
 * overload reuses the domain overload, so neither writes the version.
 */
namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoResumoOcupacaoMissao
{
    using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
    using Solribex.Domain.Infrastructure.Database;
    using Solribex.Domain.Model;
    using Solribex.Infrastructure.Database.DataTransfer;
    using Solribex.Mathematics.Model.Dimensions.Area;
    using Solribex.Mathematics.Model.Dimensions.Length;
    using Solribex.Mathematics.Model.Dimensions.Speed;
    using Solribex.Mathematics.Model.Dimensions.Time;
    using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoResumoOcupacaoMissao;
    using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;
    using System;
    using System.Collections.Generic;
    using MappedDbDataReader = Solribex.Infrastructure.Database.DataTransfer.MappedDbDataReader;

    /// <summary>
    /// Implements three adapter roles over one set of column names: reading a snapshot, and writing
    /// parameters for a full summary or for its identity alone.
    /// </summary>
    internal sealed class ResumoOcupacaoMissaoDatabaseAdapter : DatabaseAdapter<ResumoOcupacaoMissaoSnapshot>, ObjectToDatabaseAdapter<ResumoOcupacaoMissao>, ObjectToDatabaseAdapter<IdentidadeResumoOcupacaoMissao>
    {
        public ResumoOcupacaoMissaoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // The ten optional measures are read as float? first, so a null column stays null
            // instead of becoming zero.
            float? areaCoberta = reader.GetNullableFloat("covered_area");
            float? distanciaPercorrida = reader.GetNullableFloat("traveled_distance");
            float? totalProduto = reader.GetNullableFloat("total_product");
            float? doseTeorica = reader.GetNullableFloat("teorichal_dosage");
            float? mediaDoseReal = reader.GetNullableFloat("dosage_avarage");
            float? desvioPadraoDoseReal = reader.GetNullableFloat("dosage_standarddeviation");
            float? mediaErroDose = reader.GetNullableFloat("dosage_error_avarage");
            float? desvioPadraoErroDose = reader.GetNullableFloat("dosage_error_standarddeviation");
            float? mediaVelocidade = reader.GetNullableFloat("speed_avarage");
            float? desvioPadraoVelocidade = reader.GetNullableFloat("speed_standarddeviation");

            // The identity is built inside out. A mission session is keyed by its start time
            // (stored as Unix time) plus the device. That session is paired with a recipe, and the
            // pair is paired with the occupation event.
            var identidade = new IdentidadeResumoOcupacaoMissao(new IdentidadeEventoOcupacao(reader.GetInt32("idocupationevent")), new IdentidadeSessaoReceitaMissao(new IdentidadeSessaoMissao(reader.GetDateTimeFromUnixTime("idmissionsession"), new IdentidadeDispositivo(reader.GetInt32("iddevice"))), new IdentidadeReceita(reader.GetInt32("idrecipe"))));
            int quantidadeOcorrencias = reader.GetInt32("quantity");
            // Unlike the optional measures, duration is read with GetFloat, so this column must
            // hold a value.
            var duracao = new Second(reader.GetFloat("duration"));
            // A missing value stays a null Hectare? rather than a zero area, so "not measured"
            // remains distinct from 0 ha. The lines below follow the same pattern.
            var areaCobertaValue = areaCoberta.HasValue ? new Hectare(areaCoberta.Value) : (Hectare?)null;
            var distanciaPercorridaValue = distanciaPercorrida.HasValue ? new Kilometre(distanciaPercorrida.Value) : (Kilometre?)null;
            QuantidadeProduto? totalProdutoValue = totalProduto.HasValue ? new QuantidadeProduto(totalProduto.Value) : null;
            QuantidadeProduto? doseTeoricaValue = doseTeorica.HasValue ? new QuantidadeProduto(doseTeorica.Value) : null;
            QuantidadeProduto? mediaDoseRealValue = mediaDoseReal.HasValue ? new QuantidadeProduto(mediaDoseReal.Value) : null;
            QuantidadeProduto? desvioPadraoDoseRealValue = desvioPadraoDoseReal.HasValue ? new QuantidadeProduto(desvioPadraoDoseReal.Value) : null;
            QuantidadeProduto? mediaErroDoseValue = mediaErroDose.HasValue ? new QuantidadeProduto(mediaErroDose.Value) : null;
            QuantidadeProduto? desvioPadraoErroDoseValue = desvioPadraoErroDose.HasValue ? new QuantidadeProduto(desvioPadraoErroDose.Value) : null;
            var mediaVelocidadeValue = mediaVelocidade.HasValue ? new KilometrePerHour(mediaVelocidade.Value) : (KilometrePerHour?)null;
            var desvioPadraoVelocidadeValue = desvioPadraoVelocidade.HasValue ? new KilometrePerHour(desvioPadraoVelocidade.Value) : (KilometrePerHour?)null;


            // Arguments are positional, and six of them are QuantidadeProduto?, so swapping two of
            // them would still compile. Keep the order aligned with the snapshot constructor.
            return new ResumoOcupacaoMissaoSnapshot(
                identidade,
                quantidadeOcorrencias,
                duracao,
                areaCobertaValue,
                distanciaPercorridaValue,
                totalProdutoValue,
                doseTeoricaValue,
                mediaDoseRealValue,
                desvioPadraoDoseRealValue,
                mediaErroDoseValue,
                desvioPadraoErroDoseValue,
                mediaVelocidadeValue,
                desvioPadraoVelocidadeValue,
                reader.GetEntityVersion("version"));
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeResumoOcupacaoMissao value)
        {
            yield return new DbParameterDefinition("iddevice", value.SessaoReceitaMissao.SessaoMissao.Dispositivo.Valor);
            // The session start is written as UTC Unix milliseconds. FromDataReader reads the same
            // column back with GetDateTimeFromUnixTime.
            yield return new DbParameterDefinition("idmissionsession", value.SessaoReceitaMissao.SessaoMissao.DataInicio.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("idocupationevent", value.Evento.Valor);
            yield return new DbParameterDefinition("idrecipe", value.SessaoReceitaMissao.Receita.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(ResumoOcupacaoMissao value)
        {
            // The identity keys come first, so a full summary yields 16 parameters: 4 keys plus 12
            // value columns.
            foreach (DbParameterDefinition parameter in ToDbParameters(value.Identidade))
                yield return parameter;

            yield return new DbParameterDefinition("quantity", value.QuantidadeOcorrencias);
            yield return new DbParameterDefinition("duration", value.Duracao.Value);
            // The null-conditional passes null for an absent measure, so the column is written as
            // null, not 0. This mirrors the null handling in FromDataReader.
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

        public IEnumerable<DbParameterDefinition> ToDbParameters(ResumoOcupacaoMissaoSnapshot value)
        {
            // The cast to the base type makes overload resolution pick the ResumoOcupacaoMissao
            // overload. Without it, the call would bind to this same method and recurse until the
            // stack overflows.
            return ToDbParameters((ResumoOcupacaoMissao)value);
        }
    }

    /// <summary>
    /// A summary as loaded from storage, carrying the row version that FromDataReader read.
    /// </summary>
    internal sealed class ResumoOcupacaoMissaoSnapshot : ResumoOcupacaoMissao, OptimisticallyLocked
    {
        public ResumoOcupacaoMissaoSnapshot(IdentidadeResumoOcupacaoMissao identidade, int quantidadeOcorrencias, Second duracao, Hectare? areaCoberta, Kilometre? distanciaPercorrida, QuantidadeProduto? totalProduto, QuantidadeProduto? doseTeorica, QuantidadeProduto? mediaDoseReal, QuantidadeProduto? desvioPadraoDoseReal, QuantidadeProduto? mediaErroDose, QuantidadeProduto? desvioPadraoErroDose, KilometrePerHour? mediaVelocidade, KilometrePerHour? desvioPadraoVelocidade, EntityVersion version) : base(identidade, quantidadeOcorrencias, duracao, areaCoberta, distanciaPercorrida, totalProduto, doseTeorica, mediaDoseReal, desvioPadraoDoseReal, mediaErroDose, desvioPadraoErroDose, mediaVelocidade, desvioPadraoVelocidade)
        {
            // Taken from the "version" column. None of the ToDbParameters overloads emit it, so
            // any version check happens outside these methods.
            Version = version;
        }

        public EntityVersion Version { get; }   
    }
}
