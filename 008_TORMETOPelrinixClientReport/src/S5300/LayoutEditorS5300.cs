/*
 * Edits the S5300 layout according to the print type stored by the constructor.
 * GetInvisibleColumnNames hides the Label3 and Label4 columns unless the type is New. OnEdit
 * shortens the header for SinpyouMini and, for every type, scales horizontal positions and widths
 * by 0.75. It then resets the Default row height and every body item's height and top to row-pitch
 * values.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.S5300
{
    class LayoutEditorS5300 :
        PelrinixReportLayoutEditor
    {

        private BES5300.PrintType m_printType;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LayoutEditorS5300(BES5300.PrintType printType)
        {
            m_printType = printType;
        }


        /// <summary>
        /// [非表示、排他可能]列名のリストを取得する
        /// </summary>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            List<string> names = new List<string>();


            // Any type other than New hides both Label3 and Label4, so for example SinpyouMini
            // shows only Label1 and Label2.
            if (m_printType != BES5300.PrintType.New)
            {
                names.Add("Label3");
                names.Add("Label4");
            }
            return names;
        }

        protected override void OnEdit(OutputDesignLayoutBuilder builder)
        {
            // 単票ミニの場合ヘッダーの1行目を削る
            if (m_printType == BES5300.PrintType.SinpyouMini)
            {
                // Only SinpyouMini gets this header height, computed by
                // AdjustDesignValues.SetRowValue from 5 with the Large pitch.
                builder.Page.HeaderHeight = AdjustDesignValues.SetRowValue(5F, RowPitch.Large);
            }

            // 連続帳票の場合座標がでかすぎるので縮小かける
            builder.HeaderItems.ForEach(headerItem =>
            {
                float tempPosition = 0;
                // Left and Width are strings, so each is parsed, multiplied by 0.75 and written
                // back, while text that does not parse is kept unchanged. For example, "200"
                // becomes "150".
                headerItem.Left = float.TryParse(headerItem.Left, out tempPosition)
                                 ? (tempPosition * 0.75f).ToString()
                                 : headerItem.Left;
                headerItem.Width = float.TryParse(headerItem.Width, out tempPosition)
                                 ? (tempPosition * 0.75f).ToString()
                                 : headerItem.Width;
            });
            builder.BodyItems.ForEach(bodyItem =>
            {
                float tempPosition = 0;
                bodyItem.Left = float.TryParse(bodyItem.Left, out tempPosition)
                                 ? (tempPosition * 0.75f).ToString()
                                 : bodyItem.Left;
                bodyItem.Width = float.TryParse(bodyItem.Width, out tempPosition)
                                 ? (tempPosition * 0.75f).ToString()
                                 : bodyItem.Width;
            });
            // Column widths are numeric and are scaled directly, so 40 becomes 30.
            builder.ColumnTypes.ForEach(column => { column.Width = column.Width * 0.75F; });

            //明細行の高さもあまりまくってるので縮小する
            builder.RowTypes["Default"].Height
                = AdjustDesignValues.SetRowValue(10F, RowPitch.Large);
            builder.BodyItems.ForEach(bodyItem =>
            {
                bodyItem.Height = AdjustDesignValues.SetRowValue(1F, RowPitch.Large).ToString();
                // Top is divided by 51 and passed to SetRowValue, so "102" becomes SetRowValue(2,
                // Large). Unlike Left and Width, float.Parse throws FormatException when Top is
                // not a number.
                bodyItem.Top = AdjustDesignValues.SetRowValue(float.Parse(bodyItem.Top) / 51F, RowPitch.Large).ToString();
            });
        }
    }
}
