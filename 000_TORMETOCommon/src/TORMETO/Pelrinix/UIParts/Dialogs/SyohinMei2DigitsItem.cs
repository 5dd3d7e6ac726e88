namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 出力桁数ダイアログの商品名２の項目です。項目名はシステム情報の名称です。
    /// </summary>
    public class SyohinMei2DigitsItem : PelrinixOutputDigitsItemBase
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="index">並び順</param>
        /// <param name="caption">項目名（システム情報の商品名２の名称）</param>
        /// <param name="maxLength">印字桁数の上限</param>
        /// <param name="isLimitBytes">印字桁数を全角２・半角１で数えるなら true</param>
        public SyohinMei2DigitsItem(int index, string caption, int maxLength, bool isLimitBytes)
            : base(index, caption, maxLength, isLimitBytes)
        {
        }

        /// <summary>項目名（システム管理情報の名称）と、データの最大の長さで作ります（文字数で数えます）。</summary>
        public SyohinMei2DigitsItem(int index, string meiPCAdataLength, int dbMaxLength)
            : this(index, meiPCAdataLength, dbMaxLength, false)
        {
        }
    }
}
