using System.Collections.Generic;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.N910
{
	/// <summary>
	/// テキスト検索用のコンテキスト情報
	/// </summary>
	internal class TextSearchContext
	{
		/// <summary>
		/// 行番号
		/// </summary>
		public int RowIndex;

		/// <summary>
		/// 検索開始位置に含める
		/// </summary>
		public bool ContainCurrent;

		/// <summary>
		/// 正常なセル
		/// </summary>
		public List<TormetoCell> Cells = new List<TormetoCell>();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="rowIndex">行番号</param>
		public TextSearchContext(int rowIndex)
		{
			// Cells starts empty and is filled by the caller. ContainCurrent defaults to false, so
			// the current position is excluded unless it is set.
			this.RowIndex = rowIndex;
		}
	}
}
