using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoVeiculo
{
  /// <summary>
  /// Mapping classe for database table 'vehicle_occupation_sensor'.
  /// </summary>
  public sealed class SensorOcupacaoVeiculoTableMapping : IndexedTableMapping
  {
    /// <summary>
    /// Database table name: vehicle_occupation_sensor
    /// </summary>
    public const String TableName = "vehicle_occupation_sensor";
    /// <summary>
    /// Column name: idvehicleoccupationsensor
    /// </summary>
    public const String Identidade = "idvehicleoccupationsensor";
    /// <summary>
    /// Column name: idvehiclesession
    /// </summary>
    public const String DataSessaoVeiculo = "idvehiclesession";
    /// <summary>
    /// Column name: iddevice
    /// </summary>
    public const String Dispositivo = "iddevice";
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
    /// Column name: covered_area
    /// </summary>
    public const String AreaCoberta = "covered_area";
    /// <summary>
    /// Column name: traveled_distance
    /// </summary>
    public const String DistanciaPercorrida = "traveled_distance";
    /// <summary>
    /// Column name: value_avarage
    /// </summary>
    public const String MediaValor = "value_avarage";
    /// <summary>
    /// Column name: value_standarddeviation
    /// </summary>
    public const String DesvioPadraoValor = "value_standarddeviation";
    /// <summary>
    /// Column name: version
    /// </summary>
    public const String Version = "version";

    /// <summary>
    /// Database table mapping information.
    /// </summary>
    public SensorOcupacaoVeiculoTableMapping()
      : base(TableName, ColumnsIterator(), AssociationIterator(), ColumnGroupsIterator())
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
      yield return new ColumnInfo(EventoOcupacao, DbType.Int32, isPrimaryKey: true, isAutomaticKey: false, isNullable: false, isMapped: true);
      yield return new ColumnInfo(EventoSensor, DbType.Int32, isPrimaryKey: true, isAutomaticKey: false, isNullable: false, isMapped: true);
      yield return new ColumnInfo(Latitude, DbType.Double, isPrimaryKey: false, isAutomaticKey: false, isNullable: false, isMapped: true);
      yield return new ColumnInfo(Longitude, DbType.Double, isPrimaryKey: false, isAutomaticKey: false, isNullable: false, isMapped: true);
      yield return new ColumnInfo(AreaCoberta, DbType.Single, isPrimaryKey: false, isAutomaticKey: false, isNullable: false, isMapped: false);
      yield return new ColumnInfo(DistanciaPercorrida, DbType.Single, isPrimaryKey: false, isAutomaticKey: false, isNullable: false, isMapped: false);
      yield return new ColumnInfo(MediaValor, DbType.Double, isPrimaryKey: false, isAutomaticKey: false, isNullable: false, isMapped: false);
      yield return new ColumnInfo(DesvioPadraoValor, DbType.Double, isPrimaryKey: false, isAutomaticKey: false, isNullable: false, isMapped: false);
      yield return new ColumnInfo(Version, DbType.Int32, isPrimaryKey: false, isAutomaticKey: false, isNullable: false, isMapped: true);
    }

    /// <summary>
    /// Association columns iterator.
    /// </summary>
    /// <returns>Association columns iterator.</returns>
    static IEnumerable<AssociationInfo> AssociationIterator()
    {
      yield return new AssociationInfo(DataSessaoVeiculo, typeof(ResumoSensorOcupacaoVeiculoTableMapping), DataSessaoVeiculo, isInternal: true);
      yield return new AssociationInfo(Dispositivo, typeof(ResumoSensorOcupacaoVeiculoTableMapping), Dispositivo, isInternal: true);
      yield return new AssociationInfo(EventoOcupacao, typeof(ResumoSensorOcupacaoVeiculoTableMapping), EventoOcupacao, isInternal: true);
      yield return new AssociationInfo(EventoSensor, typeof(ResumoSensorOcupacaoVeiculoTableMapping), EventoSensor, isInternal: true);
    }

    /// <summary>
    /// Column groups iterator.
    /// </summary>
    /// <returns>Column groups iterator.</returns>
    static TableMappingColumnGroups ColumnGroupsIterator()
    {
      var _result = new TableMappingColumnGroups();
      _result = VersionedModelColumnGroup.AddVersionColumn(_result, Version);
      return _result;
    }
  }
}
