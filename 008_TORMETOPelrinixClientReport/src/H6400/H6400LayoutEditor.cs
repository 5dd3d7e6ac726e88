/*
 * Adapts the customer-by-customer import list's layout to a stored condition: it hides the
 * header's aggregation title cell when no aggregation key is chosen, and sets the customer
 * column's width from condition and system digit counts.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H6400
{
    /// <summary>
    /// 得意先別データ取込一覧表のクライアントレイアウト変換処理です。
    /// </summary>
    internal class H6400LayoutEditor : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Read by both overrides and not null-checked, so a null condition fails only when the
        /// layout is edited.
        /// </summary>
        private readonly BEH6400Condition m_Condition;

        /// <summary>
        /// 得意先別データ取込一覧表のクライアントレイアウト変換処理のインスタンスを初期化します。
        /// </summary>
        /// <param name="beCondition">得意先別データ取込一覧表バックエンドDLL用の条件設定エンティティ。</param>
        public H6400LayoutEditor(BEH6400Condition beCondition)
        {
            m_Condition = beCondition;
        }

        #region PelrinixReportLayoutEditorの実装

        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            List<string> invisibleCellNames = new List<string>();

            // 集計項目が指定されていないときは、ヘッダの集計項目を非表示とする。
            if (m_Condition.Key1 == KomokuID.None)
            {
                invisibleCellNames.Add("Key1Title");
            }

            // Empty when a key is chosen, so nothing is hidden.
            return invisibleCellNames;
        }

        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            int tokuisakiHalfWidth = m_Condition.TorihikisakiWidthDigits;

            int tokuisakiMojiSu = m_Condition.SysInfo.TokuisakiKeta;
            // For example, width 10 and digit count 6 give 10 + 6 + 2 = 18.
            int totalColWidth = tokuisakiHalfWidth + tokuisakiMojiSu + 2;
            editor.SetColumnDigits("ColTokuisaki", totalColWidth, m_Condition.TorihikisakiDisplayDigits);
        }

        #endregion
    }
}
