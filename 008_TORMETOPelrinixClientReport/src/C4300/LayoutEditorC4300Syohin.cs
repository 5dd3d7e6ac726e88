/*
 * Customizes the C4300 report layout for the Syohin editor, using the check flags of a C4300
 * condition together with a layout-level output condition. When output is not Excel and the layout
 * is tabular, SetRowDigits picks either the three-line or the ordinary default row before the base
 * method runs. SetColumnDigits sizes the ColKey3 column, and ColTaniKubun is hidden when its flag
 * is off. The overrides for invisible cells and rows, and AdjustItems, add nothing.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.C4300
{
    using System.Collections.Generic;
    using TORMETO.Pelrinix.Common;

    /// <summary>
    /// レイアウトエディター。
    /// </summary>
    internal class LayoutEditorC4300Syohin : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// チェック状態
        /// </summary>
        private BEC4300Condition m_CheckedIndices;

        /// <summary>
        /// 項目条件指示
        /// </summary>
        private OutputConditionEx m_OutputCondition;

        /// <summary>
        /// Excel用拡張属性
        /// </summary>
        private bool m_IsExcel;

        /// <summary>
        /// <see cref="LayoutEditorC4300Syohin"/> クラスのインスタンスを初期化します。
        /// </summary>
        public LayoutEditorC4300Syohin(BEC4300Condition checkedIndices, OutputConditionEx outputCondition, bool isExcel)
        {
            // All three values are stored as given and only read later; m_OutputCondition is used
            // only for its IsTabular setting in SetRowDigits.
            m_IsExcel = isExcel;
            m_CheckedIndices = checkedIndices;
            m_OutputCondition = outputCondition;
        }

        /// <summary>
        /// 行の桁数を設定します。
        /// </summary>
        /// <param name="editor">編集対象。</param>
        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // Excel出力時は何も行わず、帳票フレームのrepファイルの定義をそのまま使用する。
            if (!m_IsExcel && m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                // The three-line row is considered only if at least one of Kikaku, Color or Size
                // is checked; otherwise the ordinary default row is used.
                if(m_CheckedIndices.IsKikaku == true
                    || m_CheckedIndices.IsColor == true
                    || m_CheckedIndices.IsSize == true)
                {
                    // Needs SyohinMei2 checked and Key3 equal to KomokuID.Syohin as well. For
                    // example, Color and SyohinMei2 checked with Key3 = Syohin selects
                    // RowDefault_3Line; the same flags with another Key3 value select RowDefault.
                    if(m_CheckedIndices.IsSyohinMei2 == true 
                        && m_CheckedIndices.Key3 == KomokuID.Syohin)
                    {
                        // テーブル形式の場合は行方向にタイトルを出力する
                        editor.RowTypes["RowDefault_3Line"].Default = true;
                        // Each branch sets one of the two row types to true and the other to
                        // false, so exactly one of them is the default.
                        editor.RowTypes["RowDefault"].Default = false;
                    }
                    else
                    {
                        // テーブル形式の場合は行方向にタイトルを出力する
                        editor.RowTypes["RowDefault"].Default = true;
                        editor.RowTypes["RowDefault_3Line"].Default = false;
                    }
                }
                else
                {
                    // テーブル形式の場合は行方向にタイトルを出力する
                    editor.RowTypes["RowDefault"].Default = true;
                    editor.RowTypes["RowDefault_3Line"].Default = false;
                }
            }
            // Runs in every case; for Excel or non-tabular output the row types keep the settings
            // from the frame definition.
            return base.SetRowDigits(editor);
        }

        /// <summary>
        /// 列の桁数を設定します。
        /// </summary>
        /// <param name="editor">編集対象。</param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            if (m_CheckedIndices.IsScd)
            {
                // With the code shown, the width is the code digits plus a fixed 2 plus the info
                // width. For example, SyohinKeta 13 and SyohinInfoWidthDigits 20 give 13 + 2 + 20
                // = 35.
                editor.ColumnTypes["ColKey3"].WidthDigits = m_CheckedIndices.SysInfo.SyohinKeta + 2 + m_CheckedIndices.SyohinInfoWidthDigits;
            }
            else
            {
                // Without the code, only the info width remains; with the same numbers, 20.
                editor.ColumnTypes["ColKey3"].WidthDigits = m_CheckedIndices.SyohinInfoWidthDigits;
            }
        }

        /// <summary>
        /// 非表示となる列名を返します。
        /// </summary>
        /// <returns>非表示となる列名のコレクション。</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            List<String> invisibleColumnNames = new List<string>();
            // ColTaniKubun is hidden only when the TaniKubun flag is off; no other column is ever
            // hidden here.
            if (!m_CheckedIndices.IsTaniKubun) invisibleColumnNames.Add("ColTaniKubun");
            return invisibleColumnNames;
        }

        /// <summary>
        /// 非表示となるセル名を返します。
        /// </summary>
        /// <returns>非表示となるセル名のコレクション。</returns>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            List<string> invisibleCellNames = new List<string>();
            // Always returns an empty list, so no cell is hidden.
            return invisibleCellNames;
        }

        /// <summary>
        /// 非表示となる行名を返します。
        /// </summary>
        /// <returns>非表示となる行名のコレクション。</returns>
        protected override IEnumerable<string> GetInvisibleRowNames()
        {
            List<string> invisibleRowNames = new List<string>();
            // Always returns an empty list, so no row is hidden.
            return invisibleRowNames;
        }

        /// <summary>
        /// エディタのその他の調整を行います。
        /// </summary>
        /// <param name="editor">編集対象。</param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // No further adjustment is made for this layout.
            return;
        }
    }
}
