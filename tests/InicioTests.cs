/*
 * Checks the composed container end to end: each repository interface of the model assembly must
 * resolve from the container, and the database file must hold as many tables.
 */
using System.Linq;
using Microsoft.Data.Sqlite;
using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoContrato;
using Xunit;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.Tests
{
    public class InicioTests
    {
        [Fact]
        public void TodosOsRepositoriosResolvemPelaInterfaceDoModeloETemSuaTabela()
        {
            using var campo = new Campo();
            var interfaces = typeof(RepositorioSessaoContrato).Assembly.GetTypes()
                .Where(t => t.IsInterface && t.Name.StartsWith("Repositorio") && !t.Name.StartsWith("RepositorioLeitura")).ToList();

            Assert.Equal(41, interfaces.Count);
            Assert.All(interfaces, i => Assert.IsAssignableFrom(i, campo.Provider.GetService(i)));

            using var conexao = new SqliteConnection("Data Source=" + campo.Arquivo);
            conexao.Open();
            using var comando = conexao.CreateCommand();
            comando.CommandText = "SELECT count(*) FROM sqlite_master WHERE type = 'table'";
            // count(*) comes back as a long, so the expected value is 41L; an int 41 would not
            // equal it. Adding an interface or a table fails this test until both numbers change.
            Assert.Equal(41L, comando.ExecuteScalar());
        }
    }
}
