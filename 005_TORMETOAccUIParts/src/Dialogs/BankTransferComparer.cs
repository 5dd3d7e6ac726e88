/*
 * Orders BEBankTransfer entries, using HojoCode rather than a Code property as the code key
 * alongside Kana and Name. The SortColumnType chooses the leading key, the other two follow as
 * tie-breakers, and Id settles full ties; other columns throw.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 振出銀行比較クラス
    /// </summary>
    class BankTransferComparer : EntityComparer<BEBankTransfer>
    {
        public override int Compare(SortColumnType sortType, BEBankTransfer x, BEBankTransfer y, DatabaseCollationType type)
        {
            int c = 0;

            switch (sortType)
            {
                //①コード列
                case SortColumnType.Code:
                    // The Code column is backed by HojoCode, so Code sorting begins with HojoCode,
                    // then Kana, then Name.
                    c = StringTool.Compare(x.HojoCode, y.HojoCode, type);	//補助コード
                    //②カナ列
                    if( c == 0 ){
						c = StringTool.Compare( x.Kana, y.Kana, type );	//カナ
					}
					//③名称・支店列
					if( c == 0 ){
						c = StringTool.Compare( x.Name, y.Name, type );	//名称
					}
                    break;

                case SortColumnType.Kana:
                    //①カナ列
                    c = StringTool.Compare(x.Kana, y.Kana, type);	//カナ
                    //②コード列
                    if( c == 0 ){
						c = StringTool.Compare( x.HojoCode, y.HojoCode, type );	//補助コード
					}
					//③名称・支店列
					if( c == 0 ){
						c = StringTool.Compare( x.Name, y.Name, type );	//名称
					}
                    break;

                //①名称・支店
                case SortColumnType.Name:
                    // Name sorting falls back to HojoCode before Kana.
                    c = StringTool.Compare(x.Name, y.Name, type);	//名称
                    //②コード列
                    if( c == 0 ){
						c = StringTool.Compare( x.HojoCode, y.HojoCode, type );	//補助コード
					}
					 //③カナ列
					if( c == 0 ){
						c = StringTool.Compare( x.Kana, y.Kana, type );	//カナ
					}
                    break;

                // Any column besides Code, Kana and Name throws TormetoException.
                default:
                    throw new TormetoException();
            }

            //④タイムスタンプ
            if (c == 0)
            {
                // Last key is the Id difference, e.g. 12 against 9 gives 3, putting x after y.
                c = x.Id - y.Id;
            }

            return c;
        }
    }
}
