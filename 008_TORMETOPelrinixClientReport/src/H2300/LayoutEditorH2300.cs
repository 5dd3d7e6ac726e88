/*
 * Adjusts the quotation report's design layout before output and lists the cells to hide based on
 * the print condition. OnEdit sets the page header height and every row height through
 * AdjustDesignValues. It scales the horizontal positions and widths of header items, body items
 * and columns by 0.75, sets each header item's height by its name and converts its Top. It then
 * applies offsets that depend on the DenpyoNoKeta setting and the MitsumoriJoken option.
 * GetInvisibleCellNames returns the company-name, customer-code and ruled-line cells whose options
 * are off, and SetDefaultFont is overridden with an empty body.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H2300
{
    internal class LayoutEditorH2300 : PelrinixReportLayoutEditor
    {
        protected readonly BEH2300Condition m_Condition;

        public LayoutEditorH2300(BEH2300Condition beCondition)
        {
            m_Condition = beCondition;
        }
        
        protected override void SetDefaultFont(OutputDesignLayoutBuilder builder)
        {
        }

        protected override void OnEdit(OutputDesignLayoutBuilder builder)
        {
            // ページの版面を変更する
            builder.Page.HeaderHeight = AdjustDesignValues.SetRowValue(21f, RowPitch.row6);

            // 行の版面を変更する
            builder.RowTypes.ForEach(row => row.Height = AdjustDesignValues.SetRowValue(2.0f, RowPitch.row6));

            // 見積書のヘッダ算出フィールド(headerItem.Top, Height, Left, Width)を調整する
            builder.HeaderItems.ForEach(headerItem =>
            {
                // 輪転機出力対応
                float fItemValue = 0;
                // Values that don't parse as floats are kept as they are; a Left of "200" becomes
                // "150".
                headerItem.Left = float.TryParse(headerItem.Left, out fItemValue) ? (fItemValue * 0.75f).ToString() : headerItem.Left;
                headerItem.Width = float.TryParse(headerItem.Width, out fItemValue) ? (fItemValue * 0.75f).ToString() : headerItem.Width;

                // Each height is replaced from a fixed value rather than scaled, except for the
                // ruled-line items, which keep their design height.
                if (headerItem.Name == "Box")
                {
                    headerItem.Height = AdjustDesignValues.SetRowValue(3.0f, RowPitch.row6).ToString();
                }
                else if (headerItem.Name == "TotalKingaku" ||
                        headerItem.Name == "Title")
                {
                    headerItem.Height = AdjustDesignValues.SetRowValue(2.0f, RowPitch.row6).ToString();
                }
                else if (headerItem.Name == "HLine" ||
                            headerItem.Name == "VLine" ||
                            headerItem.Name == "MitsumoribiHLine" ||
                            headerItem.Name == "MitsumoriNoHLine" ||
                            headerItem.Name == "JokenHLine")
                {
                    // 変更なし
                }
                else
                {
                    headerItem.Height = AdjustDesignValues.SetRowValue(1.0f, RowPitch.row6).ToString();
                }
                // Top is parsed without TryParse, so it must hold a number; it is divided by 51
                // first, e.g. 102 gives SetRowValue an input of 2.
                headerItem.Top = AdjustDesignValues.SetRowValue(float.Parse(headerItem.Top) / 51f, RowPitch.row6).ToString();

                if (headerItem.Name == "MitsumoribiCaption" ||
                    headerItem.Name == "MitsumoriNoCaption")
                {
                    if (m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.X7)
                    {
                        // The 45 shift is applied after the 0.75 scaling, so it is in the scaled
                        // units.
                        headerItem.Left = (float.Parse(headerItem.Left) - 45.0f).ToString();
                    }
                }
                else if (headerItem.Name == "MitsumoribiHLine" ||
                    headerItem.Name == "MitsumoriNoHLine")
                {
                    if (m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.X7)
                    {
                        // Moving Left back by 45 and widening by 45 keeps the line's right end in
                        // place: Left 300 and Width 100 become Left 255 and Width 145, both ending
                        // at 400.
                        headerItem.Left = (float.Parse(headerItem.Left) - 45.0f).ToString();
                        headerItem.Width = (float.Parse(headerItem.Width) + 45.0f).ToString();
                    }
                }

                if (headerItem.Name == "JokenHLine" && m_Condition.MitsumoriJoken == BEH2300.MitsumoriJokenType.HideCaption)
                {
                    // When the caption is hidden, the already scaled width is cut by 45 × 0.75 ×
                    // 10 = 337.5.
                    headerItem.Width = (float.Parse(headerItem.Width) - (45.0f * 0.75f) * 10).ToString();
                }
            });


            // 見積書のボディ算出フィールド(bodyItem.Left, Width)を調整する
            builder.BodyItems.ForEach(bodyItem =>
            {
                // 輪転機出力対応
                float fItemValue = 0;
                bodyItem.Left = float.TryParse(bodyItem.Left, out fItemValue) ? (fItemValue * 0.75f).ToString() : bodyItem.Left;
                bodyItem.Width = float.TryParse(bodyItem.Width, out fItemValue) ? (fItemValue * 0.75f).ToString() : bodyItem.Width;
            });

            // Column widths are numbers and are scaled directly, unlike item positions, which are
            // strings parsed and rewritten above.
            builder.ColumnTypes.ForEach(column => column.Width *= 0.75f);
        }

        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            List<String> invisibleCellNames = new List<String>();

            // Names added here are returned as cells to hide; with every option on, the list is
            // empty.
            if (!m_Condition.IsCompanyName)
            {
                invisibleCellNames.Add("MitsumorisyoSyamei1");
                invisibleCellNames.Add("MitsumorisyoSyamei2");
                invisibleCellNames.Add("MitsumorisyoSyamei3");
                invisibleCellNames.Add("MitsumorisyoSyamei4");
                invisibleCellNames.Add("MitsumorisyoSyamei5");
            }

            if (!m_Condition.IsTokuisakiCode)
            {
                invisibleCellNames.Add("TokuisakiCode");
            }

            // Turning lines off hides every ruled-line item, including the ones OnEdit
            // repositions.
            if (!m_Condition.IsLine)
            {
                invisibleCellNames.Add("VLine");
                invisibleCellNames.Add("HLine");
                invisibleCellNames.Add("HLineDash");
                invisibleCellNames.Add("Box");
                invisibleCellNames.Add("MitsumoribiHLine");
                invisibleCellNames.Add("MitsumoriNoHLine");
                invisibleCellNames.Add("JokenHLine");
            }

            return invisibleCellNames;
        }
    }
}
