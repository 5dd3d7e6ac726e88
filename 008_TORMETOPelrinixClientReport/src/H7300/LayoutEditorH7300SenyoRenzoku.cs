/*
 * Rescales the H7300 layout for the SenyoRenzoku form in one pass through OnEdit. It first
 * multiplies header Left values, most body Left values and every column width by 0.75. It then
 * sets header, row and page heights through AdjustDesignValues.SetRowValue with RowPitch.Pitch1.
 * Last, it gives the numeric amount items and rule lines letter spacing and a left shift. The body
 * items left out of the scaling are the ones the last pass shifts, apart from KessaikaisyaMei and
 * Kessaibi, which keep their designed Left.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Controls;
using TORMETO.Pelrinix.UIParts;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.H7300 {
    /// <summary>
    /// [H7300]売上内容書(専用連続)
    /// </summary>
    internal class LayoutEditorH7300SenyoRenzoku : LayoutEditor {
        private readonly BEH7300Condition m_Condition;

        public LayoutEditorH7300SenyoRenzoku(BEH7300Condition condition) {
            m_Condition = condition;
        }

        /// <summary>
        /// 変更処理
        /// </summary>
        /// <param name="builder">編集対象オブジェクト</param>
        protected override void OnEdit(OutputDesignLayoutBuilder builder) {

            //ヘッダ領域
            //見出し
            builder.HeaderItems.ForEach(delegate(OutputItem headerItem) {
                float val = 0.0f;
                // TryParse leaves a Left that is not a plain number unchanged; a numeric Left is
                // scaled, e.g. 400 becomes 300.
                headerItem.Left = float.TryParse(headerItem.Left, out val) ? (val * 0.75f).ToString() : headerItem.Left;
            });

            //明細領域
            builder.BodyItems.ForEach(delegate(OutputItem bodyItem) {
                float val = 0.0f;
                // Names listed here keep their designed Left in this pass. All but KessaikaisyaMei
                // and Kessaibi are moved by the letter-spacing pass below instead.
                if (bodyItem.Name != "Irisu" && bodyItem.Name != "Hakosu" && bodyItem.Name != "Suryo" && bodyItem.Name != "Tanka" 
                    && bodyItem.Name != "Uriage" && bodyItem.Name != "SyohiZei1" && bodyItem.Name != "Nyukingaku" && bodyItem.Name != "Zandaka"
					&& bodyItem.Name != "DenpyoKeiLine" && bodyItem.Name != "NonyusakiKeiLine" && bodyItem.Name != "KikanGokeiLine"
					&& bodyItem.Name != "UriageOverLength" && bodyItem.Name != "SyohiZei1OverLength" && bodyItem.Name != "NyukingakuOverLength" && bodyItem.Name != "ZandakaOverLength" && bodyItem.Name != "TankaOverLength"
                    && bodyItem.Name != "KessaikaisyaMei" && bodyItem.Name != "Kessaibi" && bodyItem.Name != "KessaiZeikomiFeeOverLength" && bodyItem.Name != "SashihikiNyukingakuOverLength" 
                    && bodyItem.Name != "KessaiZeikomiFee" && bodyItem.Name != "SashihikiNyukingaku") {
                    bodyItem.Left = float.TryParse(bodyItem.Left, out val) ? (val * 0.75f).ToString() : bodyItem.Left;
                }
            });

            //カラムタイプ
            builder.ColumnTypes.ForEach(delegate(ColumnType column) {
                // Every column type is narrowed to three quarters, in step with the Left scaling
                // above.
                column.Width = column.Width * 0.75f;
            });

            //ページ設定
            builder.Page.HeaderHeight = AdjustDesignValues.SetRowValue(6.0f, RowPitch.Pitch1);

            //ヘッダー領域
            builder.HeaderItems.ForEach(delegate(OutputItem headerItem) {
                // Every header item becomes one row tall at Pitch1. Top is read before it is
                // overwritten, divided by 51 and passed through SetRowValue. Unlike the Left pass,
                // float.Parse throws if a Top is not a plain number.
                headerItem.Height = AdjustDesignValues.SetRowValue(1.0f, RowPitch.Pitch1).ToString();
                headerItem.Top = AdjustDesignValues.SetRowValue(float.Parse(headerItem.Top) / 51f, RowPitch.Pitch1).ToString();
            });

            // Every row type gets the same height of 2 at Pitch1.
            builder.RowTypes.ForEach(delegate(RowType row) {
                row.Height = AdjustDesignValues.SetRowValue(2.0f, RowPitch.Pitch1);
            });

            //明細領域
            float letterSpacing = 7.5f;
            // Each item handled here moves left by twice the letter spacing, 15 units, from its
            // unscaled Left, e.g. 900 becomes 885. Items with other names are untouched.
            builder.BodyItems.ForEach(delegate(OutputItem bodyItem) {
                float val = 0.0f;
                if (bodyItem.Name == "Irisu") {
                    //入数
                    bodyItem.LetterSpacing = letterSpacing;
                    // Irisu, Hakosu and Suryo cap their spaced digits at 4, 5 and 9. Tanka and the
                    // amount items set no cap here.
                    bodyItem.LetterSpacingMaxDigits = 4;
                    bodyItem.Left = float.TryParse(bodyItem.Left, out val) ? (val - letterSpacing * 2f).ToString() : bodyItem.Left;
                } else if (bodyItem.Name == "Hakosu") {
                    //箱数
                    bodyItem.LetterSpacing = letterSpacing;
                    bodyItem.LetterSpacingMaxDigits = 5;
                    bodyItem.Left = float.TryParse(bodyItem.Left, out val) ? (val - letterSpacing * 2f).ToString() : bodyItem.Left;
                } else if (bodyItem.Name == "Suryo") {
                    //数量
                    bodyItem.LetterSpacing = letterSpacing;
                    bodyItem.LetterSpacingMaxDigits = 9;
                    bodyItem.Left = float.TryParse(bodyItem.Left, out val) ? (val - letterSpacing * 2f).ToString() : bodyItem.Left;
                } else if (bodyItem.Name == "Tanka") {
                    //単価
                    bodyItem.LetterSpacing = letterSpacing;
                    bodyItem.Left = float.TryParse(bodyItem.Left, out val) ? (val - letterSpacing * 2f).ToString() : bodyItem.Left;
                } else if (bodyItem.Name == "TankaOverLength") {
                    //単価"*"
                    bodyItem.LetterSpacing = 4.5f;
                    // TankaOverLength uses a tighter 4.5 spacing but still takes the 15-unit shift
                    // computed from the 7.5 variable.
                    bodyItem.Left = float.TryParse(bodyItem.Left, out val) ? (val - letterSpacing * 2f).ToString() : bodyItem.Left;
                } else if (bodyItem.Name == "Uriage" || bodyItem.Name == "SyohiZei1" || bodyItem.Name == "Nyukingaku" || bodyItem.Name == "Zandaka" 
                    || bodyItem.Name == "KessaiZeikomiFee" || bodyItem.Name == "SashihikiNyukingaku") {
                    //売上金額 消費税 入金額 残高 
                    bodyItem.LetterSpacing = letterSpacing;
                    // The amount items, and below them their OverLength and rule-line items, all
                    // take the same 15-unit shift; only the amounts also get letter spacing.
                    bodyItem.Left = float.TryParse(bodyItem.Left, out val) ? (val - letterSpacing * 2f).ToString() : bodyItem.Left;
                } else if (bodyItem.Name == "UriageOverLength" || bodyItem.Name == "SyohiZei1OverLength" || bodyItem.Name == "NyukingakuOverLength" 
                    || bodyItem.Name == "ZandakaOverLength" || bodyItem.Name == "KessaiZeikomiFeeOverLength" || bodyItem.Name == "SashihikiNyukingakuOverLength") {
                    //売上金額 消費税 入金額 残高の"*"
                    bodyItem.Left = float.TryParse(bodyItem.Left, out val) ? (val - letterSpacing * 2f).ToString() : bodyItem.Left;
                } else if (bodyItem.Name == "DenpyoKeiLine" || bodyItem.Name == "NonyusakiKeiLine" || bodyItem.Name == "KikanGokeiLine") {
                    //罫線
                    bodyItem.Left = float.TryParse(bodyItem.Left, out val) ? (val - letterSpacing * 2f).ToString() : bodyItem.Left;
                }
            });
        }
    }
}
