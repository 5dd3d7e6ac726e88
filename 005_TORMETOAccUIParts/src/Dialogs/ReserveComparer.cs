/*
 * Compares BEReserve entries so a list can be sorted by Code, Kana or Name, the selected string
 * compared first and the other two in a fixed follow-up order. Id breaks full ties, every string
 * comparison uses the caller's collation value, and unsupported columns throw TormetoException.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 積立金比較クラス
    /// </summary>
    class ReserveComparer : EntityComparer<BEReserve>
    {
        public override int Compare(SortColumnType sortType, BEReserve x, BEReserve y, DatabaseCollationType type)
        {
            // Each later key is evaluated only while this is 0, so the first differing key
            // determines the result.
            int c = 0;

            switch (sortType)
            {
                //コード列
                case SortColumnType.Code:
                    // Code order continues with Kana, then Name.
                    c = StringTool.Compare(x.Code, y.Code, type);	//コード
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Kana, y.Kana, type);	//カナ
                    }
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Name, y.Name, type);	//積立金名
                    }
                    break;
                //カナ列
                case SortColumnType.Kana:
                    // Kana order continues with Code, then Name.
                    c = StringTool.Compare(x.Kana, y.Kana, type);	//カナ
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Code, y.Code, type);	//コード
                    }
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Name, y.Name, type);	//積立金名
                    }
                    break;
                //積立金名列
                case SortColumnType.Name:
                    // Name order continues with Code, then Kana.
                    c = StringTool.Compare(x.Name, y.Name, type);	//積立金名
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Code, y.Code, type);	//コード
                    }
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Kana, y.Kana, type);	//カナ
                    }
                    break;

                // Any other column throws instead of yielding an undefined order.
                default:
                    throw new TormetoException();
            }

            // Full string ties fall to the Id difference, e.g. 5 against 8 gives -3, so x comes
            // first.
            if (c == 0)
            {
                c = x.Id - y.Id;
            }

            return c;
        }
    }
}
