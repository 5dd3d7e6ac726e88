namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 出力桁数ダイアログの担当者の項目です。
    /// </summary>
    public class TantosyaDigitsItem : PelrinixOutputDigitsItemBase
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="index">並び順</param>
        public TantosyaDigitsItem(int index)
            : base(index, "担当者", InputMaxValue, true)
        {
        }
    }
}
