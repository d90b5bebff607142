/*
 * Records one vehicle maintenance reading as a read-only position and numeric value, keyed by
 * IdentidadeManutencaoVeiculo. Its repositories look it up and add or remove it, and the record
 * matches AlarmeVeiculo field for field.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoVeiculo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoVeiculo.AgregadoManutencaoVeiculo
{
    public class ManutencaoVeiculo
    {
        /// <summary>
        /// The arguments are stored as given. Valor is a double with no unit and no range check.
        /// </summary>
        public ManutencaoVeiculo(IdentidadeManutencaoVeiculo identidade, Position2D posicao, double valor)
        {
            Identidade = identidade;
            Posicao = posicao;
            Valor = valor;
        }

        public IdentidadeManutencaoVeiculo Identidade { get; }
        public Position2D Posicao { get; }
        public double Valor { get; }
    }

    public interface RepositorioLeituraManutencaoVeiculo
    {
        Task<ManutencaoVeiculo> Restaurar(IdentidadeManutencaoVeiculo identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeManutencaoVeiculo identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioManutencaoVeiculo : RepositorioLeituraManutencaoVeiculo
    {
        Task Adicionar(ManutencaoVeiculo eventoManutencaoVeiculo, WorkContext context = null);
        Task Remover(ManutencaoVeiculo eventoManutencaoVeiculo, WorkContext context = null);
    }
}
