/*
 * Defines the immutable identity types of the vehicle session model, which nest into chains that
 * all end at a session identity made of a start date and a device. Occupation and
 * sensor-occupation summaries combine events with a session. Occupations and sensor occupations
 * add a date to a summary, and telemetry and sensor telemetry add a date to those. Sensor, alarm
 * and maintenance identities pair a date and an event with a session directly.
 */
using System;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;

namespace Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo
{
    /// <summary>
    /// None of these classes overrides Equals or GetHashCode, so two identities built from the same
    /// values compare unequal and do not match as dictionary keys; only the same instance is equal.
    /// </summary>
    public sealed class IdentidadeSessaoVeiculo
    {
        public IdentidadeSessaoVeiculo(DateTime dataInicio, IdentidadeDispositivo dispositivo)
        {
            DataInicio = dataInicio;
            Dispositivo = dispositivo;
        }

        public DateTime DataInicio { get; }
        public IdentidadeDispositivo Dispositivo { get; }
    }

    public sealed class IdentidadeResumoOcupacaoVeiculo
    {
        /// <summary>
        /// Links an occupation event to the session it happened in, and serves as the parent of
        /// IdentidadeOcupacaoVeiculo.
        /// </summary>
        public IdentidadeResumoOcupacaoVeiculo(IdentidadeEventoOcupacao evento, IdentidadeSessaoVeiculo sessaoVeiculo)
        {
            Evento = evento;
            SessaoVeiculo = sessaoVeiculo;
        }

        public IdentidadeEventoOcupacao Evento { get; }
        public IdentidadeSessaoVeiculo SessaoVeiculo { get; }
    }

    public sealed class IdentidadeOcupacaoVeiculo
    {
        public IdentidadeOcupacaoVeiculo(DateTime data, IdentidadeResumoOcupacaoVeiculo resumoOcupacao)
        {
            Data = data;
            ResumoOcupacao = resumoOcupacao;
        }

        public DateTime Data { get; }
        public IdentidadeResumoOcupacaoVeiculo ResumoOcupacao { get; }
    }

    public sealed class IdentidadeTelemetriaVeiculo
    {
        /// <summary>
        /// Telemetry has the deepest chain: date, occupation, occupation summary, then session, so
        /// reaching the session takes OcupacaoVeiculo.ResumoOcupacao.SessaoVeiculo.
        /// </summary>
        public IdentidadeTelemetriaVeiculo(DateTime data, IdentidadeOcupacaoVeiculo ocupacaoVeiculo)
        {
            Data = data;
            OcupacaoVeiculo = ocupacaoVeiculo;
        }

        public DateTime Data { get; }
        public IdentidadeOcupacaoVeiculo OcupacaoVeiculo { get; }
    }

    public sealed class IdentidadeResumoSensorOcupacaoVeiculo
    {
        /// <summary>
        /// Adds the sensor event to the occupation event and session, so two summaries for the same
        /// occupation event and session differ when their sensor events differ.
        /// </summary>
        public IdentidadeResumoSensorOcupacaoVeiculo(
            IdentidadeEventoOcupacao eventoOcupacao,
            IdentidadeEventoSensor eventoSensor,
            IdentidadeSessaoVeiculo sessaoVeiculo)
        {
            EventoOcupacao = eventoOcupacao;
            EventoSensor = eventoSensor;
            SessaoVeiculo = sessaoVeiculo;
        }

        public IdentidadeEventoOcupacao EventoOcupacao { get; }
        public IdentidadeEventoSensor EventoSensor { get; }
        public IdentidadeSessaoVeiculo SessaoVeiculo { get; }
    }

    public sealed class IdentidadeSensorOcupacaoVeiculo
    {
        public IdentidadeSensorOcupacaoVeiculo(DateTime data, IdentidadeResumoSensorOcupacaoVeiculo resumoSensorOcupacao)
        {
            Data = data;
            ResumoSensorOcupacao = resumoSensorOcupacao;
        }

        public DateTime Data { get; }
        public IdentidadeResumoSensorOcupacaoVeiculo ResumoSensorOcupacao { get; }
    }

    public sealed class IdentidadeSensorTelemetriaVeiculo
    {
        /// <summary>
        /// Reaching the session from here takes
        /// SensorOcupacaoVeiculo.ResumoSensorOcupacao.SessaoVeiculo.
        /// </summary>
        public IdentidadeSensorTelemetriaVeiculo(DateTime data, IdentidadeSensorOcupacaoVeiculo sensorOcupacaoVeiculo)
        {
            Data = data;
            SensorOcupacaoVeiculo = sensorOcupacaoVeiculo;
        }

        public DateTime Data { get; }
        public IdentidadeSensorOcupacaoVeiculo SensorOcupacaoVeiculo { get; }
    }

    public sealed class IdentidadeSensorVeiculo
    {
        public IdentidadeSensorVeiculo(DateTime data, IdentidadeEventoSensor evento, IdentidadeSessaoVeiculo sessaoVeiculo)
        {
            Data = data;
            Evento = evento;
            SessaoVeiculo = sessaoVeiculo;
        }

        public DateTime Data { get; }
        public IdentidadeEventoSensor Evento { get; }
        public IdentidadeSessaoVeiculo SessaoVeiculo { get; }
    }

    public sealed class IdentidadeAlarmeVeiculo
    {
        /// <summary>
        /// Alarm and maintenance identities have the same shape as the sensor identity, a date, an
        /// event and a session, and differ only in the event type.
        /// </summary>
        public IdentidadeAlarmeVeiculo(DateTime data, IdentidadeEventoAlarme evento, IdentidadeSessaoVeiculo sessaoVeiculo)
        {
            Data = data;
            Evento = evento;
            SessaoVeiculo = sessaoVeiculo;
        }

        public DateTime Data { get; }
        public IdentidadeEventoAlarme Evento { get; }
        public IdentidadeSessaoVeiculo SessaoVeiculo { get; }
    }

    public sealed class IdentidadeManutencaoVeiculo
    {
        public IdentidadeManutencaoVeiculo(DateTime data, IdentidadeEventoManutencao evento, IdentidadeSessaoVeiculo sessaoVeiculo)
        {
            Data = data;
            Evento = evento;
            SessaoVeiculo = sessaoVeiculo;
        }

        public DateTime Data { get; }
        public IdentidadeEventoManutencao Evento { get; }
        public IdentidadeSessaoVeiculo SessaoVeiculo { get; }
    }
}
