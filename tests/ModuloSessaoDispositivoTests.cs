/*
 * Builds device-session aggregates from fixed identities and values, and hands each one to
 * Campo.Ciclo, typed by the matching repository. Identities nest through the helpers. A session is
 * keyed by Inicio and a device number. A summary adds an occupancy event to that session, an
 * occupancy adds a timestamp to that summary, and a telemetry record adds a timestamp to an
 * occupancy. Each builder with an opcionais flag makes either a filled instance or one with a
 * different key and every flagged argument null. The session, summary and occupancy tests pass
 * both variants to Ciclo, while the alarm, sensor and telemetry tests pass a single entity.
 */
using System;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoAlarmeDispositivo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoOcupacaoDispositivo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoResumoOcupacaoDispositivo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoSensorDispositivo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoSessaoDispositivo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoTelemetriaDispositivo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;
using Xunit;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.Tests
{
    public class ModuloSessaoDispositivoTests
    {
        /// <summary>
        /// Shared UTC origin for every key in this class. Its 125 ms fraction carries into each
        /// offset, so Ocupacao(60) is one minute later with the same fraction.
        /// </summary>
        internal static readonly DateTime Inicio = new DateTime(2026, 12, 10, 6, 0, 0, 125, DateTimeKind.Utc);

        /// <summary>
        /// One fixed position, reused by the occupancy, alarm, sensor and telemetry records.
        /// </summary>
        internal static readonly Position2D Posicao = new Position2D(new ArcDegree(-21.25), new ArcDegree(-47.5));

        /// <summary>
        /// Device 7 by default. Every nested identity below resolves to this session, because
        /// Resumo and Ocupacao call their parent helpers with no arguments.
        /// </summary>
        internal static IdentidadeSessaoDispositivo Sessao(int dispositivo = 7) => new IdentidadeSessaoDispositivo(Inicio, new IdentidadeDispositivo(dispositivo));

        /// <summary>
        /// Only the event number varies, so Resumo(22) still hangs off the device-7 session.
        /// </summary>
        internal static IdentidadeResumoOcupacaoDispositivo Resumo(int evento = 21) => new IdentidadeResumoOcupacaoDispositivo(new IdentidadeEventoOcupacao(evento), Sessao());

        /// <summary>
        /// The offset is in seconds from Inicio, and the parent is always Resumo() with event 21.
        /// Ocupacao(120) therefore differs from Ocupacao(60) only in time.
        /// </summary>
        internal static IdentidadeOcupacaoDispositivo Ocupacao(int segundos = 60) => new IdentidadeOcupacaoDispositivo(Inicio.AddSeconds(segundos), Resumo());

        /// <summary>
        /// This method shares its name with the SessaoDispositivo type, and the tests call the
        /// method. With opcionais false the key moves to device 8 and all seventeen trailing
        /// arguments become null, so Ciclo receives two records with different keys, one filled and
        /// one empty.
        /// </summary>
        internal static SessaoDispositivo SessaoDispositivo(bool opcionais = true) => new SessaoDispositivo(Sessao(opcionais ? 7 : 8),
            opcionais ? Inicio.AddHours(8) : null, opcionais ? new Hectare(42.5) : null, opcionais ? new Hectare(48.25) : null,
            opcionais ? new Kilometre(12.5) : null, opcionais ? new Kilometre(15.75) : null, opcionais ? new Second(27000) : null,
            opcionais ? new Second(28800) : null, opcionais ? new Second(1800) : null, opcionais ? new Second(28000) : null,
            opcionais ? new Second(900) : null, opcionais ? new Second(27500) : null, opcionais ? new Second(600) : null,
            opcionais ? new Second(30000) : null, opcionais ? new KilometrePerHour(8.5) : null, opcionais ? new KilometrePerHour(1.25) : null,
            opcionais ? new Metre(512.5) : null, opcionais ? new Metre(3.125) : null);

        /// <summary>
        /// Event 21 or 22 picks the key. The count 5 and the 3600 s value are passed in both
        /// variants, so only the six values after them become null.
        /// </summary>
        internal static ResumoOcupacaoDispositivo ResumoOcupacaoDispositivo(bool opcionais = true) => new ResumoOcupacaoDispositivo(Resumo(opcionais ? 21 : 22), 5, new Second(3600),
            opcionais ? new Hectare(4.5) : null, opcionais ? new Kilometre(6.25) : null, opcionais ? new KilometrePerHour(7.75) : null,
            opcionais ? new KilometrePerHour(0.625) : null, opcionais ? new Metre(540.5) : null, opcionais ? new Metre(2.375) : null);

        /// <summary>
        /// Offset 60 s or 120 s picks the key. The position and the 720 s value stay in both
        /// variants, and the six trailing values become null when opcionais is false.
        /// </summary>
        internal static OcupacaoDispositivo OcupacaoDispositivo(bool opcionais = true) => new OcupacaoDispositivo(Ocupacao(opcionais ? 60 : 120), Posicao, new Second(720),
            opcionais ? new Hectare(1.5) : null, opcionais ? new Kilometre(2.25) : null, opcionais ? new KilometrePerHour(9.5) : null,
            opcionais ? new KilometrePerHour(0.75) : null, opcionais ? new Metre(530.25) : null, opcionais ? new Metre(1.125) : null);

        [Fact]
        public async Task SessaoDispositivo_GuardaRestauraSalvaERemove()
        {
            // The using declaration disposes the Campo when the test method ends, after the
            // awaited Ciclo task has finished.
            using var campo = new Campo();
            // The filled variant is passed first and the all-null variant second.
            await campo.Ciclo<RepositorioSessaoDispositivo>(SessaoDispositivo(), SessaoDispositivo(opcionais: false));
        }

        [Fact]
        public async Task ResumoOcupacaoDispositivo_GuardaRestauraSalvaERemove()
        {
            using var campo = new Campo();
            await campo.Ciclo<RepositorioResumoOcupacaoDispositivo>(ResumoOcupacaoDispositivo(), ResumoOcupacaoDispositivo(opcionais: false));
        }

        [Fact]
        public async Task OcupacaoDispositivo_GuardaRestauraSalvaERemove()
        {
            using var campo = new Campo();
            await campo.Ciclo<RepositorioOcupacaoDispositivo>(OcupacaoDispositivo(), OcupacaoDispositivo(opcionais: false));
        }

        [Fact]
        public async Task AlarmeDispositivo_GuardaRestauraERemove()
        {
            using var campo = new Campo();
            // A single entity, keyed by an offset of five minutes, alarm event 31 and the default
            // device-7 session.
            await campo.Ciclo<RepositorioAlarmeDispositivo>(new AlarmeDispositivo(
                new IdentidadeAlarmeDispositivo(Inicio.AddMinutes(5), new IdentidadeEventoAlarme(31), Sessao()), Posicao, 87.5));
        }

        [Fact]
        public async Task SensorDispositivo_GuardaRestauraERemove()
        {
            using var campo = new Campo();
            // Keyed like the alarm, but six minutes after Inicio and with sensor event 41.
            await campo.Ciclo<RepositorioSensorDispositivo>(new SensorDispositivo(
                new IdentidadeSensorDispositivo(Inicio.AddMinutes(6), new IdentidadeEventoSensor(41), Sessao()), Posicao, 23.75));
        }

        [Fact]
        public async Task TelemetriaDispositivo_GuardaRestauraERemove()
        {
            using var campo = new Campo();
            // The key chains through an occupancy: 90 s after Inicio, under Ocupacao() at 60 s,
            // event 21 and device 7. The telemetry timestamp therefore falls 30 s after its parent
            // occupancy's.
            await campo.Ciclo<RepositorioTelemetriaDispositivo>(new TelemetriaDispositivo(
                new IdentidadeTelemetriaDispositivo(Inicio.AddSeconds(90), Ocupacao()), Posicao, 545.5, 182.25f, new KilometrePerHour(10.5),
                new Metre(24.5), new Porcentagem(88.5f), new Porcentagem(37.25f), new Porcentagem(61.75f), 1024.5f));
        }
    }
}
