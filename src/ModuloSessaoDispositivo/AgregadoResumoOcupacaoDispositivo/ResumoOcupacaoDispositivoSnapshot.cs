/*
 * Extends ResumoOcupacaoDispositivo with an EntityVersion and exposes that version through the
 * OptimisticallyLocked interface.
 */
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoResumoOcupacaoDispositivo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Domain.Infrastructure.Database;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoResumoOcupacaoDispositivo {
	internal sealed class ResumoOcupacaoDispositivoSnapshot : ResumoOcupacaoDispositivo, OptimisticallyLocked {
		/// <summary>
		/// Every summary value goes unchanged to the base constructor. Area, distance, and the
		/// speed and altitude means and standard deviations may be null, while the occurrence count
		/// and duration are not nullable.
		/// </summary>
		public ResumoOcupacaoDispositivoSnapshot(IdentidadeResumoOcupacaoDispositivo identidade, int quantidadeOcorrencia, Second duracao, Hectare? areaCoberta, Kilometre? distanciaPercorrida, KilometrePerHour? mediaVelocidade, KilometrePerHour? desvioPadraoVelocidade, Metre? mediaAltitude, Metre? desvioPadraoAltitude, EntityVersion version) : base(identidade, quantidadeOcorrencia, duracao, areaCoberta, distanciaPercorrida, mediaVelocidade, desvioPadraoVelocidade, mediaAltitude, desvioPadraoAltitude) {
			Version = version;
		}

		/// <summary>
		/// The version is set once, in the constructor, and has no setter.
		/// </summary>
		public EntityVersion Version { get; }
	}
}
