/*
 * Extends the vehicle-occupancy sensor summary with the EntityVersion read from the database and
 * marks it as OptimisticallyLocked; the repository accepts only this subtype for update and
 * delete.
 */
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoResumoSensorOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoResumoSensorOcupacaoVeiculo;

internal sealed class ResumoSensorOcupacaoVeiculoSnapshot :
    ResumoSensorOcupacaoVeiculo,
    OptimisticallyLocked
{
    public ResumoSensorOcupacaoVeiculoSnapshot(
        IdentidadeResumoSensorOcupacaoVeiculo identidade,
        int quantidadeOcorrencia,
        Hectare? areaCoberta,
        Kilometre? distanciaPercorrida,
        double? mediaValor,
        double? desvioPadraoValor,
        EntityVersion version)
        : base(
            identidade,
            quantidadeOcorrencia,
            areaCoberta,
            distanciaPercorrida,
            mediaValor,
            desvioPadraoValor) => Version = version;

    /// <summary>
    /// Fixed at construction; the database adapter fills it from the row's version column.
    /// </summary>
    public EntityVersion Version { get; }
}
