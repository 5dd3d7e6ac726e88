namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 出力桁数ダイアログの直送先の項目です。
    /// </summary>
    public class ChokusosakiDigitsItem : PelrinixOutputDigitsItemBase
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="index">並び順</param>
        public ChokusosakiDigitsItem(int index)
            : base(index, "直送先", InputMaxValue, true)
        {
        }
    }
}
