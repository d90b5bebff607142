/*
 * Opens a database file, creates every repository table, then round-trips one contract session
 * through its repository. The steps are: add, restore and print, check existence, save the
 * restored copy, remove it and check again. The service provider built from the two container
 * builders supplies both the table-creating repositories and the session repository, so it must be
 * built first. Every CriarTabela must finish before the first Adicionar, or there is no table to
 * write to.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloContrato;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloEmpresa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPessoa;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database;
using Solribex.Infrastructure.DependencyInversion;
using Solribex.Mathematics.Model.Dimensions.Area;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Mathematics.Model.Dimensions.Time;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.DependencyInversion;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoContrato;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;

// The first command-line argument, if any, names the database file; otherwise campo.db relative to
// the working directory is used, and the name is appended to the connection string below.
var arquivo = args.Length > 0 ? args[0] : "campo.db";
var provider = new ImmutableContainerBuilder(new ContainerBuilder[]
{
    new DatabaseContainerBuilder("Data Source=" + arquivo),
    new GicCampoDatabaseContainerBuilder(),
}).Build();

// Calls CriarTabela on every RepositorioBancoDados the provider resolves, one at a time, awaiting
// each before the next.
foreach (var repositorio in provider.GetServices<RepositorioBancoDados>())
    await repositorio.CriarTabela();

var sessoes = provider.GetRequiredService<RepositorioSessaoContrato>();
var identidade = new IdentidadeSessaoContrato(new DateTime(2026, 12, 10, 6, 0, 0, DateTimeKind.Utc), new IdentidadeDispositivo(7));
// All 23 arguments are positional and many share a type, so a swap still compiles. After the end
// time come productive then travelled area (42.5, 48.25 ha) and productive then travelled
// distance. Then productive time, programmed and unproductive time for vehicle, operator and
// activity, programmed company time, and speed mean and standard deviation. For example, 27000 s
// of productive time is 7.5 h.
var sessao = new SessaoContrato(identidade, new IdentidadeVeiculo(11), new IdentidadeFrota(12), new IdentidadeFrenteTrabalho(13),
    new IdentidadeImplemento(14), new IdentidadePessoa(15), new IdentidadeTurno(16),
    new IdentidadeContratoOperacional(new IdentidadeOrdemServico(17), new IdentidadeOperacao(18)),
    new DateTime(2026, 12, 10, 14, 30, 0, DateTimeKind.Utc), new Hectare(42.5), new Hectare(48.25), new Kilometre(12.5), new Kilometre(15.75),
    new Second(27000), new Second(28800), new Second(1800), new Second(28000), new Second(900), new Second(27500), new Second(600),
    new Second(30000), new KilometrePerHour(8.5), new KilometrePerHour(1.25));

await sessoes.Adicionar(sessao);
var restaurada = await sessoes.Restaurar(identidade);
// The u format writes the DateTime without converting it, which reads as UTC here only because
// both times were built with DateTimeKind.Utc; a null DataFim prints as empty text.
Console.WriteLine($"Sessão do dispositivo {restaurada.Identidade.Dispositivo.Valor} iniciada em {restaurada.Identidade.DataInicio:u}, terminada em {restaurada.DataFim:u}");
Console.WriteLine($"  veículo {restaurada.IdentidadeVeiculo.Valor}, frota {restaurada.IdentidadeFrota.Valor}, frente {restaurada.IdentidadeFrenteTrabalho.Valor}, implemento {restaurada.IdentidadeImplemento.Valor}, operador {restaurada.IdentidadeOperador.Valor}, turno {restaurada.IdentidadeTurno.Valor}");
Console.WriteLine($"  ordem de serviço {restaurada.IdentidadeContratoOperacional.OrdemServico.Valor}, operação {restaurada.IdentidadeContratoOperacional.Operacao.Valor}");
Console.WriteLine($"  área produtiva {restaurada.AreaProdutiva?.Value} ha, percorrida {restaurada.AreaPercorrida?.Value} ha; distância produtiva {restaurada.DistanciaProdutiva?.Value} km, percorrida {restaurada.DistanciaPercorrida?.Value} km");
Console.WriteLine($"  tempo produtivo {restaurada.TempoProdutivo?.Value} s; velocidade média {restaurada.MediaVelocidade?.Value} km/h, desvio padrão {restaurada.DesvioPadraoVelocidade?.Value} km/h");
Console.WriteLine($"Existe: {await sessoes.Existe(identidade)}");

await sessoes.Salvar(restaurada);
Console.WriteLine("Salva.");
// Remover takes an entity rather than an identity, so the session is restored again first.
await sessoes.Remover(await sessoes.Restaurar(identidade));
Console.WriteLine($"Removida. Existe: {await sessoes.Existe(identidade)}");
