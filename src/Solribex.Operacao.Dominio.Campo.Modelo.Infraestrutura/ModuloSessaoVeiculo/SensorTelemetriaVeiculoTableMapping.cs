using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo
{
  /// <summary>
  /// Mapping classe for database table 'vehicle_telemetry_sensor'.
  /// </summary>
  public sealed class SensorTelemetriaVeiculoTableMapping : IndexedTableMapping
  {
    /// <summary>
    /// Database table name: vehicle_telemetry_sensor
    /// </summary>
    public const String TableName = "vehicle_telemetry_sensor";
    /// <summary>
    /// Column name: idvehicletelemetrysensor
    /// </summary>
    public const String Identidade = "idvehicletelemetrysensor";
    /// <summary>
    /// Column name: idvehiclesession
    /// </summary>
    public const String DataSessaoOcupacaoVeiculo = "idvehiclesession";
    /// <summary>
    /// Column name: iddevice
    /// </summary>
    public const String Dispositivo = "iddevice";
    /// <summary>
    /// Column name: idvehicleoccupationsensor
    /// </summary>
    public const String DataSensorOcupacaoVeiculo = "idvehicleoccupationsensor";
    /// <summary>
    /// Column name: idocupationevent
    /// </summary>
    public const String EventoOcupacao = "idocupationevent";
    /// <summary>
    /// Column name: idsensorevent
    /// </summary>
    public const String EventoSensor = "idsensorevent";
    /// <summary>
    /// Column name: latitude
    /// </summary>
    public const String Latitude = "latitude";
    /// <summary>
    /// Column name: longitude
    /// </summary>
    public const String Longitude = "longitude";
    /// <summary>
    /// Column name: value
    /// </summary>
    public const String Valor = "value";
    /// <summary>
    /// Column name: application_width
    /// </summary>
    public const String LarguraAplicacao = "application_width";

    /// <summary>
    /// Database table mapping information.
    /// </summary>
    public SensorTelemetriaVeiculoTableMapping()
      : base(TableName, ColumnsIterator(), AssociationIterator())
    {
    }

    /// <summary>
    /// Columns iterator.
    /// </summary>
    /// <returns>Columns iterator.</returns>
    static IEnumerable<ColumnInfo> ColumnsIterator()
    {
      yield return new ColumnInfo(Identidade, DbType.Int64, isPrimaryKey: true, isAutomaticKey: false, isNullable: false, isMapped: true);
      yield return new ColumnInfo(DataSessaoOcupacaoVeiculo, DbType.Int64, isPrimaryKey: true, isAutomaticKey: false, isNullable: false, isMapped: true);
      yield return new ColumnInfo(Dispositivo, DbType.Int32, isPrimaryKey: true, isAutomaticKey: false, isNullable: false, isMapped: true);
      yield return new ColumnInfo(DataSensorOcupacaoVeiculo, DbType.Int64, isPrimaryKey: true, isAutomaticKey: false, isNullable: false, isMapped: true);
      yield return new ColumnInfo(EventoOcupacao, DbType.Int32, isPrimaryKey: true, isAutomaticKey: false, isNullable: false, isMapped: true);
      yield return new ColumnInfo(EventoSensor, DbType.Int32, isPrimaryKey: true, isAutomaticKey: false, isNullable: false, isMapped: true);
      yield return new ColumnInfo(Latitude, DbType.Double, isPrimaryKey: false, isAutomaticKey: false, isNullable: false, isMapped: true);
      yield return new ColumnInfo(Longitude, DbType.Double, isPrimaryKey: false, isAutomaticKey: false, isNullable: false, isMapped: true);
      yield return new ColumnInfo(Valor, DbType.Double, isPrimaryKey: false, isAutomaticKey: false, isNullable: false, isMapped: true);
      yield return new ColumnInfo(LarguraAplicacao, DbType.Single, isPrimaryKey: false, isAutomaticKey: false, isNullable: false, isMapped: true);
    }

    /// <summary>
    /// Association columns iterator.
    /// </summary>
    /// <returns>Association columns iterator.</returns>
    static IEnumerable<AssociationInfo> AssociationIterator()
    {
      yield return new AssociationInfo(DataSensorOcupacaoVeiculo, typeof(SensorOcupacaoVeiculoTableMapping), DataSensorOcupacaoVeiculo, isInternal: true);
      yield return new AssociationInfo(DataSessaoOcupacaoVeiculo, typeof(SensorOcupacaoVeiculoTableMapping), DataSessaoOcupacaoVeiculo, isInternal: true);
      yield return new AssociationInfo(Dispositivo, typeof(SensorOcupacaoVeiculoTableMapping), Dispositivo, isInternal: true);
      yield return new AssociationInfo(EventoOcupacao, typeof(SensorOcupacaoVeiculoTableMapping), EventoOcupacao, isInternal: true);
      yield return new AssociationInfo(EventoSensor, typeof(SensorOcupacaoVeiculoTableMapping), EventoSensor, isInternal: true);
    }
  }
}
