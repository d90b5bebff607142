/*
 * Describes one sensor occupation as an immutable record: start position, covered area, travelled
 * distance, and the mean and standard deviation of the sensor value. Its identity nests a date
 * under a sensor occupation summary identity. The write repository extends the read one with
 * Adicionar, Remover and Salvar.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato
{
    public class SensorOcupacaoContrato
    {
        /// <summary>
        /// The pontoGeografico argument becomes PosicaoInicial; the nullable area, distance and
        /// statistics may all be absent, and no argument is validated.
        /// </summary>
        public SensorOcupacaoContrato(IdentidadeSensorOcupacaoContrato identidade, Position2D pontoGeografico, Hectare? areaCoberta, Kilometre? distanciaPercorrida, double? mediaValor, double? desvioPadraoValor)
        {
            Identidade = identidade;
            PosicaoInicial = pontoGeografico;
            AreaCoberta = areaCoberta;
            DistanciaPercorrida = distanciaPercorrida;
            MediaValor = mediaValor;
            DesvioPadraoValor = desvioPadraoValor;
        }

        public IdentidadeSensorOcupacaoContrato Identidade { get; }
        public Position2D PosicaoInicial { get; }
        public Hectare? AreaCoberta { get; }
        public Kilometre? DistanciaPercorrida { get; }
        public double? MediaValor { get; }
        public double? DesvioPadraoValor { get; }
    }

    public interface RepositorioLeituraSensorOcupacaoContrato
    {
        Task<SensorOcupacaoContrato> Restaurar(IdentidadeSensorOcupacaoContrato identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeSensorOcupacaoContrato identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioSensorOcupacaoContrato : RepositorioLeituraSensorOcupacaoContrato
    {
        Task Adicionar(SensorOcupacaoContrato ocupacaoContrato, WorkContext context = null);
        Task Remover(SensorOcupacaoContrato ocupacaoContrato, WorkContext context = null);
        /// <summary>
        /// Since nothing can be reassigned after construction, Salvar receives a full replacement
        /// record.
        /// </summary>
        Task Salvar(SensorOcupacaoContrato ocupacaoContrato, WorkContext context = null);
    }
}
