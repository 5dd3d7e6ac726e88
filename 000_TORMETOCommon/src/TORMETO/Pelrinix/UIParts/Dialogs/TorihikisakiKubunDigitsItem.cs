namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 出力桁数ダイアログの取引先区分の項目です。
    /// </summary>
    public class TorihikisakiKubunDigitsItem : PelrinixOutputDigitsItemBase
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="index">並び順</param>
        public TorihikisakiKubunDigitsItem(int index)
            : base(index, "取引先区分", InputMaxValue, true)
        {
        }
    }
}
