/*
 * Describes a single operator occupation as a read-only record: where it began, how long it lasted
 * and what it covered. The repositories look it up by IdentidadeOcupacaoOperador and can add,
 * remove or save it.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoOperador;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoOcupacaoOperador
{
    public class OcupacaoOperador
    {
        /// <summary>
        /// The pontoGeografico argument becomes PosicaoInicial. The duration is declared without ?,
        /// while area, distance and the speed statistics may be null. No argument is checked.
        /// </summary>
        public OcupacaoOperador(
            IdentidadeOcupacaoOperador identidade,
            Position2D pontoGeografico,
            Second duracao,
            Hectare? areaCoberta,
            Kilometre? distanciaPercorrida,
            KilometrePerHour? mediaVelocidade,
            KilometrePerHour? desvioPadraoVelocidade)
        {
            Identidade = identidade;
            PosicaoInicial = pontoGeografico;
            Duracao = duracao;
            AreaCoberta = areaCoberta;
            DistanciaPercorrida = distanciaPercorrida;
            MediaVelocidade = mediaVelocidade;
            DesvioPadraoVelocidade = desvioPadraoVelocidade;
        }

        /// <summary>
        /// The identity adds a timestamp to the occupation summary identity, which in turn holds
        /// the event and the operator session.
        /// </summary>
        public IdentidadeOcupacaoOperador Identidade { get; }
        public Position2D PosicaoInicial { get; }
        public Second Duracao { get; }
        public Hectare? AreaCoberta { get; }
        public Kilometre? DistanciaPercorrida { get; }
        public KilometrePerHour? MediaVelocidade { get; }
        public KilometrePerHour? DesvioPadraoVelocidade { get; }
    }

    public interface RepositorioLeituraOcupacaoOperador
    {
        Task<OcupacaoOperador> Restaurar(IdentidadeOcupacaoOperador identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeOcupacaoOperador identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioOcupacaoOperador : RepositorioLeituraOcupacaoOperador
    {
        Task Adicionar(OcupacaoOperador ocupacaoOperador, WorkContext context = null);
        Task Remover(OcupacaoOperador ocupacaoOperador, WorkContext context = null);
        Task Salvar(OcupacaoOperador ocupacaoOperador, WorkContext context = null);
    }
}
