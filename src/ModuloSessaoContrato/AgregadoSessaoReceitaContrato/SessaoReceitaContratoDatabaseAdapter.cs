/*
 * Maps one database row to a recipe-contract session record with its measured statistics, and maps
 * that record or its identity back to named parameters. Reading and writing use the same column
 * names, so the two directions must stay in step when a column is added or renamed. The entity
 * overload of ToDbParameters first emits the identity parameters, so the key columns come out the
 * same whichever overload a caller uses. Every measurement column is nullable: a null stays null
 * in both directions, and a present value is wrapped in its unit type on read and unwrapped to a
 * float on write.
 */
using System.Collections.Generic;
using Solribex.Infrastructure.Database.DataTransfer;
using Solribex.Operacao.Dominio.Estrutura.Modelo.ModuloSessaoContrato;
using Solribex.Capacidade.Dominio.Campo.Modelo.ModuloProduto.AgregadoProduto;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Mathematics.Model.Dimensions.Speed;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloVeiculo;
using Solribex.Capacidade.Dominio.Estrutura.Modelo.ModuloProduto;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato.AgregadoSessaoReceitaContrato
{
	internal sealed class SessaoReceitaContratoDatabaseAdapter : DatabaseAdapter<Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoReceitaContrato.SessaoReceitaContrato>,
														  DatabaseToObjectAdapter<Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoReceitaContrato.SessaoReceitaContrato>,
														  ObjectToDatabaseAdapter<Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoReceitaContrato.SessaoReceitaContrato>,
														  ObjectToDatabaseAdapter<IdentidadeSessaoReceitaContrato>
	{
        public Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoReceitaContrato.SessaoReceitaContrato FromDataReader(MappedDbDataReader reader)
		{
			// All twelve measurements are read as nullable floats before anything is built, so a
			// missing value in any column carries through as null instead of failing.
			var productiveArea = reader.GetNullableFloat("productive_area");
			var traveledArea = reader.GetNullableFloat("traveled_area");
			var productiveDistance = reader.GetNullableFloat("productive_distance");
			var traveledDistance = reader.GetNullableFloat("traveled_distance");
			var totalProduct = reader.GetNullableFloat("total_product");
			var teorichalDosage = reader.GetNullableFloat("teorichal_dosage");
			var dosageAvarage = reader.GetNullableFloat("dosage_avarage");
			var dosageStandardDeviation = reader.GetNullableFloat("dosage_standarddeviation");
			var dosageErrorAvarage = reader.GetNullableFloat("dosage_error_avarage");
			var dosageErrorStandardDeviation = reader.GetNullableFloat("dosage_error_standarddeviation");
			var speedAvarage = reader.GetNullableFloat("speed_avarage");
			var speedStandardDeviation = reader.GetNullableFloat("speed_standarddeviation");

			// The composite key nests the contract session, made of its start time read as a Unix
			// timestamp and the device id, together with the recipe id; ToDbParameters for the
			// identity writes the same three columns.
			IdentidadeSessaoReceitaContrato identidadeSessaoReceitaContrato = new IdentidadeSessaoReceitaContrato(
				new IdentidadeSessaoContrato(
					reader.GetDateTimeFromUnixTime("idcontractsession"),
					new IdentidadeDispositivo(
						reader.GetInt32("iddevice"))),
				new IdentidadeReceita(
					reader.GetInt32("idrecipe"))
				);

			// The operational contract is identified by the order-service and operation ids, which
			// are written back at the idorderservice and idoperation parameters.
			Capacidade.Dominio.Estrutura.Modelo.ModuloContrato.IdentidadeContratoOperacional identidadeContratoOperacional = new Capacidade.Dominio.Estrutura.Modelo.ModuloContrato.IdentidadeContratoOperacional(
				new Capacidade.Dominio.Estrutura.Modelo.ModuloPlanejamento.IdentidadeOrdemServico(reader.GetInt32("idorderservice")),
				new Capacidade.Dominio.Estrutura.Modelo.ModuloAtividade.IdentidadeOperacao(reader.GetInt32("idoperation"))
				);

			// Hectare, Kilometre and KilometrePerHour are wrapped as nullable values, so the null
			// branch needs an explicit cast to give the conditional one type; for example
			// productive_area 12.5 becomes a Hectare of 12.5, and a NULL column becomes a null
			// area.
			var areaProdutiva = productiveArea == null ? (Mathematics.Model.Dimensions.Area.Hectare?)null : new Mathematics.Model.Dimensions.Area.Hectare(productiveArea.Value);
			var areaPercorrida = traveledArea == null ? (Mathematics.Model.Dimensions.Area.Hectare?)null : new Mathematics.Model.Dimensions.Area.Hectare(traveledArea.Value);

			var distanciaProdutiva = productiveDistance == null ? (Kilometre?)null : new Kilometre(productiveDistance.Value);
			var distanciaPercorrida = traveledDistance == null ? (Kilometre?)null : new Kilometre(traveledDistance.Value);

			// QuantidadeProduto needs no cast on the null branch because its null is accepted as
			// it stands, unlike the unit types above.
			var totalproduto = totalProduct == null ? null : new QuantidadeProduto(totalProduct.Value);
			var doseteorica = teorichalDosage == null ? null : new QuantidadeProduto(teorichalDosage.Value);
			var mediadose = dosageAvarage == null ? null : new QuantidadeProduto(dosageAvarage.Value);
			var desviopadraodose = dosageStandardDeviation == null ? null : new QuantidadeProduto(dosageStandardDeviation.Value);
			var mediaerrodose = dosageErrorAvarage == null ? null : new QuantidadeProduto(dosageErrorAvarage.Value);
			var desviopadraoerrodose = dosageErrorStandardDeviation == null ? null : new QuantidadeProduto(dosageErrorStandardDeviation.Value);
			var mediavelocidade = speedAvarage == null ? (KilometrePerHour?)null : new KilometrePerHour(speedAvarage.Value);
			var desviopadraovelocidade = speedStandardDeviation == null ? (KilometrePerHour?)null : new KilometrePerHour(speedStandardDeviation.Value);

			// Arguments are positional, so this order must match the constructor's parameter
			// order; swapping two arguments of the same unit type would still compile.
			return new Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoReceitaContrato.SessaoReceitaContrato(identidadeSessaoReceitaContrato, identidadeContratoOperacional, areaProdutiva, areaPercorrida, distanciaProdutiva, distanciaPercorrida, totalproduto, doseteorica, mediadose, desviopadraodose, mediaerrodose, desviopadraoerrodose, mediavelocidade, desviopadraovelocidade);
		}

		/// <summary>
		/// The session start is written in Unix milliseconds (UTC) and must use the same encoding
		/// that GetDateTimeFromUnixTime reads, or the key will not match on a later read.
		/// </summary>
		public IEnumerable<DbParameterDefinition> ToDbParameters(IdentidadeSessaoReceitaContrato value)
		{
			yield return new DbParameterDefinition("idcontractsession", value.SessaoContrato.DataInicio.ToUnixTimeMillisecondsUtc());
			yield return new DbParameterDefinition("iddevice", value.SessaoContrato.Dispositivo.Valor);
			yield return new DbParameterDefinition("idrecipe", value.Receita.Valor);
		}

		public IEnumerable<DbParameterDefinition> ToDbParameters(Dominio.Campo.Modelo.ModuloSessaoContrato.AgregadoSessaoReceitaContrato.SessaoReceitaContrato value)
		{
			// Reuses the identity overload so the key parameters come first; being an iterator,
			// nothing is evaluated until the sequence is enumerated.
			foreach (var item in ToDbParameters(value.Identidade)) yield return item;
			yield return new DbParameterDefinition("idorderservice", value.IdentidadeContrato.OrdemServico.Valor);
			yield return new DbParameterDefinition("idoperation", value.IdentidadeContrato.Operacao.Valor);
			// For the unit types the first .Value unwraps the nullable and the second reads the
			// unit's number; a null measurement becomes a null parameter.
			yield return new DbParameterDefinition("productive_area", value.AreaProdutiva == null ? null : (float?)value.AreaProdutiva.Value.Value);
			yield return new DbParameterDefinition("traveled_area", value.AreaPercorrida == null ? null : (float?)value.AreaPercorrida.Value.Value);
			yield return new DbParameterDefinition("productive_distance", value.DistanciaProdutiva == null ? null : (float?)value.DistanciaProdutiva.Value.Value);
			yield return new DbParameterDefinition("traveled_distance", value.DistanciaPercorrida == null ? null : (float?)value.DistanciaPercorrida.Value.Value);
			// Product quantities expose their number through Valor rather than Value and are cast
			// to float? so the null branch and the value branch share a type.
			yield return new DbParameterDefinition("total_product", value.TotalProduto == null ? null : (float?)value.TotalProduto.Valor);
			yield return new DbParameterDefinition("teorichal_dosage", value.DoseTeorica == null ? null : (float?)value.DoseTeorica.Valor);
			yield return new DbParameterDefinition("dosage_avarage", value.MediaDoseReal == null ? null : (float?)value.MediaDoseReal.Valor);
			yield return new DbParameterDefinition("dosage_standarddeviation", value.DesvioPadraoDoseReal == null ? null : (float?)value.DesvioPadraoDoseReal.Valor);
			yield return new DbParameterDefinition("dosage_error_avarage", value.MediaErroDose == null ? null : (float?)value.MediaErroDose.Valor);
			yield return new DbParameterDefinition("dosage_error_standarddeviation", value.DesvioPadraoErroDose == null ? null : (float?)value.DesvioPadraoErroDose.Valor);
			yield return new DbParameterDefinition("speed_avarage", value.MediaVelocidade == null ? null : (float?)value.MediaVelocidade.Value.Value);
			yield return new DbParameterDefinition("speed_standarddeviation", value.DesvioPadraoVelocidade == null ? null : (float?)value.DesvioPadraoVelocidade.Value.Value);
		}
	}
}
