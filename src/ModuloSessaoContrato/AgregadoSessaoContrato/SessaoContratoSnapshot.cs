/*
 * Extends the session contract entity with an entity version, so a session read from storage can
 * take part in optimistic locking. The constructor forwards every domain value to the base class
 * unchanged and keeps only the version for itself.
 */
using System;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSessaoContrato {
    internal sealed class SessaoContratoSnapshot : SessaoContrato, OptimisticallyLocked {
        /// <summary>
        /// The nullable end date and measurements are forwarded as given. This class adds no checks
        /// of its own and leaves any validation to the base constructor.
        /// </summary>
        public SessaoContratoSnapshot(IdentidadeSessaoContrato identidade, IdentidadeVeiculo identidadeVeiculo, IdentidadeFrota identidadeFrota, IdentidadeFrenteTrabalho identidadeFrenteTrabalho, IdentidadeImplemento identidadeImplemento, IdentidadePessoa identidadeOperador, IdentidadeTurno identidadeTurno, IdentidadeContratoOperacional identidadeContratoOperacional, DateTime? dataFim, Hectare? areaProdutiva, Hectare? areaPercorrida, Kilometre? distanciaProdutiva, Kilometre? distanciaPercorrida, Second? tempoProdutivo, Second? tempoProgramadoVeiculo, Second? tempoImprodutivoVeiculo, Second? tempoProgramadoOperador, Second? tempoImprodutivoOperador, Second? tempoProgramadoAtividade, Second? tempoImprodutivoAtividade, Second? tempoProgramadoEmpresa, KilometrePerHour? mediaVelocidade, KilometrePerHour? desvioPadraoVelocidade, EntityVersion version) : base(identidade, identidadeVeiculo, identidadeFrota, identidadeFrenteTrabalho, identidadeImplemento, identidadeOperador, identidadeTurno, identidadeContratoOperacional, dataFim, areaProdutiva, areaPercorrida, distanciaProdutiva, distanciaPercorrida, tempoProdutivo, tempoProgramadoVeiculo, tempoImprodutivoVeiculo, tempoProgramadoOperador, tempoImprodutivoOperador, tempoProgramadoAtividade, tempoImprodutivoAtividade, tempoProgramadoEmpresa, mediaVelocidade, desvioPadraoVelocidade) {
            Version = version;
        }

        /// <summary>
        /// The property is get-only and set once in the constructor, so it keeps the version
        /// supplied when the snapshot was built. A different version needs a new snapshot instance.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
