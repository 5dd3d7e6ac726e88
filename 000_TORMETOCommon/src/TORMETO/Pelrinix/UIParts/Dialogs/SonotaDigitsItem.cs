/*
 * Output item for other fields that edits only the width: digit editing is off, so the dialog
 * disables the digits box.
 */
namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 出力桁数ダイアログの「その他項目」です。出力幅だけを設定します。
    /// </summary>
    public class SonotaDigitsItem : PelrinixOutputDigitsItemBase
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="index">並び順</param>
        public SonotaDigitsItem(int index)
            : base(index, "その他項目", InputMaxValue, true)
        {
            this.IsDigitsEditable = false;
        }
    }
}
