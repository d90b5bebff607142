/*
 * Extends the SensorOcupacaoContrato domain entity with the EntityVersion read from the database
 * and marks it OptimisticallyLocked. All other values go to the base constructor unchanged. The
 * repository accepts only this type in Salvar and Remover, and the adapter builds it in
 * FromDataReader.
 */
using System;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato
{
    internal sealed class SensorOcupacaoContratoSnapshot : SensorOcupacaoContrato, OptimisticallyLocked
    {
        public SensorOcupacaoContratoSnapshot(
            IdentidadeSensorOcupacaoContrato identidade,
            Position2D pontoGeografico,
            Hectare? areaCoberta,
            Kilometre? distanciaPercorrida,
            double? mediaValor,
            double? desvioPadraoValor,
            Solribex.Domain.Model.EntityVersion version)
            : base(identidade, pontoGeografico, areaCoberta, distanciaPercorrida, mediaValor, desvioPadraoValor)
            => Version = version;

        /// <summary>
        /// Get-only and set once in the constructor, so a snapshot keeps the version it was read
        /// with.
        /// </summary>
        public Solribex.Domain.Model.EntityVersion Version { get; }
    }
}
