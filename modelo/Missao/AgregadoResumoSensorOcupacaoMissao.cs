/*
 * Holds a count plus coverage and value statistics keyed by an
 * IdentidadeResumoSensorOcupacaoMissao, and declares a repository contract that includes Salvar.
 * It matches SensorOcupacaoMissao, except that it carries QuantidadeOcorrencias where that type
 * carries a starting position. Instances are immutable, so an update means building a new one and
 * saving it.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoResumoSensorOcupacaoMissao
{
    public class ResumoSensorOcupacaoMissao
    {
        /// <summary>
        /// Every measure is nullable and stored unchanged. QuantidadeOcorrencias is an int with no
        /// range check.
        /// </summary>
        public ResumoSensorOcupacaoMissao(IdentidadeResumoSensorOcupacaoMissao identidade, int quantidadeOcorrencias, Hectare? areaCoberta, Kilometre? distanciaPercorrida, double? mediaValor, double? desvioPadraoValor)
        {
            Identidade = identidade;
            QuantidadeOcorrencias = quantidadeOcorrencias;
            AreaCoberta = areaCoberta;
            DistanciaPercorrida = distanciaPercorrida;
            MediaValor = mediaValor;
            DesvioPadraoValor = desvioPadraoValor;
        }

        public IdentidadeResumoSensorOcupacaoMissao Identidade { get; }
        public int QuantidadeOcorrencias { get; }
        public Hectare? AreaCoberta { get; }
        public Kilometre? DistanciaPercorrida { get; }
        /// <summary>
        /// MediaValor and DesvioPadraoValor are raw doubles with no unit type, so their scale
        /// follows whatever the source values used.
        /// </summary>
        public double? MediaValor { get; }
        public double? DesvioPadraoValor { get; }
    }

    public interface RepositorioLeituraResumoSensorOcupacaoMissao
    {
        Task<ResumoSensorOcupacaoMissao> Restaurar(IdentidadeResumoSensorOcupacaoMissao identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeResumoSensorOcupacaoMissao identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioResumoSensorOcupacaoMissao : RepositorioLeituraResumoSensorOcupacaoMissao
    {
        Task Adicionar(ResumoSensorOcupacaoMissao ocupacaoMissao, WorkContext context = null);
        Task Remover(ResumoSensorOcupacaoMissao ocupacaoMissao, WorkContext context = null);
        Task Salvar(ResumoSensorOcupacaoMissao ocupacaoMissao, WorkContext context = null);
    }
}
