/*
 * Holds a contract occupation summary together with the EntityVersion of the row it came from. The
 * adapter builds it when reading a row, and the version travels with the object for optimistic
 * locking.
 */
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoResumoOcupacaoContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoResumoOcupacaoContrato
{
    /// <summary>
    /// Adds only a version to ResumoOcupacaoContrato, so it can be used wherever a summary is
    /// expected.
    /// </summary>
    internal sealed class ResumoOcupacaoContratoSnapshot : ResumoOcupacaoContrato,
        Solribex.Domain.Infrastructure.Database.OptimisticallyLocked
    {
        /// <summary>
        /// Passes every measurement unchanged to the base summary; nullable arguments may be null
        /// when their columns were NULL.
        /// </summary>
        public ResumoOcupacaoContratoSnapshot(IdentidadeResumoOcupacaoContrato identidade, int quantidadeOcorrencias
            , Second duracao, Hectare? areaCoberta, Kilometre? distanciaPercorrida
            , Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto.QuantidadeProduto totalProduto, Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto.QuantidadeProduto doseTeorica, Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto.QuantidadeProduto mediaDoseReal, Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto.QuantidadeProduto desvioPadraoDoseReal, Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto.QuantidadeProduto mediaErroDose, Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto.QuantidadeProduto desvioPadraoErroDose, KilometrePerHour? mediaVelocidade, KilometrePerHour? desvioPadraoVelocidade
            , EntityVersion version)
            : base(identidade, quantidadeOcorrencias, duracao, areaCoberta, distanciaPercorrida, totalProduto, doseTeorica, mediaDoseReal, desvioPadraoDoseReal, mediaErroDose, desvioPadraoErroDose, mediaVelocidade, desvioPadraoVelocidade)
        {
            // Set once and never changed, so the version stays the one that was read.
            Version = version;
        }
        /// <summary>
        /// Exposed for the OptimisticallyLocked contract.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
