/*
 * Holds the summary of a mission session for one recipe as a read-only record and declares its
 * repositories. SessaoReceitaMissao gets all its values through the constructor and exposes them
 * through get-only properties. RepositorioLeituraSessaoReceitaMissao looks records up by
 * IdentidadeSessaoReceitaMissao, and RepositorioSessaoReceitaMissao adds and removes them.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloMissao;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSessaoReceitaMissao
{
    public class SessaoReceitaMissao
    {
        /// <summary>
        /// Values are stored unchecked. The six QuantidadeProduto arguments are declared without ?,
        /// unlike area, distance and speed, and all share one type, so callers must keep their
        /// order: total, theoretical dose, mean and deviation of the real dose, then mean and
        /// deviation of the dose error.
        /// </summary>
        public SessaoReceitaMissao(IdentidadeSessaoReceitaMissao identidade, IdentidadeMissao identidadeMissao, Hectare? areaProdutiva, Hectare? areaPercorrida, Kilometre? distanciaProdutiva, Kilometre? distanciaPercorrida, QuantidadeProduto totalProduto, QuantidadeProduto doseTeorica, QuantidadeProduto mediaDoseReal, QuantidadeProduto desvioPadraoDoseReal, QuantidadeProduto mediaErroDose, QuantidadeProduto desvioPadraoErroDose, KilometrePerHour? mediaVelocidade, KilometrePerHour? desvioPadraoVelocidade)
        {
            Identidade = identidade;
            IdentidadeMissao = identidadeMissao;
            AreaProdutiva = areaProdutiva;
            AreaPercorrida = areaPercorrida;
            DistanciaProdutiva = distanciaProdutiva;
            DistanciaPercorrida = distanciaPercorrida;
            TotalProduto = totalProduto;
            DoseTeorica = doseTeorica;
            MediaDoseReal = mediaDoseReal;
            DesvioPadraoDoseReal = desvioPadraoDoseReal;
            MediaErroDose = mediaErroDose;
            DesvioPadraoErroDose = desvioPadraoErroDose;
            MediaVelocidade = mediaVelocidade;
            DesvioPadraoVelocidade = desvioPadraoVelocidade;
        }

        /// <summary>
        /// The identity pairs a mission session identity with a recipe identity, which is how this
        /// summary links back to a SessaoMissao.
        /// </summary>
        public IdentidadeSessaoReceitaMissao Identidade { get; }
        public IdentidadeMissao IdentidadeMissao { get; }
        public Hectare? AreaProdutiva { get; }
        public Hectare? AreaPercorrida { get; }
        public Kilometre? DistanciaProdutiva { get; }
        public Kilometre? DistanciaPercorrida { get; }
        public QuantidadeProduto TotalProduto { get; }
        public QuantidadeProduto DoseTeorica { get; }
        public QuantidadeProduto MediaDoseReal { get; }
        public QuantidadeProduto DesvioPadraoDoseReal { get; }
        public QuantidadeProduto MediaErroDose { get; }
        public QuantidadeProduto DesvioPadraoErroDose { get; }
        public KilometrePerHour? MediaVelocidade { get; }
        public KilometrePerHour? DesvioPadraoVelocidade { get; }
    }

    public interface RepositorioLeituraSessaoReceitaMissao
    {
        Task<SessaoReceitaMissao> Restaurar(IdentidadeSessaoReceitaMissao identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeSessaoReceitaMissao identidade, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// This interface declares no Salvar, so through it a stored record can only be replaced by
    /// removing it and adding a new instance.
    /// </summary>
    public interface RepositorioSessaoReceitaMissao : RepositorioLeituraSessaoReceitaMissao
    {
        Task Adicionar(SessaoReceitaMissao sessaoReceita, WorkContext context = null);
        Task Remover(SessaoReceitaMissao sessaoReceita, WorkContext context = null);
    }
}
