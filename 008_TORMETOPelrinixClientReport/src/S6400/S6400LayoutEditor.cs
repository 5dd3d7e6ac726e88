/*
 * Adjusts the print layout for the S6400 report from the condition given at construction. It hides
 * the Key1 title cell when Key1 is None. It also sets the supplier column's total digits and
 * display digits from the trading-partner settings. ReportController creates it with the current
 * condition and calls Edit with the chosen design name.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace TORMETO.Pelrinix.Client.Report.S6400
{
    internal class S6400LayoutEditor : PelrinixReportLayoutEditor
    {

        #region Fields

        /// <summary>画面条件</summary>
        private readonly BES6400Condition m_Condition;

        #endregion //Fields


        #region Constructor

        /// <summary>
        /// S6400レイアウト編集クラスのコンストラクタです。
        /// </summary>
        public S6400LayoutEditor(BES6400Condition beCondition)
        {
            // The overrides below read this stored condition when the layout is edited.
            this.m_Condition = beCondition;
        }

        #endregion //Constructor


        #region PelrinixReportLayoutEditor Members

        /// <summary>
        /// 不可視にするセル名一覧を取得する
        /// </summary>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            List<string> list = new List<string>();
            // Key1Title is the only cell this editor can hide.
            if (m_Condition.Key1 == KomokuID.None)
            {
                list.Add("Key1Title");
            }

            return list;
        }

        /// <summary>
        /// シート毎に調整する必要のある項目の調整処理
        /// </summary>
        /// <param name="editor">出力設計書レイアウトビルダークラス</param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // The column width uses the frame width in digits, while print padding uses the
            // display digits. For example, a width of 30 and a ShireKeta of 6 give 38 total
            // digits.
            int totalDigit = m_Condition.TorihikisakiWidthDigits + m_Condition.SysInfo.ShireKeta + 2;
            editor.SetColumnDigits("ColShiharaisaki", totalDigit, this.m_Condition.TorihikisakiDisplayDigits);
        }
        #endregion //PelrinixReportLayoutEditor Members
    }
}
