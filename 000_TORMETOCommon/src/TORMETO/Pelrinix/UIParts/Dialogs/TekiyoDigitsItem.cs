namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 出力桁数ダイアログの摘要の項目です。
    /// </summary>
    public class TekiyoDigitsItem : PelrinixOutputDigitsItemBase
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="index">並び順</param>
        public TekiyoDigitsItem(int index)
            : base(index, "摘要", InputMaxValue, true)
        {
        }
    }
}
