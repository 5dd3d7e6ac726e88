/*
 * Chooses the default row layouts and the width of the "ColMei" column for the HP300 report. It
 * decides from the condition's ABCType, its display flags and whether tabular output was
 * requested. In tabular mode exactly one of four row types becomes default, picked from the
 * SyohinMei2, Color, Kikaku and Size flags. That choice follows the same rules
 * HP300OutputDocumentTable.SetRowType uses to assign rows. The non-tabular path only switches
 * between "RowDefault_Syohin" and "RowDefault". The "Key1Title" cell is reported as invisible when
 * no Key1 is chosen.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.HP300
{
    class HP300LayoutEditor : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Supplies ABCType, the display flags and the width settings read by every override below.
        /// </summary>
        private readonly BEHP300Condition m_Condition;
        /// <summary>
        /// Selects between the tabular set of row types and the non-tabular pair.
        /// </summary>
        private readonly bool m_IsTabular;
        public HP300LayoutEditor(BEHP300Condition beCondition, bool isTabular)
        {
            m_Condition = beCondition;
            m_IsTabular = isTabular;
        }

        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // All four tabular row types are cleared first so that exactly one ends up default.
            // For example, IsSyohinMei2 with IsColor gives RowDefault_3Line, and IsSize alone
            // gives RowKikakuKataban.
            if (m_IsTabular)
            {
                editor.RowTypes["RowDefault"].Default = false;
                editor.RowTypes["RowSyohinMei2"].Default = false;
                editor.RowTypes["RowKikakuKataban"].Default = false;
                editor.RowTypes["RowDefault_3Line"].Default = false;

                // Any ABCType other than Syohin always falls to RowDefault, whatever the flags
                // say.
                if (m_Condition.ABCType == ABCType.Syohin)
                {
                    if (m_Condition.IsSyohinMei2 &&
                        (m_Condition.IsColor || m_Condition.IsKikaku || m_Condition.IsSize))
                    {
                        editor.RowTypes["RowDefault_3Line"].Default = true;
                    }
                    else if (m_Condition.IsSyohinMei2 &&
                        !m_Condition.IsColor && !m_Condition.IsKikaku && !m_Condition.IsSize)
                    {
                        editor.RowTypes["RowSyohinMei2"].Default = true;
                    }
                    else if (!m_Condition.IsSyohinMei2 &&
                        (m_Condition.IsColor || m_Condition.IsKikaku || m_Condition.IsSize))
                    {
                        editor.RowTypes["RowKikakuKataban"].Default = true;
                    }
                    else
                    {
                        editor.RowTypes["RowDefault"].Default = true;
                    }
                }
                else
                {
                    editor.RowTypes["RowDefault"].Default = true;
                }
            }
            else
            {
                // Exactly one of the two row types is made default. Syohin takes RowDefault_Syohin
                // and every other ABCType takes RowDefault.
                switch (m_Condition.ABCType)
                {
                    case ABCType.Syohin:
                        editor.RowTypes["RowDefault_Syohin"].Default = true;
                        editor.RowTypes["RowDefault"].Default = false;
                        break;

                    default:
                        editor.RowTypes["RowDefault_Syohin"].Default = false;
                        editor.RowTypes["RowDefault"].Default = true;
                        break;
                }
            }

            // The base runs only after the Default flags are set, and its returned builder is
            // passed on.
            return base.SetRowDigits(editor);
        }

        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            if (m_Condition.ABCType == ABCType.Syohin)
            {
                // The code part is SyohinKeta + 2 + 1 digits, so SyohinKeta 8 gives 11. It is
                // added to SyohinInfoWidthDigits only when IsScd, matching the digits used for the
                // "Kanri_Code_Mei1" cell text.
                var kanriSyohinMeiWidth = m_Condition.SysInfo.SyohinKeta + 2 + 1;
                editor.ColumnTypes["ColMei"].WidthDigits = m_Condition.IsScd
                    ? kanriSyohinMeiWidth + m_Condition.SyohinInfoWidthDigits
                    : m_Condition.SyohinInfoWidthDigits;
            }
            else
            {
                // The non-Syohin width always includes the code part: TokuisakiKeta + 2 + 1 plus
                // TorihikisakiWidthDigits.
                editor.ColumnTypes["ColMei"].WidthDigits =
                    m_Condition.SysInfo.TokuisakiKeta + 2 + 1
                    + m_Condition.TorihikisakiWidthDigits;
            }
        }

        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var result = new List<string>();
            // Returns an empty list when Key1 is set, so nothing is hidden.
            if (m_Condition.Key1 == KomokuID.None)
            {
                result.Add("Key1Title");
            }

            return result;
        }
    }
}
