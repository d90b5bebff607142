/*
 * Captures one operator telemetry sample as a read-only record: position, speed and application
 * width, all required. The repositories read it by IdentidadeTelemetriaOperador and can only add
 * or remove it.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoOperador;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoTelemetriaOperador
{
    public class TelemetriaOperador
    {
        /// <summary>
        /// Unlike the occupation records, no value here is declared nullable, and the arguments are
        /// stored without checks.
        /// </summary>
        public TelemetriaOperador(
            IdentidadeTelemetriaOperador identidade,
            Position2D posicao,
            KilometrePerHour velocidade,
            Metre larguraAplicacao)
        {
            Identidade = identidade;
            Posicao = posicao;
            Velocidade = velocidade;
            LarguraAplicacao = larguraAplicacao;
        }

        /// <summary>
        /// The identity puts a sample timestamp under the operator occupation identity, which ties
        /// each sample to one occupation.
        /// </summary>
        public IdentidadeTelemetriaOperador Identidade { get; }
        public Position2D Posicao { get; }
        public KilometrePerHour Velocidade { get; }
        public Metre LarguraAplicacao { get; }
    }

    public interface RepositorioLeituraTelemetriaOperador
    {
        Task<TelemetriaOperador> Restaurar(IdentidadeTelemetriaOperador identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeTelemetriaOperador identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioTelemetriaOperador : RepositorioLeituraTelemetriaOperador
    {
        Task Adicionar(TelemetriaOperador eventoAlarmeOperador, WorkContext context = null);
        Task Remover(TelemetriaOperador eventoAlarmeOperador, WorkContext context = null);
    }
}
