/*
 * Carries the sort options for fetching JournalPay rows: the column to order by when the first row
 * is taken, and the sort direction. CopyTo and Clone delegate to BusinessEntityBase, as in the
 * entity classes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// ビジネスエンティティ：給与仕訳検索条件
    /// </summary>
    [global::System.Serializable]
    public class BEJournalPayCondition : BusinessEntityBase {
        #region 検証
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// プロパティの値の検証を行います
        /// </summary>
        /// <returns>エラーがない場合はtrue、それ以外の場合はfalse</returns>
        public bool Validate() {
            StringBuilder invalidMessageBuilder = new StringBuilder();
            m_InvalidMessage = string.Empty;

            if (invalidMessageBuilder.Length > 0) { m_InvalidMessage = invalidMessageBuilder.ToString(); return false; }
            return true;
        }

        #endregion

        /// <summary>
        /// Defaults to LineNumber, because that member has the value 0 and an unset enum field is
        /// 0. It is the only column the enum offers.
        /// </summary>
        private OrderByType m_OrderBy;
        /// <summary>
        /// 先頭データ取得時のソート順
        /// </summary>
        public OrderByType OrderBy
        {
            get { return m_OrderBy; }
            set { m_OrderBy = value; }
        }

        /// <summary>
        /// Starts as true, which the summary defines as ascending; set it to false for descending.
        /// </summary>
        private bool m_OrderByDirection = true;
        /// <summary>
        /// ソートの方向(true:昇順)
        /// </summary>
        public bool OrderByDirection
        {
            get { return m_OrderByDirection; }
            set { m_OrderByDirection = value; }
        }

        public string GetInvalidMessage() {
            return m_InvalidMessage;
        }

        public void CopyTo(BEJournalPayCondition obj) {
            base.CopyTo(obj);
        }

        public new BEJournalPayCondition Clone() {
            // Hides the base Clone, and the cast fails with InvalidCastException if the base
            // result is of another type.
            return (BEJournalPayCondition)base.Clone();
        }

        /// <summary>
        /// ビジネスエンティティ：給与仕訳検索条件で取得可能な列
        /// </summary>
        public enum OrderByType {
            /// <summary>
            /// 行番号
            /// </summary>
            LineNumber = 0,
        }
    }
}
