/*
 * Shapes the SA800 report layout from the output flags and settings held in the condition. The
 * product column is widened by the code digits plus 2 when IsScd is set; for example, SyohinKeta 8
 * with SyohinInfoWidthDigits 20 gives 30, otherwise 20. For ruled non-Excel output, one of two row
 * types is chosen as the default. ColLocationNo is hidden under one stock setting. Each Key2Title
 * item is widened to span the detail columns, capped at 273.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA800
{
    class LayoutEditorSA800 : PelrinixReportLayoutEditor
    {
        /// <summary>SA800出力条件</summary>
        private readonly BESA800Condition m_Condition;

        /// <summary>出力条件</summary>
        private readonly OutputConditionEx m_OutputCondition;

        /// <summary>Excel出力</summary>
        private readonly bool m_IsExcel;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="beCondition">SA800出力条件</param>
        /// <param name="outputCondition">出力条件</param>
        /// <param name="isExcel">Excel出力</param>
        public LayoutEditorSA800(BESA800Condition beCondition, OutputConditionEx outputCondition, bool isExcel)
        {
            // All three values are fixed at construction and read by the layout overrides.
            m_Condition = beCondition;
            m_OutputCondition = outputCondition;
            m_IsExcel = isExcel;
        }

        /// <summary>
        /// 列の桁数を設定する
        /// </summary>
        /// <param name="editor">出力設計ビルダー</param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // 商品情報幅の再設定
            editor.ColumnTypes["ColSyohin"].WidthDigits = this.m_Condition.IsScd
                ? this.m_Condition.SysInfo.SyohinKeta + 2 + this.m_Condition.SyohinInfoWidthDigits
                : this.m_Condition.SyohinInfoWidthDigits;
        }

        /// <summary>
        /// 行の桁数を設定する
        /// </summary>
        /// <param name="editor">出力設計ビルダー</param>
        /// <returns>編集結果</returns>
        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // 罫線ありかつEXCEL出力以外の時
            if (!m_IsExcel && m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                // The three-line row is used only when SyohinMei2 is output together with at least
                // one of Kikaku, Color or Size; with SyohinMei2 alone, or none of them, the normal
                // row is used.
                if (this.m_Condition.IsSyohinMei2
                    && (this.m_Condition.IsKikaku || this.m_Condition.IsColor || this.m_Condition.IsSize))
                {
                    // Both flags are set explicitly in each branch, so exactly one of the two row
                    // types ends up as the default.
                    editor.RowTypes["RowDefault_3Line"].Default = true;
                    editor.RowTypes["RowDefault"].Default = false;
                }
                else
                {
                    editor.RowTypes["RowDefault_3Line"].Default = false;
                    editor.RowTypes["RowDefault"].Default = true;
                }
            }

            // Excel or non-ruled output leaves the row defaults as designed; the base row handling
            // runs in every case.
            return base.SetRowDigits(editor);
        }

        /// <summary>
        /// 非表示列名取得
        /// </summary>
        /// <returns>非表示列名を格納した<see cref="IEnumerable{T}"/></returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            // An empty list leaves all columns visible.
            List<string> summaryColNames = new List<string>();

            // 在庫管理未使用かつ、評価計算が「総平均」の時
            if (this.m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Zero
                && this.m_Condition.CalcType == SokoCalcType.SoukinMu)
            {
                // The location column is hidden only when ZaikoKanri is Zero and CalcType is
                // SoukinMu together.
                summaryColNames.Add("ColLocationNo");
            }

            return summaryColNames;
        }

        /// <summary>
        /// 明細内、項目の調整を行う。
        /// </summary>
        /// <param name="editor">帳票用出力設計ビルダー</param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // The base adjustment runs first, and the Key2Title width set below overrides whatever
            // it assigned.
            base.AdjustItems(editor);

            // Every body item named Key2Title is adjusted, so several or none may match.
            List<OutputItem> filteredBodyItems = editor.BodyItems.FindAll(item => item.Name == "Key2Title");

            List<string> colList = new List<string>
            {
                "ColSyohin"
                , "ColSuryo"
                , "ColTani"
                , "ColTanka"
                , "ColKingaku"
                , "ColSyukabi"
                , "ColLocationNo"
            };

            filteredBodyItems.ForEach(key2Title =>
                {
                    // The width is the sum of the seven listed column widths, capped at 273; for
                    // example, a sum of 300 becomes 273, while 150 stays 150.
                    key2Title.WidthDigits = Math.Min(colList.Sum(col => editor.GetColumnWidthDigits(col)), 273);
                }
            );
        }
    }
}
