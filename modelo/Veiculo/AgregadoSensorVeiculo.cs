/*
 * Models one vehicle sensor reading as an immutable record of its identity, a 2D position and a
 * double value. It also declares the repository contracts for it: a read side that restores a
 * reading or reports whether one exists by identity, and a write side that extends it with adding
 * and removing.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo
{
    public class SensorVeiculo
    {
        public SensorVeiculo(IdentidadeSensorVeiculo identidade, Position2D posicao, double valor)
        {
            Identidade = identidade;
            Posicao = posicao;
            Valor = valor;
        }

        public IdentidadeSensorVeiculo Identidade { get; }
        public Position2D Posicao { get; }
        public double Valor { get; }
    }

    public interface RepositorioLeituraSensorVeiculo
    {
        Task<SensorVeiculo> Restaurar(IdentidadeSensorVeiculo identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeSensorVeiculo identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioSensorVeiculo : RepositorioLeituraSensorVeiculo
    {
        /// <summary>
        /// There is no save method, so a stored reading is only ever added or removed.
        /// </summary>
        Task Adicionar(SensorVeiculo eventoSensorVeiculo, WorkContext context = null);
        Task Remover(SensorVeiculo eventoSensorVeiculo, WorkContext context = null);
    }
}
