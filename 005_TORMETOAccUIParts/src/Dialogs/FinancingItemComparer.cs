/*
 * Sorts BEFinancingItem entries using just Code and Name, the selected one compared first and the
 * other as a tie-breaker, then Id when both match. A Kana request, or any other column, falls
 * through to the default branch and throws TormetoArgumentException.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 長・短期等名比較クラス
    /// </summary>
    class FinancingItemComparer : EntityComparer<BEFinancingItem>
    {
        #region IComparer<BEFinancingItem> メンバ

        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="sortType">自作ソート列</param>
        /// <param name="x">比較左辺</param>
        /// <param name="y">比較右辺</param>
        /// <param name="type">DB照合順序（flase :UTF)</param>
        /// <returns>比較結果</returns>
        public override int Compare(SortColumnType sortType, BEFinancingItem x, BEFinancingItem y, DatabaseCollationType type)
        {
            int c = 0;

            switch (sortType)
            {
                //コード列（長・短期等名列は無い）
                case SortColumnType.Code:
                    // Code first; only equal Codes move on to Name.
                    c = StringTool.Compare(x.Code, y.Code, type);	//コード
                    if( c == 0 ){
						c = StringTool.Compare( x.Name, y.Name, type );	//長・短期等名
					}
                    break;
                //長・短期等名列
                case SortColumnType.Name:
                    // Name first; only equal Names move on to Code.
                    c = StringTool.Compare(x.Name, y.Name, type);	//長・短期等名
					if( c == 0 ){
						c = StringTool.Compare( x.Code, y.Code, type );	//コード
					}
                    break;

                // No Kana case exists, so Kana sorting is rejected here along with any unknown
                // column.
                default:
                    throw new TormetoArgumentException();
            }

            //タイムスタンプ
            if (c == 0)
            {
                // Reached only on full string ties; x.Id 20 against y.Id 11 gives 9, placing x
                // later.
                c = x.Id - y.Id;
            }

            return c;
        }

        #endregion
    }
}
