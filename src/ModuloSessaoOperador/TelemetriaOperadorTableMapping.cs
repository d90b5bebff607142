/*
 * Maps operator telemetry points onto the operator_telemetry table. Each row carries its own id,
 * the session, device, occupation and occupation event it belongs to, a latitude and longitude, an
 * application width and a speed. The constructor passes the column and association sequences
 * through the four-argument base overload, so unlike the session mapping it registers no column
 * groups and no version column.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoOperador
{
    public sealed class TelemetriaOperadorTableMapping : IndexedTableMapping
    {
        public const string TableName = "operator_telemetry";

        public const string Identidade = "idoperatortelemetry";

        /// <summary>
        /// Shares the column name idoperatorsession with SessaoOperadorTableMapping.Identidade, yet
        /// its association below targets OcupacaoOperadorTableMapping.
        /// </summary>
        public const string DataSessaoOcupacaoOperador = "idoperatorsession";

        public const string Dispositivo = "iddevice";

        public const string EventoOcupacao = "idocupationevent";

        public const string DataOcupacaoOperador = "idoperatoroccupation";

        /// <summary>
        /// Latitude and Longitude are mapped as DbType.Double, while width and speed use Single.
        /// </summary>
        public const string Latitude = "latitude";

        public const string Longitude = "longitude";

        public const string LarguraAplicacao = "application_width";

        public const string Velocidade = "speed";

        public TelemetriaOperadorTableMapping()
        : base(TableName, ColumnsIterator(), AssociationIterator(),  null)
        {

        }
        /// <summary>
        /// Yields nine columns; only the five id columns have the first flag true, and every
        /// column, measurements included, has the last flag true. idoperatoroccupation is yielded
        /// before idocupationevent, the reverse of the constants' order.
        /// </summary>
        static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(TelemetriaOperadorTableMapping.Identidade, DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(TelemetriaOperadorTableMapping.DataSessaoOcupacaoOperador, DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(TelemetriaOperadorTableMapping.Dispositivo, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(TelemetriaOperadorTableMapping.DataOcupacaoOperador, DbType.Int64, true, false, false, true);
            yield return new ColumnInfo(TelemetriaOperadorTableMapping.EventoOcupacao, DbType.Int32, true, false, false, true);
            yield return new ColumnInfo(TelemetriaOperadorTableMapping.Latitude, DbType.Double, false, false, false, true);
            yield return new ColumnInfo(TelemetriaOperadorTableMapping.Longitude, DbType.Double, false, false, false, true);
            yield return new ColumnInfo(TelemetriaOperadorTableMapping.LarguraAplicacao, DbType.Single, false, false, false, true);
            yield return new ColumnInfo(TelemetriaOperadorTableMapping.Velocidade, DbType.Single, false, false, false, true);
        }
        /// <summary>
        /// Yields four associations, all targeting OcupacaoOperadorTableMapping, each matching a
        /// local column with the same-named column there: idoperatoroccupation, idoperatorsession,
        /// iddevice and idocupationevent. The row's own idoperatortelemetry has no association.
        /// </summary>
        static IEnumerable<AssociationInfo> AssociationIterator()
        {
            yield return new AssociationInfo(TelemetriaOperadorTableMapping.DataOcupacaoOperador, typeof(OcupacaoOperadorTableMapping), TelemetriaOperadorTableMapping.DataOcupacaoOperador, true);
           
            yield return new AssociationInfo(TelemetriaOperadorTableMapping.DataSessaoOcupacaoOperador, typeof(OcupacaoOperadorTableMapping), TelemetriaOperadorTableMapping.DataSessaoOcupacaoOperador, true);
            
            yield return new AssociationInfo(TelemetriaOperadorTableMapping.Dispositivo, typeof(OcupacaoOperadorTableMapping), TelemetriaOperadorTableMapping.Dispositivo, true);
            
            yield return new AssociationInfo(TelemetriaOperadorTableMapping.EventoOcupacao, typeof(OcupacaoOperadorTableMapping), TelemetriaOperadorTableMapping.EventoOcupacao, true);
            
        }
    }
}
