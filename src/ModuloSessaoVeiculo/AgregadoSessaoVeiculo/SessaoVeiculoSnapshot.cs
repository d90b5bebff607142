/*
 * Pairs a SessaoVeiculo with a fixed EntityVersion and implements OptimisticallyLocked, so a
 * vehicle session can carry the version it was built with. The constructor forwards the 26 session
 * values to the SessaoVeiculo constructor unchanged and stores the version, which cannot change
 * afterwards.
 */
namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoSessaoVeiculo
{
    /// <summary>
    /// Sealed subclass, so it can be passed wherever a SessaoVeiculo is expected while also
    /// exposing Version through OptimisticallyLocked.
    /// </summary>
    internal sealed class SessaoVeiculoSnapshot
        : Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSessaoVeiculo.SessaoVeiculo, Solribex.Domain.Infrastructure.Database.OptimisticallyLocked
    {
        /// <summary>
        /// Takes 27 parameters: five identities, 21 System.Nullable measures from dataFim to
        /// desvioPadraoPressaoOleo, and the version. They are forwarded by position, and eight are
        /// Second? while other pairs share a type, so swapping two in the base call would still
        /// compile; keep the order matched to SessaoVeiculo's constructor when editing. Null
        /// measures are passed on as null with no check here.
        /// </summary>
        public SessaoVeiculoSnapshot(
            Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo.IdentidadeSessaoVeiculo identidade,
            Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo.IdentidadeVeiculo identidadeVeiculo,
            Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo.IdentidadeFrota identidadeFrota,
            Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa.IdentidadeFrenteTrabalho
                identidadeFrenteTrabalho,
            Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa.IdentidadeTurno identidadeTurno,
            System.Nullable<System.DateTime> dataFim,
            System.Nullable<Solribex.Mathematics.Model.Dimensions.Area.Hectare> areaProdutiva,
            System.Nullable<Solribex.Mathematics.Model.Dimensions.Area.Hectare> areaPercorrida,
            System.Nullable<Solribex.Mathematics.Model.Dimensions.Length.Kilometre> distanciaProdutiva,
            System.Nullable<Solribex.Mathematics.Model.Dimensions.Length.Kilometre> distanciaPercorrida,
            System.Nullable<Solribex.Mathematics.Model.Dimensions.Time.Second> tempoProdutivo,
            System.Nullable<Solribex.Mathematics.Model.Dimensions.Time.Second> tempoProgramadoVeiculo,
            System.Nullable<Solribex.Mathematics.Model.Dimensions.Time.Second> tempoImprodutivoVeiculo,
            System.Nullable<Solribex.Mathematics.Model.Dimensions.Time.Second> tempoProgramadoOperador,
            System.Nullable<Solribex.Mathematics.Model.Dimensions.Time.Second> tempoImprodutivoOperador,
            System.Nullable<Solribex.Mathematics.Model.Dimensions.Time.Second> tempoProgramadoAtividade,
            System.Nullable<Solribex.Mathematics.Model.Dimensions.Time.Second> tempoImprodutivoAtividade,
            System.Nullable<Solribex.Mathematics.Model.Dimensions.Time.Second> tempoProgramadoEmpresa,
            System.Nullable<Solribex.Mathematics.Model.Dimensions.Speed.KilometrePerHour> mediaVelocidade,
            System.Nullable<Solribex.Mathematics.Model.Dimensions.Speed.KilometrePerHour> desvioPadraoVelocidade,
            System.Nullable<float> mediaRpm,
            System.Nullable<float> desvioPadraoRpm,
            System.Nullable<Solribex.Mathematics.Model.Dimensions.Temperature.Celsius> mediaTemperaturaMotor,
            System.Nullable<Solribex.Mathematics.Model.Dimensions.Temperature.Celsius> desvioPadraoTemperaturaMotor,
            System.Nullable<Solribex.Mathematics.Model.Dimensions.Pressure.Bar> mediaPressaoOleo,
            System.Nullable<Solribex.Mathematics.Model.Dimensions.Pressure.Bar> desvioPadraoPressaoOleo,
            Solribex.Domain.Model.EntityVersion version)
            : base(
                identidade,
                identidadeVeiculo,
                identidadeFrota,
                identidadeFrenteTrabalho,
                identidadeTurno,
                dataFim,
                areaProdutiva,
                areaPercorrida,
                distanciaProdutiva,
                distanciaPercorrida,
                tempoProdutivo,
                tempoProgramadoVeiculo,
                tempoImprodutivoVeiculo,
                tempoProgramadoOperador,
                tempoImprodutivoOperador,
                tempoProgramadoAtividade,
                tempoImprodutivoAtividade,
                tempoProgramadoEmpresa,
                mediaVelocidade,
                desvioPadraoVelocidade,
                mediaRpm,
                desvioPadraoRpm,
                mediaTemperaturaMotor,
                desvioPadraoTemperaturaMotor,
                mediaPressaoOleo,
                desvioPadraoPressaoOleo)
        {
            // Assigned after the base constructor has run; it is the only state the snapshot adds
            // to SessaoVeiculo.
            Version = version;
        }

        /// <summary>
        /// Get-only auto-property set only in the constructor, so recording a different version
        /// means building a new snapshot.
        /// </summary>
        public Solribex.Domain.Model.EntityVersion Version { get; }
    }
}
