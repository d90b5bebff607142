/*
 * Holds one positioned sensor value with an application width, keyed by an
 * IdentidadeSensorApontamentoProdutoMissao, and declares its repository contract. It extends the
 * plain sensor shape with LarguraAplicacao, typed as Metre, while Valor stays a unit-less double.
 * The write interface has Adicionar and Remover only.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSensorApontamentoProdutoMissao
{
    public class SensorApontamentoProdutoMissao
    {
        /// <summary>
        /// Copies the four arguments into get-only properties without checks, so the record never
        /// changes after creation.
        /// </summary>
        public SensorApontamentoProdutoMissao(IdentidadeSensorApontamentoProdutoMissao identidade, Position2D posicao, double valor, Metre larguraAplicacao)
        {
            Identidade = identidade;
            Posicao = posicao;
            Valor = valor;
            LarguraAplicacao = larguraAplicacao;
        }

        public IdentidadeSensorApontamentoProdutoMissao Identidade { get; }
        public Position2D Posicao { get; }
        public double Valor { get; }
        public Metre LarguraAplicacao { get; }
    }

    public interface RepositorioLeituraSensorApontamentoProdutoMissao
    {
        Task<SensorApontamentoProdutoMissao> Restaurar(IdentidadeSensorApontamentoProdutoMissao identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeSensorApontamentoProdutoMissao identidade, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Reads take an optional CancellationToken, and writes take an optional WorkContext.
    /// </summary>
    public interface RepositorioSensorApontamentoProdutoMissao : RepositorioLeituraSensorApontamentoProdutoMissao
    {
        Task Adicionar(SensorApontamentoProdutoMissao apontamentoProduto, WorkContext context = null);
        Task Remover(SensorApontamentoProdutoMissao apontamentoProduto, WorkContext context = null);
    }
}
