/*
 * Reads and writes the Reserve table, one row per reservation, keyed by a single Id. The
 * overridden Table, Columns and Keys properties feed the inherited TableGateway. Each method
 * builds a typed parameter list and runs it with either inherited command text or its own SQL.
 * Besides the keyed select, insert, update and delete, it can stamp UpdateTime with the current
 * time on a list of rows. Insert and Update take UpdateTime from the caller, and UpdateUpdateTime
 * supplies DateTime.Now itself. The date-like columns ReserveDate, LastRegistDate and
 * ScheduledDate are bound as Int32; only UpdateTime uses DbType.DateTime.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml.Serialization;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using BusinessEntity = TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Key;

namespace TORMETO.Acc.DataAccess
{
	using System.Data.SqlClient;
	
	internal class ReserveGateway : TableGateway
	{
        /// <summary>
        /// Sets UpdateTime to the current local time on the rows whose Id is in idList. The SQL
        /// text builds up in queryText while the builder collects the parameters, and
        /// ExecuteCommand's result is discarded.
        /// </summary>
        public virtual void UpdateUpdateTime(List<int> idList)
        {
            var queryText = new StringBuilder();
            // The builder wraps the same StringBuilder, so the Id condition it appends lands after
            // the SET clause written below. The appends must stay in this order.
            var queryBuilder = new WhereQueryBuilder(queryText);

            queryText.Append("UPDATE " + TableForArea);
            queryText.Append(" SET UpdateTime = @UpdateTime");
            // The timestamp is passed through ToDBDateTime before binding. It goes into
            // queryBuilder.Parameters, the same collection the helper fills, so one list reaches
            // ExecuteCommand.
            queryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, ToDBDateTime(DateTime.Now)));

            // With a null list no condition is appended. The statement then has no Id filter and
            // stamps every row of the table.
            if (idList != null)
            {
                // Adds an In condition on Id built from the list. For example, ids 3, 5 and 9
                // limit the update to those rows.
                WhereQueryBuilderHelper.Append<int>(queryBuilder, WhereQueryOperator.In, "Id", 0, idList);
            }

            // The integer from ExecuteCommand is ignored, because this method returns void.
            ExecuteCommand(queryText, queryBuilder.Parameters);
        }

		/// <summary>
		/// Returns this instance's table name, either the default or the one given to the
		/// constructor.
		/// </summary>
		protected override string Table 
		{ 
			get 
			{
				return m_Table;
			}
		}
		
		protected override string[] Columns
		{
			get
			{
				return s_Columns;
			}
		}

		/// <summary>
		/// Per-instance default table name. Only the constructor replaces it.
		/// </summary>
		private string m_Table = "Reserve";
		/// <summary>
		/// Column-name constants listed alphabetically. Nothing in this class reads them, and their
		/// order differs from s_Columns.
		/// </summary>
		public static class ColumnMap
		{
		    public const string Code = "Code";
		    public const string Day = "Day";
		    public const string DayOfWeek = "DayOfWeek";
		    public const string HolidaySetting = "HolidaySetting";
		    public const string Id = "Id";
		    public const string JournalClass = "JournalClass";
		    public const string Kana = "Kana";
		    public const string LastRegistDate = "LastRegistDate";
		    public const string MgrId = "MgrId";
		    public const string Month = "Month";
		    public const string Name = "Name";
		    public const string RemainCount = "RemainCount";
		    public const string Reserve1 = "Reserve1";
		    public const string Reserve2 = "Reserve2";
		    public const string Reserve3 = "Reserve3";
		    public const string ReserveDate = "ReserveDate";
		    public const string ScheduledDate = "ScheduledDate";
		    public const string TotalCount = "TotalCount";
		    public const string Type = "Type";
		    public const string UpdateTime = "UpdateTime";
		    public const string WeekIndex = "WeekIndex";
		}
		/// <summary>
		/// This constant stays "Reserve" even when the instance uses another table name.
		/// </summary>
		public static class TableMap
		{
		    public const string Name = "Reserve";
		}

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public ReserveGateway() { }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="table">テーブル名</param>
		/// このテーブルのデフォルトの名前はReserveです。
		/// <br>複数の会社を渡ってアクセスする場合、</br>
		/// <br>会社ごとに名前の違うReserveテーブルの処理を行うには、</br>
		/// <br>名前を指定のうえ処理を行ってください。</br>
		/// <br>　例：会社１のReserve⇒Reserve、会社２のReserve⇒Reserve2、会社３のReserve→Reserve3　。。。。</br>
		public ReserveGateway(string table)
		{
			// A null or empty name keeps "Reserve". Any other string, such as "Reserve2", is what
			// Table returns from then on.
			if ( !String.IsNullOrEmpty( table ) ) {
				m_Table = table;
			}
		}
		
		
		/// <summary>
		/// A single-column key, Id. Select and Delete each take just that one value.
		/// </summary>
		protected override string[] Keys
		{
			get
			{
				return s_Keys;
			}
		}

		/// <summary>
		/// キーにてテーブルを読み込んだデータリーダを返すメソッド
		/// </summary>
		///
		public virtual System.Data.IDataReader Select(int id)
		{
			// The key is bound as Int32 and run with the inherited SelectByKeysQuery.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id",  DbType.Int32,id));

            // Nothing here closes the returned reader, so the caller should dispose it.
            return ExecuteReader(SelectByKeysQuery, parameters);
		}

		/// <summary>
		/// データリーダの内容を挿入するメソッド
		/// </summary>
		///
		public virtual int Insert(
			object id, 
			object code, 
			object name, 
			object kana, 
			object mgrId, 
			object type, 
			object month, 
			object weekIndex, 
			object day, 
			object dayOfWeek, 
			object reserveDate, 
			object totalCount, 
			object remainCount, 
			object lastRegistDate, 
			object scheduledDate, 
			object holidaySetting, 
			object journalClass, 
			object reserve1, 
			object reserve2, 
			object reserve3, 
			object updateTime
		)
		{
			// The 21 arguments are typed object. The DbType on each parameter states the column
			// type, and parameters are added in s_Columns order.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add( DatabaseFactory.CreateParameter("@Id",  DbType.Int32,id ));
			// Code is StringFixedLength with size 4, while Name (34) and Kana (5) below are
			// variable-length strings.
			parameters.Add( DatabaseFactory.CreateParameter("@Code",  DbType.StringFixedLength,4,code ));
			parameters.Add( DatabaseFactory.CreateParameter("@Name",  DbType.String,34,name ));
			parameters.Add( DatabaseFactory.CreateParameter("@Kana",  DbType.String,5,kana ));
			parameters.Add( DatabaseFactory.CreateParameter("@MgrId",  DbType.Int32,mgrId ));
			// Type, Month, WeekIndex, Day and DayOfWeek are Int16, so only values from -32768 to
			// 32767 fit.
			parameters.Add( DatabaseFactory.CreateParameter("@Type",  DbType.Int16,type ));
			parameters.Add( DatabaseFactory.CreateParameter("@Month",  DbType.Int16,month ));
			parameters.Add( DatabaseFactory.CreateParameter("@WeekIndex",  DbType.Int16,weekIndex ));
			parameters.Add( DatabaseFactory.CreateParameter("@Day",  DbType.Int16,day ));
			parameters.Add( DatabaseFactory.CreateParameter("@DayOfWeek",  DbType.Int16,dayOfWeek ));
			// ReserveDate, LastRegistDate and ScheduledDate are bound as Int32, not DateTime.
			// Callers must pass integers for them.
			parameters.Add( DatabaseFactory.CreateParameter("@ReserveDate",  DbType.Int32,reserveDate ));
			// TotalCount and RemainCount are both Int16.
			parameters.Add( DatabaseFactory.CreateParameter("@TotalCount",  DbType.Int16,totalCount ));
			parameters.Add( DatabaseFactory.CreateParameter("@RemainCount",  DbType.Int16,remainCount ));
			parameters.Add( DatabaseFactory.CreateParameter("@LastRegistDate",  DbType.Int32,lastRegistDate ));
			parameters.Add( DatabaseFactory.CreateParameter("@ScheduledDate",  DbType.Int32,scheduledDate ));
			parameters.Add( DatabaseFactory.CreateParameter("@HolidaySetting",  DbType.Int16,holidaySetting ));
			parameters.Add( DatabaseFactory.CreateParameter("@JournalClass",  DbType.Int16,journalClass ));
			parameters.Add( DatabaseFactory.CreateParameter("@Reserve1",  DbType.Int32,reserve1 ));
			parameters.Add( DatabaseFactory.CreateParameter("@Reserve2",  DbType.Int32,reserve2 ));
			parameters.Add( DatabaseFactory.CreateParameter("@Reserve3",  DbType.Int32,reserve3 ));
			// The caller supplies UpdateTime here; nothing in Insert stamps it automatically.
			parameters.Add( DatabaseFactory.CreateParameter("@UpdateTime",  DbType.DateTime,updateTime ));

            // The command text is the inherited InsertCommand; this method only supplies the
            // values.
            return ExecuteCommand(this.InsertCommand, parameters);
		}

		/// <summary>
		/// データリーダの内容を更新するメソッド
		/// </summary>
		///
		public virtual int Update(
			object id, 
			object code, 
			object name, 
			object kana, 
			object mgrId, 
			object type, 
			object month, 
			object weekIndex, 
			object day, 
			object dayOfWeek, 
			object reserveDate, 
			object totalCount, 
			object remainCount, 
			object lastRegistDate, 
			object scheduledDate, 
			object holidaySetting, 
			object journalClass, 
			object reserve1, 
			object reserve2, 
			object reserve3, 
			object updateTime
		)
		{
			// Uses the same 21 parameters, with the same types and sizes, as Insert. If a column
			// changes, keep both lists in step.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			// Id is sent like any other column. Which row changes is decided by the inherited
			// UpdateCommand.
			parameters.Add( DatabaseFactory.CreateParameter("@Id",  DbType.Int32,id ));
			parameters.Add( DatabaseFactory.CreateParameter("@Code",  DbType.StringFixedLength,4,code ));
			parameters.Add( DatabaseFactory.CreateParameter("@Name",  DbType.String,34,name ));
			parameters.Add( DatabaseFactory.CreateParameter("@Kana",  DbType.String,5,kana ));
			parameters.Add( DatabaseFactory.CreateParameter("@MgrId",  DbType.Int32,mgrId ));
			parameters.Add( DatabaseFactory.CreateParameter("@Type",  DbType.Int16,type ));
			parameters.Add( DatabaseFactory.CreateParameter("@Month",  DbType.Int16,month ));
			parameters.Add( DatabaseFactory.CreateParameter("@WeekIndex",  DbType.Int16,weekIndex ));
			parameters.Add( DatabaseFactory.CreateParameter("@Day",  DbType.Int16,day ));
			parameters.Add( DatabaseFactory.CreateParameter("@DayOfWeek",  DbType.Int16,dayOfWeek ));
			parameters.Add( DatabaseFactory.CreateParameter("@ReserveDate",  DbType.Int32,reserveDate ));
			parameters.Add( DatabaseFactory.CreateParameter("@TotalCount",  DbType.Int16,totalCount ));
			parameters.Add( DatabaseFactory.CreateParameter("@RemainCount",  DbType.Int16,remainCount ));
			parameters.Add( DatabaseFactory.CreateParameter("@LastRegistDate",  DbType.Int32,lastRegistDate ));
			parameters.Add( DatabaseFactory.CreateParameter("@ScheduledDate",  DbType.Int32,scheduledDate ));
			parameters.Add( DatabaseFactory.CreateParameter("@HolidaySetting",  DbType.Int16,holidaySetting ));
			parameters.Add( DatabaseFactory.CreateParameter("@JournalClass",  DbType.Int16,journalClass ));
			parameters.Add( DatabaseFactory.CreateParameter("@Reserve1",  DbType.Int32,reserve1 ));
			parameters.Add( DatabaseFactory.CreateParameter("@Reserve2",  DbType.Int32,reserve2 ));
			parameters.Add( DatabaseFactory.CreateParameter("@Reserve3",  DbType.Int32,reserve3 ));
			// The caller must pass updateTime, unlike UpdateUpdateTime, which uses DateTime.Now.
			parameters.Add( DatabaseFactory.CreateParameter("@UpdateTime",  DbType.DateTime,updateTime ));

            // Returns ExecuteCommand's result unchanged.
            return ExecuteCommand(this.UpdateCommand, parameters);
		}

		/// <summary>
		/// 削除するメソッド
		/// </summary>
		///
		public virtual int Delete(int id)
		{
            // The id is bound as Int32, the same type used by Select.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id",  DbType.Int32,id));

            // Deletes only from this gateway's table, matching on Id. The statement touches no
            // other table.
            StringBuilder sqlstr = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");
			
			return ExecuteCommand(sqlstr,parameters);
		}

		/// <summary>
		/// One shared static list, whatever table name each instance uses. Its order matches the
		/// parameter order in Insert and Update.
		/// </summary>
		private static string[] s_Columns = new string[] { "Id", "Code", "Name", "Kana", "MgrId", "Type", "Month", "WeekIndex", "Day", "DayOfWeek", "ReserveDate", "TotalCount", "RemainCount", "LastRegistDate", "ScheduledDate", "HolidaySetting", "JournalClass", "Reserve1", "Reserve2", "Reserve3", "UpdateTime" };

		/// <summary>
		/// Key column names, returned through the Keys override.
		/// </summary>
		private static string[] s_Keys = new string[] { "Id" };

    }
}
