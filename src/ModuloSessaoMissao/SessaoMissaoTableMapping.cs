/*
 * Describes the mission_session table to the data-mapping layer: its twenty-nine columns, the ten
 * id columns that reference other domain mappings, and its version column. The constructor gives
 * the IndexedTableMapping base two lazy iterators, one for columns and one for associations, plus
 * a group set built eagerly. Its identity column name, idmissionsession, is the same string the
 * sensor mapping uses for its session column. The remaining columns are session totals: areas,
 * distances, programmed and unproductive times, and speed and rpm statistics.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao
{
    public sealed class SessaoMissaoTableMapping
        : IndexedTableMapping
    {
        /// <summary>
        /// Passed to the base together with the three builders; public and const so it can be read
        /// without an instance.
        /// </summary>
        public const string TableName = "mission_session";
        public SessaoMissaoTableMapping()
            : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator())
        { }
        /// <summary>
        /// Each constant's string is the column name in the database and must match it exactly, for
        /// example speed_avarage and endDateTime as written; the C# member names are free to
        /// differ.
        /// </summary>
        public const string Identidade = "idmissionsession";
        public const string Dispositivo = "iddevice";
        public const string OrdemServico = "idorderservice";
        public const string Operacao = "idoperation";
        public const string Talhao = "idfield";
        public const string Veiculo = "idvehicle";
        public const string Frota = "idfleet";
        public const string FrenteTrabalho = "idworkfront";
        public const string Implemento = "idimplement";
        public const string Operador = "idperson";
        public const string Turno = "idworkshift";
        public const string DataFinal = "endDateTime";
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
        public const string MediaRpm = "rpm_avarage";
        public const string DesvioPadraoRpm = "rpm_standarddeviation";
        public const string Version = "version";
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // Only Identidade and Dispositivo have the third flag set to true; every other column,
            // the later ids included, passes false there.
            yield return new ColumnInfo(Identidade, DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(Dispositivo, DbType.Int32, true, false, false, true);
            // These nine id columns are Int32 with the last flag true, just like the two above,
            // and unlike the measures that follow.
            yield return new ColumnInfo(OrdemServico, DbType.Int32, false, false, false, true);
            yield return new ColumnInfo(Operacao, DbType.Int32, false, false, false, true);
            yield return new ColumnInfo(Talhao, DbType.Int32, false, false, false, true);

            yield return new ColumnInfo(Veiculo, DbType.Int32, false, false, false, true);
            yield return new ColumnInfo(Frota, DbType.Int32, false, false, false, true);
            yield return new ColumnInfo(FrenteTrabalho, DbType.Int32, false, false, false, true);
            yield return new ColumnInfo(Implemento, DbType.Int32, false, false, false, true);
            yield return new ColumnInfo(Operador, DbType.Int32, false, false, false, true);
            yield return new ColumnInfo(Turno, DbType.Int32, false, false, false, true);

            // DataFinal is bound as Int64 rather than a date type, so callers supply and read an
            // integer value for it.
            yield return new ColumnInfo(DataFinal, DbType.Int64, false, false, false, false);
            yield return new ColumnInfo(AreaProdutiva, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(AreaPercorrida, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(DistanciaProdutiva, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(DistanciaPercorrida, DbType.Single, false, false, false, false);

            // Eight time columns follow: productive time, then programmed and unproductive time
            // for vehicle, operator and activity, and programmed time alone for company. All are
            // Single with the last flag false.
            yield return new ColumnInfo(TempoProdutivo, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(TempoProgramadoVeiculo, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(TempoImprodutivoVeiculo, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(TempoProgramadoOperador, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(TempoImprodutivoOperador, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(TempoProgramadoAtividade, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(TempoImprodutivoAtividade, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(TempoProgramadoEmpresa, DbType.Single, false, false, false, false);

            // Speed and rpm each store a mean and a standard deviation as Single, unlike the
            // sensor table, which stores its value statistics as Double.
            yield return new ColumnInfo(MediaVelocidade, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(DesvioPadraoVelocidade, DbType.Single, false, false, false, false);

            yield return new ColumnInfo(MediaRpm, DbType.Single, false, false, false, false);
            yield return new ColumnInfo(DesvioPadraoRpm, DbType.Single, false, false, false, false);

            // The last flag is true here, as it is for the id columns; Version is also registered
            // as the version column in ColumnGroupsIterator.
            yield return new ColumnInfo(Version, DbType.Int32, false, false, false, true);

        }

        /// <summary>
        /// Every id column except Identidade links to the same-named column of the mapping type
        /// given; the types are fully qualified because they live in a different namespace tree.
        /// </summary>
        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            yield return new AssociationInfo(Dispositivo, typeof(Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo.DispositivoTableMapping), Dispositivo, true);
            // OrdemServico, Operacao and Talhao all point to MissaoTableMapping, each through its
            // own column name.
            yield return new AssociationInfo(OrdemServico, typeof(Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloMissao.MissaoTableMapping), OrdemServico, true);
            yield return new AssociationInfo(Operacao, typeof(Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloMissao.MissaoTableMapping), Operacao, true);
            yield return new AssociationInfo(Talhao, typeof(Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloMissao.MissaoTableMapping), Talhao, true);
            yield return new AssociationInfo(Veiculo, typeof(Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo.VeiculoTableMapping), Veiculo, true);
            yield return new AssociationInfo(Frota, typeof(Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo.FrotaTableMapping), Frota, true);
            yield return new AssociationInfo(FrenteTrabalho, typeof(Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa.FrenteTrabalhoTableMapping), FrenteTrabalho, true);
            yield return new AssociationInfo(Implemento, typeof(Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloAtividade.ImplementoTableMapping), Implemento, true);
            yield return new AssociationInfo(Operador, typeof(Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloPessoa.PessoaTableMapping), Operador, true);
            yield return new AssociationInfo(Turno, typeof(Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEmpresa.TurnoTableMapping), Turno, true);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            // Gives the base a group set whose only entry is the version column, named by the same
            // constant that ColumnsIterator uses.
            return VersionedModelColumnGroup.AddVersionColumn(new TableMappingColumnGroups(), Version);
        }

    }
}
