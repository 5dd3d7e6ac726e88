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
        public string RangeCodeFromCodeText1 { get; set; }

        /// <summary>2段目の範囲の開始コード</summary>
        public string RangeCodeFromCodeText2 { get; set; }

        /// <summary>3段目の範囲の開始コード</summary>
        public string RangeCodeFromCodeText3 { get; set; }

        /// <summary>4段目の範囲の開始コード</summary>
        public string RangeCodeFromCodeText4 { get; set; }

        /// <summary>5段目の範囲の開始コード</summary>
        public string RangeCodeFromCodeText5 { get; set; }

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
        public string RangeCodeToCodeText1 { get; set; }

        /// <summary>2段目の範囲の終了コード</summary>
        public string RangeCodeToCodeText2 { get; set; }

        /// <summary>3段目の範囲の終了コード</summary>
        public string RangeCodeToCodeText3 { get; set; }

        /// <summary>4段目の範囲の終了コード</summary>
        public string RangeCodeToCodeText4 { get; set; }

        /// <summary>5段目の範囲の終了コード</summary>
        public string RangeCodeToCodeText5 { get; set; }
    }
}
