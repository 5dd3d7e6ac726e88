/*
 * Returns business analysis report data: functional and profitability rows, the calculation items,
 * and a flag set when an amount for a calculation item could not be found. Each list property
 * reads and writes a private field that starts as an empty list.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 経営分析レポート特有のRemoting返却用Entity
    /// </summary>
    [Serializable]
    public class BIBusinessAnalysisReportResult : BusinessResult
    {
        /// <summary>
        /// 計算用項目 対象箇所金額検索時に１つでも見つからない場合にtrueとする
        /// </summary>
        [ToStringParameter()]
        public bool CalculationItemNotFound { get; set; }

        /// <summary>
        /// 機能性の分析
        /// </summary>
        public List<BEBusinessAnalysisReport> FunctionalList
        {
            // Returns the backing field, which starts as an empty list.
            get
            {
                // The same list instance is returned, so a caller's changes show up in this
                // result.
                return m_FunctionalList;
            }
            // Replaces the list outright.
            set
            {
                // No null check, so a caller can set the list to null.
                m_FunctionalList = value;
            }
        }

        /// <summary>
        /// 収益性の分析
        /// </summary>
        public List<BEBusinessAnalysisReport> ProfitabilityList
        {
            // Returns the backing field, which starts as an empty list.
            get
            {
                // The same list instance is returned.
                return m_ProfitabilityList;
            }
            // Replaces the list outright.
            set
            {
                // No null check on the assigned value.
                m_ProfitabilityList = value;
            }
        }

        /// <summary>
        /// 計算用項目
        /// </summary>
        public List<BEBusinessAnalysisCalculation> ItemList
        {
            // Returns the backing field, which starts as an empty list.
            get
            {
                // The same list instance is returned.
                return m_ItemList;
            }
            // Replaces the list outright.
            set
            {
                // No null check on the assigned value.
                m_ItemList = value;
            }
        }

        /// <summary>
        /// 機能性データ
        /// </summary>
        private List<BEBusinessAnalysisReport> m_FunctionalList = new List<BEBusinessAnalysisReport>();

        /// <summary>
        /// 収益性データ
        /// </summary>
        private List<BEBusinessAnalysisReport> m_ProfitabilityList = new List<BEBusinessAnalysisReport>();

        /// <summary>
        /// 計算用項目
        /// </summary>
        private List<BEBusinessAnalysisCalculation> m_ItemList = new List<BEBusinessAnalysisCalculation>();

    }
}
