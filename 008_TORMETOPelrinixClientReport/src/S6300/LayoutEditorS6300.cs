/*
 * Adjusts a base report layout editor using a condition object, an output-condition object and an
 * Excel flag. When the flag is set, the default font, the choice of row type and the widening of
 * the ColKey3 column are all skipped. The list of hidden columns is built the same way in either
 * case. One pair of tests, project on and Key2 not Project, appears in both SetRowDigits and
 * GetInvisibleColumnNames, so a change to one should be matched in the other.
 */
namespace TORMETO.Pelrinix.Client.Report.S6300
{
    using BusinessEntity;
    using ClTools;
    using TORMETO.Pelrinix.Common;
    using OutputTools;
    using System.Collections.Generic;

    /// <summary>
    /// 支払仕訳一覧出力クラス
    /// </summary>
    internal class LayoutEditorS6300 : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Held read-only from construction and read by every override, so these objects must be
        /// non-null for the overrides that dereference them.
        /// </summary>
        private readonly BES6300Condition m_Condition = null;
        private readonly OutputConditionEx m_OutputCondition = null;
        readonly bool m_IsExcel = false;

        public LayoutEditorS6300(BES6300Condition beCondition, OutputConditionEx outputCondition, bool isExcel)
        {
            m_IsExcel = isExcel;
            m_Condition = beCondition;
            m_OutputCondition = outputCondition;
        }

        protected override void SetDefaultFont(OutputDesignLayoutBuilder builder)
        {
            // Excel output keeps whatever font the builder already has.
            if (!m_IsExcel)
            {
                base.SetDefaultFont(builder);
            }
        }

        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // Applies only to non-Excel tabular output; m_OutputCondition.OtherOutputCondition is
            // dereferenced only when the Excel flag is off.
            if (!m_IsExcel && m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                // The three-line row is the default exactly when the project columns stay visible
                // in GetInvisibleColumnNames. Both flags are set every time so that only one row
                // type ends up as the default.
                if (this.m_Condition.IsProject && this.m_Condition.Key2 != KomokuID.Project)
                {
                    editor.RowTypes["RowDefault_3Line"].Default = true;
                    editor.RowTypes["RowDefault"].Default = false;
                }
                else
                {
                    editor.RowTypes["RowDefault"].Default = true;
                    editor.RowTypes["RowDefault_3Line"].Default = false;
                }

            }

            // The base adjustment runs in every case, including Excel output.
            return base.SetRowDigits(editor);
        }

        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            var result = new List<string>();
            // The payment columns are hidden only under the SetteiKomoku display type; under any
            // other type all of them stay visible.
            if (this.m_Condition.KingakuDisplayType == PaymentsDisplayType.SetteiKomoku)
            {
                if (!this.m_Condition.IsGenkin)
                {
                    result.Add("ColGenkin");
                }

                if (!this.m_Condition.IsKogite)
                {
                    result.Add("ColKogite");
                }

                if (!this.m_Condition.IsFurikomi)
                {
                    result.Add("ColFurikomi");
                }

                if (!this.m_Condition.IsTegata)
                {
                    result.Add("ColTegata");
                }

                if (!this.m_Condition.IsSosai)
                {
                    result.Add("ColSosai");
                }

                if (!this.m_Condition.IsNebiki)
                {
                    result.Add("ColNebiki");
                }

                if (!this.m_Condition.IsSonota)
                {
                    result.Add("ColSonota");
                }

                if (!this.m_Condition.IsDensai)
                {
                    result.Add("ColDensai");
                }

                // ColSentakugai is hidden if IsFukusyubetsu is off, or if
                // ReportOutputTool.IsAllSyubetsu reports true even when IsFukusyubetsu is on.
                if (!this.m_Condition.IsFukusyubetsu || ReportOutputTool.IsAllSyubetsu(this.m_Condition))
                {
                    result.Add("ColSentakugai");
                }
            }

            // The project columns are hidden when project output is off, or when Key2 is already
            // Project.
            if (!this.m_Condition.IsProject || this.m_Condition.Key2 == KomokuID.Project)
            {
                result.Add("ColProCode");
                result.Add("ColProMei");
            }

            // The column stays visible if either IsSeisanDate is on or Key3 is TaishoSeisanbi.
            if (!this.m_Condition.IsSeisanDate && this.m_Condition.Key3 != KomokuID.TaishoSeisanbi)
            {
                result.Add("ColTaishoSeisanbi");
            }

            return result;
        }

        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            if (m_IsExcel)
            {
                return;
            }

            int TorihikisakiKeta;

            // The width adds two digits to the sum of the two configured widths; for example, 10
            // and 6 give a width of 18, passed together with the display digit count.
            TorihikisakiKeta = m_Condition.TorihikisakiWidthDigits + m_Condition.SysInfo.ShireKeta + 2;

            editor.SetColumnDigits("ColKey3", TorihikisakiKeta, m_Condition.TorihikisakiDisplayDigits);
        }
    }
}
