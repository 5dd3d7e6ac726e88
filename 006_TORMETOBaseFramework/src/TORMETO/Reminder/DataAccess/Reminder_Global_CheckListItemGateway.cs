using TORMETO.BaseFramework.DB;

namespace TORMETO.Reminder.DataAccess
{
	/// <summary>
	/// リマインダ 共有 チェックリスト項目 アクセスゲートウェイクラスです。
	/// </summary>
	internal class Reminder_Global_CheckListItemGateway : TableGateway
	{
		private static string m_Table = "Reminder_Global_CheckListItem"; // SQL文に含むテーブル名
		private static string[] m_Columns = new string[] {
			// ●テーブル項目
			"TaskId",
			"Number",
			"Text",
			"Status",
		};
		private static string[] m_Keys = new string[] {
			// ●主キー
			"TaskId",
			"Number",
		};

		/// <summary>
		/// SQL文に埋め込む情報を取得します。<br/>
		/// (SQLに含むテーブル名を取得します。)
		/// </summary>
		protected override string Table { get { return m_Table; } }

		/// <summary>
		/// SQL文に埋め込む情報を取得します。<br/>
		/// (SQLに含むフィールド名を取得します。)
		/// </summary>
		protected override string[] Columns { get { return m_Columns; } }

		/// <summary>
		/// SQL文に埋め込む情報を取得します。<br/>
		/// (SQLに含むキーのフィールド名を取得します。)
		/// </summary>
		protected override string[] Keys { get { return m_Keys; } }

		/// <summary>
		/// SQL文に埋め込む情報を取得します。<br/>
		/// (SQLに含むフィールド数を取得します。)
		/// </summary>
		internal static int RecordCount { get { return m_Columns.Length; } }

		/// <summary>
		/// リマインダ 共有 チェックリスト項目 アクセスゲートウェイクラスのコンストラクタです。
		/// </summary>
		public Reminder_Global_CheckListItemGateway()
		{
		}
	}
}
