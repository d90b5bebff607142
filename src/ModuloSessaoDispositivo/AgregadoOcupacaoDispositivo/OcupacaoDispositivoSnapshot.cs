/*
 * Pairs the device-occupation entity with the entity version read from storage. An object loaded
 * by OcupacaoDispositivoDatabaseAdapter.FromDataReader therefore keeps the version needed for
 * optimistic locking and otherwise behaves as a plain OcupacaoDispositivo.
 */
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoOcupacaoDispositivo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoOcupacaoDispositivo
{
    internal sealed class OcupacaoDispositivoSnapshot : OcupacaoDispositivo, OptimisticallyLocked
    {
        public OcupacaoDispositivoSnapshot(
            IdentidadeOcupacaoDispositivo identidade,
            Position2D pontoGeografico,
            Second duracao,
            Hectare? areaCoberta,
            Kilometre? distanciaPercorrida,
            KilometrePerHour? mediaVelocidade,
            KilometrePerHour? desvioPadraoVelocidade,
            Metre? mediaAltitude,
            Metre? desvioPadraoAltitude,
            EntityVersion version)
            : base(identidade, pontoGeografico, duracao, areaCoberta, distanciaPercorrida,
                   mediaVelocidade, desvioPadraoVelocidade, mediaAltitude, desvioPadraoAltitude)
        {
            // The version is set once here and exposed read-only. Every domain value passes
            // unchanged to the base constructor, so the snapshot adds only this field.
            Version = version;
        }

        public EntityVersion Version { get; }
    }
}
