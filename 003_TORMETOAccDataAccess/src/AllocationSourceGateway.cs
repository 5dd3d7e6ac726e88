/*
 * Maps rows of the AllocationSource table to ADO.NET parameter lists for select by Id, insert,
 * update and delete. It also has a bulk delete of every row that carries a given
 * AllocationPatternId. Select, insert and update reuse SQL from inherited members, while both
 * deletes compose their own DELETE statement against base.TableForArea. Each call builds its own
 * parameter list, and the only instance field is the table name chosen at construction. Id is the
 * single key column reported through Keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// AllocationSourceGatewayクラスの概要の説明です
    /// </summary>
    class AllocationSourceGateway : AllocationSourceGatewayBase
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        string m_Table = "AllocationSource";
        /// <summary>
        /// Hides the inherited TableName. It stays AllocationSource even when the constructor
        /// replaced the instance's table name.
        /// </summary>
        public new const string TableName = "AllocationSource";
        /// <summary>
        /// Hides the inherited Columns with one constant for each of the nineteen names in
        /// s_Columns, listed alphabetically rather than in table order.
        /// </summary>
        public new static class Columns
        {
            public const string AllocationBasis = "AllocationBasis";
            public const string AllocationBasisId = "AllocationBasisId";
            public const string AllocationPatternId = "AllocationPatternId";
            public const string BaseHojoId = "BaseHojoId";
            public const string BaseKmkId = "BaseKmkId";
            public const string BaseShoId = "BaseShoId";
            public const string BuId = "BuId";
            public const string CalcHojoId = "CalcHojoId";
            public const string CalcKmkId = "CalcKmkId";
            public const string CalcPaperType = "CalcPaperType";
            public const string CalcShoId = "CalcShoId";
            public const string CalculationCode = "CalculationCode";
            public const string HojoId = "HojoId";
            public const string Id = "Id";
            public const string KmkId = "KmkId";
            public const string MgrId = "MgrId";
            public const string ShoId = "ShoId";
            public const string Summary = "Summary";
            public const string TaxClassId = "TaxClassId";
        }

        /// <summary>
        /// テーブル名
        /// </summary>
        protected override string Table
        {
            get { return m_Table; }
        }


        /// <summary>
        /// テーブルのカラム
        /// </summary>
        internal static string[] s_Columns = new string[19] { 
					"Id", 
					"AllocationPatternId", 
					"MgrId", 
					"BuId", 
					"KmkId", 
					"HojoId", 
					"ShoId", 
					"TaxClassId", 
					"BaseKmkId", 
					"BaseHojoId", 
					"BaseShoId", 
					"AllocationBasisId", 
					"AllocationBasis", 
					"CalcPaperType", 
					"CalcKmkId", 
					"CalcHojoId", 
					"CalcShoId", 
					"CalculationCode", 
					"Summary" };


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AllocationSourceGateway()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AllocationSourceGateway(string table)
        {
            // A null or empty name keeps AllocationSource as the table, so passing an unset string
            // is the same as using the parameterless constructor.
            if (!string.IsNullOrEmpty(table))
            {
                m_Table = table;
            }
        }

        /// <summary>
        /// キーのカラム
        /// </summary>
        protected override string[] Keys
        {
            // Id alone is declared as key. The by-id Select and Delete bind one @Id parameter to
            // match it, and Update's parameters also include @Id.
            get { return AllocationSourceGateway.s_Keys; }
        }

        /// <summary>
        /// キーのカラム
        /// </summary>
        static string[] s_Keys = new string[1] { "Id" };

        /// <summary>
        /// 単一レコード取得
        /// </summary>
        /// <returns>レコードを持つIDataReader</returns>
        public virtual IDataReader Select(int id/*INT*/)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // The caller receives the open reader from the inherited ExecuteReader and should
            // close it once the row is read.
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            return base.ExecuteReader(base.SelectByKeysQuery, prms);
        }



        /// <summary>
        /// テーブルにレコードを挿入
        /// </summary>
        public virtual int Insert(object id/*INT*/, object allocationPatternId/*INT*/, object mgrId/*INT*/, object buId/*INT*/, object kmkId/*INT*/, object hojoId/*INT*/, object shoId/*INT*/, object taxClassId/*INT*/, object baseKmkId/*INT*/, object baseHojoId/*INT*/, object baseShoId/*INT*/, object allocationBasisId/*INT*/, object allocationBasis/*SMALLINT*/, object calcPaperType/*SMALLINT*/, object calcKmkId/*INT*/, object calcHojoId/*INT*/, object calcShoId/*INT*/, object calculationCode/*CHAR*/, object summary/*NVARCHAR*/)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // Nineteen parameters are bound, one per entry of s_Columns and in the same order.
            // Every argument is object so callers can pass any boxed value, and the DbType chosen
            // here fixes the type sent. Ids go as Int32, while AllocationBasis and CalcPaperType
            // go as Int16 to fit the SMALLINT columns noted on the arguments.
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            prms.Add(DatabaseFactory.CreateParameter("@AllocationPatternId", DbType.Int32, allocationPatternId));
            prms.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            prms.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            prms.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            prms.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            prms.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
            prms.Add(DatabaseFactory.CreateParameter("@TaxClassId", DbType.Int32, taxClassId));
            prms.Add(DatabaseFactory.CreateParameter("@BaseKmkId", DbType.Int32, baseKmkId));
            prms.Add(DatabaseFactory.CreateParameter("@BaseHojoId", DbType.Int32, baseHojoId));
            prms.Add(DatabaseFactory.CreateParameter("@BaseShoId", DbType.Int32, baseShoId));
            prms.Add(DatabaseFactory.CreateParameter("@AllocationBasisId", DbType.Int32, allocationBasisId));
            prms.Add(DatabaseFactory.CreateParameter("@AllocationBasis", DbType.Int16, allocationBasis));
            prms.Add(DatabaseFactory.CreateParameter("@CalcPaperType", DbType.Int16, calcPaperType));
            prms.Add(DatabaseFactory.CreateParameter("@CalcKmkId", DbType.Int32, calcKmkId));
            prms.Add(DatabaseFactory.CreateParameter("@CalcHojoId", DbType.Int32, calcHojoId));
            prms.Add(DatabaseFactory.CreateParameter("@CalcShoId", DbType.Int32, calcShoId));
            // CalculationCode is a fixed-length string of size 4 for a CHAR column, and Summary is
            // a string of at most 256 characters.
            prms.Add(DatabaseFactory.CreateParameter("@CalculationCode", DbType.StringFixedLength, 4, calculationCode));
            prms.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 256, summary));

            return base.ExecuteCommand(base.InsertCommand, prms);
        }


        /// <summary>
        /// テーブル情報を更新
        /// </summary>
        public virtual int Update(object id/*INT*/, object allocationPatternId/*INT*/, object mgrId/*INT*/, object buId/*INT*/, object kmkId/*INT*/, object hojoId/*INT*/, object shoId/*INT*/, object taxClassId/*INT*/, object baseKmkId/*INT*/, object baseHojoId/*INT*/, object baseShoId/*INT*/, object allocationBasisId/*INT*/, object allocationBasis/*SMALLINT*/, object calcPaperType/*SMALLINT*/, object calcKmkId/*INT*/, object calcHojoId/*INT*/, object calcShoId/*INT*/, object calculationCode/*CHAR*/, object summary/*NVARCHAR*/)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // Mirrors Insert parameter for parameter, including types and sizes. A column change
            // has to be applied to both lists and to s_Columns.
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            prms.Add(DatabaseFactory.CreateParameter("@AllocationPatternId", DbType.Int32, allocationPatternId));
            prms.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            prms.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            prms.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            prms.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            prms.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
            prms.Add(DatabaseFactory.CreateParameter("@TaxClassId", DbType.Int32, taxClassId));
            prms.Add(DatabaseFactory.CreateParameter("@BaseKmkId", DbType.Int32, baseKmkId));
            prms.Add(DatabaseFactory.CreateParameter("@BaseHojoId", DbType.Int32, baseHojoId));
            prms.Add(DatabaseFactory.CreateParameter("@BaseShoId", DbType.Int32, baseShoId));
            prms.Add(DatabaseFactory.CreateParameter("@AllocationBasisId", DbType.Int32, allocationBasisId));
            prms.Add(DatabaseFactory.CreateParameter("@AllocationBasis", DbType.Int16, allocationBasis));
            prms.Add(DatabaseFactory.CreateParameter("@CalcPaperType", DbType.Int16, calcPaperType));
            prms.Add(DatabaseFactory.CreateParameter("@CalcKmkId", DbType.Int32, calcKmkId));
            prms.Add(DatabaseFactory.CreateParameter("@CalcHojoId", DbType.Int32, calcHojoId));
            prms.Add(DatabaseFactory.CreateParameter("@CalcShoId", DbType.Int32, calcShoId));
            prms.Add(DatabaseFactory.CreateParameter("@CalculationCode", DbType.StringFixedLength, 4, calculationCode));
            prms.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 256, summary));

            return base.ExecuteCommand(base.UpdateCommand, prms);
        }

        /// <summary>
        /// テーブルから削除
        /// </summary>
        public virtual int DeleteByPatternId(int patternId)
        {
            // Unlike the other methods, this one uses a non-generic ArrayList and the
            // CreateParameter overload that takes no DbType, so no type is fixed here for
            // @AllocationPatternId.
            ArrayList prms = new ArrayList();
            prms.Add(DatabaseFactory.CreateParameter("@AllocationPatternId", patternId));

            // Removes every row whose AllocationPatternId equals patternId, which may be none, one
            // or many rows. A pattern id with no sources deletes nothing. The int from
            // ExecuteCommand is returned as is.
            StringBuilder wq = new StringBuilder("DELETE FROM " + base.TableForArea +
                " WHERE AllocationPatternId = @AllocationPatternId ");

            return base.ExecuteCommand(wq, prms);
        }

        /// <summary>
        /// テーブルから削除
        /// </summary>
        /// <param name="id">Id:INT32</param>
        public virtual int Delete(
            int id)
        {

            // Same shape as DeleteByPatternId but filtered on the key column Id, with a typed
            // Int32 parameter in a generic list.
            List<IDbDataParameter> prms = new List<IDbDataParameter>();

            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            StringBuilder wq = new StringBuilder("DELETE FROM " + base.TableForArea +
                " WHERE Id = @Id ");

            return base.ExecuteCommand(wq, prms);
        }

    }
}
