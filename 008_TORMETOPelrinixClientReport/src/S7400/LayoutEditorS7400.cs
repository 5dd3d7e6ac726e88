/*
 * Adjusts the statement layout to the print conditions by overriding the hooks of
 * PelrinixReportLayoutEditor. The column hook hides several columns: the payment breakdown
 * columns, the bill, unpaid liability and unpaid balance columns, and whichever amount columns the
 * chosen display type leaves out. The cell and row hooks hide nothing. AdjustItems sets the
 * supplier code column width to the condition's width digits plus the system's supplier digit
 * count plus 2, so 10 and 6 give 18. OnEdit marks RowDefault as the default row when neither the
 * tax-rate breakdown nor an Excel design applies.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S7400
{
    #region レイアウトエディタ
    /// <summary>
    /// レイアウトエディタです。
    /// </summary>
    internal class LayoutEditorS7400 : PelrinixReportLayoutEditor
    {
        #region フィールド
        /// <summary>帳票オプション指定設定値</summary>
        private BES7400Condition m_Condition;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 既定のコンストラクタです。
        /// </summary>
        /// <param name="condition">帳票オプション設定クラス</param>
        public LayoutEditorS7400(BES7400Condition condition) :
            base()
        {
            // The condition is kept for the hook methods, which read it each time they run, so it
            // must not be null.
            m_Condition = condition;
        }
        #endregion

        #region 抽象メソッド実装
        /// <summary>
        /// 非表示にする列の列要素名の一覧を取得します
        /// ※取得した一覧に含まれる列要素が非表示になります
        /// </summary>
        /// <returns>列要素名の一覧</returns>
        protected override System.Collections.Generic.IEnumerable<string> GetInvisibleColumnNames()
        {
            System.Collections.Generic.List<string> columnNames = new System.Collections.Generic.List<string>();
            // When the breakdown option is off, all eight breakdown columns are hidden whatever
            // their names are.
            if (!m_Condition.IsShiharaiUchiwake)
            {
                // 支払内訳1
                columnNames.Add("ColShiharaiUchiwake1");
                // 支払内訳2
                columnNames.Add("ColShiharaiUchiwake2");
                // 支払内訳3
                columnNames.Add("ColShiharaiUchiwake3");
                // 支払内訳4
                columnNames.Add("ColShiharaiUchiwake4");
                // 支払内訳5
                columnNames.Add("ColShiharaiUchiwake5");
                // 支払内訳6
                columnNames.Add("ColShiharaiUchiwake6");
                // 支払内訳7
                columnNames.Add("ColShiharaiUchiwake7");
                // 支払内訳8
                columnNames.Add("ColShiharaiUchiwake8");
            }
            else
            {
                // 支払sagaku内訳1
                if (string.IsNullOrEmpty(m_Condition.UchiwakeList[0].Name))
                {
                    // With the option on, a breakdown column stays visible only if its
                    // UchiwakeList entry has a name. The list must hold at least eight entries,
                    // since indexes 0 to 7 are read.
                    columnNames.Add("ColShiharaiUchiwake1");
                }
                // 支払sagaku内訳2
                if (string.IsNullOrEmpty(m_Condition.UchiwakeList[1].Name))
                {
                    columnNames.Add("ColShiharaiUchiwake2");
                }
                // 支払sagaku内訳3
                if (string.IsNullOrEmpty(m_Condition.UchiwakeList[2].Name))
                {
                    columnNames.Add("ColShiharaiUchiwake3");
                }
                // 支払sagaku内訳4
                if (string.IsNullOrEmpty(m_Condition.UchiwakeList[3].Name))
                {
                    columnNames.Add("ColShiharaiUchiwake4");
                }
                // 支払sagaku内訳5
                if (string.IsNullOrEmpty(m_Condition.UchiwakeList[4].Name))
                {
                    columnNames.Add("ColShiharaiUchiwake5");
                }
                // 支払sagaku内訳6
                if (string.IsNullOrEmpty(m_Condition.UchiwakeList[5].Name))
                {
                    columnNames.Add("ColShiharaiUchiwake6");
                }
                // 支払sagaku内訳7
                if (string.IsNullOrEmpty(m_Condition.UchiwakeList[6].Name))
                {
                    columnNames.Add("ColShiharaiUchiwake7");
                }
                // 支払sagaku内訳8
                if (string.IsNullOrEmpty(m_Condition.UchiwakeList[7].Name))
                {
                    columnNames.Add("ColShiharaiUchiwake8");
                }
            }
            // Each of the next three flags hides one column on its own, independent of the
            // breakdown setting.
            if (!m_Condition.IsTegata)
            {
                // 手形残高
                columnNames.Add("ColTegataZandaka");
            }
            if (!m_Condition.IsMibaraiSaimu)
            {
                //  未払債務額
                columnNames.Add("ColMibaraiSaimu");
            }
            if (!m_Condition.IsMibarai)
            {
                //  未払残高
                columnNames.Add("ColMibaraiZandaka");
            }

            // Each display type hides the amount columns it does not show. Komi keeps only
            // ColZeikomiShire, Sotomen keeps ColShiredaka and ColSyohizeiTo, None keeps all but
            // ColUchiSyohizeiTo, and Betsusho keeps ColZeikomiShire and ColUchiSyohizeiTo. Any
            // other value hides none of them.
            switch (m_Condition.AmountDisplayType)
            {
                case AmountDisplayType.Komi:
                    columnNames.Add("ColShiredaka");
                    columnNames.Add("ColSyohizeiTo");
                    columnNames.Add("ColUchiSyohizeiTo");
                    break;
                case AmountDisplayType.Sotomen:
                    columnNames.Add("ColZeikomiShire");
                    columnNames.Add("ColUchiSyohizeiTo");
                    break;
                case AmountDisplayType.None:
                    columnNames.Add("ColUchiSyohizeiTo");
                    break;
                case AmountDisplayType.Betsusho:
                    columnNames.Add("ColShiredaka");
                    columnNames.Add("ColSyohizeiTo");
                    break;
            }
            return columnNames;
        }
        /// <summary>
        /// 非表示にするセルの要素名の一覧を取得します
        /// ※取得した一覧に含まれるセルが非表示になります
        /// </summary>
        /// <returns>セルの要素名の一覧</returns>
        protected override System.Collections.Generic.IEnumerable<string> GetInvisibleCellNames()
        {
            // This report hides no cells, so an empty list is returned rather than null; the row
            // hook below does the same.
            System.Collections.Generic.List<string> cellNames = new System.Collections.Generic.List<string>();

            return cellNames;
        }
        /// <summary>
        /// 非表示にする行の要素名の一覧を取得します
        /// ※取得した一覧に含まれる行が非表示になります
        /// </summary>
        /// <returns>行の要素名の一覧</returns>
        protected override System.Collections.Generic.IEnumerable<string> GetInvisibleRowNames()
        {
            System.Collections.Generic.List<string> rowNames = new System.Collections.Generic.List<string>();

            return rowNames;
        }
        /// <summary>
        /// 帳票デザイン出力列・項目情報リストを編集します
        /// </summary>
        /// <param name="editor">帳票デザインエディタ</param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // 仕入先コード列の文字数
            var torihikisakiWidth = m_Condition.TorihikisakiWidthDigits
                                  + m_Condition.SysInfo.ShireKeta
                                  + 2;
            // 仕入先コード部分の文字数と桁数を変更
            editor.SetColumnDigits("ColShiresaki", torihikisakiWidth, m_Condition.TorihikisakiDisplayDigits);
        }

        /// <summary>
        /// 帳票を編集します
        /// </summary>
        /// <param name="editor">帳票編集クラス</param>
        protected override void OnEdit(OutputDesignLayoutBuilder editor)
        {
            // The base edit runs first, so the default-row setting below is applied on top of what
            // it produced.
            base.OnEdit(editor);
            var Row = editor.RowTypes.Find("RowDefault");

            if (!m_Condition.IsZeiritsuUchiwake && !editor.IsExcelDesign)
            {
                // RowDefault is changed only when both conditions hold, so an Excel design or an
                // active rate breakdown leaves its default flag as designed.
                Row.Default = true;
            }
        }
        #endregion
    }
    #endregion
}
