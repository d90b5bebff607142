/*
 * Holds a summary of sensor values as a read-only record: an occurrence count, optional coverage
 * and distance, and the mean and standard deviation of the sensor value. The repositories read it
 * by IdentidadeResumoSensorOcupacaoVeiculo and add, remove or save it.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoResumoSensorOcupacaoVeiculo
{
    public class ResumoSensorOcupacaoVeiculo
    {
        /// <summary>
        /// Unlike SensorOcupacaoVeiculo, this summary has an occurrence count and no position.
        /// quantidadeOcorrencia becomes QuantidadeOcorrencias and is stored unchecked.
        /// </summary>
        public ResumoSensorOcupacaoVeiculo(
            IdentidadeResumoSensorOcupacaoVeiculo identidade,
            int quantidadeOcorrencia,
            Hectare? areaCoberta,
            Kilometre? distanciaPercorrida,
            double? mediaValor,
            double? desvioPadraoValor)
        {
            Identidade = identidade;
            QuantidadeOcorrencias = quantidadeOcorrencia;
            AreaCoberta = areaCoberta;
            DistanciaPercorrida = distanciaPercorrida;
            MediaValor = mediaValor;
            DesvioPadraoValor = desvioPadraoValor;
        }

        public IdentidadeResumoSensorOcupacaoVeiculo Identidade { get; }
        public int QuantidadeOcorrencias { get; }
        public Hectare? AreaCoberta { get; }
        public Kilometre? DistanciaPercorrida { get; }
        /// <summary>
        /// The mean and deviation are plain double? with no unit type, so their scale depends on
        /// the values the caller passes in.
        /// </summary>
        public double? MediaValor { get; }
        public double? DesvioPadraoValor { get; }
    }

    public interface RepositorioLeituraResumoSensorOcupacaoVeiculo
    {
        Task<ResumoSensorOcupacaoVeiculo> Restaurar(IdentidadeResumoSensorOcupacaoVeiculo identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeResumoSensorOcupacaoVeiculo identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioResumoSensorOcupacaoVeiculo : RepositorioLeituraResumoSensorOcupacaoVeiculo
    {
        Task Adicionar(ResumoSensorOcupacaoVeiculo ocupacaoVeiculo, WorkContext context = null);
        Task Remover(ResumoSensorOcupacaoVeiculo ocupacaoVeiculo, WorkContext context = null);
        Task Salvar(ResumoSensorOcupacaoVeiculo ocupacaoVeiculo, WorkContext context = null);
    }
}
