/*
 * Customizes the C4300 report layout for the Torihiki editor, using only the check flags of a
 * C4300 condition. The ColKey3 width is set from the code digits of the Key3 type (Tokuisaki or
 * Shiresaki), plus a fixed 2, plus the condition's TorihikisakiWidthDigits. ColTaniKubun is hidden
 * when its flag is off. The overrides for invisible cells and rows, and AdjustItems, add nothing.
 */
using TORMETO.Pelrinix.BusinessEntity;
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
    internal class LayoutEditorC4300Torihiki : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// チェック状態
        /// </summary>
        private BEC4300Condition m_CheckedIndices;

        /// <summary>
        /// <see cref="LayoutEditorC4300Torihiki"/> クラスのインスタンスを初期化します。
        /// </summary>
        public LayoutEditorC4300Torihiki(BEC4300Condition checkedIndices)
        {
            // The condition is read each time an override runs, so flag changes made after
            // construction are still seen.
            m_CheckedIndices = checkedIndices;
        }

        /// <summary>
        /// 列の桁数を設定します。
        /// </summary>
        /// <param name="editor">編集対象。</param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // Only Tokuisaki and Shiresaki change the width; for any other Key3 value, ColKey3
            // keeps its existing width.
            if (m_CheckedIndices.Key3 == KomokuID.Tokuisaki)
            {
                // For example, TokuisakiKeta 6 and TorihikisakiWidthDigits 30 give 6 + 2 + 30 =
                // 38.
                editor.ColumnTypes["ColKey3"].WidthDigits = m_CheckedIndices.SysInfo.TokuisakiKeta + 2 + m_CheckedIndices.TorihikisakiWidthDigits;
            }
            else if(m_CheckedIndices.Key3 == KomokuID.Shiresaki)
            {
                // Same sum as above, but using ShireKeta for the code digits.
                editor.ColumnTypes["ColKey3"].WidthDigits = m_CheckedIndices.SysInfo.ShireKeta + 2 + m_CheckedIndices.TorihikisakiWidthDigits;
            }
        }

        /// <summary>
        /// 非表示となる列名を返します。
        /// </summary>
        /// <returns>非表示となる列名のコレクション。</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            List<String> invisibleColumnNames = new List<string>();
            // ColTaniKubun is hidden only when the TaniKubun flag is off.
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
