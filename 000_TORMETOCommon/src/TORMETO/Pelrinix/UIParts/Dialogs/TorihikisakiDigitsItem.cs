namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 出力桁数ダイアログの取引先の項目です。
    /// </summary>
    public class TorihikisakiDigitsItem : PelrinixOutputDigitsItemBase
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="index">並び順</param>
        public TorihikisakiDigitsItem(int index)
            : base(index, "取引先", InputMaxValue, true)
        {
        }
    }
}
