/*
 * Holds one output item's position, its caption, the digits and width being edited, and the limits
 * the digits dialog applies to its number boxes. By default digits range from 0 to the maximum
 * given at construction, and widths range from 0 to 999. Subclasses can override these bounds or
 * turn off editing of either value. Both values start out editable.
 */
namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 出力桁数ダイアログの項目です。Digits は印字する文字の桁数、Length は出力幅の桁数（半角１桁）で、0 は帳票の既定です。
    /// </summary>
    public abstract class PelrinixOutputDigitsItemBase : IPelrinixOutputDigitsItem
    {
        /// <summary>入力できる桁数の上限（入力欄が３桁）</summary>
        protected const int InputMaxValue = 999;

        /// <summary>
        /// The digit upper limit given at construction, returned by DigitsMaxValue unless a
        /// subclass overrides it. If it is below the minimum, the dialog raises its box maximum to
        /// the minimum and disables the box.
        /// </summary>
        private readonly int m_DigitsMaxValue;

        /// <summary>コンストラクタ</summary>
        /// <param name="index">並び順</param>
        /// <param name="caption">項目名</param>
        /// <param name="digitsMaxValue">印字桁数の上限</param>
        /// <param name="isLimitBytes">印字桁数を全角２・半角１で数えるなら true</param>
        protected PelrinixOutputDigitsItemBase(int index, string caption, int digitsMaxValue, bool isLimitBytes)
        {
            this.Index = index;
            this.Caption = caption;
            this.m_DigitsMaxValue = digitsMaxValue;
            this.IsLimitBytes = isLimitBytes;
            this.IsDigitsEditable = true;
            this.IsLengthEditable = true;
        }

        /// <summary>並び順</summary>
        public int Index { get; private set; }

        /// <summary>項目名</summary>
        public string Caption { get; private set; }

        /// <summary>印字桁数</summary>
        public int Digits { get; set; }

        /// <summary>出力幅の桁数</summary>
        public int Length { get; set; }

        /// <summary>印字桁数を全角２・半角１で数えるなら true</summary>
        public bool IsLimitBytes { get; private set; }

        /// <summary>印字桁数を入力できるなら true</summary>
        public bool IsDigitsEditable { get; protected set; }

        /// <summary>出力幅を入力できるなら true</summary>
        public bool IsLengthEditable { get; protected set; }

        /// <summary>印字桁数の下限</summary>
        public virtual int DigitsMinValue
        {
            // A lower bound of 0 keeps the report default reachable, because 0 means the default.
            get { return 0; }
        }

        /// <summary>印字桁数の上限</summary>
        public virtual int DigitsMaxValue
        {
            get { return this.m_DigitsMaxValue; }
        }

        /// <summary>出力幅の下限</summary>
        public virtual int LengthMinValue
        {
            get { return 0; }
        }

        /// <summary>出力幅の上限</summary>
        public virtual int LengthMaxValue
        {
            // The width is capped by the three-digit input field, not by anything specific to the
            // item.
            get { return InputMaxValue; }
        }
    }
}
