/*
 * Describes how operator session rows map onto the operator_session table for the data-mapping
 * layer. The constructor hands the base IndexedTableMapping the table name, a column sequence, two
 * associations and a column-group set that registers the version column. The public constants hold
 * the column names, and every iterator and association here refers back to them, so changing a
 * constant changes that name throughout this mapping.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoOperador
{
    public sealed class SessaoOperadorTableMapping : IndexedTableMapping
    {
        /// <summary>
        /// Passed as the first base constructor argument; all columns yielded below belong to this
        /// table.
        /// </summary>
        public const string TableName = "operator_session";

        public const string Identidade = "idoperatorsession";
        public const string Dispositivo = "iddevice";
        public const string Veiculo = "idvehicle";
        public const string Frota = "idfleet";
        public const string FrenteTrabalho = "idworkfront";
        public const string Operador = "idperson";
        public const string Turno = "idworkshift";
        /// <summary>
        /// Declared as DbType.Int64 in ColumnsIterator rather than as a date type, so its values
        /// are mapped as 64-bit integers.
        /// </summary>
        public const string DataFinal = "endDateTime";

        /// <summary>
        /// The measurement columns from here through DesvioPadraoVelocidade are all mapped as
        /// DbType.Single with every flag false.
        /// </summary>
        public const string AreaProdutiva = "productive_area";
        public const string AreaPercorrida = "traveled_area";
        public const string DistanciaProdutiva = "productive_distance";
        public const string DistanciaPercorrida = "traveled_distance";
        public const string TempoProdutivo = "productive_time";
        public const string TempoProgramadoVeiculo = "vehicle_programmed_time";
        public const string TempoImprodutivoVeiculo = "vehicle_unproductive_time";
        public const string TempoProgramadoOperador = "operator_programmed_time";
        public const string TempoImprodutivoOperador = "operator_unproductive_time";
        public const string TempoProgramadoAtividade = "activity_programmed_time";
        public const string TempoImprodutivoAtividade = "activity_unproductive_time";
        public const string TempoProgramadoEmpresa = "company_programmed_time";
        public const string MediaVelocidade = "speed_avarage";
        public const string DesvioPadraoVelocidade = "speed_standarddeviation";
        /// <summary>
        /// Named both in ColumnsIterator and in ColumnGroupsIterator, so the declared column and
        /// the version group share this one name.
        /// </summary>
        public const string Version = "version";

        /// <summary>
        /// ColumnsIterator and AssociationIterator are iterator methods, so their bodies run only
        /// when the base class enumerates the returned sequences, while ColumnGroupsIterator runs
        /// right here.
        /// </summary>
        public SessaoOperadorTableMapping()
        : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator(), null)
        {

        }
        /// <summary>
        /// Yields 23 columns in this order; the first flag is true only for idoperatorsession and
        /// iddevice, and the last flag is true for the seven id columns and version but false for
        /// endDateTime and every measurement column.
        /// </summary>
        static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(SessaoOperadorTableMapping.Identidade, DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(SessaoOperadorTableMapping.Dispositivo, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(SessaoOperadorTableMapping.Veiculo, DbType.Int32, false, false, false, true);
            yield return new ColumnInfo(SessaoOperadorTableMapping.Frota, DbType.Int32, false, false, false, true);
            yield return new ColumnInfo(SessaoOperadorTableMapping.FrenteTrabalho, DbType.Int32, false, false, false, true);
            yield return new ColumnInfo(SessaoOperadorTableMapping.Operador, DbType.Int32, false, false, false, true);
            yield return new ColumnInfo(SessaoOperadorTableMapping.Turno, DbType.Int32, false, false, false, true);
            yield return new ColumnInfo(SessaoOperadorTableMapping.DataFinal, DbType.Int64, false, false, false, false);
            yield return new ColumnInfo(SessaoOperadorTableMapping.AreaProdutiva, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(SessaoOperadorTableMapping.AreaPercorrida, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(SessaoOperadorTableMapping.DistanciaProdutiva, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(SessaoOperadorTableMapping.DistanciaPercorrida, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(SessaoOperadorTableMapping.TempoProdutivo, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(SessaoOperadorTableMapping.TempoProgramadoVeiculo, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(SessaoOperadorTableMapping.TempoImprodutivoVeiculo, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(SessaoOperadorTableMapping.TempoProgramadoOperador, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(SessaoOperadorTableMapping.TempoImprodutivoOperador, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(SessaoOperadorTableMapping.TempoProgramadoAtividade, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(SessaoOperadorTableMapping.TempoImprodutivoAtividade, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(SessaoOperadorTableMapping.TempoProgramadoEmpresa, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(SessaoOperadorTableMapping.MediaVelocidade, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(SessaoOperadorTableMapping.DesvioPadraoVelocidade, DbType.Single, false, false, false, false);

            // Mapped as Int32 with the last flag true, like the id columns and unlike the Single
            // measurements above it.
            yield return new ColumnInfo(SessaoOperadorTableMapping.Version, DbType.Int32, false, false, false, true);
        }
        /// <summary>
        /// Yields two associations, each pairing a local column with the same-named column of
        /// another mapping: iddevice with DispositivoTableMapping and idperson with
        /// PessoaTableMapping. idvehicle, idfleet, idworkfront and idworkshift get no association
        /// here.
        /// </summary>
        static IEnumerable<AssociationInfo> AssociationIterator()
        {
            yield return new AssociationInfo(SessaoOperadorTableMapping.Dispositivo, typeof(Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo.DispositivoTableMapping), SessaoOperadorTableMapping.Dispositivo, true);
            yield return new AssociationInfo(SessaoOperadorTableMapping.Operador, typeof(Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPessoa.PessoaTableMapping), SessaoOperadorTableMapping.Operador, true);
        }
        /// <summary>
        /// Starts from an empty TableMappingColumnGroups and lets
        /// VersionedModelColumnGroup.AddVersionColumn register the version column; the base
        /// constructor receives whatever that call returns.
        /// </summary>
        static TableMappingColumnGroups ColumnGroupsIterator()
        {
            return VersionedModelColumnGroup.AddVersionColumn(new TableMappingColumnGroups(), Version);
        }
    }
}
