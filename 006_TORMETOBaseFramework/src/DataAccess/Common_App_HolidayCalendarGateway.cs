/*
 * Reads and writes holiday calendar rows through the shared TableGateway base, using the
 * Common_App_HolidayCalendar table or a table named by the caller. The class supplies the table
 * name, four columns and one Id key, and each method builds a typed parameter list for one
 * statement. Select, Insert and Update pass their parameters to query or command text inherited
 * from the base class. Delete writes its own DELETE against TableForArea. Every call builds a new
 * parameter list, so an instance holds only the table name set when it was constructed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Utility;
using ErrorMessages = TORMETO.BaseFramework.AppErrorMessages;

namespace TORMETO.BaseFramework.DataAccess
{
	///=================================================================================
	/// <summary>
	/// 休日カレンダーテーブルのテーブルゲートウェイクラスです。
	/// テーブルのアクセス処理で考慮が必要なプロパティのみやメソッドのオーバライドを行います。
	/// </summary>
	///=================================================================================
	internal class Common_App_HolidayCalendarGateway : TableGateway
	{
		/// <summary>
		/// Default table name. The string constructor can replace it for one instance, and Table
		/// gives the base class whichever name is in effect.
		/// </summary>
		private string m_Table = "Common_App_HolidayCalendar";
		protected override string Table { get { return m_Table; } }

		/// <summary>
		/// Static, so every instance shares these four columns in this order, including one built
		/// for a different table name.
		/// </summary>
		private static string[] s_Columns = new string[]
		{
			"Id"
			, "Code"
			, "Name"
            , "UpdateTime"
		};
		protected override string[] Columns { get { return s_Columns; } }

		//-------------------------------------------------------------------------
		// constructors
		//-------------------------------------------------------------------------

		///=================================================================================
		/// <summary>
		/// デフォルトコンストラクタです。
		/// </summary>
		///=================================================================================
		public Common_App_HolidayCalendarGateway()
		{
		}

		///=================================================================================
		/// <summary>
		/// テーブル名を設定するコンストラクタです。
		/// </summary>
		/// <param name="table">テーブル名。</param>
		///=================================================================================
		public Common_App_HolidayCalendarGateway(string table)
		{
			// A null or empty name is ignored and the default stays, so new
			// Common_App_HolidayCalendarGateway("") behaves like the default constructor.
			if (!string.IsNullOrEmpty(table))
			{
				m_Table = table;
			}
		}

		//-------------------------------------------------------------------------
		// properties
		//-------------------------------------------------------------------------

		private static string[] s_Keys = new string[]
		{
			"Id"
		};
		protected override string[] Keys { get { return s_Keys; } }

		//-------------------------------------------------------------------------
		// public methods
		//-------------------------------------------------------------------------

		///=================================================================================
		/// <summary>
		/// テーブルデータを検索し、データリーダを返します。
		/// </summary>
		/// <param name="id">キー情報。</param>
		/// <returns> データを持つクエリから返されるデータリーダ。テーブルにデータが存在しないときはデータを含まないデータリーダを返却。</returns>
		///=================================================================================
		public virtual IDataReader Select(int id)
		{
			// Only the key value is bound; the base class's SelectByKeysQuery supplies the text.
			// The caller receives the reader and must dispose it.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			return ExecuteReader(SelectByKeysQuery, parameters);
		}

		///=================================================================================
		/// <summary>
		/// テーブルデータを登録処理を実行します。
		/// </summary>
		/// <param name="id">登録する値
		///<br><see cref="Id"/>カラムに登録されます。</param>
		/// <param name="code">登録する値
		///<br><see cref="Code"/>カラムに登録されます。</param>
		/// <param name="name">登録する値
		///<br><see cref="Name"/>カラムに登録されます。</param>
		/// <returns>登録に成功した件数</returns>
		///=================================================================================
		public virtual int Insert(
			object id
			, object code
			, object name
			, object updateTime
			)
		{
			// The arguments are object and nothing is converted here, so each value must already
			// fit its DbType. Code is bound with size 4 and Name with size 30, and the parameters
			// are added in the same order as Columns.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.String, 4, code));
			parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 30, name));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			return ExecuteCommand(InsertCommand, parameters);
		}

		///=================================================================================
		/// <summary>
		/// テーブルデータを編集処理を実行します。
		/// </summary>
		/// <param name="id">編集する値
		///<br><see cref="Id"/>カラムに登録されます。</param>
		/// <param name="code">編集する値
		///<br><see cref="Code"/>カラムに登録されます。</param>
		/// <param name="name">編集する値
		///<br><see cref="Name"/>カラムに登録されます。</param>
		/// <returns>編集に成功した件数</returns>
		///=================================================================================
		public virtual int Update(
			object id
			, object code
			, object name
			, object updateTime
			)
		{
			// Binds the same four parameters, with the same sizes, as Insert. The statement text
			// comes from the base class's UpdateCommand.
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			parameters.Add(DatabaseFactory.CreateParameter("@Code", DbType.String, 4, code));
			parameters.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 30, name));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			return ExecuteCommand(UpdateCommand, parameters);
		}
		
		///=================================================================================
		/// <summary>
		/// 削除処理を実行します。
		/// </summary>
		/// <param name="id">削除に使用するキー情報</param>
		/// <returns>削除された件数</returns>
		///=================================================================================
		public virtual int Delete(int id)
		{
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();
			parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// This DELETE text is built here instead of coming from the base class. The table name
			// is concatenated into it, but the id travels only as the @Id parameter.
			StringBuilder commandText = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");

			return ExecuteCommand(commandText, parameters);
		}
	}
}
