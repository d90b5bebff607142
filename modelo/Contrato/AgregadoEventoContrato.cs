/*
 * Records an occupation event of a contract session as an immutable pair of identity and position.
 * A read interface offers Restaurar and Existe, and a write interface adds Adicionar and Remover.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoEventoContrato
{
    public class EventoContrato
    {
        /// <summary>
        /// Both values are stored unchanged without checks and cannot be reassigned afterwards.
        /// </summary>
        public EventoContrato(IdentidadeEventoContrato identidade, Position2D posicao)
        {
            Identidade = identidade;
            Posicao = posicao;
        }

        public IdentidadeEventoContrato Identidade { get; }
        public Position2D Posicao { get; }
    }

    public interface RepositorioLeituraEventoContrato
    {
        /// <summary>
        /// Lookups take the composite key of event date, occupation event and session.
        /// </summary>
        Task<EventoContrato> Restaurar(IdentidadeEventoContrato identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeEventoContrato identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioEventoContrato : RepositorioLeituraEventoContrato
    {
        Task Adicionar(EventoContrato contrato, WorkContext context = null);
        Task Remover(EventoContrato contrato, WorkContext context = null);
    }
}
