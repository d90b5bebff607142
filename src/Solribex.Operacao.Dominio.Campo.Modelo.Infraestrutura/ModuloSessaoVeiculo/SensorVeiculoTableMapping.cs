using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo
{
  /// <summary>
  /// Mapping classe for database table 'vehicle_sensor'.
  /// </summary>
  public sealed class SensorVeiculoTableMapping : IndexedTableMapping
  {
    /// <summary>
    /// Database table name: vehicle_sensor
    /// </summary>
    public const String TableName = "vehicle_sensor";
    /// <summary>
    /// Column name: idvehiclesensor
    /// </summary>
    public const String Identidade = "idvehiclesensor";
    /// <summary>
    /// Column name: idvehiclesession
    /// </summary>
    public const String DataSessaoVeiculo = "idvehiclesession";
    /// <summary>
    /// Column name: iddevice
    /// </summary>
    public const String Dispositivo = "iddevice";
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
    /// Database table mapping information.
    /// </summary>
    public SensorVeiculoTableMapping()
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
      yield return new ColumnInfo(DataSessaoVeiculo, DbType.Int64, isPrimaryKey: true, isAutomaticKey: false, isNullable: false, isMapped: true);
      yield return new ColumnInfo(Dispositivo, DbType.Int32, isPrimaryKey: true, isAutomaticKey: false, isNullable: false, isMapped: true);
      yield return new ColumnInfo(EventoSensor, DbType.Int32, isPrimaryKey: true, isAutomaticKey: false, isNullable: false, isMapped: true);
      yield return new ColumnInfo(Latitude, DbType.Double, isPrimaryKey: false, isAutomaticKey: false, isNullable: false, isMapped: true);
      yield return new ColumnInfo(Longitude, DbType.Double, isPrimaryKey: false, isAutomaticKey: false, isNullable: false, isMapped: true);
      yield return new ColumnInfo(Valor, DbType.Single, isPrimaryKey: false, isAutomaticKey: false, isNullable: false, isMapped: true);
    }

    /// <summary>
    /// Association columns iterator.
    /// </summary>
    /// <returns>Association columns iterator.</returns>
    static IEnumerable<AssociationInfo> AssociationIterator()
    {
      yield return new AssociationInfo(DataSessaoVeiculo, typeof(SessaoVeiculoTableMapping), DataSessaoVeiculo, isInternal: true);
      yield return new AssociationInfo(Dispositivo, typeof(SessaoVeiculoTableMapping), Dispositivo, isInternal: true);
      yield return new AssociationInfo(EventoSensor, typeof(Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento.EventoSensorTableMapping), EventoSensor, isInternal: true);
    }
  }
}
