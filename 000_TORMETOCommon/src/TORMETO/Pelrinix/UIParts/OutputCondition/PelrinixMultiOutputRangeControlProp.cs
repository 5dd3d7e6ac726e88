/*
 * Holds the designer settings for the five rows as flat numbered properties, which
 * ExpandableObjectConverter shows as one expandable entry in the property grid. Most of them are
 * plain auto-properties that the owning control reads when it sets up its rows. The start and end
 * code properties instead go through GetCode and SetCode with a zero-based row index and a
 * start/end flag. Once Owner is set, those calls reach the row's live fields; before that, the
 * values live in two private arrays. The owning control serializes ControlProp as Content, so
 * designer code assigns these properties on the instance the owner has already linked, and the
 * codes reach the rows.
 */
using System;
using System.ComponentModel;

namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    /// <summary>
    /// 出力範囲（５段の「項目」と「範囲」）の各段の設定です。
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PelrinixMultiOutputRangeControlProp
    {
        /// <summary>1段目の項目名の表示桁数</summary>
        public int ComboBoxLabelLength1 { get; set; }

        /// <summary>2段目の項目名の表示桁数</summary>
        public int ComboBoxLabelLength2 { get; set; }

        /// <summary>3段目の項目名の表示桁数</summary>
        public int ComboBoxLabelLength3 { get; set; }

        /// <summary>4段目の項目名の表示桁数</summary>
        public int ComboBoxLabelLength4 { get; set; }

        /// <summary>5段目の項目名の表示桁数</summary>
        public int ComboBoxLabelLength5 { get; set; }

        /// <summary>1段目の項目のラベル</summary>
        public string ComboBoxLabelText1 { get; set; }

        /// <summary>2段目の項目のラベル</summary>
        public string ComboBoxLabelText2 { get; set; }

        /// <summary>3段目の項目のラベル</summary>
        public string ComboBoxLabelText3 { get; set; }

        /// <summary>4段目の項目のラベル</summary>
        public string ComboBoxLabelText4 { get; set; }

        /// <summary>5段目の項目のラベル</summary>
        public string ComboBoxLabelText5 { get; set; }

        /// <summary>1段目の選んでいる項目の位置</summary>
        public int ComboBoxSelectedIndex1 { get; set; }

        /// <summary>2段目の選んでいる項目の位置</summary>
        public int ComboBoxSelectedIndex2 { get; set; }

        /// <summary>3段目の選んでいる項目の位置</summary>
        public int ComboBoxSelectedIndex3 { get; set; }

        /// <summary>4段目の選んでいる項目の位置</summary>
        public int ComboBoxSelectedIndex4 { get; set; }

        /// <summary>5段目の選んでいる項目の位置</summary>
        public int ComboBoxSelectedIndex5 { get; set; }

        /// <summary>1段目の項目の表示桁数</summary>
        public int ComboBoxTextLength1 { get; set; }

        /// <summary>2段目の項目の表示桁数</summary>
        public int ComboBoxTextLength2 { get; set; }

        /// <summary>3段目の項目の表示桁数</summary>
        public int ComboBoxTextLength3 { get; set; }

        /// <summary>4段目の項目の表示桁数</summary>
        public int ComboBoxTextLength4 { get; set; }

        /// <summary>5段目の項目の表示桁数</summary>
        public int ComboBoxTextLength5 { get; set; }

        /// <summary>1段目の範囲の開始コード</summary>
        public string RangeCodeFromCodeText1 { get { return this.GetCode(0, true); } set { this.SetCode(0, true, value); } }

        /// <summary>2段目の範囲の開始コード</summary>
        public string RangeCodeFromCodeText2 { get { return this.GetCode(1, true); } set { this.SetCode(1, true, value); } }

        /// <summary>3段目の範囲の開始コード</summary>
        public string RangeCodeFromCodeText3 { get { return this.GetCode(2, true); } set { this.SetCode(2, true, value); } }

        /// <summary>4段目の範囲の開始コード</summary>
        public string RangeCodeFromCodeText4 { get { return this.GetCode(3, true); } set { this.SetCode(3, true, value); } }

        /// <summary>5段目の範囲の開始コード</summary>
        public string RangeCodeFromCodeText5 { get { return this.GetCode(4, true); } set { this.SetCode(4, true, value); } }

        /// <summary>1段目の範囲のラベルの桁数</summary>
        public int RangeCodeLabelLength1 { get; set; }

        /// <summary>2段目の範囲のラベルの桁数</summary>
        public int RangeCodeLabelLength2 { get; set; }

        /// <summary>3段目の範囲のラベルの桁数</summary>
        public int RangeCodeLabelLength3 { get; set; }

        /// <summary>4段目の範囲のラベルの桁数</summary>
        public int RangeCodeLabelLength4 { get; set; }

        /// <summary>5段目の範囲のラベルの桁数</summary>
        public int RangeCodeLabelLength5 { get; set; }

        /// <summary>1段目の範囲のラベル</summary>
        public string RangeCodeLabelText1 { get; set; }

        /// <summary>2段目の範囲のラベル</summary>
        public string RangeCodeLabelText2 { get; set; }

        /// <summary>3段目の範囲のラベル</summary>
        public string RangeCodeLabelText3 { get; set; }

        /// <summary>4段目の範囲のラベル</summary>
        public string RangeCodeLabelText4 { get; set; }

        /// <summary>5段目の範囲のラベル</summary>
        public string RangeCodeLabelText5 { get; set; }

        /// <summary>1段目の範囲のコードの入力桁数（0 は項目の桁数）</summary>
        public int RangeCodeLimitLength1 { get; set; }

        /// <summary>2段目の範囲のコードの入力桁数（0 は項目の桁数）</summary>
        public int RangeCodeLimitLength2 { get; set; }

        /// <summary>3段目の範囲のコードの入力桁数（0 は項目の桁数）</summary>
        public int RangeCodeLimitLength3 { get; set; }

        /// <summary>4段目の範囲のコードの入力桁数（0 は項目の桁数）</summary>
        public int RangeCodeLimitLength4 { get; set; }

        /// <summary>5段目の範囲のコードの入力桁数（0 は項目の桁数）</summary>
        public int RangeCodeLimitLength5 { get; set; }

        /// <summary>1段目の範囲のコードの最大桁数</summary>
        public int RangeCodeMaxCodeLength1 { get; set; }

        /// <summary>2段目の範囲のコードの最大桁数</summary>
        public int RangeCodeMaxCodeLength2 { get; set; }

        /// <summary>3段目の範囲のコードの最大桁数</summary>
        public int RangeCodeMaxCodeLength3 { get; set; }

        /// <summary>4段目の範囲のコードの最大桁数</summary>
        public int RangeCodeMaxCodeLength4 { get; set; }

        /// <summary>5段目の範囲のコードの最大桁数</summary>
        public int RangeCodeMaxCodeLength5 { get; set; }

        /// <summary>1段目の範囲の終了コード</summary>
        public string RangeCodeToCodeText1 { get { return this.GetCode(0, false); } set { this.SetCode(0, false, value); } }

        /// <summary>2段目の範囲の終了コード</summary>
        public string RangeCodeToCodeText2 { get { return this.GetCode(1, false); } set { this.SetCode(1, false, value); } }

        /// <summary>3段目の範囲の終了コード</summary>
        public string RangeCodeToCodeText3 { get { return this.GetCode(2, false); } set { this.SetCode(2, false, value); } }

        /// <summary>4段目の範囲の終了コード</summary>
        public string RangeCodeToCodeText4 { get { return this.GetCode(3, false); } set { this.SetCode(3, false, value); } }

        /// <summary>5段目の範囲の終了コード</summary>
        public string RangeCodeToCodeText5 { get { return this.GetCode(4, false); } set { this.SetCode(4, false, value); } }

        // H7A00: 範囲のコードは段の欄そのもの（条件画面が ControlProp を通して読み書きします）
        private readonly string[] m_FromCodes = new string[PelrinixMultiOutputRange.RowCount];
        /// <summary>
        /// Both arrays have RowCount entries, so only indexes 0 to 4 exist. Each entry is null
        /// until SetCode writes it.
        /// </summary>
        private readonly string[] m_ToCodes = new string[PelrinixMultiOutputRange.RowCount];

        /// <summary>この設定を持つ出力範囲の欄（範囲のコードはその段の欄に読み書きします）</summary>
        internal PelrinixMultiOutputRange Owner { get; set; }

        /// <summary>
        /// Once Owner is set, the value comes from the row, not the arrays. For example, after
        /// SetCode(2, true, "100") with an owner, GetCode(2, true) returns row 3's start field. If
        /// the user has since typed "150", the result is "150", while m_FromCodes[2] still holds
        /// "100".
        /// </summary>
        private string GetCode(int index, bool from)
        {
            if (this.Owner != null)
            {
                // Index 0 to 4 maps to rows 1 to 5, because the owner keeps them in display order.
                PelrinixMultiOutputRangeRow row = this.Owner.GetRow(index);
                return from ? row.FromCodeText : row.ToCodeText;
            }
            // With no owner this returns the stored value, or null if that index was never set.
            return from ? this.m_FromCodes[index] : this.m_ToCodes[index];
        }

        /// <summary>
        /// The array is always written first, and the row as well when an owner is linked. The
        /// array therefore keeps the last value assigned through this object, even though the
        /// getter reads the row while linked.
        /// </summary>
        private void SetCode(int index, bool from, string value)
        {
            if (from)
            {
                this.m_FromCodes[index] = value;
            }
            else
            {
                this.m_ToCodes[index] = value;
            }
            // Without an owner the value stays only in the array. Linking an owner later does not
            // copy the arrays into the rows.
            if (this.Owner != null)
            {
                PelrinixMultiOutputRangeRow row = this.Owner.GetRow(index);
                if (from)
                {
                    // The row's setter turns null into an empty string, so a null assigned here
                    // reads back as the row field's text rather than null.
                    row.FromCodeText = value;
                }
                else
                {
                    row.ToCodeText = value;
                }
            }
        }
    }
}
