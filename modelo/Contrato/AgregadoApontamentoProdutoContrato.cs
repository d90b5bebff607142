/*
 * Holds one product application reading as an immutable record: position, theoretical and actual
 * dose, dose error as a percentage, speed and application width. It is keyed by a date nested
 * under an occupation identity. The repositories split into a read interface for Restaurar and
 * Existe and a write interface that extends it with Adicionar and Remover, without Salvar.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoApontamentoProdutoContrato
{
    public class ApontamentoProdutoContrato
    {
        /// <summary>
        /// Stores every argument unchanged with no checks, so nulls or negative widths pass
        /// straight through; the properties have only getters, so none can be reassigned after
        /// construction.
        /// </summary>
        public ApontamentoProdutoContrato(IdentidadeApontamentoProdutoContrato identidade, Position2D posicao, QuantidadeProduto doseTeorica, QuantidadeProduto doseReal, Porcentagem erroDose, KilometrePerHour velocidade, Metre larguraAplicacao)
        {
            Identidade = identidade;
            Posicao = posicao;
            DoseTeorica = doseTeorica;
            DoseReal = doseReal;
            ErroDose = erroDose;
            Velocidade = velocidade;
            LarguraAplicacao = larguraAplicacao;
        }

        public IdentidadeApontamentoProdutoContrato Identidade { get; }
        public Position2D Posicao { get; }
        public QuantidadeProduto DoseTeorica { get; }
        public QuantidadeProduto DoseReal { get; }
        public Porcentagem ErroDose { get; }
        public KilometrePerHour Velocidade { get; }
        public Metre LarguraAplicacao { get; }
    }

    public interface RepositorioLeituraApontamentoProdutoContrato
    {
        Task<ApontamentoProdutoContrato> Restaurar(IdentidadeApontamentoProdutoContrato identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeApontamentoProdutoContrato identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioApontamentoProdutoContrato : RepositorioLeituraApontamentoProdutoContrato
    {
        /// <summary>
        /// The write methods accept an optional WorkContext that defaults to null, while the read
        /// methods take a CancellationToken instead.
        /// </summary>
        Task Adicionar(ApontamentoProdutoContrato apontamentoProduto, WorkContext context = null);
        Task Remover(ApontamentoProdutoContrato apontamentoProduto, WorkContext context = null);
    }
}
