/*
 * Describes the product-utilization sensor table of a mission session to the mapping layer. The
 * name constants feed the column iterator, which gives each column a DbType and flags. The
 * association iterator links six id columns to columns of SensorOcupacaoMissaoTableMapping. The
 * constructor passes the table name and both iterators to IndexedTableMapping, with null as the
 * last argument.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Solribex.Infrastructure.Database.DataMapping;

namespace Solribex.Operacao.Dominio.Campo.Modelo.Infraestrutura.ModuloSessaoMissao
{
    public sealed class SensorApontamentoProdutoMissaoTableMapping : IndexedTableMapping
    {
        /// <summary>
        /// The column-name constants are public, and the same strings are reused in both the column
        /// and the association declarations below.
        /// </summary>
        public const string TableName = "missiont_product_utilization_sensor";
        public const string Identidade = "idmissiontproductutilizationsensor";
        public const string DataSensorOcupacaoSessaoReceitaMissao = "idmissionoccupationsensor";
        public const string DataSessaoReceitaMissao = "idmissionsession";
        public const string Dispositivo = "iddevice";
        public const string Receita = "idrecipe";
        public const string EventoOcupacao = "idocupationevent";
        public const string EventoSensor = "idsensorevent";
        public const string Latitude = "latitude";
        public const string Longitude = "longitude";
        public const string Altitude = "altitude";
        public const string Valor = "value";
        public const string LarguraAplicacao = "application_width";
        public SensorApontamentoProdutoMissaoTableMapping() : base(TableName, ColumnsIterator(), AssociationIterator(), null) { }
        /// <summary>
        /// Yields twelve columns in a fixed order. First come seven integer identifiers, three
        /// Int64 then four Int32, whose third ColumnInfo argument is true. Then come five
        /// measurement columns, where that argument is false.
        /// </summary>
        private static IEnumerable<ColumnInfo> ColumnsIterator()
        {
            yield return new ColumnInfo(Identidade, DbType.Int64, true, false, false, true, null, 0);
            yield return new ColumnInfo(DataSensorOcupacaoSessaoReceitaMissao, DbType.Int64, true, false, false, true, null, 0);
            yield return new ColumnInfo(DataSessaoReceitaMissao, DbType.Int64, true, false, false, true, null, 0);
            yield return new ColumnInfo(Dispositivo, DbType.Int32, true, false, false, true, null, 0);
            yield return new ColumnInfo(Receita, DbType.Int32, true, false, false, true, null, 0);
            yield return new ColumnInfo(EventoOcupacao, DbType.Int32, true, false, false, true, null, 0);
            yield return new ColumnInfo(EventoSensor, DbType.Int32, true, false, false, true, null, 0);
            // Latitude and longitude are declared as DbType.Double, while altitude, value and
            // application width use DbType.Single.
            yield return new ColumnInfo(Latitude, DbType.Double, false, false, false, true, null, 0);
            yield return new ColumnInfo(Longitude, DbType.Double, false, false, false, true, null, 0);
            yield return new ColumnInfo(Altitude, DbType.Single, false, false, false, true, null, 0);
            yield return new ColumnInfo(Valor, DbType.Single, false, false, false, true, null, 0);
            yield return new ColumnInfo(LarguraAplicacao, DbType.Single, false, false, false, true, null, 0);
        }
        /// <summary>
        /// Each association pairs a local column with the column of the same name in
        /// SensorOcupacaoMissaoTableMapping, so renaming a constant changes both sides at once. The
        /// identity column has no association.
        /// </summary>
        private static IEnumerable<AssociationInfo> AssociationIterator()
        {
            yield return new AssociationInfo(DataSensorOcupacaoSessaoReceitaMissao, typeof(SensorOcupacaoMissaoTableMapping), DataSensorOcupacaoSessaoReceitaMissao, true);
            yield return new AssociationInfo(DataSessaoReceitaMissao, typeof(SensorOcupacaoMissaoTableMapping), DataSessaoReceitaMissao, true);
            yield return new AssociationInfo(Dispositivo, typeof(SensorOcupacaoMissaoTableMapping), Dispositivo, true);
            yield return new AssociationInfo(Receita, typeof(SensorOcupacaoMissaoTableMapping), Receita, true);
            yield return new AssociationInfo(EventoOcupacao, typeof(SensorOcupacaoMissaoTableMapping), EventoOcupacao, true);
            yield return new AssociationInfo(EventoSensor, typeof(SensorOcupacaoMissaoTableMapping), EventoSensor, true);
        }
    }
}
