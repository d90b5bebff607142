/*
 * Describes one vehicle occupation as a read-only record: start position, duration, optional
 * coverage and distance, and a mean and standard deviation for speed, engine RPM, engine
 * temperature and oil pressure. Values arrive only through the constructor. The read repository
 * finds records by IdentidadeOcupacaoVeiculo, and the write repository adds, removes and saves
 * them.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Pressure;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Temperature;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoOcupacaoVeiculo
{
    public class OcupacaoVeiculo
    {
        /// <summary>
        /// pontoGeografico is stored as PosicaoInicial. Only the identity, position and duration
        /// are declared without ?; every other measure may be null, and nothing is validated.
        /// </summary>
        public OcupacaoVeiculo(
            IdentidadeOcupacaoVeiculo identidade,
            Position2D pontoGeografico,
            Second duracao,
            Hectare? areaCoberta,
            Kilometre? distanciaPercorrida,
            KilometrePerHour? mediaVelocidade,
            KilometrePerHour? desvioPadraoVelocidade,
            float? mediaRpm,
            float? desvioPadraoRpm,
            Celsius? mediaTemperaturaMotor,
            Celsius? desvioPadraoTemperaturaMotor,
            Bar? mediaPressaoOleo,
            Bar? desvioPadraoPressaoOleo)
        {
            Identidade = identidade;
            PosicaoInicial = pontoGeografico;
            Duracao = duracao;
            AreaCoberta = areaCoberta;
            DistanciaPercorrida = distanciaPercorrida;
            MediaVelocidade = mediaVelocidade;
            DesvioPadraoVelocidade = desvioPadraoVelocidade;
            // RPM is a bare float with no unit type, unlike engine temperature, which uses
            // Celsius, and oil pressure, which uses Bar.
            MediaRpm = mediaRpm;
            DesvioPadraoRpm = desvioPadraoRpm;
            MediaTemperaturaMotor = mediaTemperaturaMotor;
            DesvioPadraoTemperaturaMotor = desvioPadraoTemperaturaMotor;
            MediaPressaoOleo = mediaPressaoOleo;
            DesvioPadraoPressaoOleo = desvioPadraoPressaoOleo;
        }

        /// <summary>
        /// Each statistic pairs a mean with a standard deviation. The two are set independently, so
        /// one can be present while the other is null.
        /// </summary>
        public IdentidadeOcupacaoVeiculo Identidade { get; }
        public Position2D PosicaoInicial { get; }
        public Second Duracao { get; }
        public Hectare? AreaCoberta { get; }
        public Kilometre? DistanciaPercorrida { get; }
        public KilometrePerHour? MediaVelocidade { get; }
        public KilometrePerHour? DesvioPadraoVelocidade { get; }
        public float? MediaRpm { get; }
        public float? DesvioPadraoRpm { get; }
        public Celsius? MediaTemperaturaMotor { get; }
        public Celsius? DesvioPadraoTemperaturaMotor { get; }
        public Bar? MediaPressaoOleo { get; }
        public Bar? DesvioPadraoPressaoOleo { get; }
    }

    public interface RepositorioLeituraOcupacaoVeiculo
    {
        Task<OcupacaoVeiculo> Restaurar(IdentidadeOcupacaoVeiculo identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeOcupacaoVeiculo identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioOcupacaoVeiculo : RepositorioLeituraOcupacaoVeiculo
    {
        Task Adicionar(OcupacaoVeiculo ocupacaoVeiculo, WorkContext context = null);
        Task Remover(OcupacaoVeiculo ocupacaoVeiculo, WorkContext context = null);
        Task Salvar(OcupacaoVeiculo ocupacaoVeiculo, WorkContext context = null);
    }
}
