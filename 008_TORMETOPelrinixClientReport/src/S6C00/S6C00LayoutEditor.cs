/*
 * Adjusts the S6C00 report layout from the held condition through overrides of the base layout
 * editor. These overrides set column digit widths, list the columns and cells to hide, and place
 * and size items in the detail body. AdjustItems derives positions from column widths, including
 * ColDenno and ColDetail, whose digits SetColumnDigits sets.
 */
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.S6C00
{
    /// <summary>
    /// S6C00帳票用のレイアウト設定クラス
    /// </summary>
    internal class S6C00LayoutEditor : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// 帳票条件
        /// </summary>
        private readonly BES6C00Condition m_Condition;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="beCondition">帳票条件BE</param>
        public S6C00LayoutEditor(BES6C00Condition beCondition)
        {
            m_Condition = beCondition;
        }

        /// <summary>
        /// 幅の調整を行う
        /// </summary>
        /// <param name="editor">レアウト設定クラス</param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // Six digits when DenpyoNoKeta is TY_6, otherwise eight for any other value.
            int dennoDigits = m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.TY_6 ? 6 : 8;

            // The first argument is one more than the second: 7 and 6 for TY_6, 9 and 8 otherwise.
            editor.SetColumnDigits("ColDenno", dennoDigits + 1, dennoDigits);

            // With IsScd set, the detail column grows by SyohinKeta plus 2; for example,
            // SyohinKeta 13 adds 15.
            int addDigits = m_Condition.IsScd ? m_Condition.SysInfo.SyohinKeta + 2 : 0;

            // Both values build on the SyohinMeiWidthDigits set in the digits dialog, and the
            // first is 2 larger: width 40 with addDigits 15 gives 57 and 55.
            editor.SetColumnDigits("ColDetail", m_Condition.SyohinMeiWidthDigits + addDigits + 2, m_Condition.SyohinMeiWidthDigits + addDigits);
        }

        /// <summary>
        /// 非表示列名リストを取得する
        /// </summary>
        /// <returns>非表示列名リスト</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            var invisibleCols = new List<string>();
            // Each flag left false hides one optional column; with all three true, the list is
            // empty.
            if (!m_Condition.IsIrisu)
            {
                invisibleCols.Add("ColIriHako");
            }

            if (!m_Condition.IsTani)
            {
                invisibleCols.Add("ColTani");
            }

            if (!m_Condition.IsBiko)
            {
                invisibleCols.Add("ColBiko");
            }

            return invisibleCols;
        }

        /// <summary>
        /// 非表示セル名リストを取得する
        /// </summary>
        /// <returns>非表示セル名リスト</returns>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var invisibleCells = new List<string>();

            if (m_Condition.Key1 == KomokuID.NO)
            {
                invisibleCells.Add("Key1Title");
            }

            if (!m_Condition.IsSeisanbi)
            {
                invisibleCells.Add("SeisanbiCaption");
                invisibleCells.Add("Seisanbi");
            }

            // The cell is hidden only when all three flags are off; any single one keeps it.
            if (!m_Condition.IsKikaku
                && !m_Condition.IsColor
                && !m_Condition.IsSize)
            {
                invisibleCells.Add("Kikaku_Color_Size");
            }

            if (!m_Condition.IsSyohinMei2)
            {
                invisibleCells.Add("SyohinMei2Caption");
                invisibleCells.Add("SyohinMei2");
            }
            return invisibleCells;
        }

        /// <summary>
        /// 明細に出力する項目の座標幅のみ修正する
        /// </summary>
        /// <param name="editor">レアウト設定クラス</param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // x sums the widths of the leading columns from left to right to give the left edge
            // for the items placed after them.
            float x = 0;
            x += editor.GetColumnWidth("ColDenpyoMark");    // 伝票記号
            x += editor.GetColumnWidth("ColDate");          // 日付
            x += editor.GetColumnWidth("ColDenno");         // 伝票No

            editor.GetHeaderItem("Bumon_Tanto_TekiyoCaption").Left = x.ToString();
            editor.GetBodyItem("Bumon_Tanto_Tekiyo").Left = x.ToString();

            // The three body items below start past ColMeisaiMark, one column right of the caption
            // row above.
            x += editor.GetColumnWidth("ColMeisaiMark");    // 明細記号

            editor.GetBodyItem("SpotMei").Left = x.ToString();
            editor.GetBodyItem("Kikaku_Color_Size").Left = x.ToString();
            editor.GetBodyItem("SyohinMei2").Left = x.ToString();

            // 規格・カラー・サイズ
            var kikakuItem = editor.GetBodyItem("Kikaku_Color_Size");
            // For example, SyohinKeta 13 with KikakuKatabanDisplayDigits 20 gives 13+2+20+7+5+2 =
            // 49 display digits and a width of 51.
            int kikakuDigits = m_Condition.SysInfo.SyohinKeta
                            + 2
                            + m_Condition.KikakuKatabanDisplayDigits
                            + 7
                            + 5
                            + 2;
            kikakuItem.DisplayDigits = kikakuDigits;
            kikakuItem.WidthDigits = kikakuDigits + 2;

            // 摘要欄全体の幅
            var tekiyoCol = new List<string> { "ColDetail", "ColIriHako", "ColSuryo", "ColTani", "ColTanka", "ColShire", "ColBiko" };
            editor.GetBodyItem("SyohinMei2").Width = tekiyoCol.Sum(col => editor.GetColumnWidth(col)).ToString();

            var spotItem = editor.GetBodyItem("SpotMei");
            var spotCol = new List<string> { "ColDetail", "ColIriHako", "ColSuryo", "ColTani", "ColTanka" };
            // SpotMei stops before ColShire and ColBiko, so it is narrower than SyohinMei2 by
            // those two widths.
            spotItem.Width = spotCol.Sum(col => editor.GetColumnWidth(col)).ToString();
        }
    }
}
