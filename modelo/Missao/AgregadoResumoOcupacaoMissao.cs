/*
 * Holds summary figures for a mission occupancy, keyed by an IdentidadeResumoOcupacaoMissao, and
 * declares a repository contract that includes Salvar. Compared with ResumoOcupacaoDispositivo, it
 * drops altitude and adds product totals and dose statistics, which are required QuantidadeProduto
 * values rather than nullable ones. The object is immutable, so changed figures are saved by
 * constructing a new instance and passing it to Salvar.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoResumoOcupacaoMissao
{
    public class ResumoOcupacaoMissao
    {
        /// <summary>
        /// Takes thirteen positional parameters, six of them QuantidadeProduto in a row, so the
        /// argument order is easy to mix up and the compiler will not catch it. Named arguments
        /// help here.
        /// </summary>
        public ResumoOcupacaoMissao(IdentidadeResumoOcupacaoMissao identidade, int quantidadeOcorrencias, Second duracao, Hectare? areaCoberta, Kilometre? distanciaPercorrida, QuantidadeProduto totalProduto, QuantidadeProduto doseTeorica, QuantidadeProduto mediaDoseReal, QuantidadeProduto desvioPadraoDoseReal, QuantidadeProduto mediaErroDose, QuantidadeProduto desvioPadraoErroDose, KilometrePerHour? mediaVelocidade, KilometrePerHour? desvioPadraoVelocidade)
        {
            Identidade = identidade;
            QuantidadeOcorrencias = quantidadeOcorrencias;
            Duracao = duracao;
            AreaCoberta = areaCoberta;
            DistanciaPercorrida = distanciaPercorrida;
            TotalProduto = totalProduto;
            DoseTeorica = doseTeorica;
            MediaDoseReal = mediaDoseReal;
            DesvioPadraoDoseReal = desvioPadraoDoseReal;
            MediaErroDose = mediaErroDose;
            DesvioPadraoErroDose = desvioPadraoErroDose;
            MediaVelocidade = mediaVelocidade;
            DesvioPadraoVelocidade = desvioPadraoVelocidade;
        }

        public IdentidadeResumoOcupacaoMissao Identidade { get; }
        /// <summary>
        /// A plain int with no check, so zero or negative counts are stored as given.
        /// </summary>
        public int QuantidadeOcorrencias { get; }
        public Second Duracao { get; }
        public Hectare? AreaCoberta { get; }
        public Kilometre? DistanciaPercorrida { get; }
        public QuantidadeProduto TotalProduto { get; }
        public QuantidadeProduto DoseTeorica { get; }
        public QuantidadeProduto MediaDoseReal { get; }
        public QuantidadeProduto DesvioPadraoDoseReal { get; }
        public QuantidadeProduto MediaErroDose { get; }
        public QuantidadeProduto DesvioPadraoErroDose { get; }
        /// <summary>
        /// The speed statistics stay nullable, while the dose figures above do not.
        /// </summary>
        public KilometrePerHour? MediaVelocidade { get; }
        public KilometrePerHour? DesvioPadraoVelocidade { get; }
    }

    public interface RepositorioLeituraResumoOcupacaoMissao
    {
        Task<ResumoOcupacaoMissao> Restaurar(IdentidadeResumoOcupacaoMissao identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeResumoOcupacaoMissao identidade, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// The write methods take no CancellationToken, only an optional WorkContext that defaults to
    /// null.
    /// </summary>
    public interface RepositorioResumoOcupacaoMissao : RepositorioLeituraResumoOcupacaoMissao
    {
        Task Adicionar(ResumoOcupacaoMissao ocupacaoContrato, WorkContext context = null);
        Task Remover(ResumoOcupacaoMissao ocupacaoContrato, WorkContext context = null);
        Task Salvar(ResumoOcupacaoMissao ocupacaoContrato, WorkContext context = null);
    }
}
