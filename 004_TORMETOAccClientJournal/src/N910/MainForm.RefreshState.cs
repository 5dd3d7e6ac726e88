using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.N910
{
	/// <summary>
	/// メインフォームです。
	/// </summary>
	public partial class MainForm : TORMETO.Acc.ClTools.ReportOutputMainFormBase
	{
		/// <summary>
		/// 更新状態を表す列挙体です。
		/// </summary>
		private enum RefreshState
		{
			/// <summary>
			/// 更新処理の実行可能
			/// </summary>
			Execute,
			/// <summary>
			/// 更新処理のキャンセル
			/// </summary>
			Cancel,
		}
	}
}
