namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato;

using Solribex.Infrastructure.Database.DataMapping;

using System;

using System.Collections.Generic;

using System.Data;

using System.Linq;





public sealed class OcupacaoContratoTableMapping
  : IndexedTableMapping
{
  // Table name
  public const string TableName = "contract_occupation";

  // Identity column
  public const string Identidade = "idcontractoccupation";

  // Foreign key columns
  public const string DataSessaoReceitaContrato = "idcontractsession";

  public const string Dispositivo = "iddevice";

  public const string Receita = "idrecipe";

  public const string EventoOcupacao = "idocupationevent";

  // Data columns
  public const string Latitude = "latitude";

  public const string Longitude = "longitude";

  public const string Duracao = "duration";

  public const string AreaCoberta = "covered_area";

  public const string DistanciaPercorrida = "traveled_distance";

  public const string TotalProduto = "total_product";

  public const string DoseTeorica = "teorichal_dosage";

  public const string MediaDoseReal = "dosage_avarage";

  public const string DesvioPadraoDoseReal = "dosage_standarddeviation";

  public const string MediaErroDose = "dosage_error_avarage";

  public const string DesvioPadraoErroDose = "dosage_error_standarddeviation";

  public const string MediaVelocidade = "speed_avarage";

  public const string DesvioPadraoVelocidade = "speed_standarddeviation";

  public const string Version = "version";

  // Constructor
  public OcupacaoContratoTableMapping()
    : base(
      TableName
      , ColumnsIterator()
      , AssociationIterator()
      , ColumnGroupsIterator()
      , (Type)null
    )
  {
  }

  // Private iterator methods
  private static IEnumerable<ColumnInfo> ColumnsIterator()
  {
    yield return new ColumnInfo(
      Identidade
      , DbType.Int64
      , isForeignKey: true
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: true
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      DataSessaoReceitaContrato
      , DbType.Int64
      , isForeignKey: true
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: true
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      Dispositivo
      , DbType.Int32
      , isForeignKey: true
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: true
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      Receita
      , DbType.Int32
      , isForeignKey: true
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: true
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      EventoOcupacao
      , DbType.Int32
      , isForeignKey: true
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: true
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      Latitude
      , DbType.Double
      , isForeignKey: false
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: true
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      Longitude
      , DbType.Double
      , isForeignKey: false
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: true
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      Duracao
      , DbType.Single
      , isForeignKey: false
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: true
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      AreaCoberta
      , DbType.Single
      , isForeignKey: false
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: false
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      DistanciaPercorrida
      , DbType.Single
      , isForeignKey: false
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: false
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      TotalProduto
      , DbType.Single
      , isForeignKey: false
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: false
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      DoseTeorica
      , DbType.Single
      , isForeignKey: false
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: false
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      MediaDoseReal
      , DbType.Single
      , isForeignKey: false
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: false
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      DesvioPadraoDoseReal
      , DbType.Single
      , isForeignKey: false
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: false
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      MediaErroDose
      , DbType.Single
      , isForeignKey: false
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: false
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      DesvioPadraoErroDose
      , DbType.Single
      , isForeignKey: false
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: false
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      MediaVelocidade
      , DbType.Single
      , isForeignKey: false
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: false
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      DesvioPadraoVelocidade
      , DbType.Single
      , isForeignKey: false
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: false
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      Version
      , DbType.Int32
      , isForeignKey: false
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: true
      , defaultValue: null
      , maxLength: 0
    );
  }

  private static IEnumerable<AssociationInfo> AssociationIterator()
  {
    yield return new AssociationInfo(
      DataSessaoReceitaContrato
      , typeof(ResumoOcupacaoContratoTableMapping)
      , DataSessaoReceitaContrato
      , isParentColumn: true
    );

    yield return new AssociationInfo(
      Dispositivo
      , typeof(ResumoOcupacaoContratoTableMapping)
      , Dispositivo
      , isParentColumn: true
    );

    yield return new AssociationInfo(
      Receita
      , typeof(ResumoOcupacaoContratoTableMapping)
      , Receita
      , isParentColumn: true
    );

    yield return new AssociationInfo(
      EventoOcupacao
      , typeof(ResumoOcupacaoContratoTableMapping)
      , EventoOcupacao
      , isParentColumn: true
    );
  }

  private static TableMappingColumnGroups ColumnGroupsIterator()
  {
    TableMappingColumnGroups groups = new TableMappingColumnGroups();

    return VersionedModelColumnGroup.AddVersionColumn(groups, Version);
  }
}
