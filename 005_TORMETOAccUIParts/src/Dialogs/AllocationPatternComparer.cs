/*
 * Compares two BEAllocationPattern entities for list sorting, choosing Code, Kana or Name as the
 * leading key from the SortColumnType argument. The remaining two strings act as ordered
 * tie-breakers, and the Id difference decides when all strings are equal. Each comparison uses the
 * collation value supplied by the caller.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 配賦パターン比較クラス
    /// </summary>
    internal class AllocationPatternComparer : EntityComparer<BEAllocationPattern>
    {
        /// <summary>
        /// 比較処理
        /// </summary>
        /// <param name="sortType">自作ソート列</param>
        /// <param name="x">比較左辺</param>
        /// <param name="y">比較右辺</param>
        /// <param name="type">DB照合順序（flase :UTF)</param>
        /// <returns>比較結果</returns>
        public override int Compare(SortColumnType sortType, BEAllocationPattern x, BEAllocationPattern y, DatabaseCollationType type)
        {
            // Each later key runs only while this is still 0, so the first differing key decides
            // the result.
            int c = 0;

            switch (sortType)
            {
                //コード列
                case SortColumnType.Code:
                    c = StringTool.Compare(x.Code, y.Code, type);	//パターンコード
					// A pattern whose Code matches is ordered next by Kana, and only then by Name.
					if( c == 0 ){
						c = StringTool.Compare( x.Kana, y.Kana, type );	//カナ
					}
					if( c == 0 ){
						c = StringTool.Compare( x.Name, y.Name, type );	//パターン名
					}
                    break;
                //カナ列
                case SortColumnType.Kana:
					c = StringTool.Compare( x.Kana, y.Kana, type );	//カナ
					if( c == 0 ){
                        c = StringTool.Compare(x.Code, y.Code, type);	//パターンコード
					}
					if( c == 0 ){
						c = StringTool.Compare( x.Name, y.Name, type );	//パターン名
					}
                    break;
                //パターン名
                case SortColumnType.Name:
					// In Name order, Code is checked before Kana, the reverse of the Kana case's
					// use of Code as the second key.
					c = StringTool.Compare( x.Name, y.Name, type );	//パターン名
					if( c == 0 ){
                        c = StringTool.Compare(x.Code, y.Code, type);	//パターンコード
					}
					if( c == 0 ){
						c = StringTool.Compare( x.Kana, y.Kana, type );	//カナ
					}
                    break;

                // Columns with no case here throw TormetoException instead of leaving the order
                // undefined.
                default:
                    throw new TormetoException();
            }

            //タイムスタンプ
            if (c == 0)
            {
                // The Id difference is the last key: 10 against 4 yields 6, so x sorts after y.
                c = x.Id - y.Id;
            }

            return c;
        }
    }
}
