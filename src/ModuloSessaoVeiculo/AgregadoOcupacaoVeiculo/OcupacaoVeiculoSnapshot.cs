/*
 * Represents a vehicle occupation loaded from storage. It holds everything the base
 * OcupacaoVeiculo holds plus the EntityVersion read from the row, and exposes that version through
 * OptimisticallyLocked. The database adapter builds it in FromDataReader and writes it back
 * through the base-type parameter mapping, which does not include the version.
 */
namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo.AgregadoOcupacaoVeiculo
{
    using Mathematics.Model.Dimensions.Area;
    using Mathematics.Model.Dimensions.Length;
    using Mathematics.Model.Dimensions.Pressure;
    using Mathematics.Model.Dimensions.Speed;
    using Mathematics.Model.Dimensions.Temperature;
    using Mathematics.Model.Dimensions.Time;
    using Mathematics.Model.Geographic;
    using Domain.Model;
    using Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;
    using Domain.Infrastructure.Database;
    using Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoOcupacaoVeiculo;

    internal sealed class OcupacaoVeiculoSnapshot : OcupacaoVeiculo, OptimisticallyLocked
    {
        public OcupacaoVeiculoSnapshot(IdentidadeOcupacaoVeiculo identidade, Position2D pontoGeografico, Second duracao, Hectare? areaCoberta, Kilometre? distanciaPercorrida, KilometrePerHour? mediaVelocidade, KilometrePerHour? desvioPadraoVelocidade, float? mediaRpm, float? desvioPadraoRpm, Celsius? mediaTemperaturaMotor, Celsius? desvioPadraoTemperaturaMotor, Bar? mediaPressaoOleo, Bar? desvioPadraoPressaoOleo, EntityVersion version) : base(identidade, pontoGeografico, duracao, areaCoberta, distanciaPercorrida, mediaVelocidade, desvioPadraoVelocidade, mediaRpm, desvioPadraoRpm, mediaTemperaturaMotor, desvioPadraoTemperaturaMotor, mediaPressaoOleo, desvioPadraoPressaoOleo)
        {
            // The version is set once here and has no setter, so it stays whatever the loaded row
            // held.
            this.Version = version;
        }

        public EntityVersion Version { get; }
    }
}
