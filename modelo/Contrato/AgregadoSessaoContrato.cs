/*
 * Models a contract session as an immutable record covering the vehicle, fleet, work front,
 * implement, operator, shift and operational contract. It also holds when the session ended, its
 * productive and travelled area and distance, a set of programmed and unproductive times, and
 * speed statistics. The example program builds one, adds it through RepositorioSessaoContrato,
 * restores it by identity, saves it and removes it. The read interface serves Restaurar and
 * Existe, and the write one adds Adicionar, Remover and Salvar.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoContrato
{
    public class SessaoContrato
    {
        /// <summary>
        /// Every argument is stored as given, with no checks. The eight identities come first, then
        /// the measurements in a fixed order. Many of these share a type, so positional callers
        /// must keep that order exactly.
        /// </summary>
        public SessaoContrato(IdentidadeSessaoContrato identidade, IdentidadeVeiculo identidadeVeiculo, IdentidadeFrota identidadeFrota, IdentidadeFrenteTrabalho identidadeFrenteTrabalho, IdentidadeImplemento identidadeImplemento, IdentidadePessoa identidadeOperador, IdentidadeTurno identidadeTurno, IdentidadeContratoOperacional identidadeContratoOperacional, DateTime? dataFim, Hectare? areaProdutiva, Hectare? areaPercorrida, Kilometre? distanciaProdutiva, Kilometre? distanciaPercorrida, Second? tempoProdutivo, Second? tempoProgramadoVeiculo, Second? tempoImprodutivoVeiculo, Second? tempoProgramadoOperador, Second? tempoImprodutivoOperador, Second? tempoProgramadoAtividade, Second? tempoImprodutivoAtividade, Second? tempoProgramadoEmpresa, KilometrePerHour? mediaVelocidade, KilometrePerHour? desvioPadraoVelocidade)
        {
            Identidade = identidade;
            IdentidadeVeiculo = identidadeVeiculo;
            IdentidadeFrota = identidadeFrota;
            IdentidadeFrenteTrabalho = identidadeFrenteTrabalho;
            IdentidadeImplemento = identidadeImplemento;
            IdentidadeOperador = identidadeOperador;
            IdentidadeTurno = identidadeTurno;
            IdentidadeContratoOperacional = identidadeContratoOperacional;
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
        }

        public IdentidadeSessaoContrato Identidade { get; }
        public IdentidadeVeiculo IdentidadeVeiculo { get; }
        public IdentidadeFrota IdentidadeFrota { get; }
        public IdentidadeFrenteTrabalho IdentidadeFrenteTrabalho { get; }
        public IdentidadeImplemento IdentidadeImplemento { get; }
        public IdentidadePessoa IdentidadeOperador { get; }
        public IdentidadeTurno IdentidadeTurno { get; }
        public IdentidadeContratoOperacional IdentidadeContratoOperacional { get; }
        /// <summary>
        /// DataFim is nullable, so a session can exist with no end time; the start time is not
        /// stored here but in Identidade.DataInicio.
        /// </summary>
        public DateTime? DataFim { get; }
        public Hectare? AreaProdutiva { get; }
        public Hectare? AreaPercorrida { get; }
        public Kilometre? DistanciaProdutiva { get; }
        public Kilometre? DistanciaPercorrida { get; }
        /// <summary>
        /// Productive time stands alone, then programmed and unproductive times come in pairs for
        /// vehicle, operator and activity, and the company has only a programmed time; every one of
        /// them may be null.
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
        /// Mean and standard deviation of speed, both nullable; the example program passes 8.5 and
        /// 1.25 km/h.
        /// </summary>
        public KilometrePerHour? MediaVelocidade { get; }
        public KilometrePerHour? DesvioPadraoVelocidade { get; }
    }

    public interface RepositorioLeituraSessaoContrato
    {
        /// <summary>
        /// Takes the composite key of start time and device; the example program passes the very
        /// instance it used when adding.
        /// </summary>
        Task<SessaoContrato> Restaurar(IdentidadeSessaoContrato identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeSessaoContrato identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioSessaoContrato : RepositorioLeituraSessaoContrato
    {
        Task Adicionar(SessaoContrato sessaoContrato, WorkContext context = null);
        Task Remover(SessaoContrato sessaoContrato, WorkContext context = null);
        /// <summary>
        /// No property can be reassigned, so changing a stored session means building a new
        /// instance and passing it here; the example program passes a record it has just restored.
        /// </summary>
        Task Salvar(SessaoContrato sessaoContrato, WorkContext context = null);
    }
}
