using System.Collections.Generic;
using System.Data;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloVeiculo;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo
{
    public sealed class SessaoVeiculoTableMapping : IndexedTableMapping
    {
        public const string TableName = "vehicle_session";
        public const string Identidade = "idvehiclesession";
        public const string Dispositivo = "iddevice";
        public const string Veiculo = "idvehicle";
        public const string Frota = "idfleet";
        public const string FrenteTrabalho = "idworkfront";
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
        public const string MediaTemperaturaMotor = "enginetemperature_avarage";
        public const string DesvioPadraoTemperaturaMotor = "enginetemperature_standarddeviation";
        public const string MediaPressaoOleo = "oilpressure_avarage";
        public const string DesvioPadraoPressaoOleo = "oilpressure_standarddeviation";
        public const string Version = "version";

        public SessaoVeiculoTableMapping()
                        : base(
                            tableName: TableName,
                            columnBuilder: ColumnsIterator(),
                            associationBuilder: AssociationIterator(),
                            columnGroupsBuilder: ColumnGroupsIterator(),
                            defaultColumnAssociation: null)
        {
        }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int64, isPrimaryKey: true, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(Dispositivo, DbType.Int32, isPrimaryKey: true, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(Veiculo, DbType.Int32, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(Frota, DbType.Int32, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(FrenteTrabalho, DbType.Int32, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(Turno, DbType.Int32, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(DataFinal, DbType.Int64, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(AreaProdutiva, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(AreaPercorrida, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(DistanciaProdutiva, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(DistanciaPercorrida, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(TempoProdutivo, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(TempoProgramadoVeiculo, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(TempoImprodutivoVeiculo, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(TempoProgramadoOperador, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(TempoImprodutivoOperador, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(TempoProgramadoAtividade, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(TempoImprodutivoAtividade, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(TempoProgramadoEmpresa, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(MediaVelocidade, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(DesvioPadraoVelocidade, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(MediaRpm, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(DesvioPadraoRpm, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(MediaTemperaturaMotor, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(DesvioPadraoTemperaturaMotor, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(MediaPressaoOleo, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(DesvioPadraoPressaoOleo, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: false, defaultValue: null, size: 0);
            yield return new ColumnInfo(Version, DbType.Int32, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            yield return new AssociationInfo(Dispositivo, typeof(DispositivoTableMapping), Dispositivo, true);
            yield return new AssociationInfo(Veiculo, typeof(VeiculoTableMapping), Veiculo, true);
        }

        private static TableMappingColumnGroups ColumnGroupsIterator()
        {
            return new TableMappingColumnGroups().AddVersionColumn(Version);
        }
    }
}
