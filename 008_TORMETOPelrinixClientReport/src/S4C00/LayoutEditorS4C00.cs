/*
 * Adjusts the S4C00 report's print layout from the chosen condition and output settings. The base
 * editor calls the overrides. SetColumnDigits sizes the ColKey3 column for whichever item is the
 * third key. GetInvisibleColumnNames hides the quantity and purchase-total columns when they are
 * switched off. SetRowDigits picks a three-line default row in tabular product output. The flags
 * it reads are the same ones ItemSelectDialog writes into the condition.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S4C00
{
    internal class LayoutEditorS4C00 : PelrinixReportLayoutEditor
    {
        private BES4C00Condition m_Condition;
        /// <summary>
        /// Only its OtherOutputCondition.IsTabular flag is used, in SetRowDigits.
        /// </summary>
        private readonly OutputConditionEx m_OutputCondition;

        public LayoutEditorS4C00(BES4C00Condition condition, OutputConditionEx outputCondition)
        {
            m_Condition = condition;
            m_OutputCondition = outputCondition;
        }

        /// <summary>
        /// Sets the ColKey3 width as a code part plus the width of the matching name. Most branches
        /// use code digits + 2 + 1. For example, if ShireKeta were 6 and TorihikisakiWidthDigits
        /// 20, the Skb_3 branch gives 6 + 3 + 20 = 29.
        /// </summary>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            int columnSetDigits;

            if (m_Condition.Key3 == KomokuID.Skb_3)
            {
                columnSetDigits = m_Condition.SysInfo.ShireKeta + 2 + 1;
                editor.ColumnTypes["ColKey3"].WidthDigits = columnSetDigits + m_Condition.TorihikisakiWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.UQJSyohin)
            {
                if (m_Condition.IsScd)
                {
                    columnSetDigits = m_Condition.SysInfo.SyohinKeta + 2 + 1;
                }
                else
                {
                    // With the product code turned off, only one digit is kept in front of the
                    // product info width.
                    columnSetDigits = 1;
                }

                editor.ColumnTypes["ColKey3"].WidthDigits = columnSetDigits + m_Condition.SyohinInfoWidthDigits;
            }
            else if ((int)m_Condition.Key3 == 148)
            {
                // The raw Key3 value 148 gets one digit more than the Skb_52/Skb_51 case, which
                // uses the same BumonKeta and BumonWidthDigits.
                columnSetDigits = m_Condition.SysInfo.BumonKeta + 2 + 1 + 1;
                editor.ColumnTypes["ColKey3"].WidthDigits = columnSetDigits + m_Condition.BumonWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.Skb_52 || m_Condition.Key3 == KomokuID.Skb_51)
            {
                columnSetDigits = m_Condition.SysInfo.BumonKeta + 2 + 1;
                editor.ColumnTypes["ColKey3"].WidthDigits = columnSetDigits + m_Condition.BumonWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.Skb_42 || m_Condition.Key3 == KomokuID.Skb_41)
            {
                columnSetDigits = m_Condition.SysInfo.TantosyaKeta + 2 + 1;
                editor.ColumnTypes["ColKey3"].WidthDigits = columnSetDigits + m_Condition.TantosyaWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.Skb_31 || m_Condition.Key3 == KomokuID.Skb_32
                || m_Condition.Key3 == KomokuID.Skb_33 || m_Condition.Key3 == KomokuID.Skb_34
                || m_Condition.Key3 == KomokuID.Skb_35)
            {
                columnSetDigits = m_Condition.SysInfo.ShireKubunKeta + 2 + 1;
                editor.ColumnTypes["ColKey3"].WidthDigits = columnSetDigits + m_Condition.TorihikisakiKubunWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.Skb_21 || m_Condition.Key3 == KomokuID.Skb_22
                || m_Condition.Key3 == KomokuID.Skb_23 || m_Condition.Key3 == KomokuID.Skb_24
                || m_Condition.Key3 == KomokuID.Skb_25)
            {
                columnSetDigits = m_Condition.SysInfo.SyohinKubunKeta + 2 + 1;
                editor.ColumnTypes["ColKey3"].WidthDigits = columnSetDigits + m_Condition.SyohinKubunWidthDigits;
            }
            else if ((int)m_Condition.Key3 == 130)
            {
                // Raw value 130 uses a fixed 3 rather than TekiyoKeta, unlike the Skb_6 branch
                // below, which shares TekiyoWidthDigits.
                columnSetDigits = 3;
                editor.ColumnTypes["ColKey3"].WidthDigits = columnSetDigits + m_Condition.TekiyoWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.Skb_6)
            {
                columnSetDigits = m_Condition.SysInfo.TekiyoKeta + 2 + 1;
                editor.ColumnTypes["ColKey3"].WidthDigits = columnSetDigits + m_Condition.TekiyoWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.Skb_7)
            {
                columnSetDigits = 3;
                editor.ColumnTypes["ColKey3"].WidthDigits = columnSetDigits + m_Condition.Key3KikakuKatabanWidthDigits;
            }
            else if (m_Condition.Key3 == KomokuID.Skb_8)
            {
                // Fixed code part of 3 * 6 + 1 = 19 digits.
                columnSetDigits = 3 * 6 + 1;
                editor.ColumnTypes["ColKey3"].WidthDigits = columnSetDigits + m_Condition.ProjectWidthDigits;
            }
            else
            {
                // Any Key3 not matched above falls back to 3 digits plus SonotaWidthDigits.
                columnSetDigits = 3;
                editor.ColumnTypes["ColKey3"].WidthDigits = columnSetDigits + m_Condition.SonotaWidthDigits;
            }
        }

        protected override IEnumerable<String> GetInvisibleColumnNames()
        {
            var invisibleColumnNames = new List<String>();
            // ColSuryo shows only when both InjiTypeSyohin and IsSuryo are true. This matches the
            // dialog, which passes InjiTypeSyohin as the Suryo item's third argument.
            if (!m_Condition.InjiTypeSyohin || !m_Condition.IsSuryo)
            {
                invisibleColumnNames.Add("ColSuryo");
            }

            if (!m_Condition.IsShireRuikei)
            {
                // Turning off the purchase total hides both its value column and its ratio column.
                invisibleColumnNames.Add("ColShireRuikei");
                invisibleColumnNames.Add("ColKoseiRitsuShireRuikei");
            }

            return invisibleColumnNames;
        }

        protected override IEnumerable<String> GetInvisibleCellNames()
        {
            return new List<String>();
        }

        protected override IEnumerable<String> GetInvisibleRowNames()
        {
            return new List<String>();
        }

        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {

        }

        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // Outside product-keyed tabular output, the row defaults are left untouched.
            if (m_Condition.Key3 == KomokuID.UQJSyohin && m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                // The three-line row becomes the default only when SyohinMei2 and at least one of
                // Kikaku, Color or Size are selected. The two rows are always switched together,
                // so exactly one of them is the default.
                if (m_Condition.IsSyohinMei2 && (m_Condition.IsKikaku || m_Condition.IsColor || m_Condition.IsSize))
                {
                    editor.RowTypes["RowDefault_3Line"].Default = true;
                    editor.RowTypes["RowDefault"].Default = false;
                }
                else
                {
                    editor.RowTypes["RowDefault_3Line"].Default = false;
                    editor.RowTypes["RowDefault"].Default = true;
                }
            }

            // Returns the same builder it was given, after changing it in place.
            return editor;
        }
    }

}
