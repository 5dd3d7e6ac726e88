/*
 * Orders BEJournalErrorMessage entries for display: the SortColumnType selects Code, Name or Kana
 * as the first key, the remaining two strings break ties in a fixed order, and the Id difference
 * resolves anything still equal. All string comparisons share the caller's collation, and an
 * unknown column throws TormetoException.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 仕訳チェック比較クラス
    /// </summary>
    class JournalErrorMessageComparer : EntityComparer<BEJournalErrorMessage>
    {
        /// <summary>
        /// 比較処理
        /// </summary>
        /// <param name="sortType">自作ソート列</param>
        /// <param name="x">比較左辺</param>
        /// <param name="y">比較右辺</param>
        /// <param name="type">DB照合順序（flase :UTF)</param>
        /// <returns>比較結果</returns>
        public override int Compare(SortColumnType sortType, BEJournalErrorMessage x, BEJournalErrorMessage y, DatabaseCollationType type)
        {
            // A nonzero value from any key ends the chain because each later comparison is guarded
            // by c == 0.
            int c = 0;

            //コード
            switch (sortType)
            {
                //コード列
                case SortColumnType.Code:
                    //①コード(名) ②カナ(名) ③名称     （文字コードで比較）
                    c = StringTool.Compare(x.Code, y.Code, type);	//コード
                    // Kana is the second key for Code sorting; Name is consulted only if Code and
                    // Kana both match.
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Kana, y.Kana, type);	//カナ
                    }
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Name, y.Name, type);	//名称
                    }
                    break;
                //名称
                case SortColumnType.Name:
                    //①名称 ②コード(名) ③カナ(名)     （文字コードで比較）
                    c = StringTool.Compare(x.Name, y.Name, type);	//名称
                    // For Name sorting, Code comes before Kana as a tie-breaker.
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
                    //①カナ(名) ②コード(名) ③名称     （文字コードで比較）
                    c = StringTool.Compare(x.Kana, y.Kana, type);	//カナ
                    // For Kana sorting, Code then Name break ties.
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Code, y.Code, type);	//コード
                    }
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Name, y.Name, type);	//名称
                    }
                    break;

                // Columns other than Code, Name and Kana end in TormetoException.
                default:
                    throw new TormetoException();
            }

            //タイムスタンプ
            if (c == 0)
            {
                // Ties on every string are settled by Id difference: 15 against 15 gives 0,
                // leaving the two entries equal.
                c = x.Id - y.Id;
            }

            return c;
        }
    }
}
