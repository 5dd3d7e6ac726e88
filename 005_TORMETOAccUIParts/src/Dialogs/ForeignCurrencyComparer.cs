/*
 * Orders BEForeignCurrency entries for a sortable list: the chosen column's string among Code,
 * Kana and Name is compared first, and the other two follow in a fixed order as tie-breakers. When
 * all three strings match, Id decides. The caller's collation setting reaches every
 * StringTool.Compare call, and columns outside these three throw TormetoException.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 外貨名比較クラス
    /// </summary>
    class ForeignCurrencyComparer : EntityComparer<BEForeignCurrency>
    {
        #region IComparer<BEForeignCurrency> メンバ

        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="sortType">自作ソート列</param>
        /// <param name="x">比較左辺</param>
        /// <param name="y">比較右辺</param>
        /// <param name="type">DB照合順序（flase :UTF)</param>
        /// <returns>比較結果</returns>
        public override int Compare(SortColumnType sortType, BEForeignCurrency x, BEForeignCurrency y, DatabaseCollationType type)
        {
            // Holds the running result; each guard below lets a later key run only while earlier
            // keys tie.
            int c = 0;

            switch (sortType)
            {
                //コード列
                case SortColumnType.Code:
                    //①コード(名) ②カナ(名) ③名称(外貨名)     （文字コードで比較）
                    c = StringTool.Compare(x.Code, y.Code, type);	//コード
                    // Equal Codes are ordered by Kana; if Kana also ties, Name decides.
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Kana, y.Kana, type);	//カナ
                    }
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Name, y.Name, type);	//名称
                    }
                    break;
                // Kana sorting uses Code as the second key and Name as the third.
                case SortColumnType.Kana:
                    //①カナ(名) ②コード(名) ③名称(外貨名)    （文字コードで比較）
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

                //外貨名列
                case SortColumnType.Name:
                    //①名称(外貨名) ②コード(名) ③カナ(名)    （文字コードで比較）
                    c = StringTool.Compare(x.Name, y.Name, type);	//名称
                    // Name sorting checks Code before Kana, so currencies with the same name are
                    // grouped by code.
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Code, y.Code, type);	//コード
                    }
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Kana, y.Kana, type);	//カナ
                    }
                    break;

                // Rejects unsupported sort columns instead of returning 0, which would leave their
                // order undefined.
                default:
                    throw new TormetoException();
            }

            //タイムスタンプ
            if (c == 0)
            {
                // Final key: with x.Id 4 and y.Id 9 the result is -5, so x sorts first.
                c = x.Id - y.Id;
            }

            return c;
        }

        #endregion
    }
}
