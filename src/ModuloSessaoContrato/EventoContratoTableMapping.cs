/*
 * Declares the contract-event table: its name and four integer columns as public constants, so
 * other mappings can name them, the column list handed to the base, and associations from two of
 * its columns to the session table mapping.
 */
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoContrato
{
    public sealed class EventoContratoTableMapping : IndexedTableMapping
    {
        public const string TableName = "contract_event";
        public const string Identidade = "idcontractevent";
        public const string DataSessaoContrato = "idcontractsession";
        public const string Dispositivo = "iddevice";
        public const string Evento = "idevent";

        public EventoContratoTableMapping() : base(TableName, ColumnsIterator(), AssociationIterator(), default) { }

        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            // All four columns pass identical flags; only the Int64 and Int32 types differ between
            // them.
            yield return new(Identidade, DbType.Int64, true, false, false, true);
            yield return new(DataSessaoContrato, DbType.Int64, true, false, false, true);
            yield return new(Dispositivo, DbType.Int32, true, false, false, true);
            yield return new(Evento, DbType.Int32, true, false, false, true);
        }

        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            // Both associations target SessaoContratoTableMapping by same-named columns, while the
            // Evento column has no association.
            yield return new(DataSessaoContrato, typeof(SessaoContratoTableMapping), DataSessaoContrato, true);
            yield return new(Dispositivo, typeof(SessaoContratoTableMapping), Dispositivo, true);
        }
    }
}
