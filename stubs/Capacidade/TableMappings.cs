// Stand-in for the maker's library Solribex.Capacidade: the mapping types that associations name; their tables are not in this database.

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo
{
    public sealed class DispositivoTableMapping
    {
    }

    public sealed class FrotaTableMapping
    {
    }

    public sealed class VeiculoTableMapping
    {
    }
}

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato
{
    public sealed class ContratoOperacionalTableMapping
    {
    }
}

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa
{
    public sealed class FrenteTrabalhoTableMapping
    {
    }

    public sealed class TurnoTableMapping
    {
    }
}

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade
{
    public sealed class ImplementoTableMapping
    {
    }
}

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPessoa
{
    public sealed class PessoaTableMapping
    {
    }
}

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento
{
    public sealed class EventoAlarmeTableMapping
    {
    }

    public sealed class EventoManutencaoTableMapping
    {
    }

    public sealed class EventoOcupacaoTableMapping
    {
    }

    public sealed class EventoSensorTableMapping
    {
    }
}

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloMissao
{
    public sealed class MissaoTableMapping
    {
    }
}

namespace Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto
{
    public sealed class ReceitaTableMapping
    {
    }
}
