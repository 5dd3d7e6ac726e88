using TORMETO.Controls;
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.Client.Journal.A210
{
	/// <summary>
	/// 出金伝票[220] 処理ロジック共通部品
	/// </summary>
	internal static class A210Define
	{
		#region フィールド
		/// <summary>
		/// Shared by every blank column and cell, so each gets a distinct "Blank" name; static, so
		/// numbering keeps rising across grids and is not thread-safe.
		/// </summary>
		private static int s_BlankNumber = 0;   // ダミーセルのインデックス
		/// <summary>
		/// 最大行数 ==> 999行
		/// </summary>
		public const int MaxRowCount = 999;
		#endregion

		#region GetColumnWidth
        /// <summary>
		/// カラム幅計算
		/// </summary>
        /// <param name="maxCodeLength"></param>
        /// <param name="maxNameLength"></param>
        /// <returns></returns>
        public static int GetColumnWidth(int maxCodeLength, int maxNameLength)
        {
            // Code and name widths plus 4 spare units, e.g. code 5 and name 20 give 29.
            return maxCodeLength + maxNameLength + 4;
        }
        #endregion

        #region CreateBlankColumn
        /// <summary>
		/// ダミーのカラム作成
		/// </summary>
		/// <param name="textWidth"></param>
		/// <returns></returns>
        public static TormetoColumn CreateBlankColumn(float textWidth)
        {
            string columnName = "Blank" + s_BlankNumber.ToString();
            // Advance after naming so the next blank column or cell never reuses this name.
            s_BlankNumber++;
            return new TormetoColumn(columnName, textWidth);
        }
        #endregion

        #region CreateBlankCell
        /// <summary>
		/// ダミーのセル作成
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="partner"></param>
		/// <returns></returns>
        public static TormetoCell CreateBlankCell(float x, float y, string partner)
        {
            TormetoCell cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + s_BlankNumber.ToString(), x, y);
            cell.Partner = partner;
            // Blank filler cells are always one text line high.
            cell.TextHeight = 1f;
            s_BlankNumber++;
            return cell;
        }
        #endregion
    }
}
