/*
 * Collects batches of BEH4B00 records for a report print view and passes failures on to
 * subscribers. ConvertView takes a batch from the queue it is given, appends it to H4B00Result and
 * adds its size to the inherited AddedRecordCount. Failure wraps a failed result in
 * H4B00ReportEventArgs and raises FailedWithConstraint.
 */
#region

using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System;
using System.Collections.Generic;

#endregion

namespace TORMETO.Pelrinix.Client.Report.H4B00
{
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEH4B00>>
    {
        private List<BEH4B00> m_H4B00Result = new List<BEH4B00>();

        public List<BEH4B00> H4B00Result
        {
            get
            {
                return m_H4B00Result;
            }

            set
            {
                // Replacing the list means later ConvertView calls append to the new list, while
                // records already added stay in the old one.
                m_H4B00Result = value;
            }
        }

        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// 印刷View用に残高情報List
        /// </summary>
        private readonly List<BEH4B00> m_H4B00ViewResult = new List<BEH4B00>();

        /// <summary>
        /// 印刷View用に残高情報List
        /// </summary>
        public List<BEH4B00> H4B00ViewResult
        {
            get
            {
                return m_H4B00ViewResult;
            }
        }

        /// <summary>
        /// 総括表印刷View用初期化
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }


        /// <summary>
        /// Viewへ変換処理
        /// </summary>
        /// <param name="queuedEntities"></param>
        protected override void ConvertView(Queue<List<BEH4B00>> queuedEntities)
        {
            // Only one batch is taken per call, and an empty queue leaves both the count and the
            // list unchanged.
            if (queuedEntities.Count > 0)
            {
                List<BEH4B00> work = queuedEntities.Dequeue();
                // With a batch of 3 records and a count of 5, the count becomes 8, matching the
                // records appended next.
                this.AddedRecordCount += work.Count;
                this.H4B00Result.AddRange(work);
            }
        }

        /// <summary>
        /// 失敗時処理
        /// </summary>
        /// <param name="result"></param>
        public void Failure(BusinessEntityResult<List<BEH4B00>> result)
        {
            // With no subscribers, the failure is dropped without any effect.
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new H4B00ReportEventArgs() { Result = result });
            }
        }
    }

    /// <summary>
    /// Handlers receive plain EventArgs and must cast to this type to read Result.
    /// </summary>
    internal class H4B00ReportEventArgs : EventArgs
    {
        public BusinessEntityResult<List<BEH4B00>> Result
        {
            get;
            set;
        }
    }
}
