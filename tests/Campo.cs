/*
 * Builds a real container on a throwaway SQLite file and runs a generic add, restore, save and
 * remove cycle against any repository by reflection. The constructor registers the framework
 * builder and the module builder together, then creates every repository's table before any test
 * body runs. Dispose clears the connection pools and deletes the file, so each test should own one
 * instance inside a using. Ciclo finds repository methods by name, calls them through Chamar and
 * checks each round trip with Igual, which walks public properties recursively.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;
using Solribex.Dominio.Infraestrutura.BancoDados;
using Solribex.Infrastructure.Database;
using Solribex.Infrastructure.DependencyInversion;
using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.DependencyInversion;
using Xunit;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.Tests
{
    /// <summary>The library as a caller composes it: the container on a temporary SQLite file, every table created.</summary>
    public sealed class Campo : IDisposable
    {
        /// <summary>
        /// A fresh Guid for each instance gives each test its own database file, so tests running
        /// in parallel share no rows.
        /// </summary>
        public string Arquivo { get; } = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        public Campo()
        {
            // The framework builder is listed first, so its registrations are added before the
            // module's, and the module's registrations of the same service win for a single
            // resolve.
            Provider = new ImmutableContainerBuilder(new ContainerBuilder[] { new DatabaseContainerBuilder("Data Source=" + Arquivo), new GicCampoDatabaseContainerBuilder() }).Build();
            // Tables are created synchronously, one repository at a time, so every table exists
            // before the constructor returns. A failure here fails the test before its body runs.
            foreach (var repositorio in Provider.GetServices<RepositorioBancoDados>())
                repositorio.CriarTabela().GetAwaiter().GetResult();
        }

        public IServiceProvider Provider { get; }

        public T Repositorio<T>() => Provider.GetRequiredService<T>();

        public void Dispose()
        {
            // Pooled connections can keep the file open; clearing all pools closes them so the
            // delete can succeed.
            SqliteConnection.ClearAllPools();
            File.Delete(Arquivo);
        }

        /// <summary>
        /// One repository's job on each value: never stored, add, restore equal, exists; for a versioned repository save,
        /// then the stale snapshot refused by save and remove; remove; exists no more.
        /// </summary>
        public async Task Ciclo<TRepositorio>(params object[] entidades)
        {
            var repositorio = Repositorio<TRepositorio>();
            foreach (var entidade in entidades)
            {
                // The entity type must expose a public Identidade property; without it,
                // GetProperty returns null and this line throws.
                var identidade = entidade.GetType().GetProperty("Identidade").GetValue(entidade);
                // A row left behind by an earlier entity with the same identity would fail these
                // first checks.
                Assert.Null(await Chamar<object>(repositorio, "Restaurar", identidade, null));
                Assert.False(await Chamar<bool>(repositorio, "Existe", identidade, null));

                await Chamar<object>(repositorio, "Adicionar", entidade, null);
                var restaurada = await Chamar<object>(repositorio, "Restaurar", identidade, null);
                Igual(entidade, restaurada);
                Assert.True(await Chamar<bool>(repositorio, "Existe", identidade, null));

                // The save steps run only when the repository type or one of its interfaces
                // declares Salvar.
                if (Metodo<TRepositorio>("Salvar") != null)
                {
                    await Chamar<object>(repositorio, "Salvar", restaurada, null);
                    // The first save makes restaurada stale, so a second save or a remove with it
                    // must be refused. Restoring afterwards gives a current copy, which the final
                    // remove accepts.
                    await Assert.ThrowsAsync<DBConcurrencyException>(() => Chamar<object>(repositorio, "Salvar", restaurada, null));
                    await Assert.ThrowsAsync<DBConcurrencyException>(() => Chamar<object>(repositorio, "Remover", restaurada, null));
                    restaurada = await Chamar<object>(repositorio, "Restaurar", identidade, null);
                    Igual(entidade, restaurada);
                }

                await Chamar<object>(repositorio, "Remover", restaurada, null);
                Assert.False(await Chamar<bool>(repositorio, "Existe", identidade, null));
            }
        }

        /// <summary>
        /// Searches the type itself before its interfaces and returns null, not an exception, when
        /// none of them declares the name.
        /// </summary>
        public static MethodInfo Metodo<TRepositorio>(string nome)
            => new[] { typeof(TRepositorio) }.Concat(typeof(TRepositorio).GetInterfaces()).Select(t => t.GetMethod(nome)).FirstOrDefault(m => m != null);

        public static async Task<T> Chamar<T>(object repositorio, string nome, object argumento, object contexto)
        {
            // Only the interfaces of the runtime type are searched, not the class itself, and
            // First throws if none declares the name. Every call passes two arguments, the second
            // always null, so the method must take exactly two parameters.
            var metodo = repositorio.GetType().GetInterfaces().Select(t => t.GetMethod(nome)).First(m => m != null);
            var tarefa = (Task)metodo.Invoke(repositorio, new[] { argumento, contexto });
            await tarefa;
            // For Task<T>, Result is read by reflection and cast to T, so T must match or unbox
            // from the result; a plain Task yields default.
            return metodo.ReturnType.IsGenericType ? (T)metodo.ReturnType.GetProperty("Result").GetValue(tarefa) : default;
        }

        /// <summary>Compares every public property of the expected value's type, nested values included.</summary>
        public static void Igual(object esperado, object atual, string caminho = "")
        {
            if (esperado == null || atual == null)
            {
                Assert.True(esperado == atual, caminho + ": " + esperado + " <> " + atual);
                return;
            }
            var tipo = esperado.GetType();
            // These kinds are compared with Equals, so floats and doubles must match exactly, and
            // a DateTime matches on ticks, not on Kind.
            if (tipo.IsPrimitive || tipo.IsEnum || esperado is string || esperado is DateTime || esperado is decimal)
            {
                Assert.True(Equals(esperado, atual), caminho + ": " + esperado + " <> " + atual);
                return;
            }
            var propriedades = tipo.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0).ToList();
            // A type with no public properties fails here instead of passing by comparing nothing.
            Assert.NotEmpty(propriedades);
            foreach (var propriedade in propriedades)
                Igual(propriedade.GetValue(esperado), propriedade.GetValue(atual), caminho + "." + propriedade.Name);
        }
    }
}
