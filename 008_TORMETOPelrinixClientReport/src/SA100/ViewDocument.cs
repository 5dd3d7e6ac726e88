/*
 * Holds the SA100 results shown on screen: the rows as returned, the rows expanded for display,
 * and ReportResult, which ReportController points at one of those two lists. Failure passes a
 * failed result on to any FailedWithConstraint subscribers.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TormetoFramework = TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.SA100
{
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BESA100>> 
    {

        public override void InitializeView()
        {
            base.InitializeView();
        }

        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// All three lists start empty, so readers never see null unless a setter assigns it.
        /// </summary>
        private List<BESA100> m_ReportResult = new List<BESA100>();

        private List<BESA100> m_Result = new List<BESA100>();
        public List<BESA100> Result
        {
            get
            {
                return m_Result;
            }
            set
            {
                m_Result = value;
            }
        }

        private List<BESA100> m_ResultByCondition = new List<BESA100>();
        public List<BESA100> ResultByCondition
        {
            get
            {
                return m_ResultByCondition;
            }
            set
            {
                m_ResultByCondition = value;
            }
        }

        public List<BESA100> ReportResult
        {
            get
            {
                return m_ReportResult;
            }
            set
            {
                m_ReportResult = value;
            }
        }

        public void Failure(TormetoFramework.BusinessEntityResult<List<BESA100>> result)
        {
            // With no subscribers, Failure does nothing; otherwise the event args carry the failed
            // result.
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new PelrinixReportEventArgs { Result = result });
            }
        }


    }
}
