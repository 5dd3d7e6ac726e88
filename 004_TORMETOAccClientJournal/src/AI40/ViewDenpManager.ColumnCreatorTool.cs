/*
 * Computes the master column width shared by the header, body and footer builders: a fixed name
 * length of 14, plus 2 margin, plus any extra widths. No arguments give 16, and (15) gives 31.
 */
using System;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
	/// 表ヘッダー列作成ツール
	/// </summary>
	internal partial class ViewDenpManager
	{
		private static class ColumnCreatorTool
		{

            /// <summary>
            /// 科目名の最大値を取得
            /// </summary>
            public static float GetMaxMasterNameLength()
            {
                return Math.Max(14, 14);
            }

            public static float GetMasterColumnWidth(params float[] addingWidths)
            {
                float length = GetMaxMasterNameLength();
                // 左右のマージン
                length += 2;
                foreach (float width in addingWidths)
                {
                    length += width;
                }
    			return length;
            }
		}
	}
}
