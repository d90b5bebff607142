/*
 * Holds a vehicle occupation sensor entity together with the stored version it was loaded with.
 */
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using System;


#nullable disable

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoSensorOcupacaoVeiculo
{
    /// <summary>
    /// The database adapter builds this type when it reads a row, and the repository requires it
    /// for updates and deletes.
    /// </summary>
    internal sealed class SensorOcupacaoVeiculoSnapshot : SensorOcupacaoVeiculo, OptimisticallyLocked {

        public SensorOcupacaoVeiculoSnapshot(IdentidadeSensorOcupacaoVeiculo identidade, Position2D pontoGeografico, 
            Hectare? areaCoberta, Kilometre? distanciaPercorrida, double? mediaValor, double? desvioPadraoValor, 
            EntityVersion version)
            :base(identidade, pontoGeografico, areaCoberta, distanciaPercorrida, mediaValor, desvioPadraoValor) {

            // Set only here and exposed read-only, so the version stays as loaded for the life of
            // the object.
            Version = version;
        }

        public EntityVersion Version { get; }
    }
}
