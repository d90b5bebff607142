/*
 * Holds the sensor figures for one vehicle occupation as a read-only record: a start position,
 * optional coverage and distance, and the mean and standard deviation of the sensor value.
 * Repositories read it by IdentidadeSensorOcupacaoVeiculo and add, remove or save it.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorOcupacaoVeiculo
{
    public class SensorOcupacaoVeiculo
    {
        /// <summary>
        /// pontoGeografico becomes PosicaoInicial. All the other measures may be null, and nothing
        /// is validated.
        /// </summary>
        public SensorOcupacaoVeiculo(
            IdentidadeSensorOcupacaoVeiculo identidade,
            Position2D pontoGeografico,
            Hectare? areaCoberta,
            Kilometre? distanciaPercorrida,
            double? mediaValor,
            double? desvioPadraoValor)
        {
            Identidade = identidade;
            PosicaoInicial = pontoGeografico;
            AreaCoberta = areaCoberta;
            DistanciaPercorrida = distanciaPercorrida;
            MediaValor = mediaValor;
            DesvioPadraoValor = desvioPadraoValor;
        }

        public IdentidadeSensorOcupacaoVeiculo Identidade { get; }
        public Position2D PosicaoInicial { get; }
        public Hectare? AreaCoberta { get; }
        public Kilometre? DistanciaPercorrida { get; }
        /// <summary>
        /// MediaValor and DesvioPadraoValor are unitless doubles, each nullable on its own.
        /// </summary>
        public double? MediaValor { get; }
        public double? DesvioPadraoValor { get; }
    }

    public interface RepositorioLeituraSensorOcupacaoVeiculo
    {
        Task<SensorOcupacaoVeiculo> Restaurar(IdentidadeSensorOcupacaoVeiculo identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeSensorOcupacaoVeiculo identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioSensorOcupacaoVeiculo : RepositorioLeituraSensorOcupacaoVeiculo
    {
        Task Adicionar(SensorOcupacaoVeiculo ocupacaoVeiculo, WorkContext context = null);
        Task Remover(SensorOcupacaoVeiculo ocupacaoVeiculo, WorkContext context = null);
        Task Salvar(SensorOcupacaoVeiculo ocupacaoVeiculo, WorkContext context = null);
    }
}
