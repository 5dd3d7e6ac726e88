namespace TORMETO.Acc.DataAccess
{
	using System.Data;
	using System.Data.SqlClient;
	using System.Collections.Generic;
	using System.Text;

	using TORMETO.BaseFramework;
	using TORMETO.BaseFramework.DB;

	/// <summary>
	/// AutoGateway クラスのソーリス部ファイル。
	/// </summary>
	/// <remarks>
	/// クラス名:	AutoGateway<br />
	/// サブシステム名:	データアクセスクラス<br />
	/// </remarks>
	internal class AutoGateway : TableGateway
	{
		/// <summary>テーブル名</summary>
		private string m_Table = "Auto";
		public new const string TableName = "Auto";
		public const int CodeLength = 4;
		public const string CodeName = "Code";
		public const int KanaLength = 5;
		public const string KanaName = "Kana";
		public const string KeyName = "Id";
		public const string MgrIdName = "MgrId";
		public const int NameLength = 34;
		public const string NameName = "Name";
		public const string UpdateTimeName = "UpdateTime";
		

		/// <summary>
		/// Column order for the base gateway. Insert and Update build "@"-prefixed parameters from
		/// these same names.
		/// </summary>
		private static string[] s_Columns = new string[] {
			"Id",
			"Code",
			"Name",
			"Kana",
			"MgrId",
			"Reserve1",
			"Reserve2",
			"Reserve3",
			"UpdateTime",
		};

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AutoGateway() : base() { }
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AutoGateway(string table) {
			// A null or empty name leaves the default "Auto" in place.
			if(!string.IsNullOrEmpty(table)) {
				m_Table = table;
			}
		}

		/// <summary>
		/// table
		/// </summary>
		protected override string Table
		{
			get { return m_Table; }
		}

		/// <summary>
		/// Columns
		/// </summary>
		protected override string[] Columns
		{
			get { return s_Columns;}
		}
		
		/// <summary>
		/// Id alone is the key.
		/// </summary>
		private static string[] s_Keys = new string[]{
			"Id"
		};

		/// <summary>
		/// Keys
		/// </summary>
		protected override string[] Keys
		{
			get { return s_Keys;}
		}
		

		/// <summary>
		/// SQL ステートメント「SELECT BY KEY」
		/// テーブル Auto から次の条件にあてはまるデータを取得する SQL ステートメント。
		/// SELECT BY KEY 項目指定で各項目に特定の値を指定した条件 [ 必ず1レコード取得できる Select メソッド]
		/// Select メソッドは「SELECT BY KEY」の文を実行します。
		/// </summary>
		/// <param name="Id">Id</param>
		/// <remarks>
		/// <para>
		/// 条件: Id<br />
		/// 順序: ユーザー定義順<br />
		/// 取得レコード: 条件を満たす全てのレコード<br />
		/// 取得列: ユーザー定義順<br />
		/// 影響: なし<br />
		/// </para>
		/// <para>
		/// 文の詳細：<br />
		/// </para>
		/// </remarks>
		public virtual IDataReader Select(int id )
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			// This name must match s_Keys, because the statement text comes from
			// SelectByKeysQuery.
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			
			// The reader is handed back open, so the caller must dispose it.
			return ExecuteReader(SelectByKeysQuery, paramList);
		}

		/// <summary>
		/// SQL ステートメント「INSERT」
		/// テーブル Auto へ新規レコードの追加を実行する SQL ステートメント。
		/// Insert メソッドは「INSERT」の文を実行します。
		/// </summary>
		/// <param name="Id">Id</param>
		/// <param name="Code">Code</param>
		/// <param name="Name">Name</param>
		/// <param name="Kana">Kana</param>
		/// <param name="MgrId">MgrId</param>
		/// <param name="Reserve1">Reserve1</param>
		/// <param name="Reserve2">Reserve2</param>
		/// <param name="Reserve3">Reserve3</param>
		/// <param name="UpdateTime">UpdateTime</param>
		/// <remarks>
		/// <para>
		/// 条件: Id, Code, Name, Kana, MgrId, Reserve1, Reserve2, Reserve3, UpdateTime<br />
		/// 順序: ユーザー定義順<br />
		/// </para>
		/// <para>
		/// 文の詳細：<br />
		/// 項目: Id , Code , Name , Kana , MgrId , Reserve1 , Reserve2 , Reserve3 , UpdateTime , <br />
		/// </para>
		/// </remarks>
		public virtual int Insert(object id, object code, object name, object kana, object mgrId, object reserve1, object reserve2, object reserve3, object updateTime )
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// Code is fixed-length with 4 characters. Name allows 34 characters and Kana allows 5.
			paramList.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, code));
			paramList.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 34, name));
			paramList.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
			paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			// The Reserve columns are sent as Int32 like the others, even when a caller leaves
			// them as DBNull.
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve1", DbType.Int32, reserve1));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve2", DbType.Int32, reserve2));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve3", DbType.Int32, reserve3));
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			
			return ExecuteCommand(InsertCommand, paramList);
		}

		/// <summary>
		/// SQL ステートメント「Update」
		/// テーブル Auto の更新を実行する SQL ステートメント。
		/// Update メソッドは「Update」の文を実行します。
		/// </summary>
		/// <param name="Id">Id</param>
		/// <param name="Code">Code</param>
		/// <param name="Name">Name</param>
		/// <param name="Kana">Kana</param>
		/// <param name="MgrId">MgrId</param>
		/// <param name="Reserve1">Reserve1</param>
		/// <param name="Reserve2">Reserve2</param>
		/// <param name="Reserve3">Reserve3</param>
		/// <param name="UpdateTime">UpdateTime</param>
		/// <remarks>
		/// <para>
		/// 条件: なし<br />
		/// 順序: ユーザー定義順<br />
		/// </para>
		/// <para>
		/// 文の詳細：<br />
		/// </para>
		/// </remarks>
		public virtual int Update(object id, object code, object name, object kana, object mgrId, object reserve1, object reserve2, object reserve3, object updateTime )
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			
			// Id is sent along with the values to pick the row. The list must match Insert in
			// names, types and sizes.
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// The fixed length of 4 must agree with Insert.
			paramList.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, code));
			paramList.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 34, name));
			paramList.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
			paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve1", DbType.Int32, reserve1));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve2", DbType.Int32, reserve2));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve3", DbType.Int32, reserve3));
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			
			return ExecuteCommand(UpdateCommand, paramList);
		}

		/// <summary>
		/// SQL ステートメント「DELETE」
		/// テーブル Auto から次の条件にあてはまるデータを削除する SQL ステートメント。
		/// DELETE 項目指定で各項目に特定の値を指定した条件 Delete メソッドは「DELETE」の文を実行します。
		/// </summary>
		/// <param name="Id">Id</param>
		/// <remarks>
		/// <para>
		/// 条件: Id<br />
		/// 順序: ユーザー定義順<br />
		/// 削除レコード: 条件を満たす全てのレコード<br />
		/// 影響: なし<br />
		/// <br />
		/// </para>
		/// <para>
		/// 文の詳細：<br />
		/// </para>
		/// </remarks>
		public virtual int Delete(int id )
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			// Only this row of the table is removed. Lines in AutoEntry that refer to this Id are
			// not touched here.
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			StringBuilder commandText =
				new StringBuilder("DELETE FROM " + this.TableForArea+ " WHERE Id = @Id " );

			return ExecuteCommand(commandText, paramList);
		}
		}
}
