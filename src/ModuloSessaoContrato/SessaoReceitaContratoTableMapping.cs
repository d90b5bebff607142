/*
 * Describes the "contract_recipe_session" table, which holds per-recipe figures within a contract
 * session, in the same shape as the session mapping. It lists column names as constants, yields
 * column and association descriptions lazily, and registers a version column. The rows tie back to
 * a session through the pair (idcontractsession, iddevice), which points at
 * SessaoContratoTableMapping's Identidade and Dispositivo. Recipe, service order and operation
 * link to mappings in the Capacidade namespaces.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Solribex.Infrastructure.Database.DataMapping;

using CapacidadeReceita = Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloProduto.ReceitaTableMapping;
using CapacidadeContratoOperacional = Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato.ContratoOperacionalTableMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato
{
    public sealed class SessaoReceitaContratoTableMapping : IndexedTableMapping
    {
        public const String TableName = "contract_recipe_session";

        /// <summary>
        /// Holds the session identifier, not a date, despite the name. It is mapped as Int64 to
        /// match SessaoContratoTableMapping.Identidade.
        /// </summary>
        public const String DataSessaoContrato = "idcontractsession";

        public const String Dispositivo = "iddevice";

        /// <summary>
        /// Recipe id. It is one of three columns with the first ColumnInfo flag set, along with the
        /// session id and the device.
        /// </summary>
        public const String Receita = "idrecipe";

        public const String OrdemServico = "idorderservice";

        public const String Operacao = "idoperation";

        public const String AreaProdutiva = "productive_area";

        public const String AreaPercorrida = "traveled_area";

        public const String DistanciaProdutiva = "productive_distance";

        public const String DistanciaPercorrida = "traveled_distance";

        public const String TotalProduto = "total_product";

        /// <summary>
        /// The dose columns from here through DesvioPadraoErroDose pair a theoretical dose with the
        /// mean and standard deviation of the real dose and of the dose error, all mapped as
        /// DbType.Single.
        /// </summary>
        public const String DoseTeorica = "teorichal_dosage";

        public const String MediaDoseReal = "dosage_avarage";

        public const String DesvioPadraoDoseReal = "dosage_standarddeviation";

        public const String MediaErroDose = "dosage_error_avarage";

        public const String DesvioPadraoErroDose = "dosage_error_standarddeviation";

        public const String MediaVelocidade = "speed_avarage";

        public const String DesvioPadraoVelocidade = "speed_standarddeviation";
        public const String Version = "version";
        /// <summary>
        /// Same construction pattern as the session mapping: name, columns, associations and groups
        /// go to IndexedTableMapping.
        /// </summary>
        public SessaoReceitaContratoTableMapping() : base(SessaoReceitaContratoTableMapping.TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator())
        {
        }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // The first flag is true for DataSessaoContrato, Dispositivo and Receita. On the
            // session table only the id and device have it, so each session and device can carry
            // several recipe rows under this table's flags.
            yield return new ColumnInfo(SessaoReceitaContratoTableMapping.DataSessaoContrato, DbType.Int64, true, false, false, true);

            yield return new ColumnInfo(SessaoReceitaContratoTableMapping.Dispositivo, DbType.Int32, true, false, false, true);

            yield return new ColumnInfo(SessaoReceitaContratoTableMapping.Receita, DbType.Int32, true, false, false, true);

            yield return new ColumnInfo(SessaoReceitaContratoTableMapping.OrdemServico, DbType.Int32, false, false, false, true);

            yield return new ColumnInfo(SessaoReceitaContratoTableMapping.Operacao, DbType.Int32, false, false, false, true);

            yield return new ColumnInfo(SessaoReceitaContratoTableMapping.AreaProdutiva, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoReceitaContratoTableMapping.AreaPercorrida, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoReceitaContratoTableMapping.DistanciaProdutiva, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoReceitaContratoTableMapping.DistanciaPercorrida, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoReceitaContratoTableMapping.TotalProduto, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoReceitaContratoTableMapping.DoseTeorica, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoReceitaContratoTableMapping.MediaDoseReal, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoReceitaContratoTableMapping.DesvioPadraoDoseReal, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoReceitaContratoTableMapping.MediaErroDose, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoReceitaContratoTableMapping.DesvioPadraoErroDose, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoReceitaContratoTableMapping.MediaVelocidade, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoReceitaContratoTableMapping.DesvioPadraoVelocidade, DbType.Single, false, false, false, false);
            // Version is registered both as a column here and as the version column in
            // ColumnGroupsIterator.
            yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // This entry and the next together point at one session row. They target
            // SessaoContratoTableMapping's Identidade and Dispositivo constants, so renaming those
            // columns there also changes these associations.
            yield return new AssociationInfo(SessaoReceitaContratoTableMapping.DataSessaoContrato, typeof(SessaoContratoTableMapping), SessaoContratoTableMapping.Identidade, true);

            yield return new AssociationInfo(SessaoReceitaContratoTableMapping.Dispositivo, typeof(SessaoContratoTableMapping), SessaoContratoTableMapping.Dispositivo, true);

            // Unlike the session entries, the recipe, service order and operation associations
            // reuse this class's own column names as the target column names.
            yield return new AssociationInfo(SessaoReceitaContratoTableMapping.Receita, typeof(CapacidadeReceita), SessaoReceitaContratoTableMapping.Receita, true);

            yield return new AssociationInfo(SessaoReceitaContratoTableMapping.OrdemServico, typeof(CapacidadeContratoOperacional), SessaoReceitaContratoTableMapping.OrdemServico, true);

            yield return new AssociationInfo(SessaoReceitaContratoTableMapping.Operacao, typeof(CapacidadeContratoOperacional), SessaoReceitaContratoTableMapping.Operacao, true);
        }
        /// <summary>
        /// Builds the group eagerly and marks Version as the version column, as in the session
        /// mapping.
        /// </summary>
        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            return new TableMappingColumnGroups()
                .AddVersionColumn(Version);
        }
    }
}
