/*
 * Reads and writes rows of an allocation-basis entry table on top of the TableGateway base class,
 * which supplies the insert and update statements and runs the commands. A caller builds the
 * gateway, optionally with another table name, then calls Insert or Update with eight positional
 * values, or one of two Delete overloads. The static column list and the parameter names in Insert
 * and Update line up one for one, with an @ prefix on each parameter. No key column is declared,
 * and the only row-targeted statement here is the delete by AllocationBasisId, which is written
 * out in full.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;

using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// AllocationBasisEntry へのアクセスを行う Gateway クラスです。
	/// </summary>
	internal class AllocationBasisEntryGateway : TableGateway 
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
		/// <summary>
		/// Default table name, used unless the string constructor is given a non-empty name.
		/// </summary>
		private string m_Table = "AllocationBasisEntry";
		#endregion

		#region コンストラクタ
		/// <summary>
		/// AllocationBasisEntry Gateway クラスのコンストラクタです。
		/// </summary>
		public AllocationBasisEntryGateway()
		{
		}

		/// <summary>
		/// AllocationBasisEntry Gateway クラスのコンストラクタです。
		/// </summary>
		public AllocationBasisEntryGateway(string table)
		{
			// String.IsNullOrEmpty treats null and "" alike, so either one keeps the default name;
			// a whitespace-only name such as " " passes this test and is used as the table name.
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
		/// Eight columns, in the same order as the eight parameters in Insert and Update. Adding a
		/// column means adding it here and adding a matching parameter and argument to both
		/// methods.
		/// </summary>
		private static string[] s_Columns = new string[] { 
			"AllocationBasisId", "MgrId", "BuId", "KmkId", "HojoId", "ShoId", "ManualRatio", "CalculationRatio" };
		#endregion
		#region s_Keys
		/// <summary>
		/// The key list is empty, so Keys returns zero entries, and nothing in this class selects
		/// or deletes through an inherited key query.
		/// </summary>
		private static string[] s_Keys = new string[] { 
			};
		#endregion

		#region INSERT 文
		/// <summary>
		/// 引数の各パラメータ値を利用してマスタへの登録処理を行います。
		/// </summary>
		public virtual int Insert(object allocationBasisId, object mgrId, object buId, object kmkId, object hojoId, object shoId, object manualRatio, object calculationRatio)
		{
			//パラメータリストを作成する
			System.Collections.Generic.List<IDbDataParameter> paramList = new System.Collections.Generic.List<IDbDataParameter>();

			//パラメータを追加する
			paramList.Add(DatabaseFactory.CreateParameter("@AllocationBasisId",DbType.Int32, allocationBasisId));
			paramList.Add(DatabaseFactory.CreateParameter("@MgrId",DbType.Int32, mgrId));
			paramList.Add(DatabaseFactory.CreateParameter("@BuId",DbType.Int32, buId));
			paramList.Add(DatabaseFactory.CreateParameter("@KmkId",DbType.Int32, kmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@HojoId",DbType.Int32, hojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@ShoId",DbType.Int32, shoId));
			// Both ratios are requested as DbType.Currency, which is accurate to one
			// ten-thousandth. A ratio such as 0.33333 cannot be carried past 0.3333.
			paramList.Add(DatabaseFactory.CreateParameter("@ManualRatio",DbType.Currency, manualRatio));
			paramList.Add(DatabaseFactory.CreateParameter("@CalculationRatio",DbType.Currency, calculationRatio));

			//SQL文を実行する
			int result = this.ExecuteCommand(InsertCommand,paramList);

			return result;
		}
		#endregion

		#region UPDATE 文
		/// <summary>
		/// 引数の各パラメータ値を利用してマスタの更新処理を行います。
		/// </summary>
		public virtual int Update(object allocationBasisId, object mgrId, object buId, object kmkId, object hojoId, object shoId, object manualRatio, object calculationRatio)
		{
			//パラメータリストを作成する
			System.Collections.Generic.List<IDbDataParameter> paramList = new System.Collections.Generic.List<IDbDataParameter>();

			//パラメータを追加する
			paramList.Add(DatabaseFactory.CreateParameter("@AllocationBasisId",DbType.Int32, allocationBasisId));
			// Uses the same names, types and order as Insert, so callers pass arguments to both
			// methods in the same sequence.
			paramList.Add(DatabaseFactory.CreateParameter("@MgrId",DbType.Int32, mgrId));
			paramList.Add(DatabaseFactory.CreateParameter("@BuId",DbType.Int32, buId));
			paramList.Add(DatabaseFactory.CreateParameter("@KmkId",DbType.Int32, kmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@HojoId",DbType.Int32, hojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@ShoId",DbType.Int32, shoId));
			paramList.Add(DatabaseFactory.CreateParameter("@ManualRatio",DbType.Currency, manualRatio));
			paramList.Add(DatabaseFactory.CreateParameter("@CalculationRatio",DbType.Currency, calculationRatio));

			//SQL文を実行する
			int result = this.ExecuteCommand(UpdateCommand,paramList);

			return result;
		}
		#endregion

        #region 全レコードを削除する
        /// <summary>
        /// データベースから全レコードを削除します。
        /// </summary>
		public virtual int Delete()
		{
            //パラメータリストを作成する
            System.Collections.Generic.List<IDbDataParameter> paramList = new System.Collections.Generic.List<IDbDataParameter>();
			
			StringBuilder query = new StringBuilder("");
            // There is no WHERE clause, so every row of the table named by TableForArea is
            // removed. The empty parameter list is still passed because ExecuteCommand takes one.
            query.Append("DELETE FROM " + TableForArea);

            //SQL文を実行する
            int result = ExecuteCommand(query, paramList);
			return result;
		}
        #endregion

        #region IDを指定してレコードを削除する

		/// <summary>
		/// 引数の各パラメータ値を利用してデータベースから指定したIDのレコードを削除します。
		/// </summary>
		public virtual int Delete(int allocationBasisId)
		{
			//パラメータリストを作成する
			ArrayList paramList= new ArrayList();

			//パラメータを追加する
			paramList.Add(DatabaseFactory.CreateParameter("@AllocationBasisId", allocationBasisId));

			//SQL文を作成する
			StringBuilder sbQuery = new StringBuilder();
			// The table name is formatted into the statement text, while the id is bound as
			// @AllocationBasisId. This overload collects its parameter in an ArrayList and calls
			// the CreateParameter overload that takes no DbType argument, unlike the other methods
			// here.
			sbQuery.AppendFormat("DELETE FROM {0} WHERE AllocationBasisId = @AllocationBasisId",TableForArea);

			//SQL文を実行する
			int result = ExecuteCommand(sbQuery,paramList);

			return result;
		}
		#endregion

    }
}
