/*
 * Adjusts the SA600 report layout from the stored condition by hiding a title cell, choosing the
 * default row template in tabular mode, and sizing the product-name column. The base layout editor
 * calls the overridden hooks.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA600
{
    class SA600LayoutEditor : PelrinixReportLayoutEditor
    {
        private readonly BESA600Condition m_Condition;
        private readonly bool m_IsTabular;

        public SA600LayoutEditor(BESA600Condition beCondition, bool isTabular)
        {
            m_Condition = beCondition;
            m_IsTabular = isTabular;
        }

        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var names = new List<string>();

            // ZaikoKanri is a RevOnOffType, so SokoTitle is hidden when it reads On.
            if (m_Condition.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                names.Add("SokoTitle");
            }

            return names;
        }

        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // This is true only when the lot option is on and lot-unit output is requested; in
            // that case the two-line templates fall back to RowDefault.
            var useLot = m_Condition.SysInfo.LotOption == OnOffType.On && m_Condition.IsLotTaniOutput;

            // 表形式の場合
            if (m_IsTabular)
            {
                // 行テンプレートのデフォルトはすべてOFF
                editor.RowTypes.ForEach(type => { type.Default = false; });

                // 規格・色・サイズのいずれかを出力する場合
                if (m_Condition.IsKikaku || m_Condition.IsColor || m_Condition.IsSize)
                {
                    // 商品名2も出力する場合は3行の行テンプレートを使用する。
                    if (m_Condition.IsSyohinMei2)
                    {
                        // SyohinMei2 together with any of Kikaku, Color or Size selects the
                        // three-line template whatever useLot is, and returns early.
                        editor.RowTypes["RowDefault_3Line"].Default = true;
                        return base.SetRowDigits(editor);
                    }
                }

                // 商品名2を出力する場合
                if (m_Condition.IsSyohinMei2)
                {
                    // For example, with only SyohinMei2 checked, lot off selects
                    // RowDefault_SyohinMei2 and lot on selects RowDefault.
                    editor.RowTypes[!useLot ? "RowDefault_SyohinMei2" : "RowDefault"].Default = true;
                }
                // 商品名2を出力せず、規格・色・サイズのいずれかを出力する場合
                else if (m_Condition.IsKikaku || m_Condition.IsColor || m_Condition.IsSize)
                {
                    editor.RowTypes[!useLot ? "RowDefault_Kikaku" : "RowDefault"].Default = true;
                }
                // どちらでもない場合（商品コードのみ）は基本行テンプレートを使う
                else
                {
                    editor.RowTypes["RowDefault"].Default = true;
                }
            }
            // In non-tabular mode, the row template defaults are left as they are.
            return base.SetRowDigits(editor);
        }

        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // For example, with SyohinKeta 13 and SyohinInfoWidthDigits 20, the width is
            // 13+2+20+1=36 when the product code is output, and 21 when it is not.
            editor.ColumnTypes["ColSyohinMei"].WidthDigits = m_Condition.IsScd
                ? m_Condition.SysInfo.SyohinKeta + 2 + m_Condition.SyohinInfoWidthDigits + 1
                : m_Condition.SyohinInfoWidthDigits + 1;
        }
    }
}
