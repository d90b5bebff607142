/*
 * Carries a persisted occupation summary together with the EntityVersion it was read with, so the
 * summary can take part in optimistic locking.
 */
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoResumoOcupacaoOperador;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoOperador;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoOperador.AgregadoResumoOcupacaoOperador
{
    internal sealed class
        ResumoOcupacaoOperadorSnapshot : ResumoOcupacaoOperador, OptimisticallyLocked
    {
        /// <summary>
        /// Passes every summary value unchanged to the base constructor and adds only the version;
        /// ResumoOcupacaoOperadorDatabaseAdapter.FromDataReader builds it from a row.
        /// </summary>
        public ResumoOcupacaoOperadorSnapshot(
            IdentidadeResumoOcupacaoOperador identidade,
            int quantidadeOcorrencia,
            Second duracao,
            Hectare? areaCoberta,
            Kilometre? distanciaPercorrida,
            KilometrePerHour? mediaVelocidade,
            KilometrePerHour? desvioPadraoVelocidade,
            EntityVersion version)
            : base(identidade, quantidadeOcorrencia, duracao, areaCoberta, distanciaPercorrida, mediaVelocidade,
                desvioPadraoVelocidade)
        {
            Version = version;
        }

        /// <summary>
        /// Set only in the constructor and read-only afterwards.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
