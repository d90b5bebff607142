/*
 * Builds mission-session aggregates and passes each one to Campo.Ciclo, typed by its repository.
 * Keys nest through helpers that call each other with defaults. Sessao (device 7 at Inicio) sits
 * under SessaoReceita (recipe 21), which sits under ResumoOcupacao (event 31) and ResumoSensor
 * (event 31 plus a sensor). Those two are in turn parents of the timed Ocupacao and
 * SensorOcupacao. Most tests define a static local Nova(bool): true gives a filled instance, and
 * false gives one with a shifted key and every flagged argument null, and both go to Ciclo. The
 * apontamento, sensor-apontamento, alarm and sensor records are passed singly.
 */
using System;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloMissao;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoAlarmeMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoApontamentoProdutoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoOcupacaoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoResumoOcupacaoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoResumoSensorOcupacaoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSensorApontamentoProdutoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSensorMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSensorOcupacaoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSessaoMissao;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoSessaoReceitaMissao;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;
using Xunit;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.Tests
{
    public class ModuloSessaoMissaoTests
    {
        /// <summary>
        /// Same UTC origin as the device tests. Its 125 ms fraction survives every minute offset
        /// taken below.
        /// </summary>
        internal static readonly DateTime Inicio = new DateTime(2026, 12, 10, 6, 0, 0, 125, DateTimeKind.Utc);

        /// <summary>
        /// One fixed position, shared by every record here that takes a position.
        /// </summary>
        internal static readonly Position2D Posicao = new Position2D(new ArcDegree(-21.125), new ArcDegree(-47.75));

        /// <summary>
        /// Device 7 by default; only the SessaoMissao test asks for device 8.
        /// </summary>
        internal static IdentidadeSessaoMissao Sessao(int dispositivo = 7) => new IdentidadeSessaoMissao(Inicio, new IdentidadeDispositivo(dispositivo));

        /// <summary>
        /// Recipe 21 over the device-7 session by default. SessaoReceita(22) keeps that session and
        /// changes only the recipe.
        /// </summary>
        internal static IdentidadeSessaoReceitaMissao SessaoReceita(int receita = 21) => new IdentidadeSessaoReceitaMissao(Sessao(), new IdentidadeReceita(receita));

        /// <summary>
        /// Event 31 over SessaoReceita(), so the default chain is event 31, recipe 21, device 7.
        /// </summary>
        internal static IdentidadeResumoOcupacaoMissao ResumoOcupacao(int evento = 31) => new IdentidadeResumoOcupacaoMissao(new IdentidadeEventoOcupacao(evento), SessaoReceita());

        /// <summary>
        /// The occupancy event is fixed at 31 to match ResumoOcupacao's default, and only the
        /// sensor number varies. ResumoSensor(42) differs from ResumoSensor() in that number alone.
        /// </summary>
        internal static IdentidadeResumoSensorOcupacaoMissao ResumoSensor(int sensor = 41) => new IdentidadeResumoSensorOcupacaoMissao(new IdentidadeEventoOcupacao(31), new IdentidadeEventoSensor(sensor), SessaoReceita());

        /// <summary>
        /// Minutes from Inicio, always under ResumoOcupacao(); Ocupacao(6) is six minutes after
        /// Inicio, still under event 31.
        /// </summary>
        internal static IdentidadeOcupacaoMissao Ocupacao(int minuto = 5) => new IdentidadeOcupacaoMissao(Inicio.AddMinutes(minuto), ResumoOcupacao());

        /// <summary>
        /// Same minute offset, but the parent is ResumoSensor() with sensor 41.
        /// </summary>
        internal static IdentidadeSensorOcupacaoMissao SensorOcupacao(int minuto = 5) => new IdentidadeSensorOcupacaoMissao(Inicio.AddMinutes(minuto), ResumoSensor());

        /// <summary>
        /// Returns null when opcionais is false and otherwise wraps the value, for example Q(true,
        /// 2.5f) wraps 2.5. This lets each Nova builder null its product quantities with one call
        /// apiece.
        /// </summary>
        internal static QuantidadeProduto Q(bool opcionais, float valor) => opcionais ? new QuantidadeProduto(valor) : null;

        [Fact]
        public async Task SessaoMissao_GuardaRestauraSalvaERemove()
        {
            // A false flag moves the key to device 8 and nulls the fifteen trailing arguments. The
            // vehicle, fleet, front, implement, person, shift and mission identities are the same
            // in both variants.
            static SessaoMissao Nova(bool o) => new SessaoMissao(Sessao(o ? 7 : 8), new IdentidadeVeiculo(11), new IdentidadeFrota(12), new IdentidadeFrenteTrabalho(13), new IdentidadeImplemento(14),
                new IdentidadePessoa(15), new IdentidadeTurno(16), new IdentidadeMissao(new IdentidadeContratoOperacional(new IdentidadeOrdemServico(17), new IdentidadeOperacao(18)), new IdentidadeTalhao(19)),
                o ? Inicio.AddHours(8) : null, o ? new Hectare(42.5) : null, o ? new Hectare(48.25) : null, o ? new Kilometre(12.5) : null, o ? new Kilometre(15.75) : null,
                o ? new Second(27000) : null, o ? new Second(28800) : null, o ? new Second(1800) : null, o ? new Second(28000) : null, o ? new Second(900) : null,
                o ? new Second(27500) : null, o ? new Second(600) : null, o ? new Second(30000) : null, o ? new KilometrePerHour(8.5) : null, o ? new KilometrePerHour(1.25) : null);
            using var campo = new Campo();
            await campo.Ciclo<RepositorioSessaoMissao>(Nova(true), Nova(false));
        }

        [Fact]
        public async Task SessaoReceitaMissao_GuardaRestauraERemove()
        {
            // Recipe 21 or 22 picks the key, and the mission identity is constant. For false, the
            // twelve trailing values become null, six of them product quantities through Q.
            static SessaoReceitaMissao Nova(bool o) => new SessaoReceitaMissao(SessaoReceita(o ? 21 : 22),
                new IdentidadeMissao(new IdentidadeContratoOperacional(new IdentidadeOrdemServico(17), new IdentidadeOperacao(18)), new IdentidadeTalhao(19)),
                o ? new Hectare(42.5) : null, o ? new Hectare(48.25) : null, o ? new Kilometre(12.5) : null, o ? new Kilometre(15.75) : null, Q(o, 250.5f), Q(o, 2.5f), Q(o, 2.75f),
                Q(o, 0.125f), Q(o, 0.25f), Q(o, 0.0625f), o ? new KilometrePerHour(8.5) : null, o ? new KilometrePerHour(1.25) : null);
            using var campo = new Campo();
            await campo.Ciclo<RepositorioSessaoReceitaMissao>(Nova(true), Nova(false));
        }

        [Fact]
        public async Task OcupacaoMissao_GuardaRestauraSalvaERemove()
        {
            // Minute 5 or 6 picks the key. The position and the 90.5 s value stay, while the ten
            // trailing values become null for false.
            static OcupacaoMissao Nova(bool o) => new OcupacaoMissao(Ocupacao(o ? 5 : 6), Posicao, new Second(90.5), o ? new Hectare(3.25) : null, o ? new Kilometre(1.5) : null,
                Q(o, 40.5f), Q(o, 2.5f), Q(o, 2.75f), Q(o, 0.125f), Q(o, 0.25f), Q(o, 0.0625f), o ? new KilometrePerHour(7.5) : null, o ? new KilometrePerHour(0.75) : null);
            using var campo = new Campo();
            await campo.Ciclo<RepositorioOcupacaoMissao>(Nova(true), Nova(false));
        }

        [Fact]
        public async Task ResumoOcupacaoMissao_GuardaRestauraSalvaERemove()
        {
            // Event 31 or 32 picks the key. The count 9 and the 3600.5 s value stay, and the same
            // ten trailing values become null.
            static ResumoOcupacaoMissao Nova(bool o) => new ResumoOcupacaoMissao(ResumoOcupacao(o ? 31 : 32), 9, new Second(3600.5), o ? new Hectare(3.25) : null, o ? new Kilometre(1.5) : null,
                Q(o, 40.5f), Q(o, 2.5f), Q(o, 2.75f), Q(o, 0.125f), Q(o, 0.25f), Q(o, 0.0625f), o ? new KilometrePerHour(7.5) : null, o ? new KilometrePerHour(0.75) : null);
            using var campo = new Campo();
            await campo.Ciclo<RepositorioResumoOcupacaoMissao>(Nova(true), Nova(false));
        }

        [Fact]
        public async Task SensorOcupacaoMissao_GuardaRestauraSalvaERemove()
        {
            // Minute 5 or 6 under ResumoSensor() with sensor 41. The two doubles use target-typed
            // conditionals, so false yields null for both.
            static SensorOcupacaoMissao Nova(bool o) => new SensorOcupacaoMissao(SensorOcupacao(o ? 5 : 6), Posicao, o ? new Hectare(3.25) : null, o ? new Kilometre(1.5) : null,
                o ? 18.375 : null, o ? 0.5 : null);
            using var campo = new Campo();
            await campo.Ciclo<RepositorioSensorOcupacaoMissao>(Nova(true), Nova(false));
        }

        [Fact]
        public async Task ResumoSensorOcupacaoMissao_GuardaRestauraSalvaERemove()
        {
            // Sensor 41 or 42 changes the key, while the count 9 stays in both variants.
            static ResumoSensorOcupacaoMissao Nova(bool o) => new ResumoSensorOcupacaoMissao(ResumoSensor(o ? 41 : 42), 9, o ? new Hectare(3.25) : null, o ? new Kilometre(1.5) : null,
                o ? 18.375 : null, o ? 0.5 : null);
            using var campo = new Campo();
            await campo.Ciclo<RepositorioResumoSensorOcupacaoMissao>(Nova(true), Nova(false));
        }

        [Fact]
        public async Task ApontamentoProdutoMissao_GuardaRestauraERemove()
        {
            using var campo = new Campo();
            // Keyed five minutes and 250 ms after Inicio, which gives a millisecond part of 375
            // with Inicio's 125. Its parent is Ocupacao() at minute 5, so it falls 250 ms after
            // that occupancy.
            await campo.Ciclo<RepositorioApontamentoProdutoMissao>(new ApontamentoProdutoMissao(new IdentidadeApontamentoProdutoMissao(Inicio.AddMinutes(5).AddMilliseconds(250), Ocupacao()),
                Posicao, new QuantidadeProduto(2.5f), new QuantidadeProduto(2.75f), new Porcentagem(10.5f), new KilometrePerHour(7.5), new Metre(24.25)));
        }

        [Fact]
        public async Task SensorApontamentoProdutoMissao_GuardaRestauraERemove()
        {
            using var campo = new Campo();
            // Same timestamp as the apontamento, but under SensorOcupacao() at minute 5 with
            // sensor 41.
            await campo.Ciclo<RepositorioSensorApontamentoProdutoMissao>(new SensorApontamentoProdutoMissao(
                new IdentidadeSensorApontamentoProdutoMissao(Inicio.AddMinutes(5).AddMilliseconds(250), SensorOcupacao()), Posicao, 18.375, new Metre(24.25)));
        }

        [Fact]
        public async Task AlarmeMissao_GuardaRestauraERemove()
        {
            using var campo = new Campo();
            // Alarm event 51 hangs directly off Sessao(), not off the recipe chain.
            await campo.Ciclo<RepositorioAlarmeMissao>(new AlarmeMissao(new IdentidadeAlarmeMissao(Inicio.AddMinutes(5), new IdentidadeEventoAlarme(51), Sessao()), Posicao, 18.375));
        }

        [Fact]
        public async Task SensorMissao_GuardaRestauraERemove()
        {
            using var campo = new Campo();
            // Sensor event 41 sits directly on Sessao(). This is the same number ResumoSensor
            // uses, but in a different key type.
            await campo.Ciclo<RepositorioSensorMissao>(new SensorMissao(new IdentidadeSensorMissao(Inicio.AddMinutes(5), new IdentidadeEventoSensor(41), Sessao()), Posicao, 18.375));
        }
    }
}
