/*
 * Summarises the occupations of one occupation event under one session-recipe identity as an
 * immutable record. It has an occurrence count plus the same duration, area, distance, product and
 * statistics fields as OcupacaoContrato, but no position. Each OcupacaoContrato identity points
 * back to one of these summary identities. The write interface adds Adicionar, Remover and Salvar
 * to the read interface.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoResumoOcupacaoContrato
{
    public class ResumoOcupacaoContrato
    {
        /// <summary>
        /// All arguments are stored as given; quantidadeOcorrencias is a plain int with no range
        /// check, so zero or negative counts are accepted.
        /// </summary>
        public ResumoOcupacaoContrato(IdentidadeResumoOcupacaoContrato identidade, int quantidadeOcorrencias, Second duracao, Hectare? areaCoberta, Kilometre? distanciaPercorrida, QuantidadeProduto totalProduto, QuantidadeProduto doseTeorica, QuantidadeProduto mediaDoseReal, QuantidadeProduto desvioPadraoDoseReal, QuantidadeProduto mediaErroDose, QuantidadeProduto desvioPadraoErroDose, KilometrePerHour? mediaVelocidade, KilometrePerHour? desvioPadraoVelocidade)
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

        public IdentidadeResumoOcupacaoContrato Identidade { get; }
        /// <summary>
        /// The count is supplied by the caller; nothing here counts occurrences or keeps the value
        /// in step with stored occupations.
        /// </summary>
        public int QuantidadeOcorrencias { get; }
        public Second Duracao { get; }
        /// <summary>
        /// As in OcupacaoContrato, only area, distance and the speed pair are declared nullable;
        /// the product quantities and their dose statistics are not.
        /// </summary>
        public Hectare? AreaCoberta { get; }
        public Kilometre? DistanciaPercorrida { get; }
        public QuantidadeProduto TotalProduto { get; }
        public QuantidadeProduto DoseTeorica { get; }
        public QuantidadeProduto MediaDoseReal { get; }
        public QuantidadeProduto DesvioPadraoDoseReal { get; }
        public QuantidadeProduto MediaErroDose { get; }
        public QuantidadeProduto DesvioPadraoErroDose { get; }
        public KilometrePerHour? MediaVelocidade { get; }
        public KilometrePerHour? DesvioPadraoVelocidade { get; }
    }

    public interface RepositorioLeituraResumoOcupacaoContrato
    {
        Task<ResumoOcupacaoContrato> Restaurar(IdentidadeResumoOcupacaoContrato identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeResumoOcupacaoContrato identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioResumoOcupacaoContrato : RepositorioLeituraResumoOcupacaoContrato
    {
        Task Adicionar(ResumoOcupacaoContrato ocupacaoContrato, WorkContext context = null);
        Task Remover(ResumoOcupacaoContrato ocupacaoContrato, WorkContext context = null);
        /// <summary>
        /// Salvar receives a replacement record because properties cannot be reassigned; the
        /// WorkContext argument is optional and defaults to null.
        /// </summary>
        Task Salvar(ResumoOcupacaoContrato ocupacaoContrato, WorkContext context = null);
    }
}
