namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 出力桁数ダイアログの商品区分の項目です。
    /// </summary>
    public class SyohinKubunDigitsItem : PelrinixOutputDigitsItemBase
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="index">並び順</param>
        public SyohinKubunDigitsItem(int index)
            : base(index, "商品区分", InputMaxValue, true)
        {
        }
    }
}
