/*
 * Summarises one occupation event within an operator session as a read-only record with an
 * occurrence count, a duration, and optional coverage, distance and speed statistics. Repositories
 * keyed by IdentidadeResumoOcupacaoOperador read it and add, remove or save it.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoOperador;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoResumoOcupacaoOperador
{
    public class ResumoOcupacaoOperador
    {
        /// <summary>
        /// The singular quantidadeOcorrencia parameter fills QuantidadeOcorrencias. Being a plain
        /// int, it takes zero or negative counts as given.
        /// </summary>
        public ResumoOcupacaoOperador(
            IdentidadeResumoOcupacaoOperador identidade,
            int quantidadeOcorrencia,
            Second duracao,
            Hectare? areaCoberta,
            Kilometre? distanciaPercorrida,
            KilometrePerHour? mediaVelocidade,
            KilometrePerHour? desvioPadraoVelocidade)
        {
            Identidade = identidade;
            QuantidadeOcorrencias = quantidadeOcorrencia;
            Duracao = duracao;
            AreaCoberta = areaCoberta;
            DistanciaPercorrida = distanciaPercorrida;
            MediaVelocidade = mediaVelocidade;
            DesvioPadraoVelocidade = desvioPadraoVelocidade;
        }

        /// <summary>
        /// Occupation records point back here through IdentidadeOcupacaoOperador.ResumoOcupacao,
        /// which makes this summary the parent of the individual occupations.
        /// </summary>
        public IdentidadeResumoOcupacaoOperador Identidade { get; }
        public int QuantidadeOcorrencias { get; }
        public Second Duracao { get; }
        public Hectare? AreaCoberta { get; }
        public Kilometre? DistanciaPercorrida { get; }
        public KilometrePerHour? MediaVelocidade { get; }
        public KilometrePerHour? DesvioPadraoVelocidade { get; }
    }

    public interface RepositorioLeituraResumoOcupacaoOperador
    {
        Task<ResumoOcupacaoOperador> Restaurar(IdentidadeResumoOcupacaoOperador identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeResumoOcupacaoOperador identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioResumoOcupacaoOperador : RepositorioLeituraResumoOcupacaoOperador
    {
        Task Adicionar(ResumoOcupacaoOperador ocupacaoOperador, WorkContext context = null);
        Task Remover(ResumoOcupacaoOperador ocupacaoOperador, WorkContext context = null);
        Task Salvar(ResumoOcupacaoOperador ocupacaoOperador, WorkContext context = null);
    }
}
