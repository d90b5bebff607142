/*
 * Holds the totals for one device session, keyed by an IdentidadeSessaoDispositivo made of a start
 * time and a device, and declares the repository contract for them. The constructor only copies
 * its eighteen arguments into get-only properties, so every figure after Identidade may be null
 * and the object cannot change once built. Updated totals are written by creating a new
 * SessaoDispositivo and passing it to Salvar. Adicionar and Remover take the same optional
 * WorkContext.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoSessaoDispositivo
{
    public class SessaoDispositivo
    {
        /// <summary>
        /// The arguments are positional and many share a type, with eight Second? values in a row,
        /// so swapping two of them still compiles. Named arguments at call sites guard against
        /// that.
        /// </summary>
        public SessaoDispositivo(
            IdentidadeSessaoDispositivo identidade,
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
            Metre? mediaAltitude,
            Metre? desvioPadraoAltitude)
        {
            Identidade = identidade;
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
            MediaAltitude = mediaAltitude;
            DesvioPadraoAltitude = desvioPadraoAltitude;
        }

        public IdentidadeSessaoDispositivo Identidade { get; }
        /// <summary>
        /// DataFim is nullable, while the start time lives inside Identidade as DataInicio. Nothing
        /// here checks that DataFim falls after it.
        /// </summary>
        public DateTime? DataFim { get; }
        public Hectare? AreaProdutiva { get; }
        public Hectare? AreaPercorrida { get; }
        public Kilometre? DistanciaProdutiva { get; }
        public Kilometre? DistanciaPercorrida { get; }
        /// <summary>
        /// No relation between the productive, scheduled and unproductive times is enforced, and
        /// each is stored exactly as passed.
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
        /// Each mean and standard deviation pair is stored independently, so a deviation may be
        /// present without its mean.
        /// </summary>
        public KilometrePerHour? MediaVelocidade { get; }
        public KilometrePerHour? DesvioPadraoVelocidade { get; }
        public Metre? MediaAltitude { get; }
        public Metre? DesvioPadraoAltitude { get; }
    }

    public interface RepositorioLeituraSessaoDispositivo
    {
        Task<SessaoDispositivo> Restaurar(IdentidadeSessaoDispositivo identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeSessaoDispositivo identidade, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Offers Salvar next to Adicionar and Remover. None of the write methods take a
    /// CancellationToken.
    /// </summary>
    public interface RepositorioSessaoDispositivo : RepositorioLeituraSessaoDispositivo
    {
        Task Adicionar(SessaoDispositivo sessaoDispositivo, WorkContext context = null);
        Task Remover(SessaoDispositivo sessaoDispositivo, WorkContext context = null);
        Task Salvar(SessaoDispositivo sessaoDispositivo, WorkContext context = null);
    }
}
