/*
 * Reads and writes rows of the AllocationPattern table through ADO.NET parameter lists, leaving
 * SQL text and execution to the inherited members SelectByKeysQuery, InsertCommand, UpdateCommand,
 * ExecuteReader and ExecuteCommand. Each public method builds a fresh parameter list whose names
 * are the column names with an @ prefix, then hands that list to one of those members. Delete is
 * the only method here that writes its own SQL. The table an instance targets can be replaced
 * through the constructor, and Keys reports Id as the single key column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// AllocationPatternGatewayクラスの概要の説明です
    /// </summary>
    class AllocationPatternGateway : AllocationPatternGatewayBase
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        string m_Table = "AllocationPattern";
        /// <summary>
        /// Hides the inherited TableName. It keeps the default name even when the constructor gave
        /// the instance another table, because that table lives in m_Table.
        /// </summary>
        public new const string TableName = "AllocationPattern";
        /// <summary>
        /// Hides the inherited Columns with name constants for six of the table's columns, so
        /// callers can name those columns without literals. The full list of ten is s_Columns.
        /// </summary>
        public new static class Columns
        {
            public const string Code = "Code";
            public const string Id = "Id";
            public const string Kana = "Kana";
            public const string Name = "Name";
            public const string UpdateTime = "UpdateTime";
            public const string UseAllocationBasisMode = "UseAllocationBasisMode";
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
        internal static string[] s_Columns = new string[10] { 
					"Id", 
					"Code", 
					"Name", 
					"Kana", 
					"AllocationMode", 
					"UseAllocationBasisMode", 
					"AllocationSplitMode", 
					"AllocationTempKmkUseMode", 
					"UpdateTime", 
					"PriorKmk" };


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AllocationPatternGateway()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AllocationPatternGateway(string table)
        {
            // A null or empty argument keeps the default AllocationPattern name, so new
            // AllocationPatternGateway(null) behaves like the parameterless constructor.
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
            // Id is the only key column, and Select and Delete each bind exactly one @Id parameter
            // to match it.
            get { return AllocationPatternGateway.s_Keys; }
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
            // The caller receives the reader from the inherited ExecuteReader and should close it
            // after reading the row.
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            return base.ExecuteReader(base.SelectByKeysQuery, prms);
        }



        /// <summary>
        /// テーブルにレコードを挿入
        /// </summary>
        public virtual int Insert(object id/*INT*/, object code/*CHAR*/, object name/*NVARCHAR*/, object kana/*NVARCHAR*/, object allocationMode/*SMALLINT*/, object useAllocationBasisMode/*SMALLINT*/, object allocationSplitMode/*SMALLINT*/, object allocationTempKmkUseMode/*SMALLINT*/, object updateTime/*DATETIME*/, object priorKmk/*SMALLINT*/)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // Every argument is object, so a caller can pass any boxed value; the DbType and size
            // given here decide how it is sent. The ten parameters follow the order of s_Columns.
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // Code is sent as a fixed-length string of size 4 for its CHAR column. Name and Kana
            // are variable strings of at most 40 and 5.
            prms.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, code));
            prms.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            prms.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
            prms.Add(DatabaseFactory.CreateParameter("@AllocationMode", DbType.Int16, allocationMode));
            prms.Add(DatabaseFactory.CreateParameter("@UseAllocationBasisMode", DbType.Int16, useAllocationBasisMode));
            prms.Add(DatabaseFactory.CreateParameter("@AllocationSplitMode", DbType.Int16, allocationSplitMode));
            prms.Add(DatabaseFactory.CreateParameter("@AllocationTempKmkUseMode", DbType.Int16, allocationTempKmkUseMode));
            prms.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            prms.Add(DatabaseFactory.CreateParameter("@PriorKmk", DbType.Int16, priorKmk));

            return base.ExecuteCommand(base.InsertCommand, prms);
        }


        /// <summary>
        /// テーブル情報を更新
        /// </summary>
        public virtual int Update(object id/*INT*/, object code/*CHAR*/, object name/*NVARCHAR*/, object kana/*NVARCHAR*/, object allocationMode/*SMALLINT*/, object useAllocationBasisMode/*SMALLINT*/, object allocationSplitMode/*SMALLINT*/, object allocationTempKmkUseMode/*SMALLINT*/, object updateTime/*DATETIME*/, object priorKmk/*SMALLINT*/)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // Binds the same ten parameters with the same types and sizes as Insert, so a change
            // to a column's type or size must be made in both methods.
            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            prms.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, code));
            prms.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            prms.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
            prms.Add(DatabaseFactory.CreateParameter("@AllocationMode", DbType.Int16, allocationMode));
            prms.Add(DatabaseFactory.CreateParameter("@UseAllocationBasisMode", DbType.Int16, useAllocationBasisMode));
            prms.Add(DatabaseFactory.CreateParameter("@AllocationSplitMode", DbType.Int16, allocationSplitMode));
            prms.Add(DatabaseFactory.CreateParameter("@AllocationTempKmkUseMode", DbType.Int16, allocationTempKmkUseMode));
            prms.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            prms.Add(DatabaseFactory.CreateParameter("@PriorKmk", DbType.Int16, priorKmk));

            return base.ExecuteCommand(base.UpdateCommand, prms);
        }

        /// <summary>
        /// テーブルから削除
        /// </summary>
        /// <param name="id">Id:INT32</param>
        public virtual int Delete(
            int id)
        {

            List<IDbDataParameter> prms = new List<IDbDataParameter>();

            prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // Only the table name from base.TableForArea is concatenated into the SQL text, and
            // the id reaches the database through @Id. The int from ExecuteCommand is returned
            // unchanged.
            StringBuilder wq = new StringBuilder("DELETE FROM " + base.TableForArea +
                " WHERE Id = @Id ");

            return base.ExecuteCommand(wq, prms);
        }
    }
}
