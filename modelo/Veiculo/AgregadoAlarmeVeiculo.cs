/*
 * Records one vehicle alarm as a read-only position and numeric value, keyed by
 * IdentidadeAlarmeVeiculo. Its repositories look it up and add or remove it.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoAlarmeVeiculo
{
    public class AlarmeVeiculo
    {
        /// <summary>
        /// Valor is a bare double with no unit type and no range check, so its scale is whatever
        /// the caller supplies.
        /// </summary>
        public AlarmeVeiculo(IdentidadeAlarmeVeiculo identidade, Position2D posicao, double valor)
        {
            Identidade = identidade;
            Posicao = posicao;
            Valor = valor;
        }

        public IdentidadeAlarmeVeiculo Identidade { get; }
        public Position2D Posicao { get; }
        public double Valor { get; }
    }

    public interface RepositorioLeituraAlarmeVeiculo
    {
        Task<AlarmeVeiculo> Restaurar(IdentidadeAlarmeVeiculo identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeAlarmeVeiculo identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioAlarmeVeiculo : RepositorioLeituraAlarmeVeiculo
    {
        Task Adicionar(AlarmeVeiculo eventoAlarmeVeiculo, WorkContext context = null);
        Task Remover(AlarmeVeiculo eventoAlarmeVeiculo, WorkContext context = null);
    }
}
