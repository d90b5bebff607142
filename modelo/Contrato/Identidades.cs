/*
 * Defines the composite keys for the session-related records as immutable sealed classes, each
 * built from its parts. A session is a start time plus a device, and a session-recipe adds a
 * recipe. Occupation and sensor-occupation summaries hang off a session-recipe and event
 * identities, and individual occupations, sensor occupations and application readings add a date
 * to their parent. No class overrides Equals or GetHashCode, so two separately built keys with
 * equal parts are different objects to ==, Equals and hash-based collections.
 */
using System;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;

namespace Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato
{
    /// <summary>
    /// Root of every chain: a session is keyed by its start time and the device.
    /// </summary>
    public sealed class IdentidadeSessaoContrato
    {
        public IdentidadeSessaoContrato(DateTime inicio, IdentidadeDispositivo dispositivo)
        {
            DataInicio = inicio;
            Dispositivo = dispositivo;
        }

        public DateTime DataInicio { get; }
        public IdentidadeDispositivo Dispositivo { get; }
    }

    public sealed class IdentidadeSessaoReceitaContrato
    {
        public IdentidadeSessaoReceitaContrato(IdentidadeSessaoContrato contrato, IdentidadeReceita receita)
        {
            SessaoContrato = contrato;
            Receita = receita;
        }

        public IdentidadeSessaoContrato SessaoContrato { get; }
        public IdentidadeReceita Receita { get; }
    }

    public sealed class IdentidadeResumoOcupacaoContrato
    {
        public IdentidadeResumoOcupacaoContrato(IdentidadeEventoOcupacao evento, IdentidadeSessaoReceitaContrato sessaoReceitaContrato)
        {
            Evento = evento;
            SessaoReceitaContrato = sessaoReceitaContrato;
        }

        public IdentidadeEventoOcupacao Evento { get; }
        public IdentidadeSessaoReceitaContrato SessaoReceitaContrato { get; }
    }

    /// <summary>
    /// Adds a date to a summary identity, so several occupations can share one summary and differ
    /// only by Data.
    /// </summary>
    public sealed class IdentidadeOcupacaoContrato
    {
        public IdentidadeOcupacaoContrato(DateTime data, IdentidadeResumoOcupacaoContrato resumoOcupacao)
        {
            Data = data;
            ResumoOcupacao = resumoOcupacao;
        }

        public DateTime Data { get; }
        public IdentidadeResumoOcupacaoContrato ResumoOcupacao { get; }
    }

    /// <summary>
    /// Extends the occupation-summary key with a sensor event, under the same kind of
    /// session-recipe identity.
    /// </summary>
    public sealed class IdentidadeResumoSensorOcupacaoContrato
    {
        public IdentidadeResumoSensorOcupacaoContrato(IdentidadeEventoOcupacao eventoOcupacao, IdentidadeEventoSensor eventoSensor, IdentidadeSessaoReceitaContrato contratoReceita)
        {
            EventoOcupacao = eventoOcupacao;
            EventoSensor = eventoSensor;
            SessaoReceitaContrato = contratoReceita;
        }

        public IdentidadeEventoOcupacao EventoOcupacao { get; }
        public IdentidadeEventoSensor EventoSensor { get; }
        public IdentidadeSessaoReceitaContrato SessaoReceitaContrato { get; }
    }

    public sealed class IdentidadeSensorOcupacaoContrato
    {
        public IdentidadeSensorOcupacaoContrato(DateTime data, IdentidadeResumoSensorOcupacaoContrato resumoSensorOcupacao)
        {
            Data = data;
            ResumoSensorOcupacao = resumoSensorOcupacao;
        }

        public DateTime Data { get; }
        public IdentidadeResumoSensorOcupacaoContrato ResumoSensorOcupacao { get; }
    }

    /// <summary>
    /// Three levels deep: a reading date, then an occupation date, then the summary with its event
    /// and session-recipe, whose session holds the start time and device.
    /// </summary>
    public sealed class IdentidadeApontamentoProdutoContrato
    {
        public IdentidadeApontamentoProdutoContrato(DateTime data, IdentidadeOcupacaoContrato ocupacaoContrato)
        {
            Data = data;
            OcupacaoContrato = ocupacaoContrato;
        }

        public DateTime Data { get; }
        public IdentidadeOcupacaoContrato OcupacaoContrato { get; }
    }

    /// <summary>
    /// Mirrors the product application key on the sensor side, nesting a date under a sensor
    /// occupation.
    /// </summary>
    public sealed class IdentidadeSensorApontamentoProdutoContrato
    {
        public IdentidadeSensorApontamentoProdutoContrato(DateTime data, IdentidadeSensorOcupacaoContrato sensorOcupacaoContrato)
        {
            Data = data;
            SensorOcupacaoContrato = sensorOcupacaoContrato;
        }

        public DateTime Data { get; }
        public IdentidadeSensorOcupacaoContrato SensorOcupacaoContrato { get; }
    }

    /// <summary>
    /// The alarm, sensor and event keys share one shape: a date, an event identity of their own
    /// kind, and the session directly, skipping the recipe level.
    /// </summary>
    public sealed class IdentidadeAlarmeContrato
    {
        public IdentidadeAlarmeContrato(DateTime data, IdentidadeEventoAlarme evento, IdentidadeSessaoContrato sessaoContrato)
        {
            Data = data;
            Evento = evento;
            SessaoContrato = sessaoContrato;
        }

        public DateTime Data { get; }
        public IdentidadeEventoAlarme Evento { get; }
        public IdentidadeSessaoContrato SessaoContrato { get; }
    }

    public sealed class IdentidadeSensorContrato
    {
        public IdentidadeSensorContrato(DateTime data, IdentidadeEventoSensor evento, IdentidadeSessaoContrato sessaoContrato)
        {
            Data = data;
            Evento = evento;
            SessaoContrato = sessaoContrato;
        }

        public DateTime Data { get; }
        public IdentidadeEventoSensor Evento { get; }
        public IdentidadeSessaoContrato SessaoContrato { get; }
    }

    /// <summary>
    /// Names its date DataEvento rather than the Data used by the sibling keys, and points at an
    /// occupation event identity.
    /// </summary>
    public sealed class IdentidadeEventoContrato
    {
        public IdentidadeEventoContrato(DateTime dataEvento, IdentidadeEventoOcupacao evento, IdentidadeSessaoContrato sessaoContrato)
        {
            DataEvento = dataEvento;
            Evento = evento;
            SessaoContrato = sessaoContrato;
        }

        public DateTime DataEvento { get; }
        public IdentidadeEventoOcupacao Evento { get; }
        public IdentidadeSessaoContrato SessaoContrato { get; }
    }
}
