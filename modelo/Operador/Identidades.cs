/*
 * Defines the nested keys of the operator session model. A session is keyed by start time and
 * device, an occupation summary by event and session, an occupation by timestamp and summary, and
 * a telemetry sample by timestamp and occupation. Each sealed class only stores its parts, and
 * since none overrides Equals or GetHashCode, keys with equal parts still compare as different
 * objects.
 */
using System;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;

namespace Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoOperador
{
    /// <summary>
    /// Same shape as the mission session key but a separate type, so the compiler rejects passing
    /// one where the other is expected.
    /// </summary>
    public sealed class IdentidadeSessaoOperador
    {
        public IdentidadeSessaoOperador(DateTime dataInicio, IdentidadeDispositivo dispositivo)
        {
            DataInicio = dataInicio;
            Dispositivo = dispositivo;
        }

        public DateTime DataInicio { get; }
        public IdentidadeDispositivo Dispositivo { get; }
    }

    public sealed class IdentidadeResumoOcupacaoOperador
    {
        public IdentidadeResumoOcupacaoOperador(IdentidadeEventoOcupacao evento, IdentidadeSessaoOperador sessaoOperador)
        {
            Evento = evento;
            SessaoOperador = sessaoOperador;
        }

        public IdentidadeEventoOcupacao Evento { get; }
        public IdentidadeSessaoOperador SessaoOperador { get; }
    }

    public sealed class IdentidadeOcupacaoOperador
    {
        public IdentidadeOcupacaoOperador(DateTime data, IdentidadeResumoOcupacaoOperador resumoOcupacao)
        {
            Data = data;
            ResumoOcupacao = resumoOcupacao;
        }

        public DateTime Data { get; }
        public IdentidadeResumoOcupacaoOperador ResumoOcupacao { get; }
    }

    public sealed class IdentidadeTelemetriaOperador
    {
        public IdentidadeTelemetriaOperador(DateTime data, IdentidadeOcupacaoOperador ocupacaoOperador)
        {
            Data = data;
            OcupacaoOperador = ocupacaoOperador;
        }

        public DateTime Data { get; }
        public IdentidadeOcupacaoOperador OcupacaoOperador { get; }
    }
}
