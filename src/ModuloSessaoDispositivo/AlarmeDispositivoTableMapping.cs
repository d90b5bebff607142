/*
 * Describes the device_alarm table for the data-mapping layer. The constructor passes the base
 * class the table name, a lazily yielded list of seven columns and three associations, with null
 * as the last argument. Four columns together form the primary key. The session and device columns
 * link each row to the session mapping, and the alarm event column links it to the event mapping.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Capacidade.Dominio.Campo.Modelo.Infrastructure.ModuloEvento;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoDispositivo;

public sealed class AlarmeDispositivoTableMapping :
    IndexedTableMapping
{
    public const string TableName = "device_alarm";

    /// <summary>
    /// These constants are used by both ColumnsIterator and AssociationIterator, so renaming one
    /// here changes a column and its association together.
    /// </summary>
    public const string Identidade = "iddevicealarm";
    public const string Dispositivo = "iddevice";
    public const string DataSessaoDispositivo = "iddevicesession";
    public const string EventoAlarme = "idalarmevent";
    public const string Latitude = "latitude";
    public const string Longitude = "longitude";
    public const string Valor = "value";

    public AlarmeDispositivoTableMapping()
        : base(TableName,
            ColumnsIterator(),
            AssociationIterator(),
            null)
    {
    }

    private static IEnumerable<ColumnInfo> ColumnsIterator()
    {
        // The key is composite: this id, the session id, the device id and the alarm event id are
        // all flagged isPrimaryKey, so only all four together identify a row.
        yield return new ColumnInfo(Identidade, DbType.Int64, isPrimaryKey: true, isIndex: false);

        yield return new ColumnInfo(DataSessaoDispositivo, DbType.Int64, isPrimaryKey: true, isIndex: false);
        yield return new ColumnInfo(Dispositivo, DbType.Int32, isPrimaryKey: true, isIndex: false);

        yield return new ColumnInfo(EventoAlarme, DbType.Int32, isPrimaryKey: true, isIndex: false);

        yield return new ColumnInfo(Latitude, DbType.Double, isPrimaryKey: false, isIndex: false);
        yield return new ColumnInfo(Longitude, DbType.Double, isPrimaryKey: false, isIndex: false);

        yield return new ColumnInfo(Valor, DbType.Single, isPrimaryKey: false, isIndex: false);
    }

    private static IEnumerable<AssociationInfo> AssociationIterator()
    {
        // Session id and device id are declared as two separate master-detail associations to the
        // same session mapping, and each uses the same column name on both sides.
        yield return new AssociationInfo(
            key: DataSessaoDispositivo,
            foreignModel: typeof(SessaoDispositivoTableMapping),
            foreignKey: DataSessaoDispositivo,
            isMasterDetail: true);

        yield return new AssociationInfo(
            key: Dispositivo,
            foreignModel: typeof(SessaoDispositivoTableMapping),
            foreignKey: Dispositivo,
            isMasterDetail: true);

        yield return new AssociationInfo(
            key: EventoAlarme,
            foreignModel: typeof(EventoAlarmeTableMapping),
            foreignKey: EventoAlarme,
            isMasterDetail: true);
    }
}
