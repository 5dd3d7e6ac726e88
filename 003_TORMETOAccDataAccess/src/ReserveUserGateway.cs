/*
 * Reads and writes the ReserveUser table, whose only columns, ReserveId and AreaUserId, together
 * form its key. Select, Insert and Update run inherited command text with two Int32 parameters.
 * The three deletes write their own SQL: by reservation, by user, or by the exact pair. The table
 * name can be overridden per instance through the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml.Serialization;
using TORMETO.BaseFramework.DB;
using BusinessEntity = TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Key;

namespace TORMETO.Acc.DataAccess
{
	using System.Data.SqlClient;
	
	internal class ReserveUserGateway : TableGateway
	{
		/// <summary>
		/// 予約IDにて削除するメソッド
		/// </summary>
		///
		public virtual int Delete(int ReserveId)
		{
            // Uses the CreateParameter overload without a DbType, in an ArrayList. The
            // two-argument Delete uses a typed list instead.
            ArrayList parameters = new ArrayList();
            parameters.Add(DatabaseFactory.CreateParameter("@ReserveId", ReserveId));
            
            // Removes every user linked to one reservation. For example, ReserveId 7 linked to
            // users 10 and 11 loses both rows.
            StringBuilder sqlstr = new StringBuilder("DELETE FROM " + TableForArea + " WHERE ReserveId = @ReserveId ");
			
			return ExecuteCommand(sqlstr,parameters);
		}

		/// <summary>
		/// ユーザIDにて削除するメソッド
		/// </summary>
		///
		public virtual int DeleteByUserId(int areaUserId)
		{	
		    // Same pattern as the reservation delete, but matched on the user column.
		    ArrayList parameters = new ArrayList();
            parameters.Add(DatabaseFactory.CreateParameter("@AreaUserId", areaUserId));
            
            // Removes the user from every reservation at once.
            StringBuilder sqlstr = new StringBuilder("DELETE FROM " + TableForArea + " WHERE AreaUserId = @AreaUserId ");
			
			return ExecuteCommand(sqlstr,parameters);
		}
		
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
		private string m_Table = "ReserveUser";
		public static class ColumnMap
		{
		    public const string AreaUserId = "AreaUserId";
		    public const string ReserveId = "ReserveId";
		}
		public static class TableMap
		{
		    public const string Name = "ReserveUser";
		}

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public ReserveUserGateway() { }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="table">テーブル名</param>
		/// このテーブルのデフォルトの名前はReserveUserです。
		/// <br>複数の会社を渡ってアクセスする場合、</br>
		/// <br>会社ごとに名前の違うReserveUserテーブルの処理を行うには、</br>
		/// <br>名前を指定のうえ処理を行ってください。</br>
		/// <br>　例：会社１のReserveUser⇒ReserveUser、会社２のReserveUser⇒ReserveUser2、会社３のReserveUser→ReserveUser3　。。。。</br>
		public ReserveUserGateway(string table)
		{
			// A null or empty name keeps "ReserveUser"; any other string replaces it.
			if ( !String.IsNullOrEmpty( table ) ) {
				m_Table = table;
			}
		}
		
		
		/// <summary>
		/// Both columns are key columns, so the key covers the whole row.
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
		public virtual System.Data.IDataReader Select(int reserveId, int areaUserId)
		{
			// Both key values are bound as Int32 for the inherited SelectByKeysQuery.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveId",  DbType.Int32,reserveId));
			parameters.Add(DatabaseFactory.CreateParameter("@AreaUserId",  DbType.Int32,areaUserId));

            return ExecuteReader(SelectByKeysQuery, parameters);
		}

		/// <summary>
		/// データリーダの内容を挿入するメソッド
		/// </summary>
		///
		public virtual int Insert(
			object reserveId, 
			object areaUserId
		)
		{
			// Only the two key values are needed to insert a row.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add( DatabaseFactory.CreateParameter("@ReserveId",  DbType.Int32,reserveId ));
			parameters.Add( DatabaseFactory.CreateParameter("@AreaUserId",  DbType.Int32,areaUserId ));

            return ExecuteCommand(this.InsertCommand, parameters);
		}

		/// <summary>
		/// データリーダの内容を更新するメソッド
		/// </summary>
		///
		public virtual int Update(
			object reserveId, 
			object areaUserId
		)
		{
			// Because every column is a key, this list holds only key values. What the update
			// changes is decided by the inherited UpdateCommand.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add( DatabaseFactory.CreateParameter("@ReserveId",  DbType.Int32,reserveId ));
			parameters.Add( DatabaseFactory.CreateParameter("@AreaUserId",  DbType.Int32,areaUserId ));

            return ExecuteCommand(this.UpdateCommand, parameters);
		}

		/// <summary>
		/// 削除するメソッド
		/// </summary>
		///
		public virtual int Delete(int reserveId, int areaUserId)
		{
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@ReserveId",  DbType.Int32,reserveId));
			parameters.Add(DatabaseFactory.CreateParameter("@AreaUserId",  DbType.Int32,areaUserId));

            // Both columns must match, so only that one reservation-user pair is targeted.
            StringBuilder sqlstr = new StringBuilder("DELETE FROM " + TableForArea + " WHERE ReserveId = @ReserveId AND AreaUserId = @AreaUserId ");
			
			return ExecuteCommand(sqlstr,parameters);
		}

		/// <summary>
		/// The column list and the key list below hold the same two names.
		/// </summary>
		private static string[] s_Columns = new string[] { "ReserveId", "AreaUserId" };

		private static string[] s_Keys = new string[] { "ReserveId", "AreaUserId" };
	}
}
