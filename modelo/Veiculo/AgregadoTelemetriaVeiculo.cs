/*
 * Holds one immutable telemetry sample for a vehicle, with repository contracts to restore it or
 * test its existence by identity and to add or remove it. Unlike the session aggregate, every
 * reading here is non-nullable, so a sample always carries all of them.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Pressure;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Temperature;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoTelemetriaVeiculo
{
    public class TelemetriaVeiculo
    {
        /// <summary>
        /// Values are stored without validation or conversion; Direcao, Inclinacao and Rpm are
        /// plain floats, so their unit and range are not checked by the type.
        /// </summary>
        public TelemetriaVeiculo(
            IdentidadeTelemetriaVeiculo identidade,
            Position2D posicao,
            Metre altitude,
            float direcao,
            float inclinacao,
            KilometrePerHour velocidade,
            float rpm,
            Metre larguraAplicacao,
            Celsius temperaturaMotor,
            Bar pressaoMotor)
        {
            Identidade = identidade;
            Posicao = posicao;
            Altitude = altitude;
            Direcao = direcao;
            Inclinacao = inclinacao;
            Velocidade = velocidade;
            Rpm = rpm;
            LarguraAplicacao = larguraAplicacao;
            TemperaturaMotor = temperaturaMotor;
            PressaoMotor = pressaoMotor;
        }

        /// <summary>
        /// The identity pins the sample to a date within an occupation, which leads through its
        /// occupation summary to the session.
        /// </summary>
        public IdentidadeTelemetriaVeiculo Identidade { get; }
        public Position2D Posicao { get; }
        public Metre Altitude { get; }
        public float Direcao { get; }
        public float Inclinacao { get; }
        public KilometrePerHour Velocidade { get; }
        public float Rpm { get; }
        public Metre LarguraAplicacao { get; }
        public Celsius TemperaturaMotor { get; }
        public Bar PressaoMotor { get; }
    }

    public interface RepositorioLeituraTelemetriaVeiculo
    {
        Task<TelemetriaVeiculo> Restaurar(IdentidadeTelemetriaVeiculo identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeTelemetriaVeiculo identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioTelemetriaVeiculo : RepositorioLeituraTelemetriaVeiculo
    {
        /// <summary>
        /// No save method exists, so a sample is only ever added or removed.
        /// </summary>
        Task Adicionar(TelemetriaVeiculo eventoAlarmeVeiculo, WorkContext context = null);
        Task Remover(TelemetriaVeiculo eventoAlarmeVeiculo, WorkContext context = null);
    }
}
