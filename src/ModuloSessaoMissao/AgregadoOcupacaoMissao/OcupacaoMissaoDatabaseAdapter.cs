/*
 * Maps mission occupation records between database rows and domain objects. FromDataReader reads
 * one row into an OcupacaoMissaoSnapshot: it rebuilds the nested identity from the key columns and
 * wraps each nullable measurement column in its unit type. The ToDbParameters overloads go the
 * other way, emitting the five identity key parameters first and then the position, the duration
 * and the ten measurement columns. The snapshot subclass carries the row's entity version for
 * optimistic locking, but it is written through the plain OcupacaoMissao path, so no version
 * parameter is produced. Column names appear on both the read and the write side, so a rename must
 * touch both.
 */
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoOcupacaoMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoOcupacaoMissao
{
    /// <summary>
    /// Serves as the row reader for snapshots and as the parameter writer for both the full
    /// occupation and its identity alone, so key-only operations can reuse the identity overload.
    /// </summary>
    internal sealed class OcupacaoMissaoDatabaseAdapter :
        DatabaseAdapter<OcupacaoMissaoSnapshot>,
        ObjectToDatabaseAdapter<Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoOcupacaoMissao.OcupacaoMissao>,
        ObjectToDatabaseAdapter<IdentidadeOcupacaoMissao>
    {
        public OcupacaoMissaoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            // The ten measurement columns are read up front as nullable floats; each one is turned
            // into a domain value or left null further down.
            var nullableCoveredArea = reader.GetNullableFloat("covered_area");
            var nullableTraveledDistance = reader.GetNullableFloat("traveled_distance");
            var nullableTotalProduct = reader.GetNullableFloat("total_product");
            var nullableTeorichalDosage = reader.GetNullableFloat("teorichal_dosage");
            var nullableDosageAvarage = reader.GetNullableFloat("dosage_avarage");
            var nullableDosageStandardDeviation = reader.GetNullableFloat("dosage_standarddeviation");
            var nullableDosageErrorAvarage = reader.GetNullableFloat("dosage_error_avarage");
            var nullableDosageErrorStandardDeviation = reader.GetNullableFloat("dosage_error_standarddeviation");
            var nullableSpeedAvarage = reader.GetNullableFloat("speed_avarage");
            var nullableSpeedStandardDeviation = reader.GetNullableFloat("speed_standarddeviation");

            // Rebuilds the composite key from the inside out: the session from its start time and
            // device, then the session-recipe pair, then the summary with the occupation event,
            // and finally the occupation date. The write side converts both dates with
            // ToUnixTimeMillisecondsUtc, so the two conversions must stay on the same time scale
            // for keys to round-trip.
            var identidade = new IdentidadeOcupacaoMissao
            (
                data: reader.GetDateTimeFromUnixTime("idmissionoccupation"),
                resumoOcupacao: new IdentidadeResumoOcupacaoMissao
                (
                    evento: new IdentidadeEventoOcupacao(reader.GetInt32("idocupationevent")),
                    sessaoReceitaMissao: new IdentidadeSessaoReceitaMissao
                    (
                        sessaoMissao: new IdentidadeSessaoMissao
                        (
                            dataInicio: reader.GetDateTimeFromUnixTime("idmissionsession"),
                            dispositivo: new IdentidadeDispositivo(reader.GetInt32("iddevice"))
                        ),
                        receita: new IdentidadeReceita(reader.GetInt32("idrecipe"))
                    )
                )
            );

            // Position and duration use non-nullable getters, unlike the measurement columns, so
            // the code treats them as always present.
            var pontoGeografico = new Position2D(new ArcDegree(reader.GetDouble("latitude")), new ArcDegree(reader.GetDouble("longitude")));
            var duracao = new Second(reader.GetFloat("duration"));
            // Each measurement follows the same null-propagation rule: for example, covered_area
            // 2.5 becomes new Hectare(2.5), while NULL stays a null Hectare?.
            Hectare? areaCoberta = nullableCoveredArea == null ? null : new Hectare(nullableCoveredArea.Value);
            Kilometre? distanciaPercorrida = nullableTraveledDistance == null ? null : new Kilometre(nullableTraveledDistance.Value);
            // QuantidadeProduto is assigned null without a nullable marker, so it is a reference
            // type here, while the unit types above are nullable value types.
            QuantidadeProduto totalProduto = nullableTotalProduct == null ? null : new QuantidadeProduto(nullableTotalProduct.Value);
            QuantidadeProduto doseTeorica = nullableTeorichalDosage == null ? null : new QuantidadeProduto(nullableTeorichalDosage.Value);
            QuantidadeProduto mediaDoseReal = nullableDosageAvarage == null ? null : new QuantidadeProduto(nullableDosageAvarage.Value);
            QuantidadeProduto desvioPadraoDoseReal = nullableDosageStandardDeviation == null ? null : new QuantidadeProduto(nullableDosageStandardDeviation.Value);
            QuantidadeProduto mediaErroDose = nullableDosageErrorAvarage == null ? null : new QuantidadeProduto(nullableDosageErrorAvarage.Value);
            QuantidadeProduto desvioPadraoErroDose = nullableDosageErrorStandardDeviation == null ? null : new QuantidadeProduto(nullableDosageErrorStandardDeviation.Value);
            KilometrePerHour? mediaVelocidade = nullableSpeedAvarage == null ? null : new KilometrePerHour(nullableSpeedAvarage.Value);
            KilometrePerHour? desvioPadraoVelocidade = nullableSpeedStandardDeviation == null ? null : new KilometrePerHour(nullableSpeedStandardDeviation.Value);

            // Version is the only value not passed on to the OcupacaoMissao base; it is kept on
            // the snapshot for optimistic locking.
            return new OcupacaoMissaoSnapshot
            (
                identidade: identidade,
                pontoGeografico: pontoGeografico,
                duracao: duracao,
                areaCoberta: areaCoberta,
                distanciaPercorrida: distanciaPercorrida,
                totalProduto: totalProduto,
                doseTeorica: doseTeorica,
                mediaDoseReal: mediaDoseReal,
                desvioPadraoDoseReal: desvioPadraoDoseReal,
                mediaErroDose: mediaErroDose,
                desvioPadraoErroDose: desvioPadraoErroDose,
                mediaVelocidade: mediaVelocidade,
                desvioPadraoVelocidade: desvioPadraoVelocidade,
                version: reader.GetEntityVersion("version")
            );
        }

        /// <summary>
        /// Yields one parameter per key column, named like the columns read in FromDataReader, so
        /// this set can identify a single row.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeOcupacaoMissao value)
        {
            // The occupation date is sent as Unix milliseconds in UTC.
            yield return new DbParameterDefinition
            (
              name: "idmissionoccupation",
              value: DateTimeTransform.ToUnixTimeMillisecondsUtc(value.Data)
            );

            // Digs through summary, session-recipe and session to reach the device number, so
            // every level of the identity must be non-null.
            yield return new DbParameterDefinition
            (
                name: "iddevice",
                value: value.ResumoOcupacao.SessaoReceitaMissao.SessaoMissao.Dispositivo.Valor
            );

            yield return new DbParameterDefinition
            (
                name: "idmissionsession",
                value: DateTimeTransform.ToUnixTimeMillisecondsUtc(value.ResumoOcupacao.SessaoReceitaMissao.SessaoMissao.DataInicio)
            );

            yield return new DbParameterDefinition
            (
                name: "idocupationevent",
                value: value.ResumoOcupacao.Evento.Valor
            );

            yield return new DbParameterDefinition
            (
                name: "idrecipe",
                value: value.ResumoOcupacao.SessaoReceitaMissao.Receita.Valor
            );
        }

        /// <summary>
        /// Emits the identity parameters first, then every data column. Null measurements are still
        /// sent as typed null parameters, so writing an occupation with a missing value stores NULL
        /// rather than leaving the column out.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoOcupacaoMissao.OcupacaoMissao value)
        {
            foreach(var parameter in ToDbParameters(value.Identidade))
                yield return parameter;
            
            // Latitude and longitude are passed as the position's members as they are, while the
            // read side builds them from doubles.
            yield return new DbParameterDefinition("latitude", value.PosicaoInicial.Latitude);
            yield return new DbParameterDefinition("longitude", value.PosicaoInicial.Longitude);
            // Duration is unwrapped to its raw number with Value.
            yield return new DbParameterDefinition("duration", value.Duracao.Value);
            // For nullable unit structs, the first Value unwraps the Nullable and the second reads
            // the number: a Hectare? holding 2.5 sends 2.5f, and null sends a float? null.
            yield return new DbParameterDefinition("covered_area", value.AreaCoberta != null ? value.AreaCoberta.Value.Value : (float?)null);
            yield return new DbParameterDefinition("traveled_distance", value.DistanciaPercorrida != null ? value.DistanciaPercorrida.Value.Value : (float?)null);
            // Product quantities are reference types, so after the null check the number comes
            // from Valor.
            yield return new DbParameterDefinition("total_product", value.TotalProduto != null ? value.TotalProduto.Valor : (float?)null);
            yield return new DbParameterDefinition("teorichal_dosage", value.DoseTeorica != null ? value.DoseTeorica.Valor : (float?)null);
            yield return new DbParameterDefinition("dosage_avarage", value.MediaDoseReal != null ? value.MediaDoseReal.Valor : (float?)null);
            yield return new DbParameterDefinition("dosage_standarddeviation", value.DesvioPadraoDoseReal != null ? value.DesvioPadraoDoseReal.Valor : (float?)null);
            yield return new DbParameterDefinition("dosage_error_avarage", value.MediaErroDose != null ? value.MediaErroDose.Valor : (float?)null);
            yield return new DbParameterDefinition("dosage_error_standarddeviation", value.DesvioPadraoErroDose != null ? value.DesvioPadraoErroDose.Valor : (float?)null);
            // Speed works like area and distance: a nullable struct needs a double unwrap.
            yield return new DbParameterDefinition("speed_avarage", value.MediaVelocidade != null ? value.MediaVelocidade.Value.Value : (float?)null);
            yield return new DbParameterDefinition("speed_standarddeviation", value.DesvioPadraoVelocidade != null ? value.DesvioPadraoVelocidade.Value.Value : (float?)null);
        }

        /// <summary>
        /// Treats a snapshot as a plain occupation, so it writes the same columns and leaves
        /// Version out of the parameters.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(OcupacaoMissaoSnapshot value)
            => ToDbParameters((Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoOcupacaoMissao.OcupacaoMissao)value);
    }
    
    /// <summary>
    /// A loaded occupation that also remembers the version it was read at, which the
    /// OptimisticallyLocked contract exposes.
    /// </summary>
    internal sealed class OcupacaoMissaoSnapshot : OcupacaoMissao, OptimisticallyLocked
    {
        public OcupacaoMissaoSnapshot(IdentidadeOcupacaoMissao identidade, Position2D pontoGeografico, Second duracao, Hectare? areaCoberta, Kilometre? distanciaPercorrida, QuantidadeProduto totalProduto, QuantidadeProduto doseTeorica, QuantidadeProduto mediaDoseReal, QuantidadeProduto desvioPadraoDoseReal, QuantidadeProduto mediaErroDose, QuantidadeProduto desvioPadraoErroDose, KilometrePerHour? mediaVelocidade, KilometrePerHour? desvioPadraoVelocidade, EntityVersion version)
            : base(identidade, pontoGeografico, duracao, areaCoberta, distanciaPercorrida, totalProduto, doseTeorica, mediaDoseReal, desvioPadraoDoseReal, mediaErroDose, desvioPadraoErroDose, mediaVelocidade, desvioPadraoVelocidade)
        {
            // Set only here and exposed read-only, so the version stays the one that was loaded.
            Version = version;
        }

        public EntityVersion Version { get; }
    }
}
