/*
 * Builds vehicle-session aggregates and runs each one through Campo.Ciclo, typed by its
 * repository, with Inicio taken from ModuloSessaoContratoTests through the static using. Two key
 * chains leave the session (Inicio and a device). One is an occupancy summary, keyed by event,
 * under which timed occupancies and telemetry sit. The other is a sensor summary, keyed by event
 * and sensor, under which timed sensor occupancies and sensor telemetry sit. Alarm, maintenance
 * and sensor records hang on the session directly. The session, summary and occupancy tests,
 * sensor ones included, pass a filled instance and one with a different key and null optional
 * values; the rest pass one.
 */
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.PlaneAngle;
using Solribex.Mathematics.Model.Dimensions.Pressure;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Temperature;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoAlarmeVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoResumoOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoResumoSensorOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorOcupacaoVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorTelemetriaVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSensorVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoSessaoVeiculo;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoTelemetriaVeiculo;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;
using Xunit;
using static Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.Tests.ModuloSessaoContratoTests;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.Tests
{
    public class ModuloSessaoVeiculoTests
    {
        /// <summary>
        /// Device 7 by default. This method shares its name with the SessaoVeiculo type.
        /// </summary>
        internal static IdentidadeSessaoVeiculo SessaoVeiculo(int dispositivo = 7) => new IdentidadeSessaoVeiculo(Inicio, new IdentidadeDispositivo(dispositivo));

        /// <summary>
        /// Event 21 over the device-7 session; ResumoOcupacao(22) keeps that session.
        /// </summary>
        internal static IdentidadeResumoOcupacaoVeiculo ResumoOcupacao(int evento = 21) => new IdentidadeResumoOcupacaoVeiculo(new IdentidadeEventoOcupacao(evento), SessaoVeiculo());

        /// <summary>
        /// Seconds from Inicio, always under ResumoOcupacao() with event 21, so Ocupacao(45) is 45
        /// s after Inicio.
        /// </summary>
        internal static IdentidadeOcupacaoVeiculo Ocupacao(int segundos = 30) => new IdentidadeOcupacaoVeiculo(Inicio.AddSeconds(segundos), ResumoOcupacao());

        /// <summary>
        /// The occupancy event is fixed at 21 to match ResumoOcupacao's default, and only the
        /// sensor number varies. The key rests on the session directly, not on ResumoOcupacao.
        /// </summary>
        internal static IdentidadeResumoSensorOcupacaoVeiculo ResumoSensor(int sensor = 31) => new IdentidadeResumoSensorOcupacaoVeiculo(new IdentidadeEventoOcupacao(21), new IdentidadeEventoSensor(sensor), SessaoVeiculo());

        /// <summary>
        /// Defaults to 40 s, ten seconds after the default Ocupacao, under ResumoSensor() with
        /// sensor 31.
        /// </summary>
        internal static IdentidadeSensorOcupacaoVeiculo SensorOcupacao(int segundos = 40) => new IdentidadeSensorOcupacaoVeiculo(Inicio.AddSeconds(segundos), ResumoSensor());

        /// <summary>
        /// Wraps each number as an ArcDegree and passes them in the order Position2D's constructor
        /// receives them.
        /// </summary>
        internal static Position2D Ponto(double latitude, double longitude) => new Position2D(new ArcDegree(latitude), new ArcDegree(longitude));

        [Fact]
        public async Task SessaoVeiculo_GuardaRestauraSalvaERemove()
        {
            // In this local function, SessaoVeiculo(...) with an int argument calls the identity
            // helper, while new SessaoVeiculo builds the aggregate. False gives device 8 and nulls
            // all twenty-one trailing arguments, including the two floats and the Celsius and Bar
            // pairs.
            SessaoVeiculo Sessao(bool o) => new SessaoVeiculo(SessaoVeiculo(o ? 7 : 8), new IdentidadeVeiculo(11), new IdentidadeFrota(12), new IdentidadeFrenteTrabalho(13), new IdentidadeTurno(16),
                o ? Inicio.AddHours(8) : null, o ? new Hectare(42.5) : null, o ? new Hectare(48.25) : null, o ? new Kilometre(12.5) : null, o ? new Kilometre(15.75) : null,
                o ? new Second(27000) : null, o ? new Second(28800) : null, o ? new Second(1800) : null, o ? new Second(28000) : null, o ? new Second(900) : null,
                o ? new Second(27500) : null, o ? new Second(600) : null, o ? new Second(30000) : null, o ? new KilometrePerHour(8.5) : null, o ? new KilometrePerHour(1.25) : null,
                o ? 1850.5f : null, o ? 120.25f : null, o ? new Celsius(88.5) : null, o ? new Celsius(2.75) : null, o ? new Bar(3.5) : null, o ? new Bar(0.125) : null);
            using var campo = new Campo();
            await campo.Ciclo<RepositorioSessaoVeiculo>(Sessao(true), Sessao(false));
        }

        [Fact]
        public async Task ResumoOcupacaoVeiculo_GuardaRestauraSalvaERemove()
        {
            using var campo = new Campo();
            // The second instance uses event 22, count 1 and 60 s, with all ten measures null.
            await campo.Ciclo<RepositorioResumoOcupacaoVeiculo>(
                new ResumoOcupacaoVeiculo(ResumoOcupacao(), 5, new Second(3600), new Hectare(2.5), new Kilometre(3.25), new KilometrePerHour(6.75), new KilometrePerHour(0.375),
                    1750.5f, 95.25f, new Celsius(86.5), new Celsius(1.75), new Bar(4.5), new Bar(0.625)),
                new ResumoOcupacaoVeiculo(ResumoOcupacao(22), 1, new Second(60), null, null, null, null, null, null, null, null, null, null));
        }

        [Fact]
        public async Task OcupacaoVeiculo_GuardaRestauraSalvaERemove()
        {
            using var campo = new Campo();
            // Ocupacao() at 30 s and Ocupacao(45) give different keys, and the empty instance also
            // sits at another point.
            await campo.Ciclo<RepositorioOcupacaoVeiculo>(
                new OcupacaoVeiculo(Ocupacao(), Ponto(-21.5, -47.75), new Second(120), new Hectare(0.5), new Kilometre(1.25), new KilometrePerHour(7.5), new KilometrePerHour(0.875),
                    1650.5f, 85.25f, new Celsius(84.5), new Celsius(1.5), new Bar(5.5), new Bar(0.25)),
                new OcupacaoVeiculo(Ocupacao(45), Ponto(-22.25, -48.5), new Second(90), null, null, null, null, null, null, null, null, null, null));
        }

        [Fact]
        public async Task ResumoSensorOcupacaoVeiculo_GuardaRestauraSalvaERemove()
        {
            using var campo = new Campo();
            // Sensors 31 and 32 sit under the same event 21, with counts 4 and 2; the second
            // instance's four measures are null.
            await campo.Ciclo<RepositorioResumoSensorOcupacaoVeiculo>(
                new ResumoSensorOcupacaoVeiculo(ResumoSensor(), 4, new Hectare(6.5), new Kilometre(7.25), 0.1, 0.02),
                new ResumoSensorOcupacaoVeiculo(ResumoSensor(32), 2, null, null, null, null));
        }

        [Fact]
        public async Task SensorOcupacaoVeiculo_GuardaRestauraSalvaERemove()
        {
            using var campo = new Campo();
            // SensorOcupacao() at 40 s and SensorOcupacao(50) give the two keys, and the second
            // instance nulls its four measures.
            await campo.Ciclo<RepositorioSensorOcupacaoVeiculo>(
                new SensorOcupacaoVeiculo(SensorOcupacao(), Ponto(-20.125, -46.375), new Hectare(1.5), new Kilometre(2.25), 12.3, 0.45),
                new SensorOcupacaoVeiculo(SensorOcupacao(50), Ponto(-20.625, -46.875), null, null, null, null));
        }

        [Fact]
        public async Task AlarmeVeiculo_GuardaRestauraERemove()
        {
            using var campo = new Campo();
            // Alarm event 41, keyed directly on the device-7 session at 60 s.
            await campo.Ciclo<RepositorioAlarmeVeiculo>(
                new AlarmeVeiculo(new IdentidadeAlarmeVeiculo(Inicio.AddSeconds(60), new IdentidadeEventoAlarme(41), SessaoVeiculo()), Ponto(-19.5, -45.25), 3.75));
        }

        [Fact]
        public async Task ManutencaoVeiculo_GuardaRestauraERemove()
        {
            using var campo = new Campo();
            // Maintenance event 51 at 70 s, keyed on the session like the alarm.
            await campo.Ciclo<RepositorioManutencaoVeiculo>(
                new ManutencaoVeiculo(new IdentidadeManutencaoVeiculo(Inicio.AddSeconds(70), new IdentidadeEventoManutencao(51), SessaoVeiculo()), Ponto(-18.75, -44.5), 2.125));
        }

        [Fact]
        public async Task SensorVeiculo_GuardaRestauraERemove()
        {
            using var campo = new Campo();
            // Sensor event 31 at 80 s on the session. This is the same number ResumoSensor uses by
            // default, but in a different key type.
            await campo.Ciclo<RepositorioSensorVeiculo>(
                new SensorVeiculo(new IdentidadeSensorVeiculo(Inicio.AddSeconds(80), new IdentidadeEventoSensor(31), SessaoVeiculo()), Ponto(-17.25, -43.75), 9.5));
        }

        [Fact]
        public async Task SensorTelemetriaVeiculo_GuardaRestauraERemove()
        {
            using var campo = new Campo();
            // Keyed 90 s after Inicio, under SensorOcupacao() at 40 s with sensor 31 and event 21.
            await campo.Ciclo<RepositorioSensorTelemetriaVeiculo>(
                new SensorTelemetriaVeiculo(new IdentidadeSensorTelemetriaVeiculo(Inicio.AddSeconds(90), SensorOcupacao()), Ponto(-16.5, -42.25), 7.7, new Metre(12.5)));
        }

        [Fact]
        public async Task TelemetriaVeiculo_GuardaRestauraERemove()
        {
            using var campo = new Campo();
            // Keyed 100 s after Inicio under Ocupacao() at 30 s, with every argument set and none
            // null.
            await campo.Ciclo<RepositorioTelemetriaVeiculo>(
                new TelemetriaVeiculo(new IdentidadeTelemetriaVeiculo(Inicio.AddSeconds(100), Ocupacao()), Ponto(-45, 90), new Metre(612.5), 275.5f, 3.25f,
                    new KilometrePerHour(9.75), 1550.5f, new Metre(18.5), new Celsius(82.5), new Bar(6.25)));
        }
    }
}
