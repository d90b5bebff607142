using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo
{
    public sealed class TelemetriaVeiculoTableMapping : IndexedTableMapping
    {
        public const string TableName = "vehicle_telemetry";
        public const string Identidade = "idvehicletelemetry";
        public const string DataSessaoOcupacaoVeiculo = "idvehiclesession";
        public const string Dispositivo = "iddevice";
        public const string EventoOcupacao = "idocupationevent";
        public const string DataOcupacaoVeiculo = "idvehicleoccupation";
        public const string Latitude = "latitude";
        public const string Longitude = "longitude";
        public const string Altitude = "altitude";
        public const string Direcao = "heading";
        public const string Inclinacao = "inclination";
        public const string LarguraAplicacao = "application_width";
        public const string Velocidade = "speed";
        public const string Rpm = "rpm";
        public const string TemperaturaMotor = "engine_temperature";
        public const string PressaoOleo = "oil_pressure";

        public TelemetriaVeiculoTableMapping()
                        : base(
                            tableName: TableName,
                            columnBuilder: ColumnsIterator(),
                            associationBuilder: AssociationIterator(),
                            defaultColumnAssociation: null)
        {
        }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int64, isPrimaryKey: true, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(DataSessaoOcupacaoVeiculo, DbType.Int64, isPrimaryKey: true, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(Dispositivo, DbType.Int32, isPrimaryKey: true, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(DataOcupacaoVeiculo, DbType.Int64, isPrimaryKey: true, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(EventoOcupacao, DbType.Int32, isPrimaryKey: true, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(Latitude, DbType.Double, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(Longitude, DbType.Double, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(Altitude, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(Direcao, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(Inclinacao, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(LarguraAplicacao, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(Velocidade, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(Rpm, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(TemperaturaMotor, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
            yield return new ColumnInfo(PressaoOleo, DbType.Single, isPrimaryKey: false, isIndexedForDB: false, isUnique: false, isReadOnly: true, defaultValue: null, size: 0);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            yield return new AssociationInfo(DataOcupacaoVeiculo, typeof(OcupacaoVeiculoTableMapping), DataOcupacaoVeiculo, true);
            yield return new AssociationInfo(DataSessaoOcupacaoVeiculo, typeof(OcupacaoVeiculoTableMapping), DataSessaoOcupacaoVeiculo, true);
            yield return new AssociationInfo(Dispositivo, typeof(OcupacaoVeiculoTableMapping), Dispositivo, true);
            yield return new AssociationInfo(EventoOcupacao, typeof(OcupacaoVeiculoTableMapping), EventoOcupacao, true);
        }
    }
}
