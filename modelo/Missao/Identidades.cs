/*
 * Defines the composite keys of the mission session model, each a sealed class whose constructor
 * stores its parts in get-only properties. Keys nest: a session is keyed by start time and device,
 * a recipe session by session and recipe, and an occupation summary by occupation event and recipe
 * session. Deeper records add a timestamp to the key one level above, so every key carries the
 * whole path back to its session. None overrides Equals or GetHashCode, so two keys built from
 * equal parts are still different objects to ==, Equals and hash-based collections.
 */
using System;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;

namespace Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao
{
    /// <summary>
    /// Root of the chain: a session is keyed by when it started and by the device that recorded it.
    /// </summary>
    public sealed class IdentidadeSessaoMissao
    {
        public IdentidadeSessaoMissao(DateTime dataInicio, IdentidadeDispositivo dispositivo)
        {
            DataInicio = dataInicio;
            Dispositivo = dispositivo;
        }

        public DateTime DataInicio { get; }
        public IdentidadeDispositivo Dispositivo { get; }
    }

    public sealed class IdentidadeSessaoReceitaMissao
    {
        public IdentidadeSessaoReceitaMissao(IdentidadeSessaoMissao sessaoMissao, IdentidadeReceita receita)
        {
            SessaoMissao = sessaoMissao;
            Receita = receita;
        }

        public IdentidadeSessaoMissao SessaoMissao { get; }
        public IdentidadeReceita Receita { get; }
    }

    public sealed class IdentidadeResumoOcupacaoMissao
    {
        public IdentidadeResumoOcupacaoMissao(IdentidadeEventoOcupacao evento, IdentidadeSessaoReceitaMissao sessaoReceitaMissao)
        {
            Evento = evento;
            SessaoReceitaMissao = sessaoReceitaMissao;
        }

        public IdentidadeEventoOcupacao Evento { get; }
        public IdentidadeSessaoReceitaMissao SessaoReceitaMissao { get; }
    }

    public sealed class IdentidadeOcupacaoMissao
    {
        public IdentidadeOcupacaoMissao(DateTime data, IdentidadeResumoOcupacaoMissao resumoOcupacao)
        {
            Data = data;
            ResumoOcupacao = resumoOcupacao;
        }

        public DateTime Data { get; }
        public IdentidadeResumoOcupacaoMissao ResumoOcupacao { get; }
    }

    public sealed class IdentidadeApontamentoProdutoMissao
    {
        /// <summary>
        /// The parameter is named dataMissao but is stored in Data, like the other timestamped
        /// keys.
        /// </summary>
        public IdentidadeApontamentoProdutoMissao(DateTime dataMissao, IdentidadeOcupacaoMissao ocupacaoMissao)
        {
            Data = dataMissao;
            OcupacaoMissao = ocupacaoMissao;
        }

        public DateTime Data { get; }
        public IdentidadeOcupacaoMissao OcupacaoMissao { get; }
    }

    public sealed class IdentidadeResumoSensorOcupacaoMissao
    {
        /// <summary>
        /// A sensor occupation summary needs both the occupation event and the sensor event, on top
        /// of the recipe session.
        /// </summary>
        public IdentidadeResumoSensorOcupacaoMissao(IdentidadeEventoOcupacao eventoOcupacao, IdentidadeEventoSensor eventoSensor, IdentidadeSessaoReceitaMissao sessaoReceitaMissao)
        {
            EventoOcupacao = eventoOcupacao;
            EventoSensor = eventoSensor;
            SessaoReceitaMissao = sessaoReceitaMissao;
        }

        public IdentidadeEventoOcupacao EventoOcupacao { get; }
        public IdentidadeEventoSensor EventoSensor { get; }
        public IdentidadeSessaoReceitaMissao SessaoReceitaMissao { get; }
    }

    public sealed class IdentidadeSensorOcupacaoMissao
    {
        public IdentidadeSensorOcupacaoMissao(DateTime data, IdentidadeResumoSensorOcupacaoMissao resumoSensorOcupacao)
        {
            Data = data;
            ResumoSensorOcupacao = resumoSensorOcupacao;
        }

        public DateTime Data { get; }
        public IdentidadeResumoSensorOcupacaoMissao ResumoSensorOcupacao { get; }
    }

    /// <summary>
    /// Third level of the sensor chain: the sensor summary, then a timestamped sensor occupation,
    /// then this timestamped product entry.
    /// </summary>
    public sealed class IdentidadeSensorApontamentoProdutoMissao
    {
        public IdentidadeSensorApontamentoProdutoMissao(DateTime data, IdentidadeSensorOcupacaoMissao sensorOcupacaoMissao)
        {
            Data = data;
            SensorOcupacaoMissao = sensorOcupacaoMissao;
        }

        public DateTime Data { get; }
        public IdentidadeSensorOcupacaoMissao SensorOcupacaoMissao { get; }
    }

    /// <summary>
    /// Sensor and alarm keys skip the recipe level and hang directly off the session identity, each
    /// with its own timestamp and event.
    /// </summary>
    public sealed class IdentidadeSensorMissao
    {
        public IdentidadeSensorMissao(DateTime data, IdentidadeEventoSensor evento, IdentidadeSessaoMissao sessaoMissao)
        {
            Data = data;
            Evento = evento;
            SessaoMissao = sessaoMissao;
        }

        public DateTime Data { get; }
        public IdentidadeEventoSensor Evento { get; }
        public IdentidadeSessaoMissao SessaoMissao { get; }
    }

    public sealed class IdentidadeAlarmeMissao
    {
        public IdentidadeAlarmeMissao(DateTime data, IdentidadeEventoAlarme evento, IdentidadeSessaoMissao sessaoMissao)
        {
            Data = data;
            Evento = evento;
            SessaoMissao = sessaoMissao;
        }

        public DateTime Data { get; }
        public IdentidadeEventoAlarme Evento { get; }
        public IdentidadeSessaoMissao SessaoMissao { get; }
    }
}
