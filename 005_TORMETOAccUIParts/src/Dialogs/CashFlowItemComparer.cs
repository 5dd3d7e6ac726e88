/*
 * Orders BECashFlowItem entries by only two string keys, Code and Name, each acting as the other's
 * tie-breaker, with Id as the final key. There is no Kana case, so a Kana sort request reaches the
 * default branch and throws TormetoArgumentException.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 資金繰り名比較クラス
    /// </summary>
    class CashFlowItemComparer : EntityComparer<BECashFlowItem>
    {
        #region IComparer<BECashFlowItem> メンバ

        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="sortType">自作ソート列</param>
        /// <param name="x">比較左辺</param>
        /// <param name="y">比較右辺</param>
        /// <param name="type">DB照合順序（flase :UTF)</param>
        /// <returns>比較結果</returns>
        public override int Compare(SortColumnType sortType, BECashFlowItem x, BECashFlowItem y, DatabaseCollationType type)
        {
            int c = 0;

            switch (sortType)
            {
                //コード列（資金繰り名列は無い）
                case SortColumnType.Code:
                    // With equal Codes, Name decides; with equal Names as well, Id decides.
                    c = StringTool.Compare(x.Code, y.Code, type);	//コード
                    if( c == 0 ){
						c = StringTool.Compare( x.Name, y.Name, type );	//資金繰り名
					}
                    break;
                //資金繰り名列
                case SortColumnType.Name:
                    // Name sorting uses Code as the only string tie-breaker.
                    c = StringTool.Compare(x.Name, y.Name, type);	//資金繰り名
					if( c == 0 ){
						c = StringTool.Compare( x.Code, y.Code, type );	//コード
					}
                    break;

                // Kana and any other column throw TormetoArgumentException.
                default:
                    throw new TormetoArgumentException();
            }

            //タイムスタンプ
            if (c == 0)
            {
                // The Id difference is the last key: 3 against 6 gives -3, so x precedes y.
                c = x.Id - y.Id;
            }

            return c;
        }

        #endregion
    }
}
