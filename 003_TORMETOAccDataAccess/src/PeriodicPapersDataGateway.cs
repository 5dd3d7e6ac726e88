/*
 * Declares the layout of the PeriodicPapersData table for the TableGateway base: seven columns
 * keyed by Id, plus public constants naming the table and each column. It adds no queries of its
 * own. Because only a parameterless constructor exists, its table name cannot be changed.
 */
namespace TORMETO.Acc.DataAccess
{
    using TORMETO.BaseFramework.DB;
    using TORMETO.BaseFramework.Util;
    using TORMETO.BusinessComponent;
	using TORMETO.Acc.BusinessEntity;

	/// <summary>
	/// 定期復命書データ一時記憶ファイルデータアクセスクラスです。
	/// </summary>
	internal class PeriodicPapersDataGateway : TableGateway
	{
		/// <summary>
		/// テーブル名を返します。
		/// </summary>
		protected override string Table
		{
			get{return this.m_Table;}
		}

		/// <summary>
		/// 列名一覧を返します。
		/// </summary>
		protected override string[] Columns
		{
			get{return s_Columns;}
		}

        /// <summary>
        /// Same text as TABLE_NAME; no constructor in this class replaces it.
        /// </summary>
        private string m_Table = "PeriodicPapersData";
        public const string COL_BUGROUPID = "BuGroupId";
        public const string COL_BUID = "BuId";
        public const string COL_ID = "Id";
        public const string COL_LINENUMBER = "LineNumber";
        public const string COL_MGRID = "MgrId";
        public const string COL_PERIODICPAPERSCLASS = "PeriodicPapersClass";
        public const string COL_TEXT = "Text";
        public const string TABLE_NAME = "PeriodicPapersData";

		public PeriodicPapersDataGateway()
		{
		}

		/// <summary>
		/// 主キーの列名を返します。
		/// </summary>
		protected override string[] Keys
		{
			get{return s_Keys;}
		}

		/// <summary>
		/// Each name here also appears as a COL_ constant above.
		/// </summary>
		private static string[] s_Columns = new string[] {
			"Id",
			"PeriodicPapersClass",
			"LineNumber",
			"Text",
			"MgrId",
			"BuGroupId",
			"BuId"
														 };
		
		/// <summary>
		/// Id is the only key column.
		/// </summary>
		private static string[] s_Keys = new string[] {
			"Id"
													  };
	}
}
