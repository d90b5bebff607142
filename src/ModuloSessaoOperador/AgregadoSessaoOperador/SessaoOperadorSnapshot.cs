/*
 * Extends SessaoOperador with an EntityVersion so a session can be handled under the
 * OptimisticallyLocked contract. The constructor forwards the identity, the related vehicle,
 * fleet, work-front, operator and shift identities, and the nullable end date, area, distance,
 * time and speed measures to the base unchanged, then records the version.
 */
using System;
using Solribex.Domain.Model;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoOperador.AgregadoSessaoOperador;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoOperador;
using Solribex.Domain.Infrastructure.Database;
using Solribex.Domain.Infrastructure.Database.RepositoryServicing.Factories;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Infrastructure.Database.DataAccess;
using Solribex.Validation;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoOperador.AgregadoSessaoOperador
{
    /// <summary>
    /// Adds only the version on top of the domain type, so code that holds a SessaoOperador can
    /// receive this instance in its place.
    /// </summary>
    internal sealed class SessaoOperadorSnapshot :
        SessaoOperador, OptimisticallyLocked
    {
        /// <summary>
        /// Argument order must match the base constructor exactly, since many parameters share
        /// types such as Second? and Hectare? and a swapped pair would still compile.
        /// </summary>
        public SessaoOperadorSnapshot(
            IdentidadeSessaoOperador identidade,
            IdentidadeVeiculo identidadeVeiculo,
            IdentidadeFrota identidadeFrota,
            IdentidadeFrenteTrabalho identidadeFrenteTrabalho,
            IdentidadePessoa identidadeOperador,
            IdentidadeTurno identidadeTurno,
            DateTime? dataFim,
            Hectare? areaProdutiva,
            Hectare? areaPercorrida,
            Kilometre? distanciaProdutiva,
            Kilometre? distanciaPercorrida,
            Second? tempoProdutivo,
            Second? tempoProgramadoVeiculo,
            Second? tempoImprodutivoVeiculo,
            Second? tempoProgramadoOperador,
            Second? tempoImprodutivoOperador,
            Second? tempoProgramadoAtividade,
            Second? tempoImprodutivoAtividade,
            Second? tempoProgramadoEmpresa,
            KilometrePerHour? mediaVelocidade,
            KilometrePerHour? desvioPadraoVelocidade,
            EntityVersion version)
            : base(
                identidade,
                identidadeVeiculo,
                identidadeFrota,
                identidadeFrenteTrabalho,
                identidadeOperador,
                identidadeTurno,
                dataFim,
                areaProdutiva,
                areaPercorrida,
                distanciaProdutiva,
                distanciaPercorrida,
                tempoProdutivo,
                tempoProgramadoVeiculo,
                tempoImprodutivoVeiculo,
                tempoProgramadoOperador,
                tempoImprodutivoOperador,
                tempoProgramadoAtividade,
                tempoImprodutivoAtividade,
                tempoProgramadoEmpresa,
                mediaVelocidade,
                desvioPadraoVelocidade)
        {
            // Assigned after the base constructor has run, so the base's own initialisation never
            // sees the version.
            Version = version;
        }

        /// <summary>
        /// Get-only and set just in the constructor, so the version stays fixed for the life of
        /// this instance.
        /// </summary>
        public EntityVersion Version { get; }
    }
}
