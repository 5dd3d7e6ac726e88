/*
 * Adjusts this report's layout from its conditions: which columns are hidden, which row type is
 * the default, and the width of the key column. Each method overrides a hook of
 * PelrinixReportLayoutEditor and reads only the values captured in the constructor. For Excel
 * output, the font and column-width hooks do nothing and the row-type choice is skipped, which
 * leaves the layout as the base class builds it.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H6300
{
    internal class LayoutEditorH6300 : PelrinixReportLayoutEditor
    {
        private readonly BEH6300Condition m_Condition;
        private readonly OutputConditionEx m_OutputCondition;
        private readonly bool m_IsExcel;

        public LayoutEditorH6300(BEH6300Condition beCondition, OutputConditionEx outputCondition, bool isExcel)
        {
            m_IsExcel = isExcel;
            m_Condition = beCondition;
            m_OutputCondition = outputCondition;
        }

        /// <summary>
        /// Excel output keeps whatever font the layout already has; only other outputs get the base
        /// default font.
        /// </summary>
        protected override void SetDefaultFont(OutputDesignLayoutBuilder builder)
        {
            if (m_IsExcel) return;

            base.SetDefaultFont(builder);
        }

        /// <summary>
        /// Returns the names of grid columns to hide; an empty list hides nothing.
        /// </summary>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            var result = new List<string>();

            // Payment-kind columns are hidden one by one from their flags only when amounts are
            // shown by subject; under any other display type, all of them stay visible.
            if (m_Condition.KingakuDisplayType == PaymentsDisplayType.Subject)
            {
                if (!m_Condition.IsGenkin) result.Add("ColGenkin");
                if (!m_Condition.IsKogite) result.Add("ColKogite");

                // Furikomi and Sonota share one rule: both are hidden together, and only when both
                // flags are off; if either flag is on, both columns stay.
                if (!m_Condition.IsFurikomi && !m_Condition.IsSonota)
                {
                    result.Add("ColFurikomi");
                    result.Add("ColSonota");
                }

                if (!m_Condition.IsTegata) result.Add("ColTegata");
                if (!m_Condition.IsSosai) result.Add("ColSosai");
                if (!m_Condition.IsNebiki) result.Add("ColNebiki");
                if (!m_Condition.IsDensai) result.Add("ColDensai");
                // ColSentakugai is also hidden when ReportOutputTool.IsAllSyubetsu reports that
                // every syubetsu is selected, even if IsFukusyubetsu is on.
                if (!m_Condition.IsFukusyubetsu || ReportOutputTool.IsAllSyubetsu(m_Condition)) result.Add("ColSentakugai");
            }

            // This test is the negation of the one in SetRowDigits that picks the three-line row,
            // so in tabular non-Excel output the project columns appear only together with that
            // row.
            if (!m_Condition.IsProject || m_Condition.Key2 == KomokuID.Torihikisaki)
            {
                result.Add("ColProCode");
                result.Add("ColProMei");
            }

            // This column is hidden only when the condition neither requests the seikyu date nor
            // uses Nyukinbi as the third key.
            if (!m_Condition.IsSeikyuDate && m_Condition.Key3 != KomokuID.Nyukinbi) result.Add("ColTaishoSeikyubi");
            return result;
        }

        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // Exactly one of the two row types is flagged as the default before the base method
            // runs; Excel and non-tabular output leave both flags untouched.
            if (!m_IsExcel && m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                if (m_Condition.IsProject && m_Condition.Key2 != KomokuID.Torihikisaki)
                {
                    // 詳細＋集計で得意先以外を指定した場合は、3行レイアウトを使用する。
                    editor.RowTypes["RowDefault_3Line"].Default = true;
                    editor.RowTypes["RowDefault"].Default = false;
                }
                else
                {
                    editor.RowTypes["RowDefault"].Default = true;
                    editor.RowTypes["RowDefault_3Line"].Default = false;
                }
            }

            return base.SetRowDigits(editor);
        }

        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            if (m_IsExcel) return;

            //得意先
            int length = m_Condition.TorihikisakiWidthDigits + m_Condition.SysInfo.TokuisakiKeta + 2;
            // Width example: TorihikisakiWidthDigits 10 and TokuisakiKeta 6 give 10 + 6 + 2 = 18
            // for ColKey3, with TorihikisakiDisplayDigits passed alongside.
            editor.SetColumnDigits("ColKey3", length, m_Condition.TorihikisakiDisplayDigits);
        }
    }
}
