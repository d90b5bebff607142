namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato;

using Solribex.Infrastructure.Database.DataMapping;

using System;

using System.Collections.Generic;

using System.Data;

using System.Linq;





public sealed class ApontamentoProdutoContratoTableMapping
  : IndexedTableMapping
{
  // Table name
  public const string TableName = "contract_product_utilization";

  // Identity column
  public const string Identidade = "idcontractproductutilization";

  // Foreign key columns
  public const string DataOcupacaoSessaoReceitaContrato = "idcontractoccupation";

  public const string DataSessaoReceitaContrato = "idcontractsession";

  public const string Dispositivo = "iddevice";

  public const string Receita = "idrecipe";

  public const string EventoOcupacao = "idocupationevent";

  // Data columns
  public const string Latitude = "latitude";

  public const string Longitude = "longitude";

  public const string Altitude = "altitude";

  public const string DoseTeorica = "teorichal_dosage";

  public const string DoseReal = "real_dosage";

  public const string ErroDose = "dosage_error";

  public const string Velocidade = "speed";

  public const string LarguraAplicacao = "application_width";

  // Constructor
  public ApontamentoProdutoContratoTableMapping()
    : base(
      TableName
      , ColumnsIterator()
      , AssociationIterator()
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
      DataOcupacaoSessaoReceitaContrato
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
      Altitude
      , DbType.Single
      , isForeignKey: false
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: true
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      DoseTeorica
      , DbType.Single
      , isForeignKey: false
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: true
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      DoseReal
      , DbType.Single
      , isForeignKey: false
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: true
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      ErroDose
      , DbType.Single
      , isForeignKey: false
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: true
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      Velocidade
      , DbType.Single
      , isForeignKey: false
      , isPrimaryKey: false
      , isNullable: false
      , enableUpdate: true
      , defaultValue: null
      , maxLength: 0
    );

    yield return new ColumnInfo(
      LarguraAplicacao
      , DbType.Single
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
      DataOcupacaoSessaoReceitaContrato
      , typeof(OcupacaoContratoTableMapping)
      , DataOcupacaoSessaoReceitaContrato
      , isParentColumn: true
    );

    yield return new AssociationInfo(
      DataSessaoReceitaContrato
      , typeof(OcupacaoContratoTableMapping)
      , DataSessaoReceitaContrato
      , isParentColumn: true
    );

    yield return new AssociationInfo(
      Dispositivo
      , typeof(OcupacaoContratoTableMapping)
      , Dispositivo
      , isParentColumn: true
    );

    yield return new AssociationInfo(
      Receita
      , typeof(OcupacaoContratoTableMapping)
      , Receita
      , isParentColumn: true
    );

    yield return new AssociationInfo(
      EventoOcupacao
      , typeof(OcupacaoContratoTableMapping)
      , EventoOcupacao
      , isParentColumn: true
    );
  }
}
