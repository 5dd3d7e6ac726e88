/*
 * Provides ordering for BERem entries, leading with Code, Kana or Name according to the
 * SortColumnType and using the other two strings as ordered tie-breakers. Id is compared last, and
 * any other sort column throws TormetoException.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 手形区分名比較クラス
    /// </summary>
    class RemComparer : EntityComparer<BERem>
    {
        /// <summary>
        /// The collation value type is passed to each string comparison so every key uses the same
        /// rules.
        /// </summary>
        public override int Compare(SortColumnType sortType, BERem x, BERem y, DatabaseCollationType type)
        {
            int c = 0;

            switch (sortType)
            {
                //コード列
                case SortColumnType.Code:
                    // Code first, then Kana, then Name; the first nonzero result is kept.
                    c = StringTool.Compare(x.Code, y.Code, type);	//コード
                    //①カナ列
                    if( c == 0 ){
						c = StringTool.Compare( x.Kana, y.Kana, type );	//カナ
					}
                    //②名称
                    if( c == 0 ){
						c = StringTool.Compare( x.Name, y.Name, type );	//名称
					}
                    break;
                //カナ列
                case SortColumnType.Kana:
                    c = StringTool.Compare(x.Kana, y.Kana, type);	//カナ
                    //①コード列
                     if( c == 0 ){
						c = StringTool.Compare( x.Code, y.Code, type );	//コード
					}
                    //②名称
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Name, y.Name, type);	//名称
                    }
                    break;

                //名称
                case SortColumnType.Name:
                    // Name sorting falls back to Code, then Kana.
                    c = StringTool.Compare(x.Name, y.Name, type);	//名称
                    //①コード列
                    if( c == 0 ){
						c = StringTool.Compare( x.Code, y.Code, type );	//コード
					}
                    //②カナ列
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Kana, y.Kana, type);	//カナ
                    }
                    break;

                // Unknown columns are rejected by throwing rather than returning an order.
                default:
                    throw new TormetoException();
            }
            //更新日時
            if (c == 0)
            {
                // Id difference is the last key; 30 against 2 gives 28, so x sorts after y.
                c = x.Id - y.Id;
            }

            return c;
        }
    }
}
