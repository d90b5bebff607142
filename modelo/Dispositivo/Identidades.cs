/*
 * Defines the key types for the device records as a chain. IdentidadeSessaoDispositivo pairs a
 * start time with a device, the summary key adds an occupancy event to a session, the occupancy
 * key adds a time to a summary, and the telemetry key adds a time to an occupancy. The alarm and
 * sensor keys attach a time and an event directly to a session. Each is a sealed class with
 * get-only properties and no Equals override, so two keys built from the same values compare
 * unequal by reference.
 */
using System;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;

namespace Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo
{
    public sealed class IdentidadeSessaoDispositivo
    {
        /// <summary>
        /// Has no null checks, so a null dispositivo is stored, and every key built on this one
        /// carries it along.
        /// </summary>
        public IdentidadeSessaoDispositivo(DateTime dataInicio, IdentidadeDispositivo dispositivo)
        {
            DataInicio = dataInicio;
            Dispositivo = dispositivo;
        }

        public DateTime DataInicio { get; }
        public IdentidadeDispositivo Dispositivo { get; }
    }

    public sealed class IdentidadeResumoOcupacaoDispositivo
    {
        public IdentidadeResumoOcupacaoDispositivo(IdentidadeEventoOcupacao evento, IdentidadeSessaoDispositivo sessaoDispositivo)
        {
            Evento = evento;
            SessaoDispositivo = sessaoDispositivo;
        }

        public IdentidadeEventoOcupacao Evento { get; }
        public IdentidadeSessaoDispositivo SessaoDispositivo { get; }
    }

    public sealed class IdentidadeOcupacaoDispositivo
    {
        /// <summary>
        /// Holds the whole summary key by reference, so building it needs the session key as well,
        /// two levels down.
        /// </summary>
        public IdentidadeOcupacaoDispositivo(DateTime data, IdentidadeResumoOcupacaoDispositivo resumoOcupacao)
        {
            Data = data;
            ResumoOcupacao = resumoOcupacao;
        }

        public DateTime Data { get; }
        public IdentidadeResumoOcupacaoDispositivo ResumoOcupacao { get; }
    }

    public sealed class IdentidadeTelemetriaDispositivo
    {
        public IdentidadeTelemetriaDispositivo(DateTime data, IdentidadeOcupacaoDispositivo ocupacaoDispositivo)
        {
            Data = data;
            OcupacaoDispositivo = ocupacaoDispositivo;
        }

        public DateTime Data { get; }
        public IdentidadeOcupacaoDispositivo OcupacaoDispositivo { get; }
    }

    public sealed class IdentidadeAlarmeDispositivo
    {
        public IdentidadeAlarmeDispositivo(DateTime data, IdentidadeEventoAlarme evento, IdentidadeSessaoDispositivo sessaoDispositivo)
        {
            Data = data;
            Evento = evento;
            SessaoDispositivo = sessaoDispositivo;
        }

        public DateTime Data { get; }
        public IdentidadeEventoAlarme Evento { get; }
        public IdentidadeSessaoDispositivo SessaoDispositivo { get; }
    }

    public sealed class IdentidadeSensorDispositivo
    {
        public IdentidadeSensorDispositivo(DateTime data, IdentidadeEventoSensor evento, IdentidadeSessaoDispositivo sessaoDispositivo)
        {
            Data = data;
            Evento = evento;
            SessaoDispositivo = sessaoDispositivo;
        }

        public DateTime Data { get; }
        public IdentidadeEventoSensor Evento { get; }
        public IdentidadeSessaoDispositivo SessaoDispositivo { get; }
    }
}
