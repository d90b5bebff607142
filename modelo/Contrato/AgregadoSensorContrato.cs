/*
 * Records one sensor reading of a contract session as an immutable identity, position and raw
 * value. A read repository interface offers Restaurar and Existe, and a write one adds Adicionar
 * and Remover.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorContrato
{
    public class SensorContrato
    {
        /// <summary>
        /// Stores the arguments unchanged; the identity combines a date, a sensor event and the
        /// session.
        /// </summary>
        public SensorContrato(IdentidadeSensorContrato identidade, Position2D posicao, double valor)
        {
            Identidade = identidade;
            Posicao = posicao;
            Valor = valor;
        }

        public IdentidadeSensorContrato Identidade { get; }
        public Position2D Posicao { get; }
        /// <summary>
        /// A plain double with no unit or range attached.
        /// </summary>
        public double Valor { get; }
    }

    public interface RepositorioLeituraSensorContrato
    {
        Task<SensorContrato> Restaurar(IdentidadeSensorContrato identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeSensorContrato identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioSensorContrato : RepositorioLeituraSensorContrato
    {
        Task Adicionar(SensorContrato eventoSensorContrato, WorkContext context = null);
        Task Remover(SensorContrato eventoSensorContrato, WorkContext context = null);
    }
}
