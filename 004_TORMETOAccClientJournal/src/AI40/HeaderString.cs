using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
	/// ヘッダーに使う文字列を定義します。
	/// </summary>
	internal static class HeaderString
	{
		#region 定数
		/// <summary>
		/// チェックボックスヘッダー文字列
		/// </summary>
		public const string CheckBoxText = "転送";
		/// <summary>
		/// 重複ヘッダー文字列
		/// </summary>
		public const string RepeatText = "重複";
		/// <summary>
		/// 証憑ヘッダー文字列
		/// </summary>
		public const string VouncherText = "証憑";
		/// <summary>
		/// 状態ヘッダー文字列
		/// </summary>
		public const string StateText = "状態";
		/// <summary>
		/// 発生日ヘッダー文字列
		/// </summary>
		public const string HappendDateText = "発生日";
		/// <summary>
		/// 取込日ヘッダー文字列
		/// </summary>
		public const string InputDateText = "取込日";
		/// <summary>
		/// 取引先ヘッダー文字列
		/// </summary>
		public const string CustomerText = "取引先";
		/// <summary>
		/// 金額ヘッダー文字列
		/// </summary>
		public const string MoneyText = "金額";
		/// <summary>
		/// 収支ヘッダー文字列
		/// </summary>
		public const string IncomeText = "収支区分";
		/// <summary>
		/// 部門ヘッダー文字列
		/// </summary>
		public const string BuText = "部門";
		/// <summary>
		/// 摘要ヘッダー文字列
		/// </summary>
		public const string RemarksText = "摘要";
		/// <summary>
		/// 備考ヘッダー文字列
		/// </summary>
		public const string CommentText = "備考";
		#endregion
	}
}
