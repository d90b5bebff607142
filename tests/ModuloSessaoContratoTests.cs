/*
 * Runs Campo.Ciclo for each contract-session repository with entities built from fixed identities
 * and values. Identities nest: a session key comes from a start time and a device, a
 * session-recipe key sits on top of it, and occupation and sensor keys are built from those. As a
 * result, the device number chosen at the bottom changes every key above it. Most tests pass one
 * entity with every optional value set and one with those values null, the latter usually on
 * device 8. The last test checks argument and state rules on one repository directly.
 */
using System;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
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
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoAlarmeContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoApontamentoProdutoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoEventoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoOcupacaoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoResumoOcupacaoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoResumoSensorOcupacaoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorApontamentoProdutoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSensorOcupacaoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoContrato;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoReceitaContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;
using Xunit;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.Tests
{
    public class ModuloSessaoContratoTests
    {
        /// <summary>
        /// Every timestamp is this start or a whole number of minutes after it, and each entity
        /// kind has its own offset. With 125 ms and nothing finer, the start survives a store that
        /// keeps whole Unix milliseconds. That matters because Igual compares DateTime ticks
        /// exactly.
        /// </summary>
        internal static readonly DateTime Inicio = new DateTime(2026, 12, 10, 6, 0, 0, 125, DateTimeKind.Utc);

        /// <summary>
        /// Device 7 is the default; passing 8 builds a second, distinct key chain.
        /// </summary>
        internal static IdentidadeSessaoContrato Sessao(int dispositivo = 7) => new IdentidadeSessaoContrato(Inicio, new IdentidadeDispositivo(dispositivo));

        /// <summary>
        /// With opcionais false every nullable argument is null, so one call covers a fully filled
        /// row and the other a row of nulls. Both calls use device 7 and therefore the same
        /// identity, which works only because Ciclo removes each entity before adding the next. The
        /// numbers are sums of powers of two, for example 48.25 = 48 + 1/4, so they are exact in
        /// binary and pass Igual's exact comparison.
        /// </summary>
        internal static SessaoContrato SessaoContrato(bool opcionais = true) => new SessaoContrato(Sessao(), new IdentidadeVeiculo(11), new IdentidadeFrota(12), new IdentidadeFrenteTrabalho(13),
            new IdentidadeImplemento(14), new IdentidadePessoa(15), new IdentidadeTurno(16), new IdentidadeContratoOperacional(new IdentidadeOrdemServico(17), new IdentidadeOperacao(18)),
            opcionais ? Inicio.AddHours(8) : null, opcionais ? new Hectare(42.5) : null, opcionais ? new Hectare(48.25) : null, opcionais ? new Kilometre(12.5) : null,
            opcionais ? new Kilometre(15.75) : null, opcionais ? new Second(27000) : null, opcionais ? new Second(28800) : null, opcionais ? new Second(1800) : null,
            opcionais ? new Second(28000) : null, opcionais ? new Second(900) : null, opcionais ? new Second(27500) : null, opcionais ? new Second(600) : null,
            opcionais ? new Second(30000) : null, opcionais ? new KilometrePerHour(8.5) : null, opcionais ? new KilometrePerHour(1.25) : null);

        [Fact]
        public async Task SessaoContrato_GuardaRestauraSalvaERemove()
        {
            // The using disposes the Campo when the test ends, deleting its database file even
            // when an assertion fails.
            using var campo = new Campo();
            await campo.Ciclo<RepositorioSessaoContrato>(SessaoContrato(), SessaoContrato(opcionais: false));
        }

        /// <summary>
        /// Recipe 21 sits on the session key of the chosen device.
        /// </summary>
        internal static IdentidadeSessaoReceitaContrato SessaoReceita(int dispositivo = 7) => new(Sessao(dispositivo), new IdentidadeReceita(21));

        /// <summary>
        /// The timestamp is five minutes after the start, on occupation event 31 and the
        /// session-recipe key. The device passes through, so Ocupacao(8) differs from Ocupacao(7)
        /// only at the session level.
        /// </summary>
        internal static IdentidadeOcupacaoContrato Ocupacao(int dispositivo = 7) => new(Inicio.AddMinutes(5), new IdentidadeResumoOcupacaoContrato(new IdentidadeEventoOcupacao(31), SessaoReceita(dispositivo)));

        /// <summary>
        /// The timestamp is six minutes after the start; the key shares occupation event 31 with
        /// Ocupacao and adds sensor event 32.
        /// </summary>
        internal static IdentidadeSensorOcupacaoContrato SensorOcupacao(int dispositivo = 7)
            => new(Inicio.AddMinutes(6), new IdentidadeResumoSensorOcupacaoContrato(new IdentidadeEventoOcupacao(31), new IdentidadeEventoSensor(32), SessaoReceita(dispositivo)));

        /// <summary>
        /// Plain degree numbers become ArcDegree values. Igual also compares their derived
        /// TotalRadians, which are computed from Value and so agree whenever Value does.
        /// </summary>
        internal static Position2D Posicao(double latitude, double longitude) => new(new ArcDegree(latitude), new ArcDegree(longitude));

        /// <summary>
        /// Returns null when opcionais is false, matching how the unit arguments are nulled. Values
        /// such as 0.0625f = 1/16 are exact in float.
        /// </summary>
        internal static QuantidadeProduto Q(float valor, bool opcionais = true) => opcionais ? new QuantidadeProduto(valor) : null;

        [Fact]
        public async Task SessaoReceitaContrato_GuardaRestauraERemove()
        {
            using var campo = new Campo();
            // o picks device 7 with filled values or device 8 with nulls, so the two entities
            // never share a key.
            SessaoReceitaContrato Receita(bool o) => new(SessaoReceita(o ? 7 : 8), new IdentidadeContratoOperacional(new IdentidadeOrdemServico(22), new IdentidadeOperacao(23)),
                o ? new Hectare(42.5) : null, o ? new Hectare(48.25) : null, o ? new Kilometre(12.5) : null, o ? new Kilometre(15.75) : null, Q(100.5f, o), Q(3.25f, o),
                Q(3.125f, o), Q(0.25f, o), Q(0.5f, o), Q(0.0625f, o), o ? new KilometrePerHour(8.5) : null, o ? new KilometrePerHour(1.25) : null);
            // Whether Ciclo also saves depends only on whether Salvar exists on the repository
            // type or its interfaces, not on this test's name.
            await campo.Ciclo<RepositorioSessaoReceitaContrato>(Receita(true), Receita(false));
        }

        [Fact]
        public async Task OcupacaoContrato_GuardaRestauraSalvaERemove()
        {
            using var campo = new Campo();
            // The trailing underscore keeps the local function apart from the static Ocupacao
            // helper; a local function named Ocupacao would hide that helper inside its own body.
            // Position and duration are always given, and only the rest is optional.
            OcupacaoContrato Ocupacao_(bool o) => new(Ocupacao(o ? 7 : 8), Posicao(-22.5, -47.25), new Second(90.5), o ? new Hectare(2.5) : null, o ? new Kilometre(1.75) : null,
                Q(40.5f, o), Q(3.25f, o), Q(3.125f, o), Q(0.25f, o), Q(0.5f, o), Q(0.0625f, o), o ? new KilometrePerHour(7.5) : null, o ? new KilometrePerHour(0.75) : null);
            await campo.Ciclo<RepositorioOcupacaoContrato>(Ocupacao_(true), Ocupacao_(false));
        }

        [Fact]
        public async Task ResumoOcupacaoContrato_GuardaRestauraSalvaERemove()
        {
            using var campo = new Campo();
            // Takes the summary key built inside Ocupacao, so the summary and its occupations
            // share one key chain. As elsewhere, o chooses device 7 with values or device 8 with
            // nulls.
            ResumoOcupacaoContrato Resumo(bool o) => new(Ocupacao(o ? 7 : 8).ResumoOcupacao, 3, new Second(120.25), o ? new Hectare(5.5) : null, o ? new Kilometre(3.75) : null,
                Q(80.5f, o), Q(2.25f, o), Q(2.125f, o), Q(0.375f, o), Q(0.625f, o), Q(0.1875f, o), o ? new KilometrePerHour(6.5) : null, o ? new KilometrePerHour(0.5) : null);
            await campo.Ciclo<RepositorioResumoOcupacaoContrato>(Resumo(true), Resumo(false));
        }

        [Fact]
        public async Task SensorOcupacaoContrato_GuardaRestauraSalvaERemove()
        {
            using var campo = new Campo();
            // The second entity uses device 8 and nulls its four optional values, so both keys
            // differ and both row shapes are covered.
            await campo.Ciclo<RepositorioSensorOcupacaoContrato>(new SensorOcupacaoContrato(SensorOcupacao(), Posicao(-21.5, -48.75), new Hectare(1.5), new Kilometre(0.875), 36.6, 0.4),
                new SensorOcupacaoContrato(SensorOcupacao(8), Posicao(-20.25, -49.5), null, null, null, null));
        }

        [Fact]
        public async Task ResumoSensorOcupacaoContrato_GuardaRestauraSalvaERemove()
        {
            using var campo = new Campo();
            // Reuses the summary key nested in SensorOcupacao, as the occupation summary test does
            // with Ocupacao.
            await campo.Ciclo<RepositorioResumoSensorOcupacaoContrato>(new ResumoSensorOcupacaoContrato(SensorOcupacao().ResumoSensorOcupacao, 4, new Hectare(6.5), new Kilometre(4.25), 35.1, 0.7),
                new ResumoSensorOcupacaoContrato(SensorOcupacao(8).ResumoSensorOcupacao, 5, null, null, null, null));
        }

        [Fact]
        public async Task ApontamentoProdutoContrato_GuardaRestauraERemove()
        {
            using var campo = new Campo();
            // A single fully filled entity, keyed seven minutes after the start on Ocupacao() for
            // device 7; no null case is checked here.
            await campo.Ciclo<RepositorioApontamentoProdutoContrato>(new ApontamentoProdutoContrato(new IdentidadeApontamentoProdutoContrato(Inicio.AddMinutes(7), Ocupacao()),
                Posicao(-22.5, -47.25), new QuantidadeProduto(2.5f), new QuantidadeProduto(2.25f), new Porcentagem(0.125f), new KilometrePerHour(6.75), new Metre(24.5)));
        }

        [Fact]
        public async Task SensorApontamentoProdutoContrato_GuardaRestauraERemove()
        {
            using var campo = new Campo();
            // A single entity, keyed eight minutes after the start on the sensor-occupation key
            // for device 7.
            await campo.Ciclo<RepositorioSensorApontamentoProdutoContrato>(new SensorApontamentoProdutoContrato(
                new IdentidadeSensorApontamentoProdutoContrato(Inicio.AddMinutes(8), SensorOcupacao()), Posicao(-22.125, -47.875), 12.5, new Metre(18.5)));
        }

        [Fact]
        public async Task AlarmeContrato_GuardaRestauraERemove()
        {
            using var campo = new Campo();
            // Alarm event 41 keys directly on the session, not on a recipe, nine minutes after the
            // start.
            await campo.Ciclo<RepositorioAlarmeContrato>(new AlarmeContrato(new IdentidadeAlarmeContrato(Inicio.AddMinutes(9), new IdentidadeEventoAlarme(41), Sessao()), Posicao(-90, 45), 3.5));
        }

        [Fact]
        public async Task SensorContrato_GuardaRestauraERemove()
        {
            using var campo = new Campo();
            // Sensor event 42 also keys directly on the session, ten minutes after the start.
            await campo.Ciclo<RepositorioSensorContrato>(new SensorContrato(new IdentidadeSensorContrato(Inicio.AddMinutes(10), new IdentidadeEventoSensor(42), Sessao()), Posicao(-23.5, -46.625), 7.25));
        }

        [Fact]
        public async Task EventoContrato_GuardaRestauraERemove()
        {
            using var campo = new Campo();
            // default passes the zero or null value of that parameter's type, which Igual must
            // still find equal after the round trip.
            await campo.Ciclo<RepositorioEventoContrato>(new EventoContrato(new IdentidadeEventoContrato(Inicio.AddMinutes(11), new IdentidadeEventoOcupacao(43), Sessao()), default));
        }

        [Fact]
        public async Task RepositorioRecusaNuloEObjetoNuncaRestaurado()
        {
            using var campo = new Campo();
            // Calls here go straight through the interface rather than through Chamar.
            var repositorio = campo.Repositorio<RepositorioSessaoContrato>();

            await Assert.ThrowsAsync<ArgumentNullException>(() => repositorio.Adicionar(null));
            await Assert.ThrowsAsync<ArgumentNullException>(() => repositorio.Restaurar(null));
            await Assert.ThrowsAsync<ArgumentNullException>(() => repositorio.Existe(null));
            // SessaoContrato() is a new object that was never added or restored, so both calls
            // must refuse it. The messages are compared word for word, so changing their text
            // breaks this test.
            var remover = await Assert.ThrowsAsync<InvalidOperationException>(() => repositorio.Remover(SessaoContrato()));
            Assert.Equal("Entidade deve estar adicionada ao repositório antes de ser removida.", remover.Message);
            var salvar = await Assert.ThrowsAsync<InvalidOperationException>(() => repositorio.Salvar(SessaoContrato()));
            Assert.Equal("Entidade deve estar adicionada ao repositório antes de ser salva.", salvar.Message);
        }
    }
}
