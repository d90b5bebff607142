/*
 * Holds the figures for one occupancy record of a device, keyed by an
 * IdentidadeOcupacaoDispositivo, and declares the repository contract that stores them. The
 * constructor copies every argument into a get-only property, so an instance never changes.
 * Updating stored figures therefore means building a new OcupacaoDispositivo and passing it to
 * Salvar. Reads accept an optional CancellationToken, while the write methods take an optional
 * WorkContext that defaults to null.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoOcupacaoDispositivo
{
    public class OcupacaoDispositivo
    {
        /// <summary>
        /// Does no validation. PosicaoInicial and Duracao are required, while each nullable measure
        /// may be passed as null and is stored unchanged.
        /// </summary>
        public OcupacaoDispositivo(
            IdentidadeOcupacaoDispositivo identidade,
            Position2D posicaoInicial,
            Second duracao,
            Hectare? areaCoberta,
            Kilometre? distanciaPercorrida,
            KilometrePerHour? mediaVelocidade,
            KilometrePerHour? desvioPadraoVelocidade,
            Metre? mediaAltitude,
            Metre? desvioPadraoAltitude)
        {
            Identidade = identidade;
            PosicaoInicial = posicaoInicial;
            Duracao = duracao;
            AreaCoberta = areaCoberta;
            DistanciaPercorrida = distanciaPercorrida;
            MediaVelocidade = mediaVelocidade;
            DesvioPadraoVelocidade = desvioPadraoVelocidade;
            MediaAltitude = mediaAltitude;
            DesvioPadraoAltitude = desvioPadraoAltitude;
        }

        public IdentidadeOcupacaoDispositivo Identidade { get; }
        public Position2D PosicaoInicial { get; }
        public Second Duracao { get; }
        /// <summary>
        /// The nullable statistics from here down can hold null, so readers must check HasValue
        /// before using them.
        /// </summary>
        public Hectare? AreaCoberta { get; }
        public Kilometre? DistanciaPercorrida { get; }
        public KilometrePerHour? MediaVelocidade { get; }
        public KilometrePerHour? DesvioPadraoVelocidade { get; }
        public Metre? MediaAltitude { get; }
        public Metre? DesvioPadraoAltitude { get; }
    }

    public interface RepositorioLeituraOcupacaoDispositivo
    {
        Task<OcupacaoDispositivo> Restaurar(IdentidadeOcupacaoDispositivo identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeOcupacaoDispositivo identidade, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Extends the read contract with Salvar as well as Adicionar and Remover, unlike the alarm and
    /// sensor repositories.
    /// </summary>
    public interface RepositorioOcupacaoDispositivo : RepositorioLeituraOcupacaoDispositivo
    {
        Task Adicionar(OcupacaoDispositivo ocupacaoDispositivo, WorkContext context = null);
        Task Remover(OcupacaoDispositivo ocupacaoDispositivo, WorkContext context = null);
        Task Salvar(OcupacaoDispositivo ocupacaoDispositivo, WorkContext context = null);
    }
}
