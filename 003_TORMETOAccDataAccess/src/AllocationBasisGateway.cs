/*
 * Reads and writes rows of an allocation-basis table on top of the TableGateway base class, with a
 * single Id key column. Select and Delete take an int id and bind it as @Id. Insert and Update
 * take twelve positional values, bind them under parameter names that follow s_Columns, and pass
 * the list to the inherited insert or update command. The constructor can replace the table name
 * for one instance, and Delete addresses the table through the inherited TableForArea.
 */
using System;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// AllocationBasis へのアクセスを行う Gateway クラスです。
	/// </summary>
	internal class AllocationBasisGateway : TableGateway 
	{
		#region プロパティ

		/// <summary>
		/// テーブル名を返却します。
		/// </summary>
		protected override string Table
		{
			get {	return this.m_Table;	}
		}

		/// <summary>
		/// 列名の配列を返却します。
		/// </summary>
		protected override string[] Columns
		{
			get { return s_Columns; }
		}
		#endregion

		#region メンバ
		private string m_Table = "AllocationBasis";
		/// <summary>
		/// Hides an inherited TableName with a fixed constant. It stays "AllocationBasis" even when
		/// the constructor has switched m_Table to another name, so code reading TableName and code
		/// reading Table can see different names.
		/// </summary>
		public new const string TableName = "AllocationBasis";
		#endregion

		#region コンストラクタ
		/// <summary>
		/// AllocationBasis Gateway クラスのコンストラクタです。
		/// </summary>
		public AllocationBasisGateway()
		{
		}

		/// <summary>
		/// AllocationBasis Gateway クラスのコンストラクタです。
		/// </summary>
		public AllocationBasisGateway(string table)
		{
			// Null and "" both keep the default name, while a whitespace-only string is accepted
			// as the table name.
			if(!String.IsNullOrEmpty(table))
			{
				this.m_Table = table;
			}
		}
		#endregion

		#region TableGateway のオーバーライド

		/// <summary>
		/// 主キーの配列を返却します。
		/// </summary>
		protected override string[] Keys
		{
			get { return s_Keys; }
		}
		#endregion

		#region s_Columns
		/// <summary>
		/// Twelve columns, in the same order as the twelve parameters bound by Insert and Update.
		/// </summary>
		private static string[] s_Columns = new string[] { 
			"Id", "Code", "Name", "Kana", "AllocationBasis"
            , "CalcPaperType", "CalcKmkId", "CalcHojoId", "CalcShoId"
            , "CalculationCode", "OrgId", "UpdateTime" };
		#endregion
		#region s_Keys
		private static string[] s_Keys = new string[] { 
			"Id" };
		#endregion

		#region キー項目からのデータ取得

		/// <summary>
		/// データベースからIDを指定してレコードを取得します。
		/// </summary>
		public virtual IDataReader Select(int id)
		{
			//パラメータリストを作成する
			System.Collections.Generic.List<IDbDataParameter> paramList= new System.Collections.Generic.List<IDbDataParameter>();

			//パラメータを追加する
			paramList.Add(DatabaseFactory.CreateParameter("@Id",DbType.Int32, id));

			//SQL文を実行する
			IDataReader dataReader = this.ExecuteReader(SelectByKeysQuery,paramList);

			// The reader is handed to the caller, who is left to close or dispose it; IDataReader
			// implements IDisposable.
			return dataReader;
		}
		#endregion

		#region INSERT 文
		/// <summary>
		/// 引数の各パラメータ値を利用してマスタへの登録処理を行います。
		/// </summary>
		public virtual int Insert(object id, object code, object name, object kana, object allocationBasis, object calcPaperType, object calcKmkId, object calcHojoId, object calcShoId, object calculationCode, object orgId, object updateTime)
		{
			//パラメータリストを作成する
			System.Collections.Generic.List<IDbDataParameter> paramList = new System.Collections.Generic.List<IDbDataParameter>();

			//パラメータを追加する
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// Code and CalculationCode are requested as fixed-length strings of length 4. Name
			// (40) and Kana (5) are variable-length strings.
			paramList.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, code));
			paramList.Add(DatabaseFactory.CreateParameter("@Name",DbType.String, 40, name));
			paramList.Add(DatabaseFactory.CreateParameter("@Kana",DbType.String, 5, kana));
			// AllocationBasis and CalcPaperType are bound as Int16, so their values must fit the
			// range -32768 to 32767. A value such as 40000 does not fit.
			paramList.Add(DatabaseFactory.CreateParameter("@AllocationBasis",DbType.Int16, allocationBasis));
			paramList.Add(DatabaseFactory.CreateParameter("@CalcPaperType",DbType.Int16, calcPaperType));
			// The three Calc id columns and OrgId are Int32, like Id.
			paramList.Add(DatabaseFactory.CreateParameter("@CalcKmkId",DbType.Int32, calcKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@CalcHojoId",DbType.Int32, calcHojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CalcShoId",DbType.Int32, calcShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CalculationCode", DbType.StringFixedLength, 4, calculationCode));
			paramList.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
			// The caller supplies UpdateTime and the value is written exactly as given. Nothing
			// here stamps the current time.
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime",DbType.DateTime, updateTime));

			//SQL文を実行する
			int result = this.ExecuteCommand(InsertCommand,paramList);

			return result;
		}
		#endregion

		#region UPDATE 文
		/// <summary>
		/// 引数の各パラメータ値を利用してマスタの更新処理を行います。
		/// </summary>
		public virtual int Update(object id, object code, object name, object kana, object allocationBasis, object calcPaperType, object calcKmkId, object calcHojoId, object calcShoId, object calculationCode, object orgId, object updateTime)
		{
			//パラメータリストを作成する
			System.Collections.Generic.List<IDbDataParameter> paramList = new System.Collections.Generic.List<IDbDataParameter>();

			//パラメータを追加する
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// Repeats the twelve bindings from Insert with identical names, types and lengths, so
			// a change to one column's type or length has to be made in both methods.
			paramList.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, code));
			paramList.Add(DatabaseFactory.CreateParameter("@Name",DbType.String, 40, name));
			paramList.Add(DatabaseFactory.CreateParameter("@Kana",DbType.String, 5, kana));
			paramList.Add(DatabaseFactory.CreateParameter("@AllocationBasis",DbType.Int16, allocationBasis));
			paramList.Add(DatabaseFactory.CreateParameter("@CalcPaperType",DbType.Int16, calcPaperType));
			paramList.Add(DatabaseFactory.CreateParameter("@CalcKmkId",DbType.Int32, calcKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@CalcHojoId",DbType.Int32, calcHojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CalcShoId", DbType.Int32, calcShoId));
            paramList.Add(DatabaseFactory.CreateParameter("@CalculationCode", DbType.StringFixedLength, 4, calculationCode));
			paramList.Add(DatabaseFactory.CreateParameter("@OrgId", DbType.Int32, orgId));
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime",DbType.DateTime, updateTime));

			//SQL文を実行する
			int result = this.ExecuteCommand(UpdateCommand,paramList);

			return result;
		}
		#endregion

		#region IDを指定してレコードを削除する

		/// <summary>
		/// 引数の各パラメータ値を利用してデータベースから指定したIDのレコードを削除します。
		/// </summary>
		public virtual int Delete(int id)
		{
			//パラメータリストを作成する
			System.Collections.Generic.List<IDbDataParameter> paramList = new System.Collections.Generic.List<IDbDataParameter>();

			//パラメータを追加する
			paramList.Add(DatabaseFactory.CreateParameter("@Id",DbType.Int32, id));

			//SQL文を作成する
			StringBuilder sbQuery = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");

			//SQL文を実行する
			int result = ExecuteCommand(sbQuery, paramList);

			// Returns the int from ExecuteCommand for the id-filtered DELETE unchanged; an id with
			// no matching row still runs the statement.
			return result;
		}
		#endregion

    }
}
