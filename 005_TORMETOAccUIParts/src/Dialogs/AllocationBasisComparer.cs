/*
 * Orders BEAllocationBasis entities for a sortable list: the requested SortColumnType picks
 * whether Code, Name or Kana is compared first, the other two strings break ties in a fixed order,
 * and Id settles anything still equal. Each string comparison goes through StringTool.Compare with
 * the same collation value, so a whole sort stays consistent under one collation.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 配賦項目名比較クラス
    /// </summary>
    internal class AllocationBasisComparer : EntityComparer<BEAllocationBasis>
    {
        #region IComparer<BEAllocationBasis> メンバ
        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="sortType">自作ソート列</param>
        /// <param name="x">比較左辺</param>
        /// <param name="y">比較右辺</param>
        /// <param name="type">DB照合順序（flase :UTF)</param>
        /// <returns>比較結果</returns>
        public override int Compare(SortColumnType sortType, BEAllocationBasis x, BEAllocationBasis y, DatabaseCollationType type)
        {
            // Stays 0 only while every key compared so far is equal, and each later key is
            // consulted only in that case.
            int c = 0;

            //コード
            switch (sortType)
            {
                // Code order is Code, then Kana, then Name; with equal Codes and differing Kana,
                // the Kana result is returned and Name is never read.
                case SortColumnType.Code:
                    //①コード(名) ②カナ(名) ③まっくろ(名)     （文字コードで比較）
                    c = StringTool.Compare(x.Code, y.Code, type);	//コード
                    if (c == 0)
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
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Code, y.Code, type);	//コード
                    }
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Kana, y.Kana, type);	//カナ
                    }
                    break;

                //カナ(名)
                case SortColumnType.Kana:
                    //①カナ(名) ②コード(名) ③まっくろ(名)     （文字コードで比較）
                    c = StringTool.Compare(x.Kana, y.Kana, type);	//カナ
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Code, y.Code, type);	//コード
                    }
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Name, y.Name, type);	//名称
                    }
                    break;

                // Any sort column other than Code, Name or Kana is rejected by throwing, so an
                // unsupported column never yields an arbitrary order.
                default:
                    throw new TormetoException();
            }

            //更新日時
            if (c == 0)
            {
                // The final tie-break is the Id difference: x.Id 7 against y.Id 3 gives 4, a
                // positive result that places x after y.
                c = x.Id - y.Id;
            }
            return c;
        }
        #endregion
    }
}
