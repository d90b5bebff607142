/*
 * Holds one positioned sensor value keyed by an IdentidadeSensorDispositivo, which refers to an
 * event and a device session, and declares its repository contract. The shape matches
 * AlarmeDispositivo field for field, and only the identity type differs. Reads take an optional
 * CancellationToken and writes an optional WorkContext, and no Salvar is declared.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoSensorDispositivo
{
    public class SensorDispositivo
    {
        public SensorDispositivo(IdentidadeSensorDispositivo identidade, Position2D posicao, double valor)
        {
            Identidade = identidade;
            Posicao = posicao;
            Valor = valor;
        }

        public IdentidadeSensorDispositivo Identidade { get; }
        public Position2D Posicao { get; }
        /// <summary>
        /// A raw double with no unit type, unlike the measures in the occupancy records.
        /// </summary>
        public double Valor { get; }
    }

    public interface RepositorioLeituraSensorDispositivo
    {
        Task<SensorDispositivo> Restaurar(IdentidadeSensorDispositivo identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeSensorDispositivo identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioSensorDispositivo : RepositorioLeituraSensorDispositivo
    {
        Task Adicionar(SensorDispositivo eventoSensorDispositivo, WorkContext context = null);
        Task Remover(SensorDispositivo eventoSensorDispositivo, WorkContext context = null);
    }
}
