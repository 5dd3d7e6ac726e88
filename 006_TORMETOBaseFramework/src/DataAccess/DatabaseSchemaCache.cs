/*
 * Caches the names of each table's columns, constraints and indexes so callers can test for them
 * without querying the database. Also defines the table gateway for data-fix history rows.
 * DatabaseSchemaCache stores every name in lowercase and compares without regard to case, using a
 * table list plus three dictionaries keyed by the lowercased table name. A table must be
 * registered with AddTable or AddTables before its columns, constraints or indexes are added,
 * because each of those Add methods does nothing for an unknown table. AddTableSchema therefore
 * drops rows for tables not yet registered. Common_App_DataFixHistoryGateway binds one parameter
 * per column for insert and update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using Npgsql;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// スキーマ情報のキャッシュクラスです。
    /// </summary>
    internal class DatabaseSchemaCache
    {
        /// <summary>
        /// Each name here also keys m_Columns, m_Constraints and m_Indexes; AddTable and
        /// RemoveTable change all four together.
        /// </summary>
        private List<string> m_Tables = new List<string>();
        private Dictionary<string, List<string>> m_Columns = new Dictionary<string,List<string>>();
        private Dictionary<string, List<string>> m_Constraints = new Dictionary<string, List<string>>();
        private Dictionary<string, List<string>> m_Indexes = new Dictionary<string, List<string>>();

        /// <summary>
        /// テーブルのキャッシュが存在しない場合に新規追加します。
        /// </summary>
        /// <param name="table">テーブル名</param>
        public void AddTable(string table)
        {
            if (ExistsTable(table) == false)
            {
                // Lowercased before storing, so "Users" and "USERS" share one entry; the existence
                // check above already ignores case.
                table = table.ToLower();
                this.m_Tables.Add(table);
                this.m_Columns.Add(table, new List<string>());
                this.m_Constraints.Add(table, new List<string>());
                this.m_Indexes.Add(table, new List<string>());
            }
        }

        /// <summary>
        /// テーブルのキャッシュが存在しない場合に新規追加します。
        /// </summary>
        /// <param name="tables">テーブル名配列</param>
        public int AddTables(IEnumerable<string> tables)
        {
            int added = 0;
            foreach (var tablename in tables)
            {
                // Each name goes through AddTable, so names already cached are not added a second
                // time.
                this.AddTable(tablename);
                ++added;
            }
            return added;
        }

        /// <summary>
        /// テーブルをキャッシュから削除します。
        /// </summary>
        /// <param name="table">テーブル名</param>
        public void RemoveTable(string table)
        {
            if (ExistsTable(table) == true)
            {
                string tablename = table.ToLower();
                // The lowercased name matches what AddTable stored, so List.Remove and the
                // dictionary removals find it.
                this.m_Tables.Remove(tablename);
                this.m_Columns.Remove(tablename);
                this.m_Constraints.Remove(tablename);
                this.m_Indexes.Remove(tablename);
            }
        }

        /// <summary>
        /// スキーマ情報をキャッシュに追加します。
        /// </summary>
        /// <param name="schemaSet">スキーマ情報</param>
        public void AddTableSchema(DataSet schemaSet)
        {
            string tablename, columnname;
            // schemaSet must contain ColumnSet, ConstraintSet and IndexSet tables. A missing one
            // makes the indexer return null, and the loop throws.
            foreach (var row in schemaSet.Tables["ColumnSet"].Rows.OfType<DataRow>())
            {
                tablename = row.Field<string>("TableName");
                columnname = row.Field<string>("ColumnName");
                // Rows whose table has not been registered are skipped inside AddColumn.
                this.AddColumn(tablename, columnname);
            }

            foreach (var row in schemaSet.Tables["ConstraintSet"].Rows.OfType<DataRow>())
            {
                tablename = row.Field<string>("TableName");
                columnname = row.Field<string>("ConstraintName");
                this.AddConstraint(tablename, columnname);
            }

            foreach (var row in schemaSet.Tables["IndexSet"].Rows.OfType<DataRow>())
            {
                tablename = row.Field<string>("TableName");
                columnname = row.Field<string>("IndexName");
                this.AddIndex(tablename, columnname);
            }
        }

        /// <summary>
        /// カラムのキャッシュが存在しない場合に新規追加します。
        /// </summary>
        /// <param name="table">テーブル名</param>
        /// <param name="column">カラム名</param>
        public void AddColumn(string table, string column)
        {
            if (ExistsTable(table) == true)
            {
                string tablename = table.ToLower();
                // For example, after AddTable("Users"), AddColumn("USERS", "Id") stores "id" under
                // "users". A later AddColumn("users", "ID") finds that entry and adds nothing.
                if (ExistsColumn(tablename, column) == false)
                {
                    string columnname = column.ToLower();
                    this.m_Columns[tablename].Add(columnname);
                }
            }
        }

        /// <summary>
        /// 制約のキャッシュが存在しない場合に新規追加します。
        /// </summary>
        /// <param name="table">テーブル名</param>
        /// <param name="constraint">制約名</param>
        public void AddConstraint(string table, string constraint)
        {
            if (ExistsTable(table) == true)
            {
                string tablename = table.ToLower();
                // Duplicate constraint names are skipped, whatever their case.
                if (ExistsConstraint(tablename, constraint) == false)
                {
                    string constraintname = constraint.ToLower();
                    this.m_Constraints[tablename].Add(constraintname);
                }
            }
        }

        /// <summary>
        /// 制約のキャッシュが存在する場合に制約を削除します。
        /// </summary>
        /// <param name="table">テーブル名</param>
        /// <param name="constraint">制約名</param>
        public void RemoveConstraint(string table, string constraint)
        {
            if (ExistsTable(table) == true)
            {
                string tablename = table.ToLower();
                string constraintname = constraint.ToLower();
                // No existence check is needed, because List.Remove returns false and changes
                // nothing when the name is absent.
                this.m_Constraints[tablename].Remove(constraintname);
            }
        }

        /// <summary>
        /// インデックスのキャッシュが存在しない場合に新規追加します。
        /// </summary>
        /// <param name="table">テーブル名</param>
        /// <param name="index">インデックス名</param>
        public void AddIndex(string table, string index)
        {
            if (ExistsTable(table) == true)
            {
                string tablename = table.ToLower();
                // Duplicate index names are skipped, whatever their case.
                if (ExistsIndex(tablename, index) == false)
                {
                    string indexname = index.ToLower();
                    this.m_Indexes[tablename].Add(indexname);
                }
            }
        }

        /// <summary>
        /// インデックスのキャッシュが存在する場合に削除します。
        /// </summary>
        /// <param name="table">テーブル名</param>
        /// <param name="index">インデックス名</param>
        public void RemoveIndex(string table, string index)
        {
            if (ExistsTable(table) == true)
            {
                string tablename = table.ToLower();
                string indexname = index.ToLower();
                // Removing an index name that is not cached changes nothing.
                this.m_Indexes[tablename].Remove(indexname);
            }
        }

        /// <summary>
        /// テーブルのキャッシュが存在するかどうかを示す値を返します。
        /// </summary>
        /// <param name="table">テーブル名</param>
        /// <returns>キャッシュが存在する場合は true を、存在しない場合は false を返します。</returns>
        public bool ExistsTable(string table)
        {
            // A linear scan with an invariant-culture, case-insensitive comparison. Stored names
            // are lowercase, but the argument need not be.
            return this.m_Tables.Exists(x => string.Compare(x, table, StringComparison.InvariantCultureIgnoreCase) == 0);
        }

        /// <summary>
        /// カラムのキャッシュが存在するかどうかを示す値を返します。
        /// </summary>
        /// <param name="table">テーブル名</param>
        /// <param name="column">カラム名</param>
        /// <returns>キャッシュが存在する場合は true を、存在しない場合は false を返します。</returns>
        public bool ExistsColumn(string table, string column)
        {
            bool exists = false;
            List<string> columns;
            // Lowering the argument matches the lowercase dictionary keys; an unregistered table
            // returns false rather than throwing.
            if (this.m_Columns.TryGetValue(table.ToLower(), out columns) == true)
            {
                exists = columns.Exists(x => string.Compare(x, column, StringComparison.InvariantCultureIgnoreCase) == 0);
            }
            return exists;
        }

        /// <summary>
        /// 制約のキャッシュが存在するかどうかを示す値を返します。
        /// </summary>
        /// <param name="table">テーブル名</param>
        /// <param name="constraint">制約名</param>
        /// <returns>キャッシュが存在する場合は true を、存在しない場合は false を返します。</returns>
        public bool ExistsConstraint(string table, string constraint)
        {
            bool exists = false;
            List<string> columns;
            if (this.m_Constraints.TryGetValue(table.ToLower(), out columns) == true)
            {
                // The same lookup as ExistsColumn, applied to the constraint lists.
                exists = columns.Exists(x => string.Compare(x, constraint, StringComparison.InvariantCultureIgnoreCase) == 0);
            }
            return exists;
        }

        /// <summary>
        /// インデックスのキャッシュが存在するかどうかを示す値を返します。
        /// </summary>
        /// <param name="table">テーブル名</param>
        /// <param name="index">インデックス名</param>
        /// <returns>キャッシュが存在する場合は true を、存在しない場合は false を返します。</returns>
        public bool ExistsIndex(string table, string index)
        {
            bool exists = false;
            List<string> columns;
            if (this.m_Indexes.TryGetValue(table.ToLower(), out columns) == true)
            {
                // The same lookup as ExistsColumn, applied to the index lists.
                exists = columns.Exists(x => string.Compare(x, index, StringComparison.InvariantCultureIgnoreCase) == 0);
            }
            return exists;
        }
    }

   internal class Common_App_DataFixHistoryGateway : TORMETO.BaseFramework.DB.TableGateway
    {

		private static string s_Table = "Common_App_DataFixHistory";
		/// <summary>
		/// Column order for this gateway; the parameters built below use these names prefixed with
		/// @, in the same order.
		/// </summary>
		private static string[] s_Columns = {"AppId",
			"UserId",
			"ComputerName",
			"FixCode",
			"Status",
			"ErrorCode",
			"Details",
			"UpdateTime"};
		/// <summary>
		/// No key columns are declared for this table.
		/// </summary>
		private static string[] s_Keys = {};

   	

    	protected override string Table
    	{
    		get { return s_Table; }
    	}

    	protected override string[] Columns
    	{
    		get { return s_Columns; }
    	}

    	protected override string[] Keys
    	{
    		get { return s_Keys; }
    	}

    	public virtual int Insert(
			string AppId,
			string UserId,
			string ComputerName,
			string FixCode,
			Int16 Status,
			object ErrorCode,
			object Details,
			System.DateTime UpdateTime)
    	{
    		List<System.Data.IDbDataParameter> @params = new List<System.Data.IDbDataParameter>();
			@params.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			@params.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			@params.Add(DatabaseFactory.CreateParameter("@ComputerName", DbType.String, 63, ComputerName));
			@params.Add(DatabaseFactory.CreateParameter("@FixCode", DbType.String, 20, FixCode));
			@params.Add(DatabaseFactory.CreateParameter("@Status", DbType.Int16, Status));
			// ErrorCode and Details arrive as object because DACommonDataFixHistory.Insert first
			// passes them through TableGateway.ToDBString.
			@params.Add(DatabaseFactory.CreateParameter("@ErrorCode", DbType.String, 20, ErrorCode));
			// Size -1 is the ADO.NET convention for text of unbounded length; the other string
			// parameters have fixed sizes of 10, 90, 63, 20 and 20.
			@params.Add(DatabaseFactory.CreateParameter("@Details", DbType.String, -1, Details));
			@params.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));

    		return this.ExecuteCommand(this.InsertCommand, @params);
    	}

		public virtual int Update(
			string AppId,
			string UserId,
			string ComputerName,
			string FixCode,
			Int16 Status,
			object ErrorCode,
			object Details,
			System.DateTime UpdateTime)
    	{
    	
    		List<System.Data.IDbDataParameter> @params = new List<System.Data.IDbDataParameter>();
			@params.Add(DatabaseFactory.CreateParameter("@AppId", DbType.String, 10, AppId));
			@params.Add(DatabaseFactory.CreateParameter("@UserId", DbType.String, 90, UserId));
			@params.Add(DatabaseFactory.CreateParameter("@ComputerName", DbType.String, 63, ComputerName));
			@params.Add(DatabaseFactory.CreateParameter("@FixCode", DbType.String, 20, FixCode));
			@params.Add(DatabaseFactory.CreateParameter("@Status", DbType.Int16, Status));
			@params.Add(DatabaseFactory.CreateParameter("@ErrorCode", DbType.String, 20, ErrorCode));
			@params.Add(DatabaseFactory.CreateParameter("@Details", DbType.String, -1, Details));
			@params.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, UpdateTime));

    		// The same parameter set as Insert, run through UpdateCommand instead.
    		return this.ExecuteCommand(this.UpdateCommand, @params);
    	}

		public virtual int Delete()
    	{
    		List<System.Data.IDbDataParameter> @params = new List<System.Data.IDbDataParameter>();

    		// No parameters are bound, so any row restriction has to come from DeleteCommand
    		// itself.
    		return this.ExecuteCommand(this.DeleteCommand, @params);
    	}
    }
}
