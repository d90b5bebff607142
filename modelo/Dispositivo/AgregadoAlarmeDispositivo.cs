/*
 * Holds one positioned value keyed by an IdentidadeAlarmeDispositivo, which points at a device
 * session, and declares the repository contract for it. Reads take an optional CancellationToken,
 * while writes take an optional WorkContext that defaults to null. Neither interface declares a
 * Salvar.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoDispositivo;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoAlarmeDispositivo
{
    public class AlarmeDispositivo
    {
        /// <summary>
        /// Copies the arguments into get-only properties with no checks, so a null identidade is
        /// kept and the object never changes afterwards.
        /// </summary>
        public AlarmeDispositivo(IdentidadeAlarmeDispositivo identidade, Position2D posicao, double valor)
        {
            Identidade = identidade;
            Posicao = posicao;
            Valor = valor;
        }

        public IdentidadeAlarmeDispositivo Identidade { get; }
        public Position2D Posicao { get; }
        public double Valor { get; }
    }

    public interface RepositorioLeituraAlarmeDispositivo
    {
        Task<AlarmeDispositivo> Restaurar(IdentidadeAlarmeDispositivo identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeAlarmeDispositivo identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioAlarmeDispositivo : RepositorioLeituraAlarmeDispositivo
    {
        Task Adicionar(AlarmeDispositivo eventoAlarmeDispositivo, WorkContext context = null);
        Task Remover(AlarmeDispositivo eventoAlarmeDispositivo, WorkContext context = null);
    }
}
