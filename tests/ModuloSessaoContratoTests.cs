using System;
using System.Threading.Tasks;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;
using Xunit;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.Tests
{
    public class ModuloSessaoContratoTests
    {
        internal static readonly DateTime Inicio = new DateTime(2026, 12, 10, 6, 0, 0, 125, DateTimeKind.Utc);

        internal static IdentidadeSessaoContrato Sessao(int dispositivo = 7) => new IdentidadeSessaoContrato(Inicio, new IdentidadeDispositivo(dispositivo));

        internal static SessaoContrato SessaoContrato(bool opcionais = true) => new SessaoContrato(Sessao(), new IdentidadeVeiculo(11), new IdentidadeFrota(12), new IdentidadeFrenteTrabalho(13),
            new IdentidadeImplemento(14), new IdentidadePessoa(15), new IdentidadeTurno(16), new IdentidadeContratoOperacional(new IdentidadeOrdemServico(17), new IdentidadeOperacao(18)),
            opcionais ? Inicio.AddHours(8) : null, opcionais ? new Hectare(42.5) : null, opcionais ? new Hectare(48.25) : null, opcionais ? new Kilometre(12.5) : null,
            opcionais ? new Kilometre(15.75) : null, opcionais ? new Second(27000) : null, opcionais ? new Second(28800) : null, opcionais ? new Second(1800) : null,
            opcionais ? new Second(28000) : null, opcionais ? new Second(900) : null, opcionais ? new Second(27500) : null, opcionais ? new Second(600) : null,
            opcionais ? new Second(30000) : null, opcionais ? new KilometrePerHour(8.5) : null, opcionais ? new KilometrePerHour(1.25) : null);

        [Fact]
        public async Task SessaoContrato_GuardaRestauraSalvaERemove()
        {
            using var campo = new Campo();
            await campo.Ciclo<RepositorioSessaoContrato>(SessaoContrato(), SessaoContrato(opcionais: false));
        }

        [Fact]
        public async Task RepositorioRecusaNuloEObjetoNuncaRestaurado()
        {
            using var campo = new Campo();
            var repositorio = campo.Repositorio<RepositorioSessaoContrato>();

            await Assert.ThrowsAsync<ArgumentNullException>(() => repositorio.Adicionar(null));
            var remover = await Assert.ThrowsAsync<InvalidOperationException>(() => repositorio.Remover(SessaoContrato()));
            Assert.Equal("Entidade deve estar adicionada ao repositório antes de ser removida.", remover.Message);
            var salvar = await Assert.ThrowsAsync<InvalidOperationException>(() => repositorio.Salvar(SessaoContrato()));
            Assert.Equal("Entidade deve estar adicionada ao repositório antes de ser salva.", salvar.Message);
        }
    }
}
