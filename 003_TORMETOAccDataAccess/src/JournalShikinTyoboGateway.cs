using TORMETO.BaseFramework.DB;


namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// [JournalShikin] TableGateway
	/// </summary>
	/// <remarks>
	/// コード自動生成ツール作成⽇ : 2008/01/24
	/// </remarks>
	internal class JournalShikinTyoboGateway : TableGateway
	{
		#region permanent vars
		private string m_Table = "JournalShikin";
		#endregion

		/// <summary>
		/// JournalShikin
		/// </summary>
		protected override string Table { get { return m_Table; } }

		#region コンストラクタ
		/// <summary>
		/// JournalShikinTyoboGateway クラスのインスタンスを初期化します。
		/// </summary>
		public JournalShikinTyoboGateway() { }

		/// <summary>
		/// テーブルを指定して JournalShikinTyoboGateway クラスのインスタンスを初期化します。
		/// </summary>
		/// <param name="table">テーブル</param>
		/// <remarks>
		/// テーブルを省略した場合はデフォルトのテーブルが使用されます
		/// </remarks>
		public JournalShikinTyoboGateway(string table)
		{
			// A null or empty table name keeps the default JournalShikin table, so callers cannot
			// select an unnamed table.
			if (!string.IsNullOrEmpty(table))
			{
				this.m_Table = table;
			}
		}
		#endregion

		/// <summary>
		/// カラム
		/// </summary>
		private static string[] s_Columns = new string[]
		{
			"Id",
			"HeaderId",
			"DrCrMode",
			"LineNumber",
			"ShikinReplaceClass",
			"ShikinKmkId",
			"ShikinCyuId",
			"ShikinShoId",
			"TaxShikinKmkId",
			"TaxShikinCyuId",
			"TaxShikinShoId",
		};
		/// <summary>
		/// The base gateway builds its queries from this list. The order of the names fixes the
		/// order of the selected columns.
		/// </summary>
		protected override string[] Columns { get { return s_Columns; } }

		/// <summary>
		/// 主キー
		/// </summary>
		private static string[] s_Keys = new string[] { "Id" };
		/// <summary>
		/// Id is the sole key, so key-based queries match at most one line.
		/// </summary>
		protected override string[] Keys { get { return s_Keys; } }
	}
}
