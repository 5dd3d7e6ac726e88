namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 出力桁数ダイアログの用件の項目です。
    /// </summary>
    public class YokenDigitsItem : PelrinixOutputDigitsItemBase
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="index">並び順</param>
        public YokenDigitsItem(int index)
            : base(index, "用件", InputMaxValue, true)
        {
        }
    }
}
