namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 出力桁数ダイアログの部門の項目です。
    /// </summary>
    public class BumonDigitsItem : PelrinixOutputDigitsItemBase
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="index">並び順</param>
        public BumonDigitsItem(int index)
            : base(index, "部門", InputMaxValue, true)
        {
        }
    }
}
