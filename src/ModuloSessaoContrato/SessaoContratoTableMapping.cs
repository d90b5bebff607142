/*
 * Declares how contract session rows map onto the "contract_session" table so the shared
 * data-mapping layer can read and write them. The constants hold the exact column names, and
 * ColumnsIterator, AssociationIterator and ColumnGroupsIterator turn them into column, association
 * and column-group descriptions. The constructor passes all three, with the table name, to
 * IndexedTableMapping. Other mappings can refer to these constants, as
 * SessaoReceitaContratoTableMapping does with Identidade and Dispositivo, so renaming a value here
 * changes every mapping that points at this table.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Solribex.Infrastructure.Database.DataMapping;

using CapacidadeDispositivo = Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo.DispositivoTableMapping;
using CapacidadeContratoOperacional = Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloContrato.ContratoOperacionalTableMapping;
using CapacidadeFrota = Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo.FrotaTableMapping;
using CapacidadeVeiculo = Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo.VeiculoTableMapping;
using CapacidadeFrenteTrabalho = Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa.FrenteTrabalhoTableMapping;
using CapacidadeImplemento = Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.ImplementoTableMapping;
using CapacidadePessoa = Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPessoa.PessoaTableMapping;
using CapacidadeTurno = Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa.TurnoTableMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato
{
    /// <summary>
    /// Sealed and stateless: every instance describes the same table, built only from the constants
    /// and static helpers below.
    /// </summary>
    public sealed class SessaoContratoTableMapping : IndexedTableMapping
    {
        /// <summary>
        /// Passed verbatim as the table name to the base class, so it must match the database table
        /// name exactly.
        /// </summary>
        public const String TableName = "contract_session";

        /// <summary>
        /// Session identifier column. It is the only 64-bit id here, and
        /// SessaoReceitaContratoTableMapping.DataSessaoContrato is declared Int64 to match it.
        /// </summary>
        public const String Identidade = "idcontractsession";

        public const String Dispositivo = "iddevice";

        public const String OrdemServico = "idorderservice";

        public const String Operacao = "idoperation";

        public const String Veiculo = "idvehicle";

        public const String Frota = "idfleet";

        public const String FrenteTrabalho = "idworkfront";

        public const String Implemento = "idimplement";

        public const String Operador = "idperson";

        public const String Turno = "idworkshift";

        /// <summary>
        /// Mapped as DbType.Int64 rather than a date type, so the end moment is read and written as
        /// a 64-bit integer.
        /// </summary>
        public const String DataFinal = "endDateTime";

        public const String AreaProdutiva = "productive_area";

        public const String AreaPercorrida = "traveled_area";

        public const String DistanciaProdutiva = "productive_distance";

        public const String DistanciaPercorrida = "traveled_distance";

        /// <summary>
        /// The time columns from here through TempoProgramadoEmpresa are each mapped as
        /// DbType.Single.
        /// </summary>
        public const String TempoProdutivo = "productive_time";

        public const String TempoProgramadoVeiculo = "vehicle_programmed_time";

        public const String TempoImprodutivoVeiculo = "vehicle_unproductive_time";

        public const String TempoProgramadoOperador = "operator_programmed_time";

        public const String TempoImprodutivoOperador = "operator_unproductive_time";

        public const String TempoProgramadoAtividade = "activity_programmed_time";

        public const String TempoImprodutivoAtividade = "activity_unproductive_time";

        public const String TempoProgramadoEmpresa = "company_programmed_time";

        /// <summary>
        /// Column name strings are used exactly as written, spelling included; changing one without
        /// the database column breaks the mapping.
        /// </summary>
        public const String MediaVelocidade = "speed_avarage";

        public const String DesvioPadraoVelocidade = "speed_standarddeviation";
        /// <summary>
        /// Used twice: as an ordinary Int32 column in ColumnsIterator and as the version column in
        /// ColumnGroupsIterator. Both uses must name the same column.
        /// </summary>
        public const String Version = "version";
        /// <summary>
        /// The three helpers are static, so they can run in the base constructor call before the
        /// instance exists.
        /// </summary>
        public SessaoContratoTableMapping() : base(SessaoContratoTableMapping.TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator())
        {
        }

        /// <summary>
        /// Because this is an iterator method, no ColumnInfo is created until the base class
        /// enumerates the sequence. Columns are yielded in declaration order.
        /// </summary>
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // The first flag is true only here and for Dispositivo. The last flag is true for
            // every id column and for Version, and false for the measured values. Their meaning
            // comes from ColumnInfo's constructor.
            yield return new ColumnInfo(SessaoContratoTableMapping.Identidade, DbType.Int64, true, false, false, true);

            yield return new ColumnInfo(SessaoContratoTableMapping.Dispositivo, DbType.Int32, true, false, false, true);

            yield return new ColumnInfo(SessaoContratoTableMapping.OrdemServico, DbType.Int32, false, false, false, true);

            yield return new ColumnInfo(SessaoContratoTableMapping.Operacao, DbType.Int32, false, false, false, true);

            yield return new ColumnInfo(SessaoContratoTableMapping.Veiculo, DbType.Int32, false, false, false, true);

            yield return new ColumnInfo(SessaoContratoTableMapping.Frota, DbType.Int32, false, false, false, true);

            yield return new ColumnInfo(SessaoContratoTableMapping.FrenteTrabalho, DbType.Int32, false, false, false, true);

            yield return new ColumnInfo(SessaoContratoTableMapping.Implemento, DbType.Int32, false, false, false, true);

            yield return new ColumnInfo(SessaoContratoTableMapping.Operador, DbType.Int32, false, false, false, true);

            yield return new ColumnInfo(SessaoContratoTableMapping.Turno, DbType.Int32, false, false, false, true);

            // From here on the columns hold measured values, and all four flags are false.
            yield return new ColumnInfo(SessaoContratoTableMapping.DataFinal, DbType.Int64, false, false, false, false);

            yield return new ColumnInfo(SessaoContratoTableMapping.AreaProdutiva, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoContratoTableMapping.AreaPercorrida, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoContratoTableMapping.DistanciaProdutiva, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoContratoTableMapping.DistanciaPercorrida, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoContratoTableMapping.TempoProdutivo, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoContratoTableMapping.TempoProgramadoVeiculo, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoContratoTableMapping.TempoImprodutivoVeiculo, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoContratoTableMapping.TempoProgramadoOperador, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoContratoTableMapping.TempoImprodutivoOperador, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoContratoTableMapping.TempoProgramadoAtividade, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoContratoTableMapping.TempoImprodutivoAtividade, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoContratoTableMapping.TempoProgramadoEmpresa, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoContratoTableMapping.MediaVelocidade, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(SessaoContratoTableMapping.DesvioPadraoVelocidade, DbType.Single, false, false, false, false);
            // The version column is added last and shares the id columns' flag pattern.
            yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true);
        }

        /// <summary>
        /// Each AssociationInfo links a local column to a column of another table mapping type. In
        /// every entry here, the target column name equals the local one.
        /// </summary>
        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            yield return new AssociationInfo(SessaoContratoTableMapping.Dispositivo, typeof(CapacidadeDispositivo), SessaoContratoTableMapping.Dispositivo, true);

            // OrdemServico and Operacao both point at the same operational contract mapping, each
            // through its own column name.
            yield return new AssociationInfo(SessaoContratoTableMapping.OrdemServico, typeof(CapacidadeContratoOperacional), SessaoContratoTableMapping.OrdemServico, true);

            yield return new AssociationInfo(SessaoContratoTableMapping.Operacao, typeof(CapacidadeContratoOperacional), SessaoContratoTableMapping.Operacao, true);

            yield return new AssociationInfo(SessaoContratoTableMapping.Veiculo, typeof(CapacidadeVeiculo), SessaoContratoTableMapping.Veiculo, true);

            yield return new AssociationInfo(SessaoContratoTableMapping.Frota, typeof(CapacidadeFrota), SessaoContratoTableMapping.Frota, true);

            yield return new AssociationInfo(SessaoContratoTableMapping.FrenteTrabalho, typeof(CapacidadeFrenteTrabalho), SessaoContratoTableMapping.FrenteTrabalho, true);

            yield return new AssociationInfo(SessaoContratoTableMapping.Implemento, typeof(CapacidadeImplemento), SessaoContratoTableMapping.Implemento, true);

            yield return new AssociationInfo(SessaoContratoTableMapping.Operador, typeof(CapacidadePessoa), SessaoContratoTableMapping.Operador, true);

            yield return new AssociationInfo(SessaoContratoTableMapping.Turno, typeof(CapacidadeTurno), SessaoContratoTableMapping.Turno, true);
        }
        /// <summary>
        /// Despite its name, this method is not lazy. It builds and returns the group object at
        /// once, registering Version as the version column.
        /// </summary>
        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            return new TableMappingColumnGroups()
                .AddVersionColumn(Version);
        }
    }
}
