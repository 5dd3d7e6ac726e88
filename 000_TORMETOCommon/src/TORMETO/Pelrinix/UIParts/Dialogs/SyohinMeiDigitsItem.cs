namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 出力桁数ダイアログの商品名の項目です。
    /// </summary>
    public class SyohinMeiDigitsItem : PelrinixOutputDigitsItemBase
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="index">並び順</param>
        /// <param name="isLimitBytes">印字桁数を全角２・半角１で数えるなら true</param>
        /// <param name="limitBytes">印字桁数の上限</param>
        public SyohinMeiDigitsItem(int index, bool isLimitBytes, int limitBytes)
            : base(index, "商品名", limitBytes, isLimitBytes)
        {
        }
    }
}
