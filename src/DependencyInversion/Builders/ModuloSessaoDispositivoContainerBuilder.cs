/*
 * Builds a fixed dependency container for the device-session module. It registers database support
 * for six device aggregates: sessions, alarms, sensors, telemetry, occupancy summaries and
 * occupancy. The constructor passes the registration sequence to the ImmutableContainerBuilder
 * base together with a true flag. Each aggregate gets a table-mapping provider per model type,
 * then a database adapter, then a repository.
 */
using System.Collections.Generic;
using Solribex.Infrastructure.DependencyInversion;
using Solribex.Infrastructure.Database.DataTransfer;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.DependencyInversion.Builders
{
    using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo;
    using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoAlarmeDispositivo;
    using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoOcupacaoDispositivo;
    using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoResumoOcupacaoDispositivo;
    using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoSensorDispositivo;
    using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoSessaoDispositivo;
    using Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo.AgregadoTelemetriaDispositivo;
    using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoAlarmeDispositivo;
    using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoOcupacaoDispositivo;
    using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoResumoOcupacaoDispositivo;
    using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoSensorDispositivo;
    using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoSessaoDispositivo;
	using Solribex.Operacao.Dominio.Campo.Modelo.ModuloSessaoDispositivo.AgregadoTelemetriaDispositivo;

	internal sealed class ModuloSessaoDispositivoContainerBuilder : ImmutableContainerBuilder
{
    /// <summary>
    /// GetRegistrations is an iterator, so none of its CreateSingleton calls run here; they run
    /// only when the base class enumerates the sequence.
    /// </summary>
    public ModuloSessaoDispositivoContainerBuilder() : base(GetRegistrations(), true)
    { }

    /// <summary>
    /// Yields 19 registrations, every one from CreateSingleton, grouped by aggregate. Adding an
    /// aggregate means adding its mapping providers, adapter and repository here.
    /// </summary>
    private static IEnumerable<ContainerRegistration> GetRegistrations()
    {
        // Session snapshots reuse SessaoDispositivoTableMapping, so the live model and its
        // snapshot map to the same table definition through two separate providers.
        yield return CreateSingleton<ModelTableMappingProvider<SessaoDispositivo, SessaoDispositivoTableMapping>>();
        yield return CreateSingleton<ModelTableMappingProvider<SessaoDispositivoSnapshot, SessaoDispositivoTableMapping>>();
        yield return CreateSingleton<SessaoDispositivoDatabaseAdapter>();
        yield return CreateSingleton<DatabaseRepositorioSessaoDispositivo>();
        // Alarms, like sensors and telemetry below, register only one mapping provider because no
        // snapshot type is mapped for them.
        yield return CreateSingleton<ModelTableMappingProvider<AlarmeDispositivo, AlarmeDispositivoTableMapping>>();
        yield return CreateSingleton<AlarmeDispositivoDatabaseAdapter>();
        yield return CreateSingleton<DatabaseRepositorioAlarmeDispositivo>();
		// The sensor group follows the same pattern as alarms: one mapping provider, an adapter,
		// then a repository.
		yield return CreateSingleton<ModelTableMappingProvider<SensorDispositivo, SensorDispositivoTableMapping>>();
		yield return CreateSingleton<SensorDispositivoDatabaseAdapter>();
		yield return CreateSingleton<DatabaseRepositorioSensorDispositivo>();
		yield return CreateSingleton<ModelTableMappingProvider<TelemetriaDispositivo, TelemetriaDispositivoTableMapping>>();
		yield return CreateSingleton<TelemetriaDispositivoDatabaseAdapter>();
		yield return CreateSingleton<DatabaseRepositorioTelemetriaDispositivo>();
		// As with sessions, the occupancy-summary model and its snapshot share
		// ResumoOcupacaoDispositivoTableMapping.
		yield return CreateSingleton<ModelTableMappingProvider<ResumoOcupacaoDispositivo, ResumoOcupacaoDispositivoTableMapping>>();
		yield return CreateSingleton<ModelTableMappingProvider<ResumoOcupacaoDispositivoSnapshot, ResumoOcupacaoDispositivoTableMapping>>();
		yield return CreateSingleton<ResumoOcupacaoDispositivoDatabaseAdapter>();
		yield return CreateSingleton<DatabaseRepositorioResumoOcupacaoDispositivo>();
		// The occupancy model and its snapshot also share one table mapping,
		// OcupacaoDispositivoTableMapping.
		yield return CreateSingleton<ModelTableMappingProvider<OcupacaoDispositivo, OcupacaoDispositivoTableMapping>>();
		yield return CreateSingleton<ModelTableMappingProvider<OcupacaoDispositivoSnapshot, OcupacaoDispositivoTableMapping>>();
		yield return CreateSingleton<OcupacaoDispositivoDatabaseAdapter>();
		yield return CreateSingleton<DatabaseRepositorioOcupacaoDispositivo>();
	}
}
}
