// Stand-in for the maker's library Solribex.Capacidade: the identities of the capacity context.

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo
{
    public sealed class IdentidadeDispositivo
    {
        public IdentidadeDispositivo(int valor)
        {
            Valor = valor;
        }

        public int Valor { get; }
    }

    public sealed class IdentidadeVeiculo
    {
        public IdentidadeVeiculo(int valor)
        {
            Valor = valor;
        }

        public int Valor { get; }
    }

    public sealed class IdentidadeFrota
    {
        public IdentidadeFrota(int valor)
        {
            Valor = valor;
        }

        public int Valor { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa
{
    public sealed class IdentidadeFrenteTrabalho
    {
        public IdentidadeFrenteTrabalho(int valor)
        {
            Valor = valor;
        }

        public int Valor { get; }
    }

    public sealed class IdentidadeTurno
    {
        public IdentidadeTurno(int valor)
        {
            Valor = valor;
        }

        public int Valor { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade
{
    public sealed class IdentidadeImplemento
    {
        public IdentidadeImplemento(int valor)
        {
            Valor = valor;
        }

        public int Valor { get; }
    }

    public sealed class IdentidadeOperacao
    {
        public IdentidadeOperacao(int valor)
        {
            Valor = valor;
        }

        public int Valor { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa
{
    public sealed class IdentidadePessoa
    {
        public IdentidadePessoa(int valor)
        {
            Valor = valor;
        }

        public int Valor { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento
{
    public sealed class IdentidadeOrdemServico
    {
        public IdentidadeOrdemServico(int valor)
        {
            Valor = valor;
        }

        public int Valor { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto
{
    public sealed class IdentidadeReceita
    {
        public IdentidadeReceita(int valor)
        {
            Valor = valor;
        }

        public int Valor { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEvento
{
    public sealed class IdentidadeEventoOcupacao
    {
        public IdentidadeEventoOcupacao(int valor)
        {
            Valor = valor;
        }

        public int Valor { get; }
    }

    public sealed class IdentidadeEventoSensor
    {
        public IdentidadeEventoSensor(int valor)
        {
            Valor = valor;
        }

        public int Valor { get; }
    }

    public sealed class IdentidadeEventoAlarme
    {
        public IdentidadeEventoAlarme(int valor)
        {
            Valor = valor;
        }

        public int Valor { get; }
    }

    public sealed class IdentidadeEventoManutencao
    {
        public IdentidadeEventoManutencao(int valor)
        {
            Valor = valor;
        }

        public int Valor { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal
{
    public sealed class IdentidadeTalhao
    {
        public IdentidadeTalhao(int valor)
        {
            Valor = valor;
        }

        public int Valor { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato
{
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;

    public sealed class IdentidadeContratoOperacional
    {
        public IdentidadeContratoOperacional(IdentidadeOrdemServico ordemServico, IdentidadeOperacao operacao)
        {
            OrdemServico = ordemServico;
            Operacao = operacao;
        }

        public IdentidadeOrdemServico OrdemServico { get; }

        public IdentidadeOperacao Operacao { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloMissao
{
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
    using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloLocal;

    public sealed class IdentidadeMissao
    {
        public IdentidadeMissao(IdentidadeContratoOperacional contratoOperacional, IdentidadeTalhao talhao)
        {
            ContratoOperacional = contratoOperacional;
            Talhao = talhao;
        }

        public IdentidadeContratoOperacional ContratoOperacional { get; }

        public IdentidadeTalhao Talhao { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Estrutura.Modelo
{
    public sealed class Porcentagem
    {
        public Porcentagem(float porcentagem)
        {
            Valor = porcentagem;
        }

        public float Valor { get; }
    }
}

namespace Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto
{
    public sealed class QuantidadeProduto
    {
        public QuantidadeProduto(float quantidadeProduto)
        {
            Valor = quantidadeProduto;
        }

        public float Valor { get; }
    }
}
