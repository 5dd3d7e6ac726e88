using TORMETO.BaseFramework.DB;

namespace TORMETO.Reminder.DataAccess
{
	/// <summary>
	/// リマインダー 共有 システム情報 アクセスゲートウェイクラスです。
	/// </summary>
	internal class Reminder_Global_SystemInfoGateway : TableGateway
	{
		private static string s_Table = "Reminder_Global_SystemInfo"; // SQL文に含むテーブル名
		private static string[] s_Columns = new string[] {
			// ●テーブル項目
			"AllowFileExtensions",
			"DenyFileExtensions",
		};

		/// <summary>
		/// SQL文に埋め込む情報を取得します。<br/>
		/// (SQLに含むテーブル名を取得します。)
		/// </summary>
		protected override string Table { get { return s_Table; } }

		/// <summary>
		/// SQL文に埋め込む情報を取得します。<br/>
		/// (SQLに含むフィールド名を取得します。)
		/// </summary>
		protected override string[] Columns { get { return s_Columns; } }

		/// <summary>
		/// SQL文に埋め込む情報を取得します。<br/>
		/// (SQLに含むキーのフィールド名を取得します。)
		/// </summary>
		protected override string[] Keys { get { return null; } }

		/// <summary>
		/// リマインダー 共有 システム情報 アクセスゲートウェイクラスのコンストラクタです。
		/// </summary>
		public Reminder_Global_SystemInfoGateway()
		{
		}
	}
}
