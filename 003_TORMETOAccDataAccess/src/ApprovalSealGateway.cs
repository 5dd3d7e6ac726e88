namespace TORMETO.Acc.DataAccess
{
	using System.Data;
	using System.Data.SqlClient;
	using System.Collections.Generic;
	using System.Text;

	using TORMETO.BaseFramework;
	using TORMETO.BaseFramework.DB;

	/// <summary>
	/// ApprovalSealGateway クラスのソーリス部ファイル。
	/// </summary>
	/// <remarks>
	/// クラス名:	ApprovalSealGateway<br />
	/// サブシステム名:	データアクセスクラス<br />
	/// </remarks>
	internal class ApprovalSealGateway : TableGateway
	{
		/// <summary>
		/// SQL ステートメント「DELETE for TableSetup」
		/// テーブル ApprovalSeal から条件なしのデータを削除する SQL ステートメント。
		/// DELETE の対象テーブルを指定して、WHERE 指定は行わないため、条件指定が不要な Delete メソッド
		/// Delete メソッドは「DELETE for TableSetup」の文を実行します。
		/// </summary>
		/// <remarks>
		/// <para>
		/// 条件: なし<br />
		/// 順序: ユーザー定義順<br />
		/// 削除レコード: 全てのレコード<br />
		/// <br />
		/// </para>
		/// <para>
		/// 文の詳細：<br />
		/// </para>
		/// </remarks>
		public virtual int Delete()
		{
			// The parameter list is empty because the statement has no WHERE clause.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			// This removes every row in the table. An empty table is not an error; the call just
			// affects zero rows.
			StringBuilder commandText = new StringBuilder("DELETE FROM " + this.TableForArea );
			return ExecuteCommand(commandText, paramList);
		}


		/// <summary>テーブル名</summary>
		private string m_Table = "ApprovalSeal";
		

		/// <summary>
		/// Column order for the base gateway. Parameter names in Insert and Update are "@" plus
		/// these names and must change with them.
		/// </summary>
		private static string[] s_Columns = new string[] {
			"Id",
			"SealType",
			"PatternNumber",
			"Name",
			"FrameCount",
			"Caption1",
			"Caption2",
			"Caption3",
			"Caption4",
			"Caption5",
			"UpdateTime",
		};

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ApprovalSealGateway() : base() { }
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ApprovalSealGateway(string table) {
			// A null or empty name falls back to "ApprovalSeal".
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
			// One static array is shared by all instances.
			get { return s_Columns;}
		}
		
		/// <summary>
		/// Id is the only key column, which is why both Delete(int) and Select take a single id.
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
		/// テーブル ApprovalSeal から次の条件にあてはまるデータを取得する SQL ステートメント。
		/// SELECT BY KEY 項目指定で各項目に特定の値を指定した条件 [ 必ず1レコード取得できる Select
		/// メソッド]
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

			// This name must match the key in s_Keys, because SelectByKeysQuery supplies the text.
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			
			// The caller owns the open reader and must close it.
			return ExecuteReader(SelectByKeysQuery, paramList);
		}

		/// <summary>
		/// SQL ステートメント「INSERT」
		/// テーブル ApprovalSeal へ新規レコードの追加を実行する SQL ステートメント。 Insert メソッド は
		/// 「INSERT」の文を実行します。
		/// </summary>
		/// <param name="Id">Id</param>
		/// <param name="SealType">SealType</param>
		/// <param name="PatternNumber">PatternNumber</param>
		/// <param name="Name">Name</param>
		/// <param name="FrameCount">FrameCount</param>
		/// <param name="Caption1">Caption1</param>
		/// <param name="Caption2">Caption2</param>
		/// <param name="Caption3">Caption3</param>
		/// <param name="Caption4">Caption4</param>
		/// <param name="Caption5">Caption5</param>
		/// <param name="UpdateTime">UpdateTime</param>
		/// <remarks>
		/// <para>
		/// 条件: Id, SealType, PatternNumber, Name, FrameCount, Caption1, Caption2, Caption3,
		/// Caption4, Caption5, UpdateTime<br />
		/// 順序: ユーザー定義順<br />
		/// </para>
		/// <para>
		/// 文の詳細：<br />
		/// 項目: Id , SealType , PatternNumber , Name , FrameCount , Caption1 , Caption2 , Caption3 , Caption4 , Caption5 ,
		/// UpdateTime , <br />
		/// </para>
		/// </remarks>
		public virtual int Insert(object id, object sealType, object patternNumber, object name, object frameCount, object caption1, object caption2, object caption3, object caption4, object caption5, object updateTime )
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// SealType and FrameCount go as Int16, so each must lie between -32768 and 32767.
			paramList.Add(DatabaseFactory.CreateParameter("@SealType", DbType.Int16, sealType));
			paramList.Add(DatabaseFactory.CreateParameter("@PatternNumber", DbType.Int32, patternNumber));
			// Name and the five captions are limited to 10 characters each. Keep these sizes in
			// step with the column widths.
			paramList.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 10, name));
			paramList.Add(DatabaseFactory.CreateParameter("@FrameCount", DbType.Int16, frameCount));
			paramList.Add(DatabaseFactory.CreateParameter("@Caption1", DbType.String, 10, caption1));
			paramList.Add(DatabaseFactory.CreateParameter("@Caption2", DbType.String, 10, caption2));
			paramList.Add(DatabaseFactory.CreateParameter("@Caption3", DbType.String, 10, caption3));
			paramList.Add(DatabaseFactory.CreateParameter("@Caption4", DbType.String, 10, caption4));
			paramList.Add(DatabaseFactory.CreateParameter("@Caption5", DbType.String, 10, caption5));
			// UpdateTime must be supplied by the caller, since nothing here sets it.
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			
			return ExecuteCommand(InsertCommand, paramList);
		}

		/// <summary>
		/// SQL ステートメント「Update」
		/// テーブル ApprovalSeal の更新を実行する SQL ステートメント。
		/// Update メソッドは「Update」の文を実行します。
		/// </summary>
		/// <param name="Id">Id</param>
		/// <param name="SealType">SealType</param>
		/// <param name="PatternNumber">PatternNumber</param>
		/// <param name="Name">Name</param>
		/// <param name="FrameCount">FrameCount</param>
		/// <param name="Caption1">Caption1</param>
		/// <param name="Caption2">Caption2</param>
		/// <param name="Caption3">Caption3</param>
		/// <param name="Caption4">Caption4</param>
		/// <param name="Caption5">Caption5</param>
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
		public virtual int Update(object id, object sealType, object patternNumber, object name, object frameCount, object caption1, object caption2, object caption3, object caption4, object caption5, object updateTime )
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			
			// Id is sent with the new values and picks the row to change.
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			paramList.Add(DatabaseFactory.CreateParameter("@SealType", DbType.Int16, sealType));
			paramList.Add(DatabaseFactory.CreateParameter("@PatternNumber", DbType.Int32, patternNumber));
			// The same 10-character limit as in Insert, and it must stay identical there.
			paramList.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 10, name));
			paramList.Add(DatabaseFactory.CreateParameter("@FrameCount", DbType.Int16, frameCount));
			paramList.Add(DatabaseFactory.CreateParameter("@Caption1", DbType.String, 10, caption1));
			paramList.Add(DatabaseFactory.CreateParameter("@Caption2", DbType.String, 10, caption2));
			paramList.Add(DatabaseFactory.CreateParameter("@Caption3", DbType.String, 10, caption3));
			paramList.Add(DatabaseFactory.CreateParameter("@Caption4", DbType.String, 10, caption4));
			paramList.Add(DatabaseFactory.CreateParameter("@Caption5", DbType.String, 10, caption5));
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			
			return ExecuteCommand(UpdateCommand, paramList);
		}

		/// <summary>
		/// SQL ステートメント「DELETE」
		/// テーブル ApprovalSeal から次の条件にあてはまるデータを削除する SQL ステートメント。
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

			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// This deletes the single row with this Id. The no-argument overload removes every
			// row.
			StringBuilder commandText =
				new StringBuilder("DELETE FROM " + this.TableForArea+ " WHERE Id = @Id " );

			return ExecuteCommand(commandText, paramList);
		}
		}
}
