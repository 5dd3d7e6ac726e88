/*
 * Adjusts the SA500 report layout from the output condition before printing. For non-Excel table
 * output it decides whether the three-line or the normal detail row is the default. It widens the
 * product name column to include the code when codes are shown, and it hides cumulative-amount
 * columns, the location column and the warehouse title cell according to the condition and the
 * stock-management setting. The base editor calls the overrides, and they depend only on the three
 * fields set in the constructor.
 */
using System.Collections.Generic;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.SA500
{
    /// <summary>
    /// 生産管理売上分析表SA500のレイアウトを編集するレイアウト編集
    /// </summary>
    internal class SA500LayoutEditor : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Supplies every flag and width that the overrides read. The same instance is kept for the
        /// editor's lifetime.
        /// </summary>
        private readonly BESA500Condition m_Condition;

        /// <summary>
        /// Combined with m_IsExcel, this decides whether SetRowDigits changes the default row type.
        /// </summary>
        private readonly bool m_IsTable;

        private readonly bool m_IsExcel;


        /// <summary>
        /// 新しいインスタンスを生成
        /// </summary>
        /// <param name="beCondition">生産管理売上分析表出力条件</param>
        /// <param name="isTable">表形式印刷指定</param>
        /// <param name="isExcel">Excel出力指定</param>
        public SA500LayoutEditor(BESA500Condition beCondition, bool isTable, bool isExcel)
        {
            // Stored without a null check, so a null condition fails only later, when an override
            // reads it.
            m_Condition = beCondition;
            m_IsExcel = isExcel;
            m_IsTable = isTable;
        }

        #region 固有メソッド

        /// <summary>
        /// 行の種別ごとの設定を行います
        /// </summary>
        /// <param name="editor"></param>
        /// <returns></returns>
        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // Excel output and non-table output leave the row defaults as the layout defines them.
            if (!m_IsExcel && m_IsTable)
            {
                // The three-line row is needed only when product name 2 is on and at least one of
                // spec, color or size is on.
                if (m_Condition.IsSyohinMei2 && (m_Condition.IsKikaku || m_Condition.IsColor || m_Condition.IsSize))
                {
                    // Exactly one of the two row types is marked default in each branch, so they
                    // never both end up true here.
                    editor.RowTypes["RowDefault_3Line"].Default = true;
                    editor.RowTypes["RowDefault"].Default = false;
                }
                else
                {
                    editor.RowTypes["RowDefault"].Default = true;
                    editor.RowTypes["RowDefault_3Line"].Default = false;
                }
            }

            // The base row setup runs after the defaults are switched, so it sees the row type
            // chosen here.
            return base.SetRowDigits(editor);
        }

        /// <summary>
        /// 列の幅の設定を行います
        /// </summary>
        /// <param name="editor"></param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // When codes are shown, the code width plus 2 is added. For example, SyohinKeta 8 and
            // SyohinInfoWidthDigits 30 give a width of 10 + 30 = 40. With IsScd off the width is
            // just 30.
            int SyohinCode = m_Condition.IsScd ? m_Condition.SysInfo.SyohinKeta + 2 : 0;
            editor.ColumnTypes["ColSyohinmei"].WidthDigits = SyohinCode + m_Condition.SyohinInfoWidthDigits;
        }

        /// <summary>
        /// 設定パラメータによって、非表示となる列名を取得します。
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            var invisibleColumnNames = new List<string>();

            //累計金額
            if (!m_Condition.IsRuikeiKingaku)
            {
                // The cumulative amount and its composition ratio are hidden together.
                invisibleColumnNames.Add("ColRuikeiKingaku");
                invisibleColumnNames.Add("ColKoseiRitsuRuikeiKingaku");
            }

            //ロケーション
            if ((m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Off &&
                !m_Condition.IsSokoGoto) ||
                !m_Condition.IsLocationNo)
            {
                // Hidden when the location option is off, or when stock management is off and
                // output is not per warehouse.
                invisibleColumnNames.Add("ColLocationNo");
            }

            return invisibleColumnNames;
        }

        /// <summary>
        /// 設定パラメータによって、非表示となるセル名を取得します。
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var invisibleCellNames = new List<string>();
            //倉庫
            if (m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                // Unlike the location column, this cell is hidden whenever stock management is
                // off, even if output is per warehouse.
                invisibleCellNames.Add("SokoTitle");
            }

            return invisibleCellNames;
        }

        #endregion
    }
}
