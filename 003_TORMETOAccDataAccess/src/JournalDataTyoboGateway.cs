/*
 * Describes the JournalData table, or a table named at construction, to the TableGateway base
 * through the Table, Columns and Keys overrides; it declares no query or write methods of its own.
 */
using System.Data.Common;
using System.Data.SqlClient;

using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// データベースのテーブル JournalData を扱うクラスです。
	/// </summary>
	internal class JournalDataTyoboGateway : TableGateway
	{
		/// <summary>
		/// Twenty-six columns with Id as the only key; these arrays are static and shared by every
		/// instance.
		/// </summary>
		private static string[] s_Columns = new string[] { "Id", "HeaderId", "MgrId", "Number", "DrCrMode", "LineNumber", "TaxCalcMode", "BuId", "KmkId", "HojoId", "ShoId", "TaxClassId", "TaxKmkId", "Money", "TaxMoney", "TaxOrgMoney", "NonVanishMoney", "MatchLineNumber", "MatchKmkId", "MatchBuId", "Stamp", "BankTransferState", "Reserve1", "Reserve2", "Reserve3", "UpdateTime", };
		private static string[] s_Keys = new string[] { "Id", };
		private string m_Table = "JournalData";

		/// <summary>
		/// このクラスが参照するテーブル名を取得します。
		/// </summary>
		protected override string Table
		{
			get { return m_Table; }
		}

		/// <summary>
		/// このクラスが扱うカラムの一覧を取得します。
		/// </summary>
		protected override string[] Columns
		{
			get { return s_Columns; }
		}

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public JournalDataTyoboGateway() : base() { }

		/// <summary>
		/// テーブル名を指定してインスタンスを初期化する場合のコンストラクタです。
		/// </summary>
		/// <param name="table">テーブル名</param>
		public JournalDataTyoboGateway(string table)
			: base()
		{
			// Null or empty keeps the default JournalData.
			if (string.IsNullOrEmpty(table) == false) { m_Table = table; }
		}

		/// <summary>
		/// このクラスが扱う主キーの一覧を取得します。
		/// </summary>
		protected override string[] Keys
		{
			get { return s_Keys; }
		}
	}
}
