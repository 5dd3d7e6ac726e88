/*
 * Reads and writes rows of a thirty-column analysis-pattern table on top of TableGateway, with Id
 * as the only key. Select and Delete take an int id bound as @Id. Insert and Update each take
 * thirty positional object arguments, bind them as typed parameters named after the columns, and
 * run the inherited insert or update command. Every argument is declared as object, so the
 * compiler does not catch two swapped arguments in a call, and call sites must follow the column
 * order in s_Columns exactly.
 */
using System;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// AnalysisPattern へのアクセスを行う Gateway クラスです。
	/// </summary>
	internal class AnalysisPatternGateway : TableGateway 
	{
		#region プロパティ

		/// <summary>
		/// テーブル名を返却します。
		/// </summary>
		protected override string Table
		{
			// Returns the per-instance name, which is either the default or the name passed to the
			// constructor.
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
		private string m_Table = "AnalysisPattern";
		#endregion

		#region コンストラクタ
		/// <summary>
		/// AnalysisPattern Gateway クラスのコンストラクタです。
		/// </summary>
		public AnalysisPatternGateway()
		{
		}

		/// <summary>
		/// AnalysisPattern Gateway クラスのコンストラクタです。
		/// </summary>
		public AnalysisPatternGateway(string table)
		{
			// Null and "" keep the default name, while a whitespace-only string passes this test
			// and becomes the table name.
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
		/// Thirty columns, in the same order as the thirty parameters in Insert and Update. A
		/// column added here needs a new parameter, a new method argument in both methods, and a
		/// matching change at every call site.
		/// </summary>
		private static string[] s_Columns = new string[] { 
			"Id", "ProgramId", "Name", "ColumnCount", "Institution", "AddReportTitle", 
            "AdditionalReportTitle", "OutputRank", "OutputTotal", "TotalName", "OutputSubTotal1", 
            "SubTotal1Name", "OutputSubTotal2", "SubTotal2Name", "TotalPosition", "DisplayMgrGroup", 
            "OutputInTranElimination", "InTranType", "OutputType", "MgrGroupId", "MgrId", 
            "BuGroupId", "ExpandBS", "ExpandBuGroup", "OutputExpandedSubtotal", "AddMultipleFunctionsReportTitle", 
            "OutputHeaderTitle", "OutputStandardValue", "OutputStandardRate", "UpdateTime" };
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

			// The returned reader belongs to the caller, who is left to close or dispose it.
			return dataReader;
		}
		#endregion

		#region INSERT 文
		/// <summary>
		/// 引数の各パラメータ値を利用してマスタへの登録処理を行います。
		/// </summary>
		public virtual int Insert(
			object id, object programId, object name, object columnCount, object institution, 
			object addReportTitle, object additionalReportTitle, object outputRank, object outputTotal, object totalName, 
			object outputSubTotal1, object subTotal1Name, object outputSubTotal2, object subTotal2Name, object totalPosition, 
			object displayMgrGroup, object outputInTranElimination, object inTranType, object outputType, object mgrGroupId, 
			object mgrId, object buGroupId, object expandBS, object expandBuGroup, object outputExpandedSubtotal, 
			object addMultipleFunctionsReportTitle, object outputHeaderTitle, object outputStandardValue, object outputStandardRate, object updateTime)
		{
			//パラメータリストを作成する
			System.Collections.Generic.List<IDbDataParameter> paramList= new System.Collections.Generic.List<IDbDataParameter>();

			//パラメータを追加する
			paramList.Add(DatabaseFactory.CreateParameter("@Id",DbType.Int32, id));
			// ProgramId is a string of length 10 and Name is a string of length 40. These two and
			// the four name and title columns further down are the only text parameters.
			paramList.Add(DatabaseFactory.CreateParameter("@ProgramId",DbType.String, 10, programId));
			paramList.Add(DatabaseFactory.CreateParameter("@Name",DbType.String, 40, name));
			// ColumnCount is one of five Int32 columns, together with Id, MgrGroupId, MgrId and
			// BuGroupId. Every other column apart from the strings and UpdateTime is bound as
			// Int16.
			paramList.Add(DatabaseFactory.CreateParameter("@ColumnCount",DbType.Int32, columnCount));
			// The Int16 columns accept only -32768 to 32767. An int argument such as 40000 passes
			// the object signature but does not fit this type.
			paramList.Add(DatabaseFactory.CreateParameter("@Institution",DbType.Int16, institution));
			paramList.Add(DatabaseFactory.CreateParameter("@AddReportTitle",DbType.Int16, addReportTitle));
			// AdditionalReportTitle, TotalName, SubTotal1Name and SubTotal2Name all use length 14.
			// Changing that width means editing the number in both Insert and Update.
			paramList.Add(DatabaseFactory.CreateParameter("@AdditionalReportTitle",DbType.String, 14, additionalReportTitle));
			paramList.Add(DatabaseFactory.CreateParameter("@OutputRank",DbType.Int16, outputRank));
			paramList.Add(DatabaseFactory.CreateParameter("@OutputTotal",DbType.Int16, outputTotal));
			paramList.Add(DatabaseFactory.CreateParameter("@TotalName",DbType.String, 14, totalName));
			// Each subtotal has its own Int16 column and its own length-14 name, and the pairs for
			// subtotal 1 and subtotal 2 are bound side by side.
			paramList.Add(DatabaseFactory.CreateParameter("@OutputSubTotal1",DbType.Int16, outputSubTotal1));
			paramList.Add(DatabaseFactory.CreateParameter("@SubTotal1Name",DbType.String, 14, subTotal1Name));
			paramList.Add(DatabaseFactory.CreateParameter("@OutputSubTotal2",DbType.Int16, outputSubTotal2));
			paramList.Add(DatabaseFactory.CreateParameter("@SubTotal2Name",DbType.String, 14, subTotal2Name));
			paramList.Add(DatabaseFactory.CreateParameter("@TotalPosition", DbType.Int16, totalPosition));
			paramList.Add(DatabaseFactory.CreateParameter("@DisplayMgrGroup", DbType.Int16, displayMgrGroup));
			paramList.Add(DatabaseFactory.CreateParameter("@OutputInTranElimination",DbType.Int16, outputInTranElimination));
			paramList.Add(DatabaseFactory.CreateParameter("@InTranType",DbType.Int16, inTranType));
			paramList.Add(DatabaseFactory.CreateParameter("@OutputType", DbType.Int16, outputType));
			// MgrGroupId, MgrId and BuGroupId are the Int32 ids in the latter half of the list.
			// The Int16 columns that follow are bound the same way as the earlier Output columns.
			paramList.Add(DatabaseFactory.CreateParameter("@MgrGroupId",DbType.Int32, mgrGroupId));
			paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			paramList.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
			paramList.Add(DatabaseFactory.CreateParameter("@ExpandBS", DbType.Int16, expandBS));
			paramList.Add(DatabaseFactory.CreateParameter("@ExpandBuGroup", DbType.Int16, expandBuGroup));
			paramList.Add(DatabaseFactory.CreateParameter("@OutputExpandedSubtotal", DbType.Int16, outputExpandedSubtotal));
			// AddMultipleFunctionsReportTitle is bound as Int16, whereas AdditionalReportTitle
			// higher up is a length-14 string. The two differ in type despite the similar names.
			paramList.Add(DatabaseFactory.CreateParameter("@AddMultipleFunctionsReportTitle", DbType.Int16, addMultipleFunctionsReportTitle));
			paramList.Add(DatabaseFactory.CreateParameter("@OutputHeaderTitle", DbType.Int16, outputHeaderTitle));
			paramList.Add(DatabaseFactory.CreateParameter("@OutputStandardValue", DbType.Int16, outputStandardValue));
			paramList.Add(DatabaseFactory.CreateParameter("@OutputStandardRate", DbType.Int16, outputStandardRate));
			// UpdateTime is written as passed, and no time is generated here.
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
		public virtual int Update(
			object id, object programId, object name, object columnCount, object institution, 
			object addReportTitle, object additionalReportTitle, object outputRank, object outputTotal, object totalName, 
			object outputSubTotal1, object subTotal1Name, object outputSubTotal2, object subTotal2Name, object totalPosition, 
			object displayMgrGroup, object outputInTranElimination, object inTranType, object outputType, object mgrGroupId, 
			object mgrId, object buGroupId, object expandBS, object expandBuGroup, object outputExpandedSubtotal, 
			object addMultipleFunctionsReportTitle, object outputHeaderTitle, object outputStandardValue, object outputStandardRate, object updateTime)
		{
			//パラメータリストを作成する
			System.Collections.Generic.List<IDbDataParameter> paramList= new System.Collections.Generic.List<IDbDataParameter>();

			//パラメータを追加する
			paramList.Add(DatabaseFactory.CreateParameter("@Id",DbType.Int32, id));
			// Mirrors the thirty bindings in Insert in the same order, with the same types and
			// lengths. The two lists have to be kept in step whenever one of them changes.
			paramList.Add(DatabaseFactory.CreateParameter("@ProgramId",DbType.String, 10, programId));
			paramList.Add(DatabaseFactory.CreateParameter("@Name",DbType.String, 40, name));
			paramList.Add(DatabaseFactory.CreateParameter("@ColumnCount",DbType.Int32, columnCount));
			paramList.Add(DatabaseFactory.CreateParameter("@Institution",DbType.Int16, institution));
			paramList.Add(DatabaseFactory.CreateParameter("@AddReportTitle",DbType.Int16, addReportTitle));
			paramList.Add(DatabaseFactory.CreateParameter("@AdditionalReportTitle",DbType.String, 14, additionalReportTitle));
			paramList.Add(DatabaseFactory.CreateParameter("@OutputRank",DbType.Int16, outputRank));
			paramList.Add(DatabaseFactory.CreateParameter("@OutputTotal",DbType.Int16, outputTotal));
			paramList.Add(DatabaseFactory.CreateParameter("@TotalName",DbType.String, 14, totalName));
			paramList.Add(DatabaseFactory.CreateParameter("@OutputSubTotal1",DbType.Int16, outputSubTotal1));
			paramList.Add(DatabaseFactory.CreateParameter("@SubTotal1Name",DbType.String, 14, subTotal1Name));
			paramList.Add(DatabaseFactory.CreateParameter("@OutputSubTotal2",DbType.Int16, outputSubTotal2));
			paramList.Add(DatabaseFactory.CreateParameter("@SubTotal2Name",DbType.String, 14, subTotal2Name));
			paramList.Add(DatabaseFactory.CreateParameter("@TotalPosition", DbType.Int16, totalPosition));
			paramList.Add(DatabaseFactory.CreateParameter("@DisplayMgrGroup", DbType.Int16, displayMgrGroup));
			paramList.Add(DatabaseFactory.CreateParameter("@OutputInTranElimination",DbType.Int16, outputInTranElimination));
			paramList.Add(DatabaseFactory.CreateParameter("@InTranType",DbType.Int16, inTranType));
			// OutputType, like the other Int16 columns here, must fit -32768 to 32767.
			paramList.Add(DatabaseFactory.CreateParameter("@OutputType",DbType.Int16, outputType));
			paramList.Add(DatabaseFactory.CreateParameter("@MgrGroupId",DbType.Int32, mgrGroupId));
			paramList.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			paramList.Add(DatabaseFactory.CreateParameter("@BuGroupId", DbType.Int32, buGroupId));
			paramList.Add(DatabaseFactory.CreateParameter("@ExpandBS", DbType.Int16, expandBS));
			paramList.Add(DatabaseFactory.CreateParameter("@ExpandBuGroup", DbType.Int16, expandBuGroup));
			paramList.Add(DatabaseFactory.CreateParameter("@OutputExpandedSubtotal", DbType.Int16, outputExpandedSubtotal));
			paramList.Add(DatabaseFactory.CreateParameter("@AddMultipleFunctionsReportTitle", DbType.Int16, addMultipleFunctionsReportTitle));
			paramList.Add(DatabaseFactory.CreateParameter("@OutputHeaderTitle", DbType.Int16, outputHeaderTitle));
			paramList.Add(DatabaseFactory.CreateParameter("@OutputStandardValue", DbType.Int16, outputStandardValue));
			paramList.Add(DatabaseFactory.CreateParameter("@OutputStandardRate", DbType.Int16, outputStandardRate));
			// Update writes the UpdateTime it is given and does not refresh the value itself.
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
			System.Collections.Generic.List<IDbDataParameter> paramList= new System.Collections.Generic.List<IDbDataParameter>();

			//パラメータを追加する
			paramList.Add(DatabaseFactory.CreateParameter("@Id",DbType.Int32, id));

			//SQL文を作成する
			StringBuilder sbQuery = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");

			//SQL文を実行する
			int result = ExecuteCommand(sbQuery, paramList);

			// Returns the int from ExecuteCommand for the DELETE filtered on @Id, unchanged.
			return result;
		}
		#endregion

	}
}
