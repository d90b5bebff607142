/*
 * Keeps a mission session as a read-only record and declares the repositories that load and store
 * it. SessaoMissao receives every identity and measurement through its constructor and exposes
 * them through get-only properties, so none of them can be reassigned once the object is built,
 * and a changed session has to be built as a new instance. RepositorioLeituraSessaoMissao looks
 * sessions up by IdentidadeSessaoMissao. RepositorioSessaoMissao extends it with add, remove and
 * save, each taking an optional WorkContext.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloMissao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSessaoMissao
{
    /// <summary>
    /// The start time is not a property of this class; it is read through Identidade.DataInicio,
    /// while only the end time, DataFim, is held here, and it may be null.
    /// </summary>
    public class SessaoMissao
    {
        /// <summary>
        /// Each argument is stored as given with no checks, so null identities or negative measures
        /// pass straight through. Eight consecutive parameters are Second?, and area, distance and
        /// speed each come as a pair of one type, so swapping two of them still compiles; named
        /// arguments keep the mapping visible.
        /// </summary>
        public SessaoMissao(IdentidadeSessaoMissao identidade, IdentidadeVeiculo identidadeVeiculo, IdentidadeFrota identidadeFrota, IdentidadeFrenteTrabalho identidadeFrenteTrabalho, IdentidadeImplemento identidadeImplemento, IdentidadePessoa identidadeOperador, IdentidadeTurno identidadeTurno, IdentidadeMissao identidadeMissao, DateTime? dataFim, Hectare? areaProdutiva, Hectare? areaPercorrida, Kilometre? distanciaProdutiva, Kilometre? distanciaPercorrida, Second? tempoProdutivo, Second? tempoProgramadoVeiculo, Second? tempoImprodutivoVeiculo, Second? tempoProgramadoOperador, Second? tempoImprodutivoOperador, Second? tempoProgramadoAtividade, Second? tempoImprodutivoAtividade, Second? tempoProgramadoEmpresa, KilometrePerHour? mediaVelocidade, KilometrePerHour? desvioPadraoVelocidade)
        {
            Identidade = identidade;
            IdentidadeVeiculo = identidadeVeiculo;
            IdentidadeFrota = identidadeFrota;
            IdentidadeFrenteTrabalho = identidadeFrenteTrabalho;
            IdentidadeImplemento = identidadeImplemento;
            IdentidadeOperador = identidadeOperador;
            IdentidadeTurno = identidadeTurno;
            IdentidadeMissao = identidadeMissao;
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

        public IdentidadeSessaoMissao Identidade { get; }
        public IdentidadeVeiculo IdentidadeVeiculo { get; }
        public IdentidadeFrota IdentidadeFrota { get; }
        public IdentidadeFrenteTrabalho IdentidadeFrenteTrabalho { get; }
        public IdentidadeImplemento IdentidadeImplemento { get; }
        public IdentidadePessoa IdentidadeOperador { get; }
        public IdentidadeTurno IdentidadeTurno { get; }
        public IdentidadeMissao IdentidadeMissao { get; }
        public DateTime? DataFim { get; }
        public Hectare? AreaProdutiva { get; }
        public Hectare? AreaPercorrida { get; }
        public Kilometre? DistanciaProdutiva { get; }
        public Kilometre? DistanciaPercorrida { get; }
        /// <summary>
        /// Times are split for vehicle, operator and activity into a programmed part and an
        /// unproductive part; the company has only a programmed time, with no unproductive
        /// counterpart.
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
        /// Mean and standard deviation of speed, both in km/h, each nullable on its own.
        /// </summary>
        public KilometrePerHour? MediaVelocidade { get; }
        public KilometrePerHour? DesvioPadraoVelocidade { get; }
    }

    public interface RepositorioLeituraSessaoMissao
    {
        /// <summary>
        /// Omitting the token passes CancellationToken.None. What Restaurar yields for an unknown
        /// identity rests with the implementation, and Existe lets a caller check first.
        /// </summary>
        Task<SessaoMissao> Restaurar(IdentidadeSessaoMissao identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeSessaoMissao identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioSessaoMissao : RepositorioLeituraSessaoMissao
    {
        /// <summary>
        /// The WorkContext defaults to null, so callers may add, remove or save without one; how a
        /// missing context is handled rests with the implementation.
        /// </summary>
        Task Adicionar(SessaoMissao sessaoMissao, WorkContext context = null);
        Task Remover(SessaoMissao sessaoMissao, WorkContext context = null);
        Task Salvar(SessaoMissao sessaoMissao, WorkContext context = null);
    }
}
