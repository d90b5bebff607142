/*
 * Holds one positioned sensor value keyed by an IdentidadeSensorMissao and declares its repository
 * contract, with the same shape as SensorDispositivo on the mission side. The write interface adds
 * Adicionar and Remover to Restaurar and Existe, with no Salvar.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSensorMissao
{
    public class SensorMissao
    {
        /// <summary>
        /// Copies the arguments unchecked into get-only properties, so a null identidade is kept
        /// and the instance is immutable.
        /// </summary>
        public SensorMissao(IdentidadeSensorMissao identidade, Position2D posicao, double valor)
        {
            Identidade = identidade;
            Posicao = posicao;
            Valor = valor;
        }

        public IdentidadeSensorMissao Identidade { get; }
        public Position2D Posicao { get; }
        public double Valor { get; }
    }

    public interface RepositorioLeituraSensorMissao
    {
        Task<SensorMissao> Restaurar(IdentidadeSensorMissao identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeSensorMissao identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioSensorMissao : RepositorioLeituraSensorMissao
    {
        Task Adicionar(SensorMissao eventoSensorMissao, WorkContext context = null);
        Task Remover(SensorMissao eventoSensorMissao, WorkContext context = null);
    }
}
