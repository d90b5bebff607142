/*
 * Holds one product application reading for a mission, keyed by an
 * IdentidadeApontamentoProdutoMissao, and declares its repository contract. The constructor copies
 * its seven arguments into get-only properties, so a reading never changes after creation. The
 * write interface declares only Adicionar and Remover.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoApontamentoProdutoMissao
{
    public class ApontamentoProdutoMissao
    {
        /// <summary>
        /// ErroDose is passed in rather than derived, because the constructor does not compute it
        /// from DoseTeorica and DoseReal. Nothing here ties the three values together.
        /// </summary>
        public ApontamentoProdutoMissao(IdentidadeApontamentoProdutoMissao identidade, Position2D posicao, QuantidadeProduto doseTeorica, QuantidadeProduto doseReal, Porcentagem erroDose, KilometrePerHour velocidade, Metre larguraAplicacao)
        {
            Identidade = identidade;
            Posicao = posicao;
            DoseTeorica = doseTeorica;
            DoseReal = doseReal;
            ErroDose = erroDose;
            Velocidade = velocidade;
            LarguraAplicacao = larguraAplicacao;
        }

        public IdentidadeApontamentoProdutoMissao Identidade { get; }
        public Position2D Posicao { get; }
        /// <summary>
        /// Both dose values use QuantidadeProduto, while ErroDose is a Porcentagem.
        /// </summary>
        public QuantidadeProduto DoseTeorica { get; }
        public QuantidadeProduto DoseReal { get; }
        public Porcentagem ErroDose { get; }
        public KilometrePerHour Velocidade { get; }
        public Metre LarguraAplicacao { get; }
    }

    public interface RepositorioLeituraApontamentoProdutoMissao
    {
        Task<ApontamentoProdutoMissao> Restaurar(IdentidadeApontamentoProdutoMissao identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeApontamentoProdutoMissao identidade, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Declares no Salvar, so this interface offers only adding or removing a reading.
    /// </summary>
    public interface RepositorioApontamentoProdutoMissao : RepositorioLeituraApontamentoProdutoMissao
    {
        Task Adicionar(ApontamentoProdutoMissao apontamentoProduto, WorkContext context = null);
        Task Remover(ApontamentoProdutoMissao apontamentoProduto, WorkContext context = null);
    }
}
