/*
 * Holds the results of one recipe within a contract session as an immutable record. It keeps the
 * operational contract it ran under, productive and travelled area and distance, product total,
 * dose statistics and speed statistics. Its identity pairs the session identity with a recipe
 * identity, and the occupation summaries key on this identity in turn. The write interface adds
 * Adicionar and Remover to the read one but has no Salvar.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoReceitaContrato
{
    public class SessaoReceitaContrato
    {
        /// <summary>
        /// Arguments are stored unchanged with no validation and cannot be reassigned later;
        /// identidadeContrato is kept as IdentidadeContrato.
        /// </summary>
        public SessaoReceitaContrato(IdentidadeSessaoReceitaContrato identidade, IdentidadeContratoOperacional identidadeContrato, Hectare? areaProdutiva, Hectare? areaPercorrida, Kilometre? distanciaProdutiva, Kilometre? distanciaPercorrida, QuantidadeProduto totalProduto, QuantidadeProduto doseTeorica, QuantidadeProduto mediaDoseReal, QuantidadeProduto desvioPadraoDoseReal, QuantidadeProduto mediaErroDose, QuantidadeProduto desvioPadraoErroDose, KilometrePerHour? mediaVelocidade, KilometrePerHour? desvioPadraoVelocidade)
        {
            Identidade = identidade;
            IdentidadeContrato = identidadeContrato;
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

        public IdentidadeSessaoReceitaContrato Identidade { get; }
        public IdentidadeContratoOperacional IdentidadeContrato { get; }
        /// <summary>
        /// Area, distance and the speed pair are nullable; the product quantities are not marked
        /// nullable.
        /// </summary>
        public Hectare? AreaProdutiva { get; }
        public Hectare? AreaPercorrida { get; }
        public Kilometre? DistanciaProdutiva { get; }
        public Kilometre? DistanciaPercorrida { get; }
        public QuantidadeProduto TotalProduto { get; }
        public QuantidadeProduto DoseTeorica { get; }
        /// <summary>
        /// Mean and standard deviation of the actual dose, then of the dose error, paired like the
        /// speed statistics below.
        /// </summary>
        public QuantidadeProduto MediaDoseReal { get; }
        public QuantidadeProduto DesvioPadraoDoseReal { get; }
        public QuantidadeProduto MediaErroDose { get; }
        public QuantidadeProduto DesvioPadraoErroDose { get; }
        public KilometrePerHour? MediaVelocidade { get; }
        public KilometrePerHour? DesvioPadraoVelocidade { get; }
    }

    public interface RepositorioLeituraSessaoReceitaContrato
    {
        Task<SessaoReceitaContrato> Restaurar(IdentidadeSessaoReceitaContrato identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeSessaoReceitaContrato identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioSessaoReceitaContrato : RepositorioLeituraSessaoReceitaContrato
    {
        /// <summary>
        /// With no Salvar, a stored record is replaced through Remover followed by Adicionar.
        /// </summary>
        Task Adicionar(SessaoReceitaContrato sessaoReceita, WorkContext context = null);
        Task Remover(SessaoReceitaContrato sessaoReceita, WorkContext context = null);
    }
}
