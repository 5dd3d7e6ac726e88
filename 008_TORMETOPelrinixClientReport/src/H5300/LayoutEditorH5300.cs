/*
 * Adjusts the H5300 label layout according to the print type chosen at construction. It hides the
 * third and fourth label columns for every type but SYOKIZEN. It also rewrites the designed
 * layout: it raises the header for KURONEKO, scales horizontal positions and widths to three
 * quarters, and sets row and item heights and tops through RowPitch._51.
 */
using System.Collections.Generic;
using static TORMETO.Pelrinix.BusinessEntity.BEAtenaLabelBase;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H5300
{
    /// <summary>
    /// H5300:[沖縄貨物運送 指定代引送状管理表]レイアウトエディター
    /// </summary>
    class LayoutEditorH5300 : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Set by the constructor and read by both overrides.
        /// </summary>
        private PrintType m_printType;

        public LayoutEditorH5300(PrintType printType)
        {
            m_printType = printType;
        }

        /// <summary>
        /// 送り状ラベルレイアウトの印刷タイプによる非表示の列名を取得します。
        /// </summary>
        /// <returns>非表示の列名</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            List<string> list = new List<string>();

            // Only SYOKIZEN prints all four labels; any other type leaves just Label1 and Label2
            // visible.
            if (m_printType != PrintType.SYOKIZEN)
            {
                list.Add("Label3");
                list.Add("Label4");
            }

            return list;
        }

        /// <summary>
        /// レイアウト定義を編集
        /// </summary>
        /// <param name="builder">設計レイアウトビルダー</param>
        protected override void OnEdit(OutputDesignLayoutBuilder builder)
        {
            //レイアウト修正
            //送り状を5mm上へずらす
            if (m_printType == PrintType.KURONEKO)
            {
                builder.Page.HeaderHeight = AdjustDesignValues.SetRowValue(5, RowPitch._51);
            }

            // 左座標、横幅の修正
            builder.HeaderItems.ForEach(headerItem =>
            {
                float value;
                // Left and Width are strings. A numeric value is scaled, so "100" becomes "75",
                // and anything that does not parse as a float is kept unchanged.
                headerItem.Left = float.TryParse(headerItem.Left, out value)
                                            ? (value * 0.75f).ToString()
                                            : headerItem.Left;
                headerItem.Width = float.TryParse(headerItem.Width, out value)
                                            ? (value * 0.75f).ToString()
                                            : headerItem.Width;
            });
            builder.BodyItems.ForEach(bodyItem =>
            {
                float value;
                bodyItem.Left = float.TryParse(bodyItem.Left, out value)
                                            ? (value * 0.75f).ToString()
                                            : bodyItem.Left;
                bodyItem.Width = float.TryParse(bodyItem.Width, out value)
                                            ? (value * 0.75f).ToString()
                                            : bodyItem.Width;
            });
            builder.ColumnTypes.ForEach(column =>
            {
                // Column widths are numeric, so they are scaled directly by the same factor as the
                // items.
                column.Width = column.Width * 0.75f;
            });

            //Labelの12を10へ修正
            builder.RowTypes["Default"].Height = AdjustDesignValues.SetRowValue(10f, RowPitch._51);

            //送り状ヘッダーラベル以降の行が13.5mm上になるようにする
            builder.BodyItems.ForEach((bodyItem) =>
            {
                bodyItem.Height = AdjustDesignValues.SetRowValue(1, RowPitch._51).ToString();
                // Top must parse as a float. It is divided by 51 before conversion, so a Top of
                // "102" is passed to SetRowValue as 2. Height is reset to one row for every body
                // item.
                bodyItem.Top = AdjustDesignValues.SetRowValue(float.Parse(bodyItem.Top) / 51f, RowPitch._51).ToString();
            });
        }
    }
}
