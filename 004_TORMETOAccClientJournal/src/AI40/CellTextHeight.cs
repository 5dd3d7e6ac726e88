using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
	/// セルの高さの定義を提供します
	/// </summary>
	internal static class CellTextHeight
	{
		#region 定数

		/// <summary>
		/// 通常の高さ
		/// </summary>
		public const float DefCellHeight = 1f;
		#endregion
	}
}
