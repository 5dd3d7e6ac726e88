/*
 * Decides which columns of the H7400 report design are hidden and how wide the customer column is,
 * by overriding hooks of PelrinixReportLayoutEditor with answers taken from the BEH7400Condition
 * given at construction. GetInvisibleColumnNames turns the payment, bill, receivable, unpaid and
 * amount display settings into column type names to hide, while the cell and row hooks hide
 * nothing. AdjustItems sizes ColTokuisaki. After the base edit, OnEdit marks RowDefault as the
 * default row only for non-Excel output without a per-rate breakdown.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework.ClientProxy;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H7400 {
    /// <summary>
    /// 得意先別売上集計表（Ｈ７４００）
    /// </summary>
    internal class LayoutEditorH7400 : PelrinixReportLayoutEditor {
        #region === フィールド ===
        /// <summary>条件</summary>
        private BEH7400Condition m_Condition;
        #endregion
 
        #region === コンストラクタ ===
        /// <summary>
        /// 得意先別売上集計表 帳票レイアウトの編集クラスです。
        /// </summary>
        /// <param name="condition">条件</param>
        public LayoutEditorH7400(BEH7400Condition condition) {
            // Every override below reads this condition.
            m_Condition = condition;
        }
        #endregion

        #region === 列定義ファイルの各列定義の設定 ===

        /// <summary>
        /// 非表示にするタイプ名の列挙を取得します。
        /// </summary>
        /// <returns>非表示タイプ名の列挙</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames() {
            List<string> invisibles = new List<string>();

            // 入金
            if (!m_Condition.IsNyukin) {
                invisibles.Add("ColNyukinUchiwake1");
                invisibles.Add("ColNyukinUchiwake2");
                invisibles.Add("ColNyukinUchiwake3");
                invisibles.Add("ColNyukinUchiwake4");
                invisibles.Add("ColNyukinUchiwake5");
                invisibles.Add("ColNyukinUchiwake6");
                invisibles.Add("ColNyukinUchiwake7");
                invisibles.Add("ColNyukinUchiwake8");
            }
            // 入金が選択され、内訳を任意選択した場合
            else {
                // Reads indexes 0 to 7, so UchiwakeList must hold at least eight entries when
                // IsNyukin is true. A slot at index n whose Name is null or empty hides
                // ColNyukinUchiwake(n+1); for example, an empty Name at index 2 hides
                // ColNyukinUchiwake3.
                if (String.IsNullOrEmpty(m_Condition.UchiwakeList[0].Name)) {
                    invisibles.Add("ColNyukinUchiwake1");
                }
                if (String.IsNullOrEmpty(m_Condition.UchiwakeList[1].Name)) {
                    invisibles.Add("ColNyukinUchiwake2");
                }
                if (String.IsNullOrEmpty(m_Condition.UchiwakeList[2].Name)) {
                    invisibles.Add("ColNyukinUchiwake3");
                }
                if (String.IsNullOrEmpty(m_Condition.UchiwakeList[3].Name)) {
                    invisibles.Add("ColNyukinUchiwake4");
                }
                if (String.IsNullOrEmpty(m_Condition.UchiwakeList[4].Name)) {
                    invisibles.Add("ColNyukinUchiwake5");
                }
                if (String.IsNullOrEmpty(m_Condition.UchiwakeList[5].Name)) {
                    invisibles.Add("ColNyukinUchiwake6");
                }
                if (String.IsNullOrEmpty(m_Condition.UchiwakeList[6].Name)) {
                    invisibles.Add("ColNyukinUchiwake7");
                }
                if (String.IsNullOrEmpty(m_Condition.UchiwakeList[7].Name)) {
                    invisibles.Add("ColNyukinUchiwake8");
                }
            }

            // 手形
            if (!m_Condition.IsTegata) {
                // The bill, receivable and unpaid flags each hide a single column when they are
                // off.
                invisibles.Add("ColTegataZandaka");
            }

            // 売掛金
            if (!m_Condition.IsUriage) {
                invisibles.Add("ColUriageSaiken");
            }

            // 未収金
            if (!m_Condition.IsMisyu) {
                invisibles.Add("ColMikaisyuZandaka");
            }

            // 金額表示区分
            switch (m_Condition.AmountDisplayType) {
                // Among the four amount columns: None leaves only ColZeikomiUriage visible,
                // Zeikomi leaves ColUriagedaka and ColSyohizeiTo, ZeiNuki hides only
                // ColUchiSyohizeiTo, and ZeikomiZeinuki leaves ColZeikomiUriage and
                // ColUchiSyohizeiTo. Any other value hides none of them.
                case AmountDisplayType.None:
                    invisibles.Add("ColUriagedaka");
                    invisibles.Add("ColSyohizeiTo");
                    invisibles.Add("ColUchiSyohizeiTo");
                    break;
                case AmountDisplayType.Zeikomi:
                    invisibles.Add("ColZeikomiUriage");
                    invisibles.Add("ColUchiSyohizeiTo");
                    break;
                case AmountDisplayType.ZeiNuki:
                    invisibles.Add("ColUchiSyohizeiTo");
                    break;
                case AmountDisplayType.ZeikomiZeinuki:
                    invisibles.Add("ColUriagedaka");
                    invisibles.Add("ColSyohizeiTo");
                    break;
            }

            return invisibles;
        }

        #endregion

        #region === 項目定義ファイルの各項目定義の設定 ===

        /// <summary>
        /// 非表示にするタイプ名の列挙を取得します。
        /// </summary>
        /// <returns>非表示タイプ名の列挙</returns>
        protected override IEnumerable<string> GetInvisibleCellNames() {
            // Returns an empty list, so this report hides no cell.
            List<string> invisibles = new List<string>();
            return invisibles;
        }

        #endregion

        #region === 行定義ファイルの各行定義の設定 ===

        /// <summary>
        /// 非表示にするタイプ名の列挙を取得します。
        /// </summary>
        /// <returns>非表示タイプ名の列挙</returns>
        protected override IEnumerable<string> GetInvisibleRowNames() {
            // Likewise empty, so no row is hidden here; RowDefault is handled in OnEdit instead.
            List<string> invisibles = new List<string>();
            return invisibles;
        }

        #endregion

        #region === オーバーライド ===
        /// <summary>
        /// 列、行、側面、セルへの値設定を行います。
        /// </summary>
        /// <param name="editor"></param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor) {
            // 桁数を汎用ファイルから取引先桁数 + 取引先名桁数 + 2を求める
            int tokuisakiWideDigits = m_Condition.TorihikisakiWidthDigits
                + m_Condition.SysInfo.TokuisakiKeta
                + 2;

            // The width adds the two digit counts and 2, so 6 and 10 give 18.
            // TorihikisakiDisplayDigits is passed alongside unchanged.
            editor.SetColumnDigits("ColTokuisaki", tokuisakiWideDigits, m_Condition.TorihikisakiDisplayDigits);
        }
        #endregion

        /// <param name="editor"></param>
        protected override void OnEdit(OutputDesignLayoutBuilder editor) {
            // The base edit runs first, so the RowDefault change below comes after whatever the
            // base edit does to the row types.
            base.OnEdit(editor);

            RowType rowType = editor.RowTypes.Find("RowDefault");

            //内訳を混合して印字 かつ Excel以外
            if (!m_Condition.IsZeiritsuUchiwake && !editor.IsExcelDesign) {
                // Set only for non-Excel output with mixed rates. For Excel designs or a per-rate
                // breakdown, the Default flag stays as the design has it.
                rowType.Default = true;
            }


        }
    }
}
