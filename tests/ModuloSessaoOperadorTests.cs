/*
 * Builds operator-session aggregates and runs each one through Campo.Ciclo, typed by its
 * repository. Inicio comes from ModuloSessaoContratoTests through the static using, so these keys
 * share that class's origin. Keys nest: a session (Inicio and a device) sits under a summary (an
 * occupancy event), the summary under an occupancy (a second offset), and the occupancy under a
 * telemetry record. The session, summary and occupancy tests pass a filled instance plus a second
 * one with a different key and null optional values, while telemetry passes one.
 */
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoOcupacaoOperador;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoResumoOcupacaoOperador;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoSessaoOperador;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoTelemetriaOperador;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoOperador;
using Xunit;
using static Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.Tests.ModuloSessaoContratoTests;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.Tests
{
    public class ModuloSessaoOperadorTests
    {
        /// <summary>
        /// Event 21 by default, over the session at Inicio for device 7. Resumo(22) keeps that
        /// session.
        /// </summary>
        internal static IdentidadeResumoOcupacaoOperador Resumo(int evento = 21) => new IdentidadeResumoOcupacaoOperador(new IdentidadeEventoOcupacao(evento), new IdentidadeSessaoOperador(Inicio, new IdentidadeDispositivo(7)));

        /// <summary>
        /// Seconds from Inicio, always under Resumo() with event 21, so Ocupacao(45) differs from
        /// the default only in time.
        /// </summary>
        internal static IdentidadeOcupacaoOperador Ocupacao(int segundos = 30) => new IdentidadeOcupacaoOperador(Inicio.AddSeconds(segundos), Resumo());

        [Fact]
        public async Task SessaoOperador_GuardaRestauraSalvaERemove()
        {
            // Unlike the mission builders, this local function is not static. False moves the key
            // to device 8 and nulls the fifteen trailing arguments, while the vehicle, fleet,
            // front, person and shift identities stay.
            SessaoOperador Sessao(bool o) => new SessaoOperador(new IdentidadeSessaoOperador(Inicio, new IdentidadeDispositivo(o ? 7 : 8)), new IdentidadeVeiculo(11), new IdentidadeFrota(12),
                new IdentidadeFrenteTrabalho(13), new IdentidadePessoa(15), new IdentidadeTurno(16), o ? Inicio.AddHours(8) : null, o ? new Hectare(42.5) : null, o ? new Hectare(48.25) : null,
                o ? new Kilometre(12.5) : null, o ? new Kilometre(15.75) : null, o ? new Second(27000) : null, o ? new Second(28800) : null, o ? new Second(1800) : null,
                o ? new Second(28000) : null, o ? new Second(900) : null, o ? new Second(27500) : null, o ? new Second(600) : null, o ? new Second(30000) : null,
                o ? new KilometrePerHour(8.5) : null, o ? new KilometrePerHour(1.25) : null);
            using var campo = new Campo();
            await campo.Ciclo<RepositorioSessaoOperador>(Sessao(true), Sessao(false));
        }

        [Fact]
        public async Task ResumoOcupacaoOperador_GuardaRestauraSalvaERemove()
        {
            using var campo = new Campo();
            // The second instance uses event 22, count 1 and 60 s, with the four measures null.
            await campo.Ciclo<RepositorioResumoOcupacaoOperador>(
                new ResumoOcupacaoOperador(Resumo(), 5, new Second(3600), new Hectare(2.5), new Kilometre(3.25), new KilometrePerHour(6.75), new KilometrePerHour(0.125)),
                new ResumoOcupacaoOperador(Resumo(22), 1, new Second(60), null, null, null, null));
        }

        [Fact]
        public async Task OcupacaoOperador_GuardaRestauraSalvaERemove()
        {
            using var campo = new Campo();
            // The empty instance sits at a different point as well as a different key (45 s
            // instead of 30 s).
            await campo.Ciclo<RepositorioOcupacaoOperador>(
                new OcupacaoOperador(Ocupacao(), new Position2D(new ArcDegree(-21.5), new ArcDegree(-47.75)), new Second(120), new Hectare(0.5), new Kilometre(1.25), new KilometrePerHour(7.5), new KilometrePerHour(0.375)),
                new OcupacaoOperador(Ocupacao(45), new Position2D(new ArcDegree(-22.25), new ArcDegree(-48.5)), new Second(90), null, null, null, null));
        }

        [Fact]
        public async Task TelemetriaOperador_GuardaRestauraERemove()
        {
            using var campo = new Campo();
            // Keyed 31 s after Inicio, one second after its parent Ocupacao() at 30 s.
            await campo.Ciclo<RepositorioTelemetriaOperador>(new TelemetriaOperador(new IdentidadeTelemetriaOperador(Inicio.AddSeconds(31), Ocupacao()),
                new Position2D(new ArcDegree(-21.125), new ArcDegree(-47.625)), new KilometrePerHour(9.5), new Metre(12.25)));
        }
    }
}
