/*
 * Maps operator session records between database rows and domain objects, in both directions.
 * FromDataReader reads one row into a SessaoOperadorSnapshot. Nullable float columns become
 * nullable unit values such as Hectare, Kilometre, Second and KilometrePerHour. The ToDbParameters
 * overloads go the other way: the identity overload emits the two key columns, the SessaoOperador
 * overload adds every other column after them, and the snapshot overload delegates to the
 * SessaoOperador one. Column names are shared string literals on both sides, so renaming one on
 * only one side breaks the round trip.
 */
using System;
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoSessaoOperador;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoOperador;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoOperador.AgregadoSessaoOperador
{
    /// <summary>
    /// Serves as reader and writer for the snapshot, and as writer for the live session and for its
    /// identity alone, so callers can build key-only parameters for lookups or full parameter lists
    /// for writes.
    /// </summary>
    internal sealed class SessaoOperadorDatabaseAdapter
        : DatabaseAdapter<SessaoOperadorSnapshot>
            , DatabaseToObjectAdapter<SessaoOperadorSnapshot>
            , ObjectToDatabaseAdapter<SessaoOperadorSnapshot>
            , ObjectToDatabaseAdapter<SessaoOperador>
            , ObjectToDatabaseAdapter<IdentidadeSessaoOperador>
    {
        #region DatabaseToObjectAdapter

        /// <summary>
        /// Columns are read by name, so the order of the constructor arguments is what places each
        /// value; swapping two unit columns of the same type, such as two Second fields, would
        /// compile and silently misplace the data. A session identity is the start time (from
        /// idoperatorsession) combined with the device id, and a null endDateTime or measure column
        /// stays null in the snapshot.
        /// </summary>
        public SessaoOperadorSnapshot FromDataReader(MappedDbDataReader reader) =>
            new SessaoOperadorSnapshot
            (
                new IdentidadeSessaoOperador(
                    reader.GetDateTimeFromUnixTime("idoperatorsession"),
                    new IdentidadeDispositivo(reader.GetInt32("iddevice"))
                ),
                new IdentidadeVeiculo(reader.GetInt32("idvehicle")),
                new IdentidadeFrota(reader.GetInt32("idfleet")),
                new IdentidadeFrenteTrabalho(reader.GetInt32("idworkfront")),
                new IdentidadePessoa(reader.GetInt32("idperson")),
                new IdentidadeTurno(reader.GetInt32("idworkshift")),
                reader.GetDateTimeFromNullableUnixTime("endDateTime"),
                Converter(reader.GetNullableFloat("productive_area"), v => new Hectare(v)),
                Converter(reader.GetNullableFloat("traveled_area"), v => new Hectare(v)),
                Converter(reader.GetNullableFloat("productive_distance"), v => new Kilometre(v)),
                Converter(reader.GetNullableFloat("traveled_distance"), v => new Kilometre(v)),
                Converter(reader.GetNullableFloat("productive_time"), v => new Second(v)),
                Converter(reader.GetNullableFloat("vehicle_programmed_time"), v => new Second(v)),
                Converter(reader.GetNullableFloat("vehicle_unproductive_time"), v => new Second(v)),
                Converter(reader.GetNullableFloat("operator_programmed_time"), v => new Second(v)),
                Converter(reader.GetNullableFloat("operator_unproductive_time"), v => new Second(v)),
                Converter(reader.GetNullableFloat("activity_programmed_time"), v => new Second(v)),
                Converter(reader.GetNullableFloat("activity_unproductive_time"), v => new Second(v)),
                Converter(reader.GetNullableFloat("company_programmed_time"), v => new Second(v)),
                Converter(reader.GetNullableFloat("speed_avarage"), v => new KilometrePerHour(v)),
                Converter(reader.GetNullableFloat("speed_standarddeviation"), v => new KilometrePerHour(v)),
               reader.GetEntityVersion("version")
            );

        /// <summary>
        /// Lifts a nullable float into a nullable unit struct without inventing a default: 12.5f
        /// with v =&gt; new Hectare(v) gives Hectare(12.5), while null gives null rather than
        /// Hectare(0).
        /// </summary>
        private static T? Converter<T>(float? valor, Func<float, T> criar) where T : struct =>
            valor.HasValue ? criar(valor.Value) : (T?)null;

        #endregion

        #region ObjectToDatabaseAdapter

        /// <summary>
        /// Yields only the key columns, so this overload can serve where a row must be identified
        /// without its other values.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeSessaoOperador value)
        {
            // The start time is sent as Unix milliseconds in UTC, which makes it a numeric key
            // column rather than a date value.
            yield return new DbParameterDefinition("idoperatorsession", DateTimeTransform.ToUnixTimeMillisecondsUtc(value.DataInicio));
            yield return new DbParameterDefinition("iddevice", value.Dispositivo.Valor);
        }

        public IEnumerable<DbParameterDefinition> ToDbParameters(SessaoOperador value)
        {
            // Identity parameters come first so the full list always starts with the same two key
            // columns as the identity overload.
            foreach (var p in ToDbParameters(value.Identidade))
                yield return p;

            yield return new DbParameterDefinition("idvehicle", value.IdentidadeVeiculo.Valor);
            yield return new DbParameterDefinition("idfleet", value.IdentidadeFrota.Valor);
            yield return new DbParameterDefinition("idworkfront", value.IdentidadeFrenteTrabalho.Valor);
            yield return new DbParameterDefinition("idperson", value.IdentidadeOperador.Valor);
            yield return new DbParameterDefinition("idworkshift", value.IdentidadeTurno.Valor);
            // A missing end time is passed as a null long, which leaves the column null instead of
            // storing a zero epoch time for a session that has not ended.
            yield return new DbParameterDefinition("endDateTime", value.DataFim == null ? (long?)null : DateTimeTransform.ToUnixTimeMillisecondsUtc(value.DataFim.GetValueOrDefault()));
            // Each unit struct is unwrapped to its raw float through its Value; for example
            // AreaProdutiva of Hectare(3.2) becomes 3.2f, and an absent area stays null. The same
            // pattern repeats for every measure below.
            yield return new DbParameterDefinition("productive_area", value.AreaProdutiva == null ? (float?)null : value.AreaProdutiva.GetValueOrDefault().Value);
            yield return new DbParameterDefinition("traveled_area", value.AreaPercorrida == null ? (float?)null : value.AreaPercorrida.GetValueOrDefault().Value);
            yield return new DbParameterDefinition("productive_distance", value.DistanciaProdutiva == null ? (float?)null : value.DistanciaProdutiva.GetValueOrDefault().Value);
            yield return new DbParameterDefinition("traveled_distance", value.DistanciaPercorrida == null ? (float?)null : value.DistanciaPercorrida.GetValueOrDefault().Value);
            yield return new DbParameterDefinition("productive_time", value.TempoProdutivo == null ? (float?)null : value.TempoProdutivo.GetValueOrDefault().Value);
            yield return new DbParameterDefinition("vehicle_programmed_time", value.TempoProgramadoVeiculo == null ? (float?)null : value.TempoProgramadoVeiculo.GetValueOrDefault().Value);
            yield return new DbParameterDefinition("vehicle_unproductive_time", value.TempoImprodutivoVeiculo == null ? (float?)null : value.TempoImprodutivoVeiculo.GetValueOrDefault().Value);
            yield return new DbParameterDefinition("operator_programmed_time", value.TempoProgramadoOperador == null ? (float?)null : value.TempoProgramadoOperador.GetValueOrDefault().Value);
            yield return new DbParameterDefinition("operator_unproductive_time", value.TempoImprodutivoOperador == null ? (float?)null : value.TempoImprodutivoOperador.GetValueOrDefault().Value);
            yield return new DbParameterDefinition("activity_programmed_time", value.TempoProgramadoAtividade == null ? (float?)null : value.TempoProgramadoAtividade.GetValueOrDefault().Value);
            yield return new DbParameterDefinition("activity_unproductive_time", value.TempoImprodutivoAtividade == null ? (float?)null : value.TempoImprodutivoAtividade.GetValueOrDefault().Value);
            yield return new DbParameterDefinition("company_programmed_time", value.TempoProgramadoEmpresa == null ? (float?)null : value.TempoProgramadoEmpresa.GetValueOrDefault().Value);
            // The parameter name must match the column name used when reading, spelling included,
            // or the value will not come back on read.
            yield return new DbParameterDefinition("speed_avarage", value.MediaVelocidade == null ? (float?)null : value.MediaVelocidade.GetValueOrDefault().Value);
            yield return new DbParameterDefinition("speed_standarddeviation", value.DesvioPadraoVelocidade == null ? (float?)null : value.DesvioPadraoVelocidade.GetValueOrDefault().Value);
        }
        #endregion
        /// <summary>
        /// The cast makes the call bind to the SessaoOperador overload; without it, overload
        /// resolution would pick this same method again and recurse until the stack overflows.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(SessaoOperadorSnapshot value) => ToDbParameters((SessaoOperador)value);
    }
}
