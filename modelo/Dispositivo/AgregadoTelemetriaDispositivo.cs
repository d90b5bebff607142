/*
 * Holds one device telemetry sample, keyed by an IdentidadeTelemetriaDispositivo that nests the
 * occupancy, summary and session keys, and declares its repository contract. Unlike the summary
 * records, no parameter carries the ? marker used elsewhere for optional measures, so every
 * reading must be supplied. Writes offer only Adicionar and Remover.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoTelemetriaDispositivo
{
    public class TelemetriaDispositivo
    {
        /// <summary>
        /// Mixes typed quantities with raw numbers. Altitude is a double, and Direcao and
        /// ArmazenamentoLivre are floats with no unit type, so their scale is fixed only by the
        /// code that produces them.
        /// </summary>
        public TelemetriaDispositivo(
            IdentidadeTelemetriaDispositivo identidade,
            Position2D posicao,
            double altitude,
            float direcao,
            KilometrePerHour velocidade,
            Metre larguraAplicacao,
            Porcentagem bateria,
            Porcentagem usoCpu,
            Porcentagem usoMemoria,
            float armazenamentoLivre)
        {
            Identidade = identidade;
            Posicao = posicao;
            Altitude = altitude;
            Direcao = direcao;
            Velocidade = velocidade;
            LarguraAplicacao = larguraAplicacao;
            // Bateria, UsoCpu and UsoMemoria use the Porcentagem type, and the constructor does
            // not check their range.
            Bateria = bateria;
            UsoCpu = usoCpu;
            UsoMemoria = usoMemoria;
            ArmazenamentoLivre = armazenamentoLivre;
        }

        public IdentidadeTelemetriaDispositivo Identidade { get; }
        public Position2D Posicao { get; }
        public double Altitude { get; }
        public float Direcao { get; }
        public KilometrePerHour Velocidade { get; }
        public Metre LarguraAplicacao { get; }
        public Porcentagem Bateria { get; }
        public Porcentagem UsoCpu { get; }
        public Porcentagem UsoMemoria { get; }
        public float ArmazenamentoLivre { get; }
    }

    public interface RepositorioLeituraTelemetriaDispositivo
    {
        Task<TelemetriaDispositivo> Restaurar(IdentidadeTelemetriaDispositivo identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeTelemetriaDispositivo identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioTelemetriaDispositivo : RepositorioLeituraTelemetriaDispositivo
    {
        Task Adicionar(TelemetriaDispositivo eventoAlarmeDispositivo, WorkContext context = null);
        Task Remover(TelemetriaDispositivo eventoAlarmeDispositivo, WorkContext context = null);
    }
}
