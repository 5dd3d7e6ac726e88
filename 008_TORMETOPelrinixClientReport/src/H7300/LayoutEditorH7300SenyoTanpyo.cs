/*
 * Rescales the H7300 layout for the SenyoTanpyo form. Every header and body Left and every column
 * width is multiplied by 0.75, a few body widths are changed, and header, row and page heights are
 * set through AdjustDesignValues.SetRowValue with RowPitch.Pitch1. It follows the SenyoRenzoku
 * editor's steps, but it scales body items without exclusions, shifts none of them, and makes the
 * header 8 rather than 6.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Controls;
using TORMETO.Pelrinix.UIParts;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.H7300 {
    /// <summary>
    /// [H7300]売上内容書(専用単票)
    /// </summary>
    internal class LayoutEditorH7300SenyoTanpyo : LayoutEditor {
        private readonly BEH7300Condition m_Condition;

        public LayoutEditorH7300SenyoTanpyo(BEH7300Condition condition) {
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
                // A non-numeric Left is kept as is; a numeric one is scaled, e.g. 400 becomes 300.
                headerItem.Left = float.TryParse(headerItem.Left, out val) ? (val * 0.75f).ToString() : headerItem.Left;
            });

            builder.BodyItems.ForEach(delegate(OutputItem bodyItem) {
                float val = 0.0f;

                //明細領域
                bodyItem.Left = float.TryParse(bodyItem.Left, out val) ? (val * 0.75f).ToString() : bodyItem.Left;
                // Widths are scaled only for the three rule lines and NonyusakiCodeMei. Suryo gets
                // a fixed 247.5, and every other item keeps its designed width.
                if (bodyItem.Name== "DenpyoKeiLine" || bodyItem.Name== "NonyusakiKeiLine" || bodyItem.Name== "KikanGokeiLine") {
                    bodyItem.Width = float.TryParse(bodyItem.Width, out val) ? (val * 0.75f).ToString() : bodyItem.Width;
                } else if (bodyItem.Name== "Suryo"){ //数量
                    bodyItem.Width = 247.5f.ToString();
                } else if (bodyItem.Name== "NonyusakiCodeMei") {
                    bodyItem.Width = float.TryParse(bodyItem.Width, out val) ? (val * 0.75f).ToString() : bodyItem.Width;
                }
            });

            //カラムタイプ
            builder.ColumnTypes.ForEach(delegate(ColumnType column) {
                // Column widths shrink by the same factor as the Left values.
                column.Width = column.Width * 0.75f;
            });

            //ページ設定
            builder.Page.HeaderHeight = AdjustDesignValues.SetRowValue(8.0f, RowPitch.Pitch1);

            //ヘッダー領域
            builder.HeaderItems.ForEach(delegate(OutputItem headerItem) {
                headerItem.Height = AdjustDesignValues.SetRowValue(1.0f, RowPitch.Pitch1).ToString();
                // Top is divided by 51 before SetRowValue. float.Parse throws if Top is not a
                // plain number, unlike the TryParse used on Left.
                headerItem.Top = AdjustDesignValues.SetRowValue(float.Parse(headerItem.Top) / 51f, RowPitch.Pitch1).ToString();
            });

            builder.RowTypes.ForEach(delegate(RowType row) {
                // Every row type gets the same height of 2 at Pitch1.
                row.Height = AdjustDesignValues.SetRowValue(2.0f, RowPitch.Pitch1);
            });
        }
    }
}
