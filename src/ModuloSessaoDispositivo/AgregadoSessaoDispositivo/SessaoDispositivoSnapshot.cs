/*
 * Extends the device session aggregate with the row version it was loaded with. This lets a
 * session read from the database satisfy OptimisticallyLocked while still being used anywhere a
 * SessaoDispositivo is expected.
 */
using System;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoSessaoDispositivo
{
    internal sealed class SessaoDispositivoSnapshot : Modelo.ModuloSessaoDispositivo.AgregadoSessaoDispositivo.SessaoDispositivo, OptimisticallyLocked
    {
        #region Snapshot
        /// <summary>
        /// Forwards every value to the base constructor by parameter name, so the mapping cannot
        /// shift even though many parameters share a type. Only version is kept in this class.
        /// </summary>
        public SessaoDispositivoSnapshot(
		    IdentidadeSessaoDispositivo identidade,
            DateTime? dataFim,
            Hectare? areaProdutiva,
            Hectare? areaPercorrida,
            Kilometre? distanciaProdutiva,
            Kilometre? distanciaPercorrida,
            Second? tempoProdutivo,
            Second? tempoProgramadoVeiculo,
            Second? tempoImprodutivoVeiculo,
            Second? tempoProgramadoOperador,
            Second? tempoImprodutivoOperador,
            Second? tempoProgramadoAtividade,
            Second? tempoImprodutivoAtividade,
            Second? tempoProgramadoEmpresa,
            KilometrePerHour? mediaVelocidade,
            KilometrePerHour? desvioPadraoVelocidade,
            Metre? mediaAltitude,
            Metre? desvioPadraoAltitude,
            EntityVersion version
        ): base(
            identidade: identidade,
            dataFim: dataFim,
            areaProdutiva: areaProdutiva,
            areaPercorrida: areaPercorrida,
            distanciaProdutiva: distanciaProdutiva,
            distanciaPercorrida: distanciaPercorrida,
            tempoProdutivo: tempoProdutivo,
            tempoProgramadoVeiculo: tempoProgramadoVeiculo,
            tempoImprodutivoVeiculo: tempoImprodutivoVeiculo,
            tempoProgramadoOperador: tempoProgramadoOperador,
            tempoImprodutivoOperador: tempoImprodutivoOperador,
            tempoProgramadoAtividade: tempoProgramadoAtividade,
            tempoImprodutivoAtividade: tempoImprodutivoAtividade,
            tempoProgramadoEmpresa: tempoProgramadoEmpresa,
            mediaVelocidade: mediaVelocidade,
            desvioPadraoVelocidade: desvioPadraoVelocidade,
            mediaAltitude: mediaAltitude,
            desvioPadraoAltitude: desvioPadraoAltitude
            ) 
        {
            // Version has only a getter, so nothing in this class changes it after construction
            // and it keeps the value read from the row.
            Version = version;
        }
        #endregion

        #region OptimisticallyLocked
        /// <summary>
        /// Filled from the version column by FromDataReader. The ToDbParameters overloads do not
        /// emit it, so it travels with the snapshot object and not with the generated parameters.
        /// </summary>
        public EntityVersion Version
        {
            get;
        }
        #endregion
    }
}
