/*
 * Represents one vehicle working session as an immutable record. It holds the identities of the
 * vehicle, fleet, work front and shift it belongs to and an optional end time. It also holds
 * optional totals of area, distance and time, plus means and standard deviations of speed, RPM,
 * engine temperature and oil pressure. The constructor copies each argument into a get-only
 * property with no checks or derived values. The repository contracts restore a session or test
 * its existence by identity, and add, remove or save it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Pressure;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Temperature;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSessaoVeiculo
{
    public class SessaoVeiculo
    {
        /// <summary>
        /// Every argument is stored as given: null identities are not rejected, and each nullable
        /// metric may be null on its own, so a session can carry some aggregates and lack others.
        /// No relation between values is enforced, so an unproductive time larger than its
        /// programmed time is kept unchanged.
        /// </summary>
        public SessaoVeiculo(
            IdentidadeSessaoVeiculo identidade,
            IdentidadeVeiculo identidadeVeiculo,
            IdentidadeFrota identidadeFrota,
            IdentidadeFrenteTrabalho identidadeFrenteTrabalho,
            IdentidadeTurno identidadeTurno,
            DateTime? dataFim,
            Hectare? areaProdutiva,
            Hectare? areaPercorrida,
            Kilometre? distanciaProdutiva,
            Kilometre? distanciaPercorrida,
            Second? tempoProdutivo,
            Second? tempoProgramadoVeiculo,
            Second? tempoImprodutivoVeiculo,
            Second? tempoProgramadoOperador,
            Second? tempoImprodutivoOperador,
            Second? tempoProgramadoAtividade,
            Second? tempoImprodutivoAtividade,
            Second? tempoProgramadoEmpresa,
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
            IdentidadeVeiculo = identidadeVeiculo;
            IdentidadeFrota = identidadeFrota;
            IdentidadeFrenteTrabalho = identidadeFrenteTrabalho;
            IdentidadeTurno = identidadeTurno;
            DataFim = dataFim;
            AreaProdutiva = areaProdutiva;
            AreaPercorrida = areaPercorrida;
            DistanciaProdutiva = distanciaProdutiva;
            DistanciaPercorrida = distanciaPercorrida;
            TempoProdutivo = tempoProdutivo;
            TempoProgramadoVeiculo = tempoProgramadoVeiculo;
            TempoImprodutivoVeiculo = tempoImprodutivoVeiculo;
            TempoProgramadoOperador = tempoProgramadoOperador;
            TempoImprodutivoOperador = tempoImprodutivoOperador;
            TempoProgramadoAtividade = tempoProgramadoAtividade;
            TempoImprodutivoAtividade = tempoImprodutivoAtividade;
            TempoProgramadoEmpresa = tempoProgramadoEmpresa;
            MediaVelocidade = mediaVelocidade;
            DesvioPadraoVelocidade = desvioPadraoVelocidade;
            MediaRpm = mediaRpm;
            DesvioPadraoRpm = desvioPadraoRpm;
            MediaTemperaturaMotor = mediaTemperaturaMotor;
            DesvioPadraoTemperaturaMotor = desvioPadraoTemperaturaMotor;
            MediaPressaoOleo = mediaPressaoOleo;
            DesvioPadraoPressaoOleo = desvioPadraoPressaoOleo;
        }

        /// <summary>
        /// The session identity holds the start date and the device, so a session's start time is
        /// read from Identidade.DataInicio while its end is the separate, nullable DataFim.
        /// </summary>
        public IdentidadeSessaoVeiculo Identidade { get; }
        public IdentidadeVeiculo IdentidadeVeiculo { get; }
        public IdentidadeFrota IdentidadeFrota { get; }
        public IdentidadeFrenteTrabalho IdentidadeFrenteTrabalho { get; }
        public IdentidadeTurno IdentidadeTurno { get; }
        public DateTime? DataFim { get; }
        public Hectare? AreaProdutiva { get; }
        public Hectare? AreaPercorrida { get; }
        public Kilometre? DistanciaProdutiva { get; }
        public Kilometre? DistanciaPercorrida { get; }
        /// <summary>
        /// Times come in programmed and unproductive pairs for the vehicle, the operator and the
        /// activity; the company has only a programmed time, and the productive time stands alone.
        /// </summary>
        public Second? TempoProdutivo { get; }
        public Second? TempoProgramadoVeiculo { get; }
        public Second? TempoImprodutivoVeiculo { get; }
        public Second? TempoProgramadoOperador { get; }
        public Second? TempoImprodutivoOperador { get; }
        public Second? TempoProgramadoAtividade { get; }
        public Second? TempoImprodutivoAtividade { get; }
        public Second? TempoProgramadoEmpresa { get; }
        /// <summary>
        /// Each monitored quantity is kept as a mean and standard deviation pair; RPM is a plain
        /// float with no unit type, unlike speed, temperature and pressure.
        /// </summary>
        public KilometrePerHour? MediaVelocidade { get; }
        public KilometrePerHour? DesvioPadraoVelocidade { get; }
        public float? MediaRpm { get; }
        public float? DesvioPadraoRpm { get; }
        public Celsius? MediaTemperaturaMotor { get; }
        public Celsius? DesvioPadraoTemperaturaMotor { get; }
        public Bar? MediaPressaoOleo { get; }
        public Bar? DesvioPadraoPressaoOleo { get; }
    }

    public interface RepositorioLeituraSessaoVeiculo
    {
        Task<SessaoVeiculo> Restaurar(IdentidadeSessaoVeiculo identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeSessaoVeiculo identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioSessaoVeiculo : RepositorioLeituraSessaoVeiculo
    {
        Task Adicionar(SessaoVeiculo sessaoVeiculo, WorkContext context = null);
        Task Remover(SessaoVeiculo sessaoVeiculo, WorkContext context = null);
        /// <summary>
        /// Because every property is get-only, updating a stored session means building a new
        /// SessaoVeiculo with the same identity and passing it here; of the three vehicle
        /// repository contracts, only this one has a save method.
        /// </summary>
        Task Salvar(SessaoVeiculo sessaoVeiculo, WorkContext context = null);
    }
}
