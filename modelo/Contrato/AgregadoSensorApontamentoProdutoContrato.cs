/*
 * Stores one sensor reading taken during product application: position, raw value and application
 * width, keyed by a date nested under a sensor occupation identity. Read and write repository
 * interfaces follow, and the write one adds only Adicionar and Remover.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorApontamentoProdutoContrato
{
    public class SensorApontamentoProdutoContrato
    {
        /// <summary>
        /// Stores its four arguments as given with no checks; none of the properties can be
        /// reassigned later.
        /// </summary>
        public SensorApontamentoProdutoContrato(IdentidadeSensorApontamentoProdutoContrato identidade, Position2D posicao, double valor, Metre larguraAplicacao)
        {
            Identidade = identidade;
            Posicao = posicao;
            Valor = valor;
            LarguraAplicacao = larguraAplicacao;
        }

        public IdentidadeSensorApontamentoProdutoContrato Identidade { get; }
        public Position2D Posicao { get; }
        /// <summary>
        /// Valor is a unitless double, while the width is typed in metres.
        /// </summary>
        public double Valor { get; }
        public Metre LarguraAplicacao { get; }
    }

    public interface RepositorioLeituraSensorApontamentoProdutoContrato
    {
        Task<SensorApontamentoProdutoContrato> Restaurar(IdentidadeSensorApontamentoProdutoContrato identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeSensorApontamentoProdutoContrato identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioSensorApontamentoProdutoContrato : RepositorioLeituraSensorApontamentoProdutoContrato
    {
        Task Adicionar(SensorApontamentoProdutoContrato apontamentoProduto, WorkContext context = null);
        Task Remover(SensorApontamentoProdutoContrato apontamentoProduto, WorkContext context = null);
    }
}
