/*
 * Pairs an occupation read from the database with the entity version it was stored under, as an
 * OcupacaoContrato that also implements OptimisticallyLocked. OcupacaoContratoDatabaseAdapter
 * builds it in FromDataReader and writes it back through the OcupacaoContrato parameter list.
 */
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoOcupacaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoOcupacaoContrato
{
    internal sealed class OcupacaoContratoSnapshot :
        OcupacaoContrato,
        OptimisticallyLocked
    {
        /// <summary>
        /// Takes every occupation value in the same order as the base constructor, with the version
        /// last, and forwards all but the version unchanged to the base.
        /// </summary>
        public OcupacaoContratoSnapshot(Dominio.Estrutura.Modelo.ModuloSessaoContrato.IdentidadeOcupacaoContrato identidade,
                                        Position2D pontoGeografico, Second duracao,
                                        Hectare? areaCoberta, Kilometre? distanciaPercorrida,
                                        QuantidadeProduto totalProduto, QuantidadeProduto doseTeorica,
                                        QuantidadeProduto mediaDoseReal, QuantidadeProduto desvioPadraoDoseReal,
                                        QuantidadeProduto mediaErroDose, QuantidadeProduto desvioPadraoErroDose,
                                        KilometrePerHour? mediaVelocidade, KilometrePerHour? desvioPadraoVelocidade,
                                        EntityVersion version) :
            base(identidade, pontoGeografico, duracao,
                 areaCoberta, distanciaPercorrida, totalProduto, doseTeorica,
                 mediaDoseReal, desvioPadraoDoseReal, mediaErroDose,desvioPadraoErroDose,
                 mediaVelocidade, desvioPadraoVelocidade)
        {
            Version = version;
        }

        /// <summary>
        /// Get-only and assigned once in the constructor, so the snapshot keeps the version read
        /// with its row for its whole life.
        /// </summary>
        public EntityVersion Version
        {
            get;
        }
    }
}
