/*
 * Maps contract-occupation records between database rows and domain objects. FromDataReader reads
 * one row into an OcupacaoContratoSnapshot, rebuilding the nested identity, the position, the
 * duration, ten optional measurements and the row version. The ToDbParameters overloads go the
 * other way and emit named parameters under the same column names. The OcupacaoContrato overload
 * reuses the identity overload for its first five parameters, and the snapshot overload delegates
 * to the OcupacaoContrato one, so all three writers share one column list.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoOcupacaoContrato;
using static Solribex.Domain.Infrastructure.Database.MappedDbDataReaderExtensions;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoOcupacaoContrato
{
    /// <summary>
    /// Implements one reader contract and two writer contracts over the same columns, so renaming a
    /// column means changing both FromDataReader and the matching ToDbParameters line.
    /// </summary>
    internal sealed class OcupacaoContratoDatabaseAdapter :
        DatabaseAdapter<OcupacaoContratoSnapshot>,
        ObjectToDatabaseAdapter<OcupacaoContrato>,
        ObjectToDatabaseAdapter<IdentidadeOcupacaoContrato>
    {
        public OcupacaoContratoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // The ten measurement columns are read as nullable floats up front, so a database NULL
            // stays null here and later becomes a null domain value rather than zero.
            var areaCobertaN = reader.GetNullableFloat("covered_area");
            var distanciaPercorridaN = reader.GetNullableFloat("traveled_distance");
            var totalProdutoN = reader.GetNullableFloat("total_product");
            var doseTeoricaN = reader.GetNullableFloat("teorichal_dosage");
            var mediaDoseRealN = reader.GetNullableFloat("dosage_avarage");
            var desvioPadraoDoseRealN = reader.GetNullableFloat("dosage_standarddeviation");
            var mediaErroDoseN = reader.GetNullableFloat("dosage_error_avarage");
            var desvioPadraoErroDoseN = reader.GetNullableFloat("dosage_error_standarddeviation");
            var mediaVelocidadeN = reader.GetNullableFloat("speed_avarage");
            var desvioPadraoVelocidadeN = reader.GetNullableFloat("speed_standarddeviation");

            // Rebuilds the composite key from five columns. The occupation and session columns are
            // decoded from Unix time into DateTime, while event, device and recipe are plain
            // integers, nested along the same paths that
            // ToDbParameters(IdentidadeOcupacaoContrato) reads them back from.
            var identidade = new IdentidadeOcupacaoContrato(reader.GetDateTimeFromUnixTime("idcontractoccupation"),
                                                            new IdentidadeResumoOcupacaoContrato(
                                                               new IdentidadeEventoOcupacao(reader.GetInt32("idocupationevent")),
                                                               new IdentidadeSessaoReceitaContrato(
                                                                  new IdentidadeSessaoContrato(
                                                                    reader.GetDateTimeFromUnixTime("idcontractsession"),
                                                                    new IdentidadeDispositivo(reader.GetInt32("iddevice"))),
                                                                  new IdentidadeReceita(reader.GetInt32("idrecipe")))));
            var pontoGeografico = new Position2D(new ArcDegree(reader.GetDouble("latitude")),
                                                 new ArcDegree(reader.GetDouble("longitude")));
            // Unlike the measurements, position and duration use non-nullable getters, so these
            // columns are expected to hold a value on every row.
            var duracao = new Second(reader.GetFloat("duration"));
            // Each optional measurement is wrapped in its unit type only when present. For
            // example, a NULL covered_area gives a null areaCoberta, which ToDbParameters writes
            // back as a null parameter. The cast gives the null branch the same type as the other
            // branch.
            var areaCoberta = areaCobertaN.HasValue ?
                              new Hectare(areaCobertaN.Value) :
                              (Hectare?)null;
            var distanciaPercorrida = distanciaPercorridaN.HasValue ?
                                      new Kilometre(distanciaPercorridaN.Value) :
                                      (Kilometre?)null;

            // Six columns with different meanings all map to QuantidadeProduto, so the argument
            // order in the constructor call below must stay aligned with these variable names.
            var totalProduto = totalProdutoN.HasValue ?
                               new QuantidadeProduto(totalProdutoN.Value) :
                               null;
            var doseTeorica = doseTeoricaN.HasValue ?
                              new QuantidadeProduto(doseTeoricaN.Value) :
                              null;
            var mediaDoseReal = mediaDoseRealN.HasValue ?
                                new QuantidadeProduto(mediaDoseRealN.Value) :
                                null;
            var desvioPadraoDoseReal = desvioPadraoDoseRealN.HasValue ?
                                       new QuantidadeProduto(desvioPadraoDoseRealN.Value) :
                                       null;
            var mediaErroDose = mediaErroDoseN.HasValue ?
                                new QuantidadeProduto(mediaErroDoseN.Value) :
                                null;
            var desvioPadraoErroDose = desvioPadraoErroDoseN.HasValue ?
                                       new QuantidadeProduto(desvioPadraoErroDoseN.Value) :
                                       null;
            var mediaVelocidade = mediaVelocidadeN.HasValue ?
                                  new KilometrePerHour(mediaVelocidadeN.Value) :
                                  (KilometrePerHour?)null;
            var desvioPadraoVelocidade = desvioPadraoVelocidadeN.HasValue ?
                                         new KilometrePerHour(desvioPadraoVelocidadeN.Value) :
                                         (KilometrePerHour?)null;

            // Arguments are positional and several share a type, so swapping two QuantidadeProduto
            // or KilometrePerHour arguments would compile and silently mix up measurements. The
            // version column is the only value read that is not part of the occupation itself.
            return new OcupacaoContratoSnapshot(identidade, pontoGeografico, duracao,
                                                  areaCoberta, distanciaPercorrida,
                                                  totalProduto, doseTeorica,
                                                  mediaDoseReal, desvioPadraoDoseReal,
                                                  mediaErroDose, desvioPadraoErroDose,
                                                  mediaVelocidade, desvioPadraoVelocidade,
                                                  reader.GetEntityVersion("version"));
        }

        /// <summary>
        /// Emits the five key columns, converting both DateTime parts to Unix milliseconds in UTC
        /// and unwrapping each integer identity through its Valor property.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeOcupacaoContrato value)
        {
            yield return new DbParameterDefinition("idcontractoccupation",
                                                   DateTimeTransform.ToUnixTimeMillisecondsUtc(value.Data));
            yield return new DbParameterDefinition("iddevice", value.ResumoOcupacao.SessaoReceitaContrato.SessaoContrato.Dispositivo.Valor);
            yield return new DbParameterDefinition("idcontractsession",
                                                   DateTimeTransform.ToUnixTimeMillisecondsUtc(value.ResumoOcupacao.SessaoReceitaContrato.SessaoContrato.DataInicio));
            yield return new DbParameterDefinition("idocupationevent", value.ResumoOcupacao.Evento.Valor);
            yield return new DbParameterDefinition("idrecipe", value.ResumoOcupacao.SessaoReceitaContrato.Receita.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(OcupacaoContrato value)
        {
            // Key parameters come first, then the thirteen value columns, eighteen parameters in
            // all. Each null optional measurement passes through as a null value via the ?.
            // operators.
            foreach (var p in ToDbParameters(value.Identidade))
            {
                yield return p;
            }
            // Latitude and longitude are passed as ArcDegree values themselves, unlike duration
            // and the measurements, which are unwrapped to their raw numbers.
            yield return new DbParameterDefinition("latitude", value.PosicaoInicial.Latitude);
            yield return new DbParameterDefinition("longitude", value.PosicaoInicial.Longitude);
            yield return new DbParameterDefinition("duration", value.Duracao.Value);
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
        /// The cast is what selects the OcupacaoContrato overload; without it, overload resolution
        /// would pick this snapshot overload again and recurse without end. The snapshot's Version
        /// is therefore not among the emitted parameters.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(OcupacaoContratoSnapshot value) => ToDbParameters((OcupacaoContrato)value);
    }
}
