/*
 * Holds coverage and value statistics for a mission occupancy, keyed by an
 * IdentidadeSensorOcupacaoMissao, and declares a repository contract that includes Salvar. It
 * mirrors ResumoSensorOcupacaoMissao, but it carries a starting position where that type carries a
 * count.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSensorOcupacaoMissao
{
    public class SensorOcupacaoMissao
    {
        /// <summary>
        /// Stores the pontoGeografico argument in PosicaoInicial. All the other measures are
        /// nullable and kept as passed, with no checks.
        /// </summary>
        public SensorOcupacaoMissao(IdentidadeSensorOcupacaoMissao identidade, Position2D pontoGeografico, Hectare? areaCoberta, Kilometre? distanciaPercorrida, double? mediaValor, double? desvioPadraoValor)
        {
            Identidade = identidade;
            PosicaoInicial = pontoGeografico;
            AreaCoberta = areaCoberta;
            DistanciaPercorrida = distanciaPercorrida;
            MediaValor = mediaValor;
            DesvioPadraoValor = desvioPadraoValor;
        }

        public IdentidadeSensorOcupacaoMissao Identidade { get; }
        public Position2D PosicaoInicial { get; }
        public Hectare? AreaCoberta { get; }
        public Kilometre? DistanciaPercorrida { get; }
        /// <summary>
        /// Raw doubles with no unit type.
        /// </summary>
        public double? MediaValor { get; }
        public double? DesvioPadraoValor { get; }
    }

    public interface RepositorioLeituraSensorOcupacaoMissao
    {
        Task<SensorOcupacaoMissao> Restaurar(IdentidadeSensorOcupacaoMissao identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeSensorOcupacaoMissao identidade, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// The properties are get-only, so changed statistics are written by building a new instance
    /// and calling Salvar.
    /// </summary>
    public interface RepositorioSensorOcupacaoMissao : RepositorioLeituraSensorOcupacaoMissao
    {
        Task Adicionar(SensorOcupacaoMissao ocupacaoMissao, WorkContext context = null);
        Task Remover(SensorOcupacaoMissao ocupacaoMissao, WorkContext context = null);
        Task Salvar(SensorOcupacaoMissao ocupacaoMissao, WorkContext context = null);
    }
}
