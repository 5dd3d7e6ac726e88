namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 出力桁数ダイアログの倉庫の項目です。
    /// </summary>
    public class SokoDigitsItem : PelrinixOutputDigitsItemBase
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="index">並び順</param>
        public SokoDigitsItem(int index)
            : base(index, "倉庫", InputMaxValue, true)
        {
        }
    }
}
