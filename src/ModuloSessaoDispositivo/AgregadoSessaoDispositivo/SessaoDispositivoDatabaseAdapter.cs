/*
 * Maps device session records between database rows and domain objects. Reading goes through
 * FromDataReader, which takes each nullable column, wraps present values in unit types (hectares,
 * kilometres, seconds, kilometres per hour, metres) and builds a SessaoDispositivoSnapshot that
 * carries the row version. Writing goes the other way through the ToDbParameters overloads. The
 * identity overload yields the two key parameters, the aggregate overload reuses it and then
 * appends one parameter per measure, and the snapshot overload funnels into the aggregate one.
 * Column names on both sides have to stay identical for a session to round-trip.
 */
using System;
using System.Collections.Generic;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoSessaoDispositivo
{
    /// <summary>
    /// Holds no fields. The three interfaces let one object turn a row into a snapshot and turn a
    /// session, a snapshot or a bare identity into parameters.
    /// </summary>
    internal sealed class SessaoDispositivoDatabaseAdapter : DatabaseAdapter<SessaoDispositivoSnapshot>,
            ObjectToDatabaseAdapter<Modelo.ModuloSessaoDispositivo.AgregadoSessaoDispositivo.SessaoDispositivo>,
            ObjectToDatabaseAdapter<IdentidadeSessaoDispositivo>
    {
        #region DatabaseAdapter

        /// <summary>
        /// Reads all sixteen measure columns as nullable floats before the identity and end date. A
        /// SQL NULL comes back as null and stays null all the way into the snapshot, so a missing
        /// measure is never confused with a measured zero.
        /// </summary>
        public SessaoDispositivoSnapshot FromDataReader(MappedDbDataReader reader)
        {
            float? areaProdutivaComValor = reader.GetNullableFloat("productive_area");
            float? areaPercorridaComValor = reader.GetNullableFloat("traveled_area");
            float? distanciaProdutivaComValor = reader.GetNullableFloat("productive_distance");
            float? distanciaPercorridaComValor = reader.GetNullableFloat("traveled_distance");
            float? tempoProdutivoComValor = reader.GetNullableFloat("productive_time");
            float? tempoProgramadoVeiculoComValor = reader.GetNullableFloat("vehicle_programmed_time");
            float? tempoImprodutivoVeiculoComValor = reader.GetNullableFloat("vehicle_unproductive_time");
            float? tempoProgramadoOperadorComValor = reader.GetNullableFloat("operator_programmed_time");
            float? tempoImprodutivoOperadorComValor = reader.GetNullableFloat("operator_unproductive_time");
            float? tempoProgramadoAtividadeComValor = reader.GetNullableFloat("activity_programmed_time");
            float? tempoImprodutivoAtividadeComValor = reader.GetNullableFloat("activity_unproductive_time");
            float? tempoProgramadoEmpresaComValor = reader.GetNullableFloat("company_programmed_time");
            float? mediaVelocidadeComValor = reader.GetNullableFloat("speed_avarage");
            float? desvioPadraoVelocidadeComValor = reader.GetNullableFloat("speed_standarddeviation");
            float? mediaAltitudeComValor = reader.GetNullableFloat("altitude_avarage");
            float? desvioPadraoAltitudeComValor = reader.GetNullableFloat("altitude_standarddeviation");

            // The key is composite: a start time read from the iddevicesession column plus the
            // integer device id. The write side stores DataInicio through
            // ToUnixTimeMillisecondsUtc, so this read has to interpret the column on that same
            // scale for identities to match after reloading.
            IdentidadeSessaoDispositivo identidade = new IdentidadeSessaoDispositivo(
                reader.GetDateTimeFromUnixTime("iddevicesession"),
                new IdentidadeDispositivo(
                      reader.GetInt32("iddevice")
                 )
            );

            // A NULL endDateTime gives a null DataFim instead of a default date.
            DateTime? dataFim =  reader.GetDateTimeFromNullableUnixTime("endDateTime");

            // Each ternary keeps null as null and otherwise wraps the raw float in its unit type.
            // For example, a productive_area of 12.5 becomes new Hectare(12.5f), while NULL leaves
            // areaProdutiva null. No scaling happens here.
            Hectare? areaProdutiva = areaProdutivaComValor == null ? null : new Hectare(areaProdutivaComValor!.Value);
            Hectare? areaPercorrida = areaPercorridaComValor ==  null? null : new Hectare(areaPercorridaComValor!.Value);
            Kilometre? distanciaProdutiva = distanciaProdutivaComValor == null ? null : new Kilometre(distanciaProdutivaComValor!.Value);
            Kilometre? distanciaPercorrida = distanciaPercorridaComValor == null ? null : new Kilometre(distanciaPercorridaComValor!.Value);
            Second? tempoProdutivo = tempoProdutivoComValor == null ? null : new Second(tempoProdutivoComValor!.Value);
            Second? tempoProgramadoVeiculo = tempoProgramadoVeiculoComValor == null ? null : new Second(tempoProgramadoVeiculoComValor!.Value);
            Second? tempoImprodutivoVeiculo = tempoImprodutivoVeiculoComValor == null ? null : new Second(tempoImprodutivoVeiculoComValor!.Value);
            Second? tempoProgramadoOperador = tempoProgramadoOperadorComValor == null ? null : new Second(tempoProgramadoOperadorComValor!.Value);
            Second? tempoImprodutivoOperador = tempoImprodutivoOperadorComValor == null ? null : new Second(tempoImprodutivoOperadorComValor!.Value);
            Second? tempoProgramadoAtividade = tempoProgramadoAtividadeComValor == null ? null : new Second(tempoProgramadoAtividadeComValor!.Value);
            Second? tempoImprodutivoAtividade = tempoImprodutivoAtividadeComValor == null ? null : new Second(tempoImprodutivoAtividadeComValor!.Value);
            Second? tempoProgramadoEmpresa = tempoProgramadoEmpresaComValor == null ? null : new Second(tempoProgramadoEmpresaComValor!.Value);
            // Both the speed mean and its standard deviation become KilometrePerHour, and both
            // altitude figures become Metre, because a deviation has the unit of the quantity it
            // describes.
            KilometrePerHour? mediaVelocidade = mediaVelocidadeComValor == null ? null : new KilometrePerHour(mediaVelocidadeComValor!.Value);
            KilometrePerHour? desvioPadraoVelocidade = desvioPadraoVelocidadeComValor == null ? null : new KilometrePerHour(desvioPadraoVelocidadeComValor!.Value);
            Metre? mediaAltitude = mediaAltitudeComValor == null ? null : new Metre(mediaAltitudeComValor!.Value);
            Metre? desvioPadraoAltitude = desvioPadraoAltitudeComValor == null ? null : new Metre(desvioPadraoAltitudeComValor!.Value);

            // Arguments are positional and eight of them are Second?, so swapping two time values
            // would still compile but store figures under the wrong meaning. The order must follow
            // the SessaoDispositivoSnapshot constructor exactly, with the row version last.
            return new SessaoDispositivoSnapshot(
                identidade,
                dataFim,
                areaProdutiva,
                areaPercorrida,
                distanciaProdutiva,
                distanciaPercorrida,
                tempoProdutivo,
                tempoProgramadoVeiculo,
                tempoImprodutivoVeiculo,
                tempoProgramadoOperador,
                tempoImprodutivoOperador,
                tempoProgramadoAtividade,
                tempoImprodutivoAtividade,
                tempoProgramadoEmpresa,
                mediaVelocidade,
                desvioPadraoVelocidade,
                mediaAltitude,
                desvioPadraoAltitude,
                reader.GetEntityVersion("version")
            );
        }

        /// <summary>
        /// Yields the start time as UTC Unix milliseconds and the device's integer value. The
        /// iterator is lazy, so the identity is read when the caller enumerates, not when the
        /// method is called.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeSessaoDispositivo value)
        {
            yield return new DbParameterDefinition("iddevicesession", value.DataInicio.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("iddevice", value.Dispositivo.Valor);
        }

        /// <summary>
        /// Emits the identity parameters first, then one parameter per measure, using the same
        /// columns FromDataReader reads. The row version is not among them.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(Modelo.ModuloSessaoDispositivo.AgregadoSessaoDispositivo.SessaoDispositivo value)
        {
            foreach (DbParameterDefinition identity in ToDbParameters(value.Identidade))
            {
                yield return identity;
            }
            // The null-conditional operators turn an absent end date or measure into a null
            // parameter value instead of throwing. For example, a session with no DataFim yields
            // endDateTime = null. Present measures pass their raw Value, which reverses the
            // wrapping done on read.
            yield return new DbParameterDefinition("endDateTime", value.DataFim?.ToUnixTimeMillisecondsUtc());
            yield return new DbParameterDefinition("productive_area", value.AreaProdutiva?.Value);
            yield return new DbParameterDefinition("traveled_area", value.AreaPercorrida?.Value);
            yield return new DbParameterDefinition("productive_distance", value.DistanciaProdutiva?.Value);
            yield return new DbParameterDefinition("traveled_distance", value.DistanciaPercorrida?.Value);
            yield return new DbParameterDefinition("productive_time", value.TempoProdutivo?.Value);
            yield return new DbParameterDefinition("vehicle_programmed_time", value.TempoProgramadoVeiculo?.Value);
            yield return new DbParameterDefinition("vehicle_unproductive_time", value.TempoImprodutivoVeiculo?.Value);
            yield return new DbParameterDefinition("operator_programmed_time", value.TempoProgramadoOperador?.Value);
            yield return new DbParameterDefinition("operator_unproductive_time", value.TempoImprodutivoOperador?.Value);
            yield return new DbParameterDefinition("activity_programmed_time", value.TempoProgramadoAtividade?.Value);
            yield return new DbParameterDefinition("activity_unproductive_time", value.TempoImprodutivoAtividade?.Value);
            yield return new DbParameterDefinition("company_programmed_time", value.TempoProgramadoEmpresa?.Value);
            yield return new DbParameterDefinition("speed_avarage", value.MediaVelocidade?.Value);
            yield return new DbParameterDefinition("speed_standarddeviation", value.DesvioPadraoVelocidade?.Value);
            yield return new DbParameterDefinition("altitude_avarage", value.MediaAltitude?.Value);
            yield return new DbParameterDefinition("altitude_standarddeviation", value.DesvioPadraoAltitude?.Value);
        }

        /// <summary>
        /// The cast to the aggregate type makes overload resolution pick the aggregate overload
        /// instead of calling this one again, so Version is not written.
        /// </summary>
        public IEnumerable<DbParameterDefinition> ToDbParameters(SessaoDispositivoSnapshot value)
            => ToDbParameters((Modelo.ModuloSessaoDispositivo.AgregadoSessaoDispositivo.SessaoDispositivo)value);
        #endregion
    }
}
