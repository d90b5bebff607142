/*
 * Holds one positioned value keyed by an IdentidadeAlarmeMissao and declares its repository
 * contract, mirroring AlarmeDispositivo on the mission side. Instances are immutable, and the
 * write interface extends the read one with Adicionar and Remover only.
 */
using System.Threading;
using System.Threading.Tasks;
using Solribex.Domain.Model;
using Solribex.Mathematics.Model.Geographic;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoMissao;

namespace Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoMissao.AgregadoAlarmeMissao
{
    public class AlarmeMissao
    {
        /// <summary>
        /// Stores the arguments unchecked. Valor is a plain double with no unit type.
        /// </summary>
        public AlarmeMissao(IdentidadeAlarmeMissao identidade, Position2D posicao, double valor)
        {
            Identidade = identidade;
            Posicao = posicao;
            Valor = valor;
        }

        public IdentidadeAlarmeMissao Identidade { get; }
        public Position2D Posicao { get; }
        public double Valor { get; }
    }

    public interface RepositorioLeituraAlarmeMissao
    {
        Task<AlarmeMissao> Restaurar(IdentidadeAlarmeMissao identidade, CancellationToken cancellationToken = default);
        Task<bool> Existe(IdentidadeAlarmeMissao identidade, CancellationToken cancellationToken = default);
    }

    public interface RepositorioAlarmeMissao : RepositorioLeituraAlarmeMissao
    {
        Task Adicionar(AlarmeMissao eventoAlarmeMissao, WorkContext context = null);
        Task Remover(AlarmeMissao eventoAlarmeMissao, WorkContext context = null);
    }
}
