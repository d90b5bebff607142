/*
 * Holds summary figures keyed by an IdentidadeResumoOcupacaoDispositivo, which pairs an occupancy
 * event with a device session, and declares the repository contract for them. It has the same
 * measure fields as OcupacaoDispositivo, but it replaces the starting position with the count
 * QuantidadeOcorrencias. Each IdentidadeOcupacaoDispositivo embeds one of these summary keys, so
 * this record sits one level above the individual occupancy records in the key chain.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoResumoOcupacaoDispositivo
{
    public class ResumoOcupacaoDispositivo
    {
        /// <summary>
        /// Stores the arguments as given. QuantidadeOcorrencias is a plain int with no range check,
        /// so zero or a negative count is accepted.
        /// </summary>
        public ResumoOcupacaoDispositivo(
            IdentidadeResumoOcupacaoDispositivo identidade,
            int quantidadeOcorrencias,
            Second duracao,
            Hectare? areaCoberta,
            Kilometre? distanciaPercorrida,
            KilometrePerHour? mediaVelocidade,
            KilometrePerHour? desvioPadraoVelocidade,
            Metre? mediaAltitude,
            Metre? desvioPadraoAltitude)
        {
            Identidade = identidade;
            QuantidadeOcorrencias = quantidadeOcorrencias;
            Duracao = duracao;
            AreaCoberta = areaCoberta;
            DistanciaPercorrida = distanciaPercorrida;
            MediaVelocidade = mediaVelocidade;
            DesvioPadraoVelocidade = desvioPadraoVelocidade;
            MediaAltitude = mediaAltitude;
            DesvioPadraoAltitude = desvioPadraoAltitude;
        }

        public IdentidadeResumoOcupacaoDispositivo Identidade { get; }
        public int QuantidadeOcorrencias { get; }
        /// <summary>
        /// Duracao is required, but the measures that follow are nullable value types and may
        /// arrive as null.
        /// </summary>
        public Second Duracao { get; }
        public Hectare? AreaCoberta { get; }
        public Kilometre? DistanciaPercorrida { get; }
        public KilometrePerHour? MediaVelocidade { get; }
        public KilometrePerHour? DesvioPadraoVelocidade { get; }
        public Metre? MediaAltitude { get; }
        public Metre? DesvioPadraoAltitude { get; }
    }

    public interface RepositorioLeituraResumoOcupacaoDispositivo
    {
        Task<ResumoOcupacaoDispositivo> Restaurar(IdentidadeResumoOcupacaoDispositivo identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeResumoOcupacaoDispositivo identidade, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Declares Salvar too, so a changed summary is written by constructing a new immutable
    /// instance and saving it.
    /// </summary>
    public interface RepositorioResumoOcupacaoDispositivo : RepositorioLeituraResumoOcupacaoDispositivo
    {
        Task Adicionar(ResumoOcupacaoDispositivo ocupacaoDispositivo, WorkContext context = null);
        Task Remover(ResumoOcupacaoDispositivo ocupacaoDispositivo, WorkContext context = null);
        Task Salvar(ResumoOcupacaoDispositivo ocupacaoDispositivo, WorkContext context = null);
    }
}
