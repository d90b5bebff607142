/*
 * Defines an immutable alarm record tied to a contract session, holding a position and a numeric
 * value. A read-only repository interface offers Restaurar and Existe, and a writable one adds
 * Adicionar and Remover on top of it. There is no Salvar, so a stored alarm changes only through
 * Remover and Adicionar.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoAlarmeContrato
{
    public class AlarmeContrato
    {
        public AlarmeContrato(IdentidadeAlarmeContrato identidade, Position2D posicao, double valor)
        {
            Identidade = identidade;
            Posicao = posicao;
            Valor = valor;
        }

        public IdentidadeAlarmeContrato Identidade { get; }
        public Position2D Posicao { get; }
        public double Valor { get; }
    }

    public interface RepositorioLeituraAlarmeContrato
    {
        Task<AlarmeContrato> Restaurar(IdentidadeAlarmeContrato identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeAlarmeContrato identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioAlarmeContrato : RepositorioLeituraAlarmeContrato
    {
        /// <summary>
        /// The WorkContext argument is optional and defaults to null.
        /// </summary>
        Task Adicionar(AlarmeContrato eventoAlarmeContrato, WorkContext context = null);
        Task Remover(AlarmeContrato eventoAlarmeContrato, WorkContext context = null);
    }
}
