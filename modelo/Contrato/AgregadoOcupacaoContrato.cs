/*
 * Describes one occupation as an immutable record: start position, duration, covered area,
 * travelled distance, product total, dose statistics and speed statistics. Its identity nests a
 * date under an occupation summary identity, which links it to ResumoOcupacaoContrato. Unlike the
 * point-reading records, the write interface has Salvar alongside Adicionar and Remover.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoOcupacaoContrato
{
    public class OcupacaoContrato
    {
        /// <summary>
        /// The pontoGeografico argument is stored as PosicaoInicial; every other argument lands in
        /// the property of the same name, with no validation.
        /// </summary>
        public OcupacaoContrato(IdentidadeOcupacaoContrato identidade, Position2D pontoGeografico, Second duracao, Hectare? areaCoberta, Kilometre? distanciaPercorrida, QuantidadeProduto totalProduto, QuantidadeProduto doseTeorica, QuantidadeProduto mediaDoseReal, QuantidadeProduto desvioPadraoDoseReal, QuantidadeProduto mediaErroDose, QuantidadeProduto desvioPadraoErroDose, KilometrePerHour? mediaVelocidade, KilometrePerHour? desvioPadraoVelocidade)
        {
            Identidade = identidade;
            PosicaoInicial = pontoGeografico;
            Duracao = duracao;
            AreaCoberta = areaCoberta;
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

        public IdentidadeOcupacaoContrato Identidade { get; }
        public Position2D PosicaoInicial { get; }
        public Second Duracao { get; }
        /// <summary>
        /// Area, distance and the speed pair are declared with ?, so each may be absent, while
        /// Duracao and the product quantities carry no such mark. Mean and standard deviation come
        /// in pairs for actual dose, dose error and speed.
        /// </summary>
        public Hectare? AreaCoberta { get; }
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

    public interface RepositorioLeituraOcupacaoContrato
    {
        Task<OcupacaoContrato> Restaurar(IdentidadeOcupacaoContrato identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeOcupacaoContrato identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioOcupacaoContrato : RepositorioLeituraOcupacaoContrato
    {
        Task Adicionar(OcupacaoContrato ocupacaoContrato, WorkContext context = null);
        Task Remover(OcupacaoContrato ocupacaoContrato, WorkContext context = null);
        /// <summary>
        /// Salvar takes a whole record, since none of the properties can be reassigned after
        /// construction; changing a stored occupation means building a new instance.
        /// </summary>
        Task Salvar(OcupacaoContrato ocupacaoContrato, WorkContext context = null);
    }
}
