/*
 * Extends the occupation summary with the EntityVersion read from its database row, so a loaded
 * summary can take part in optimistic locking. The constructor passes every measure unchanged to
 * the base class and stores only the version itself.
 */
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Pressure;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Temperature;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoResumoOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoResumoOcupacaoVeiculo
{
    internal sealed class ResumoOcupacaoVeiculoSnapshot :
        ResumoOcupacaoVeiculo,
        OptimisticallyLocked
    {
        /// <summary>
        /// Measures arrive already wrapped in their unit types, such as Second and Hectare, by the
        /// database adapter. Null optional measures are forwarded as null without any defaulting.
        /// </summary>
        public ResumoOcupacaoVeiculoSnapshot(
            IdentidadeResumoOcupacaoVeiculo identidade,
            int quantidadeOcorrencia,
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
            Bar? desvioPadraoPressaoOleo,
            EntityVersion version) : base(
                identidade: identidade,
                quantidadeOcorrencia: quantidadeOcorrencia,
                duracao: duracao,
                areaCoberta: areaCoberta,
                distanciaPercorrida: distanciaPercorrida,
                mediaVelocidade: mediaVelocidade,
                desvioPadraoVelocidade: desvioPadraoVelocidade,
                mediaRpm: mediaRpm,
                desvioPadraoRpm: desvioPadraoRpm,
                mediaTemperaturaMotor: mediaTemperaturaMotor,
                desvioPadraoTemperaturaMotor: desvioPadraoTemperaturaMotor,
                mediaPressaoOleo: mediaPressaoOleo,
                desvioPadraoPressaoOleo: desvioPadraoPressaoOleo)
        {
            // Version is assigned once here and exposed read-only, so it stays the version that
            // was read together with the row's data.
            Version = version;
        }

        public EntityVersion Version { get; }
    }
}
