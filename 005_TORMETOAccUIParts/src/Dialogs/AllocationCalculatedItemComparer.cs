/*
 * Supplies the ordering for BEAllocationCalculatedItem rows: the selected column's string is
 * compared first, the two remaining strings among Code, Kana and Name follow in a fixed sequence,
 * and the Id difference resolves full ties. The caller's collation value is passed unchanged to
 * every StringTool.Compare call, and sort columns outside Code, Name and Kana raise
 * TormetoException.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 配賦算出項目名比較クラス
    /// </summary>
    internal class AllocationCalculatedItemComparer : EntityComparer<BEAllocationCalculatedItem>
    {
        #region IComparer<BEAllocationCalculatedItem> メンバ
        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="sortType">自作ソート列</param>
        /// <param name="x">比較左辺</param>
        /// <param name="y">比較右辺</param>
        /// <param name="type">DB照合順序（flase :UTF)</param>
        /// <returns>比較結果</returns>
        public override int Compare(SortColumnType sortType, BEAllocationCalculatedItem x, BEAllocationCalculatedItem y, DatabaseCollationType type)
        {
            // Result accumulator; a nonzero value from an earlier key short-circuits all later
            // checks because each later check is guarded by c == 0.
            int c = 0;

            //コード
            switch (sortType)
            {
                // For Code sorting, Kana is the second key and Name the third, so two items with
                // the same Code are ordered by reading before their display name.
                case SortColumnType.Code:
                    //①コード(名) ②カナ(名) ③まっくろ(名)     （文字コードで比較）
                    c = StringTool.Compare(x.Code, y.Code, type);	//コード
                    if ( c == 0 )
                    {
                        c = StringTool.Compare(x.Kana, y.Kana, type);	//カナ
                    }
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Name, y.Name, type);	//名称
                    }
                    break;
                //まっくろ（名）
                case SortColumnType.Name:
                    //①まっくろ(名) ②コード(名) ③カナ(名)     （文字コードで比較）
                    c = StringTool.Compare(x.Name, y.Name, type);	//名称
                    // Name sorting falls back to Code before Kana, which differs from the Code
                    // case where Kana comes second.
                    if (c == 0 )
                    {
                        c = StringTool.Compare(x.Code, y.Code, type);	//コード
                    }
                    if ( c == 0 )
                    {
                        c = StringTool.Compare(x.Kana, y.Kana, type);	//カナ
                    }
                    break;

                //カナ(名)
                case SortColumnType.Kana:
                    //①カナ(名) ②コード(名) ③まっくろ(名)     （文字コードで比較）
                    c = StringTool.Compare(x.Kana, y.Kana, type);	//カナ
                    // Kana sorting uses Code as the second key, so items sharing a reading are
                    // grouped in code order.
                    if( c == 0 )
                    {
                        c = StringTool.Compare(x.Code, y.Code, type);	//コード
                    }
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Name, y.Name, type);	//名称
                    }
                    break;

                default:
                    throw new TormetoException();
            }

            //更新日時
            if (c == 0)
            {
                // Reached only when all three strings compare equal; the sign of x.Id - y.Id puts
                // the smaller Id first, e.g. 2 against 5 gives -3.
                c = x.Id - y.Id;
            }
            return c;
        }
        #endregion
    }
}
