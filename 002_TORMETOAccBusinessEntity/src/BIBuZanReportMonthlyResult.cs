/*
 * Returns the monthly balance reports together with the index of the last month's column.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
    [Serializable]
    public class BIBuZanReportMonthlyResult : BusinessResult
    {
        public List<BEBuZanReport> ReportList
        {
            get { return this.m_ReportList; }
            set { this.m_ReportList = value; }
        }

        /// <summary>
        /// Starts as an empty list, so ReportList is null only if a caller sets it to null.
        /// </summary>
        private List<BEBuZanReport> m_ReportList = new List<BEBuZanReport>();

        /// <summary>
        /// 最終月のインデックス
        /// </summary>
        [ToStringParameter]
        public int LastMoneySetColumnNumber { get; set; }
    }
}
