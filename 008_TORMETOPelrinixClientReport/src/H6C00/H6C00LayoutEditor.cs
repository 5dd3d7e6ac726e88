/*
 * Sets the report layout from a BEH6C00Condition: it sizes the slip-number and detail columns,
 * lists the columns and cells to hide from the condition's flags, and then positions and sizes
 * body items. Item offsets come from summed column widths that the builder reports. Each override
 * reads only the condition stored by the constructor, so the same condition drives every layout
 * decision.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.H6C00 {
    internal class H6C00LayoutEditor : PelrinixReportLayoutEditor
    {
        private readonly BEH6C00Condition m_Condition;
        public H6C00LayoutEditor(BEH6C00Condition beCondition) {
            m_Condition = beCondition;
        }
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // Normal gives 6 display digits and any other setting gives 8; the column width is one
            // more, so Normal calls SetColumnDigits("ColDenno", 7, 6).
            int denpyoNoLen = ( m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Normal ? 6 : 8 );
            editor.SetColumnDigits("ColDenno", denpyoNoLen + 1, denpyoNoLen);

            // Extra digits apply only when IsScd is set. For example, with SyohinMeiWidthDigits 40
            // and SyohinKeta 13, the display is 40 + 15 = 55 digits and the width is 57.
            int digitsSpace = ( m_Condition.IsScd ? m_Condition.SysInfo.SyohinKeta + 2 : 0 );
            editor.SetColumnDigits("ColDetail", m_Condition.SyohinMeiWidthDigits + digitsSpace + 2, m_Condition.SyohinMeiWidthDigits + digitsSpace);
        }

        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            // Each flag that is false hides one column. If all three flags are true, the list is
            // empty and no column is hidden.
            var invisibleColumns = new List<string>();
            if (m_Condition.IsIrisu == false)
            {
                invisibleColumns.Add("ColIriHako");
            }
            if (m_Condition.IsTani == false)
            {
                invisibleColumns.Add("ColTani");
            }
            if (m_Condition.IsBiko == false)
            {
                invisibleColumns.Add("ColBiko");
            }
            return invisibleColumns;
        }

        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var invisMarus = new List<string>();
            if (m_Condition.Key1 == KomokuID.なし)
            {
                invisMarus.Add("Key1Title");
            }
            if (m_Condition.IsSeikyubi == false)
            {
                invisMarus.Add("SeikyubiCaption");
                invisMarus.Add("Seikyubi");
            }
            // The combined spec, color and size cell is hidden only when all three of its flags
            // are false. If any one of them is on, the cell stays.
            if (m_Condition.IsKikaku == false && m_Condition.IsColor == false && m_Condition.IsSize == false)
            {
                invisMarus.Add("Kikaku_Color_Size");
            }
            if (m_Condition.IsSyohinMei2 == false)
            {
                invisMarus.Add("SyohinMei2Caption");
                invisMarus.Add("SyohinMei2");
            }
            return invisMarus;
        }

        protected override void AdjustItems(OutputDesignLayoutBuilder editor) {
            // left adds up the widths of the leading columns. The tantou and tekiyou caption and
            // value start after the first three columns, and the next three items start one column
            // further right.
            float left = 0f;
            left += editor.GetColumnWidth("ColDenpyoMark");
            left += editor.GetColumnWidth("ColDate");
            left += editor.GetColumnWidth("ColDenno");
            editor.GetHeaderItem("Bumon_Tanto_TekiyoCaption").Left = left.ToString();
            editor.GetBodyItem("Bumon_Tanto_Tekiyo").Left = left.ToString();

            left += editor.GetColumnWidth("ColMeisaiMark");
            editor.GetBodyItem("SpotMei").Left = left.ToString();
            editor.GetBodyItem("Kikaku_Color_Size").Left = left.ToString();
            editor.GetBodyItem("SyohinMei2").Left = left.ToString();

            var kikakuItem = editor.GetBodyItem("Kikaku_Color_Size");
            // For example, SyohinKeta 13 with KikakuKatabanDisplayDigits 20 gives 13 + 2 + 20 + 7
            // + 5 + 2 = 49 display digits and a width of 51.
            var kikakuItemDigits = m_Condition.SysInfo.SyohinKeta + 2 + m_Condition.KikakuKatabanDisplayDigits + 7 + 5 + 2;
            kikakuItem.DisplayDigits = kikakuItemDigits;
            kikakuItem.WidthDigits = kikakuItemDigits + 2;

            // SyohinMei2 spans from ColDetail through ColBiko. SpotMei spans the same columns but
            // stops before ColUriage.
            var colDetailgheights = new List<string> {
                "ColDetail",
                "ColIriHako",
                "ColSuryo",
                "ColTani",
                "ColTanka",
                "ColUriage",
                "ColBiko",
            };
            editor.GetBodyItem("SyohinMei2").Width = colDetailgheights.Sum(col => editor.GetColumnWidth(col)).ToString();

            var spotMeigheights = new List<string> {
                "ColDetail",
                "ColIriHako",
                "ColSuryo",
                "ColTani",
                "ColTanka",
            };
            editor.GetBodyItem("SpotMei").Width = spotMeigheights.Sum(col => editor.GetColumnWidth(col)).ToString();
        }
    }
}
