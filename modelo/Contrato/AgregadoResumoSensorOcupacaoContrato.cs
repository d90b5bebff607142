/*
 * Summarises sensor readings as an immutable record for one occupation event and sensor event
 * under a session-recipe identity. It holds an occurrence count, covered area, travelled distance,
 * and the mean and standard deviation of the raw value. A read interface offers Restaurar and
 * Existe, and the write interface adds Adicionar, Remover and Salvar.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoResumoSensorOcupacaoContrato
{
    public class ResumoSensorOcupacaoContrato
    {
        /// <summary>
        /// Every argument is stored unchanged with no checks; area, distance and both statistics
        /// may be null, and the occurrence count is an unchecked int.
        /// </summary>
        public ResumoSensorOcupacaoContrato(IdentidadeResumoSensorOcupacaoContrato identidade, int quantidadeOcorrencias, Hectare? areaCoberta, Kilometre? distanciaPercorrida, double? mediaValor, double? desvioPadraoValor)
        {
            Identidade = identidade;
            QuantidadeOcorrencias = quantidadeOcorrencias;
            AreaCoberta = areaCoberta;
            DistanciaPercorrida = distanciaPercorrida;
            MediaValor = mediaValor;
            DesvioPadraoValor = desvioPadraoValor;
        }

        public IdentidadeResumoSensorOcupacaoContrato Identidade { get; }
        public int QuantidadeOcorrencias { get; }
        public Hectare? AreaCoberta { get; }
        public Kilometre? DistanciaPercorrida { get; }
        /// <summary>
        /// The value statistics are plain doubles without a unit type, unlike area and distance, so
        /// callers must agree on the sensor's unit themselves.
        /// </summary>
        public double? MediaValor { get; }
        public double? DesvioPadraoValor { get; }
    }

    public interface RepositorioLeituraResumoSensorOcupacaoContrato
    {
        Task<ResumoSensorOcupacaoContrato> Restaurar(IdentidadeResumoSensorOcupacaoContrato identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeResumoSensorOcupacaoContrato identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioResumoSensorOcupacaoContrato : RepositorioLeituraResumoSensorOcupacaoContrato
    {
        Task Adicionar(ResumoSensorOcupacaoContrato ocupacaoContrato, WorkContext context = null);
        Task Remover(ResumoSensorOcupacaoContrato ocupacaoContrato, WorkContext context = null);
        Task Salvar(ResumoSensorOcupacaoContrato ocupacaoContrato, WorkContext context = null);
    }
}
