/*
 * Defines the spec/model-number row of the output digits dialog, whose caption the caller supplies
 * and whose maximum is InputMaxValue; unlike the department and direct-delivery rows, the caller
 * chooses byte-based counting and whether the digits can be edited.
 */
namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 出力桁数ダイアログの規格・型番の項目です。項目名はシステム情報の名称です。
    /// </summary>
    public class KikakuKatabanDigitsItem : PelrinixOutputDigitsItemBase
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="index">並び順</param>
        /// <param name="caption">項目名（システム情報の規格・型番の名称）</param>
        /// <param name="isLimitBytes">印字桁数を全角２・半角１で数えるなら true</param>
        /// <param name="isEditable">印字桁数を入力できるなら true</param>
        public KikakuKatabanDigitsItem(int index, string caption, bool isLimitBytes, bool isEditable)
            : base(index, caption, InputMaxValue, isLimitBytes)
        {
            // The shorter constructor passes true here, making the row editable by default.
            this.IsDigitsEditable = isEditable;
        }

        /// <summary>項目名（システム管理情報の名称）で、表示桁数を変えられる項目として作ります。</summary>
        public KikakuKatabanDigitsItem(int index, string meiPCAdataLength, bool isLimitBytes)
            : this(index, meiPCAdataLength, isLimitBytes, true)
        {
        }
    }
}
