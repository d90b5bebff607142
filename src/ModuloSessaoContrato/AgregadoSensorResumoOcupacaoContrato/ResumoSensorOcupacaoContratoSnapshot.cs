/*
 * Pairs a ResumoSensorOcupacaoContrato domain entity with an EntityVersion and marks it
 * OptimisticallyLocked. The identity, occurrence count, covered area, distance and value
 * statistics pass to the base constructor as given. Only the version is held here, in a get-only
 * property that is set once at construction, so each instance keeps the version it was created
 * with.
 */
using System;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoResumoSensorOcupacaoContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSensorResumoOcupacaoContrato
{
    internal sealed class ResumoSensorOcupacaoContratoSnapshot : ResumoSensorOcupacaoContrato, OptimisticallyLocked
    {
        public ResumoSensorOcupacaoContratoSnapshot(
            IdentidadeResumoSensorOcupacaoContrato identidade,
            int quantidadeOcorrencias,
            Hectare? areaCoberta,
            Kilometre? distanciaPercorrida,
            double? mediaValor,
            double? desvioPadraoValor,
            EntityVersion version)
            : base(
                identidade,
                quantidadeOcorrencias,
                areaCoberta,
                distanciaPercorrida,
                mediaValor,
                desvioPadraoValor)
            => Version = version;

        public EntityVersion Version { get; }
    }
}
