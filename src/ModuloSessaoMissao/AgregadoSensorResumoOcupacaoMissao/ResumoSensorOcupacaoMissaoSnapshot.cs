/*
 * Pairs a mission occupation sensor summary with the entity version read from storage and marks it
 * OptimisticallyLocked. The summary covers the occurrence count and the optional area, distance,
 * mean and deviation. Every domain value goes straight to the base constructor, and only Version
 * is added here.
 */
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoResumoSensorOcupacaoMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao.AgregadoSensorResumoOcupacaoMissao
{
    internal sealed class ResumoSensorOcupacaoMissaoSnapshot : ResumoSensorOcupacaoMissao, OptimisticallyLocked
    {
        public ResumoSensorOcupacaoMissaoSnapshot(
            IdentidadeResumoSensorOcupacaoMissao identidade,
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
        {
            Version = version;
        }

        /// <summary>
        /// Getter-only, so the version captured at construction never changes on this instance.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
