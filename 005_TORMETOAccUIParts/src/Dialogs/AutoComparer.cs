/*
 * Provides the sort order for BEAuto entries in a list, leading with Code, Kana or Name according
 * to the SortColumnType. Remaining strings break ties in a fixed order, then Id decides, and any
 * other sort column throws.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 口座自振名比較クラス
    /// </summary>
    class AutoComparer : EntityComparer<BEAuto>
    {
        /// <summary>
        /// type is forwarded to every StringTool.Compare call so all keys follow the same
        /// collation.
        /// </summary>
        public override int Compare(SortColumnType sortType, BEAuto x, BEAuto y, DatabaseCollationType type)
        {
            int c = 0;

            switch (sortType)
            {
                //コード列
                case SortColumnType.Code:
                    // Code sorting: Code, then Kana, then Name; a difference at any step ends the
                    // chain.
                    c = StringTool.Compare(x.Code, y.Code, type);	//コード
                    //カナ
                     if( c == 0 ){
						 c = StringTool.Compare( x.Kana, y.Kana, type );	//カナ
					}
                    //名称
                    if( c == 0 ){
						 c = StringTool.Compare( x.Name, y.Name, type );	//名称
					}
                    break;
                //カナ列
                case SortColumnType.Kana:
                    c = StringTool.Compare(x.Kana, y.Kana, type);	//カナ
                    //コード
                    if( c == 0 ){
						 c = StringTool.Compare( x.Code, y.Code, type );	//コード
					}
                    //名称
                    if (c == 0)
                    {
                        c = StringTool.Compare(x.Name, y.Name, type);	//名称
                    }
                    break;

                //名称 名称
                case SortColumnType.Name:
                    // Name sorting: Name, then Code, then Kana.
                    c = StringTool.Compare(x.Name, y.Name, type);	//名称
                    //コード
                    if( c == 0 ){
						 c = StringTool.Compare( x.Code, y.Code, type );	//コード
					}
                    //カナ
                    if( c == 0 ){
						 c = StringTool.Compare( x.Kana, y.Kana, type );	//カナ
					}
                    break;

                // Unsupported columns raise TormetoException.
                default:
                    throw new TormetoException();
            }
            //更新日時
            if (c == 0)
            {
                // When every string matches, Ids order the pair; x.Id 1 and y.Id 8 give -7,
                // placing x first.
                c = x.Id - y.Id;
            }

            return c;
        }
    }
}
