namespace TORMETO.Acc.DataAccess
{
	using System.Data;
	using System.Data.SqlClient;
	using System.Collections.Generic;
	using System.Text;

	using TORMETO.BaseFramework;
	using TORMETO.BaseFramework.DB;

	/// <summary>
	/// AllocationTempKmkGateway クラスのソーリス部ファイル。
	/// </summary>
	/// <remarks>
	/// クラス名:	AllocationTempKmkGateway<br />
	/// サブシステム名:	データアクセスクラス<br />
	/// </remarks>
	internal class AllocationTempKmkGateway : TableGateway
	{
		/// <summary>
		/// Column names in the order the base gateway sees them. Every parameter name in Insert and
		/// Update is "@" plus one of these names, so a column added or renamed here needs the same
		/// change in both methods.
		/// </summary>
		private static string[] s_Columns = new string[] {
			"Id",
			"MgrId",
			"BuId",
			"FundTradeMode",
			"FromKmkId",
			"FromHojoId",
			"FromShoId",
			"ToKmkId",
			"ToHojoId",
			"ToShoId",
			"UpdateTime",
		};

		/// <summary>テーブル名</summary>
		private string m_Table = "AllocationTempKmk";
		public static class Column
		{
		    public const string BuId = "BuId";
		    public const string FromHojoId = "FromHojoId";
		    public const string FromKmkId = "FromKmkId";
		    public const string FromShoId = "FromShoId";
		    public const string FundTradeMode = "FundTradeMode";
		    public const string Id = "Id";
		    public const string MgrId = "MgrId";
		    public const string ToHojoId = "ToHojoId";
		    public const string ToKmkId = "ToKmkId";
		    public const string ToShoId = "ToShoId";
		    public const string UpdateTime = "UpdateTime";
		}
		

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AllocationTempKmkGateway() : base() { }
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AllocationTempKmkGateway(string table) {
			// A null or empty name keeps the default table, so callers can pass an optional
			// override without checking it first.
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
			// One shared static array serves every instance. Changing its contents changes the
			// columns for all gateways of this type.
			get { return s_Columns;}
		}
		
		/// <summary>
		/// Id alone is the key, so Select and Delete take just one value.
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
		/// テーブル AllocationTempKmk から次の条件にあてはまるデータを取得する SQL ステートメント。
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

			// The parameter name must match the key listed in s_Keys, because the query text comes
			// from SelectByKeysQuery and not from this method.
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			
			// The reader is returned still open, so the caller owns it and must dispose it.
			return ExecuteReader(SelectByKeysQuery, paramList);
		}

		/// <summary>
		/// SQL ステートメント「INSERT」
		/// テーブル AllocationTempKmk へ新規レコードの追加を実行する SQL ステートメント。 Insert メソッド
		/// は「INSERT」の文を実行します。
		/// </summary>
		/// <param name="Id">Id</param>
		/// <param name="MgrId">MgrId</param>
		/// <param name="BuId">BuId</param>
		/// <param name="FundTradeMode">FundTradeMode</param>
		/// <param name="FromKmkId">FromKmkId</param>
		/// <param name="FromHojoId">FromHojoId</param>
		/// <param name="FromShoId">FromShoId</param>
		/// <param name="ToKmkId">ToKmkId</param>
		/// <param name="ToHojoId">ToHojoId</param>
		/// <param name="ToShoId">ToShoId</param>
		/// <param name="UpdateTime">UpdateTime</param>
		/// <remarks>
		/// <para>
		/// 条件: Id, MgrId, BuId, FundTradeMode, FromKmkId, FromHojoId, FromShoId, ToKmkId, ToHojoId, ToShoId, UpdateTime<br />
		/// 順序: ユーザー定義順<br />
		/// </para>
		/// <para>
		/// 文の詳細：<br />
		/// 項目: Id , MgrId , BuId , FundTradeMode , FromKmkId , FromHojoId , FromShoId , ToKmkId , ToHojoId , ToShoId , UpdateTime , <br />
		/// </para>
		/// </remarks>
		public virtual int Insert(object id, object mgrId, object buId, object fundTradeMode, object fromKmkId, object fromHojoId, object fromShoId, object toKmkId, object toHojoId, object toShoId, object updateTime )
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			
			// Insert takes object arguments so a caller can pass DBNull for an empty column. The
			// DbType on each parameter, not the argument's runtime type, sets how the value is
			// sent.
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			paramList.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
			// FundTradeMode is sent as Int16, so its values must lie between -32768 and 32767.
			paramList.Add(DatabaseFactory.CreateParameter("@FundTradeMode", DbType.Int16, fundTradeMode));
			paramList.Add(DatabaseFactory.CreateParameter("@FromKmkId", DbType.Int32, fromKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@FromHojoId", DbType.Int32, fromHojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@FromShoId", DbType.Int32, fromShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@ToKmkId", DbType.Int32, toKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@ToHojoId", DbType.Int32, toHojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@ToShoId", DbType.Int32, toShoId));
			// UpdateTime is taken from the caller and never filled in here, so every insert must
			// supply it.
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			
			return ExecuteCommand(InsertCommand, paramList);
		}

		/// <summary>
		/// SQL ステートメント「Update」
		/// テーブル AllocationTempKmk の更新を実行する SQL ステートメント。
		/// Update メソッドは「Update」の文を実行します。
		/// </summary>
		/// <param name="Id">Id</param>
		/// <param name="MgrId">MgrId</param>
		/// <param name="BuId">BuId</param>
		/// <param name="FundTradeMode">FundTradeMode</param>
		/// <param name="FromKmkId">FromKmkId</param>
		/// <param name="FromHojoId">FromHojoId</param>
		/// <param name="FromShoId">FromShoId</param>
		/// <param name="ToKmkId">ToKmkId</param>
		/// <param name="ToHojoId">ToHojoId</param>
		/// <param name="ToShoId">ToShoId</param>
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
		public virtual int Update(object id, object mgrId, object buId, object fundTradeMode, object fromKmkId, object fromHojoId, object fromShoId, object toKmkId, object toHojoId, object toShoId, object updateTime )
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			
			// Update sends the key together with the new values, so Id must name an existing row.
			// The int return is the count from ExecuteCommand.
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			paramList.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
			paramList.Add(DatabaseFactory.CreateParameter("@FundTradeMode", DbType.Int16, fundTradeMode));
			paramList.Add(DatabaseFactory.CreateParameter("@FromKmkId", DbType.Int32, fromKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@FromHojoId", DbType.Int32, fromHojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@FromShoId", DbType.Int32, fromShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@ToKmkId", DbType.Int32, toKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@ToHojoId", DbType.Int32, toHojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@ToShoId", DbType.Int32, toShoId));
			// The same eleven parameters as Insert, in the same order. Keep the two lists in step
			// when a column changes.
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
			
			return ExecuteCommand(UpdateCommand, paramList);
		}

		/// <summary>
		/// SQL ステートメント「DELETE」
		/// テーブル AllocationTempKmk から次の条件にあてはまるデータを削除する SQL ステートメント。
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

			// Id is passed as a parameter. Only the table name is joined into the text, and it
			// comes from TableForArea.
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// The statement is built here because it filters on Id alone, written out by hand and
			// not derived from Keys.
			StringBuilder commandText =
				new StringBuilder("DELETE FROM " + this.TableForArea+ " WHERE Id = @Id " );

			return ExecuteCommand(commandText, paramList);
		}
		}
}
