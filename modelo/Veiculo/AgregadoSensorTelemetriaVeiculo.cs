/*
 * Captures one vehicle sensor telemetry sample as a read-only record: position, a unitless value
 * and application width. The repositories read it by IdentidadeSensorTelemetriaVeiculo and can
 * only add or remove it.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorTelemetriaVeiculo
{
    public class SensorTelemetriaVeiculo
    {
        /// <summary>
        /// No field is nullable and none is checked. LarguraAplicacao uses the Metre type, while
        /// Valor stays a bare double.
        /// </summary>
        public SensorTelemetriaVeiculo(
            IdentidadeSensorTelemetriaVeiculo identidade,
            Position2D posicao,
            double valor,
            Metre larguraAplicacao)
        {
            Identidade = identidade;
            Posicao = posicao;
            Valor = valor;
            LarguraAplicacao = larguraAplicacao;
        }

        public IdentidadeSensorTelemetriaVeiculo Identidade { get; }
        public Position2D Posicao { get; }
        public double Valor { get; }
        public Metre LarguraAplicacao { get; }
    }

    public interface RepositorioLeituraSensorTelemetriaVeiculo
    {
        Task<SensorTelemetriaVeiculo> Restaurar(IdentidadeSensorTelemetriaVeiculo identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeSensorTelemetriaVeiculo identidade, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// This interface declares no Salvar, so through it a stored sample can only be replaced by
    /// removing it and adding it again.
    /// </summary>
    public interface RepositorioSensorTelemetriaVeiculo : RepositorioLeituraSensorTelemetriaVeiculo
    {
        Task Adicionar(SensorTelemetriaVeiculo eventoAlarmeVeiculo, WorkContext context = null);
        Task Remover(SensorTelemetriaVeiculo eventoAlarmeVeiculo, WorkContext context = null);
    }
}
