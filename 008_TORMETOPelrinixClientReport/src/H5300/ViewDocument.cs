/*
 * Gathers the H5300 result lists into one list for the view and passes failures on to listeners.
 * Each ConvertView call moves at most one queued list into H5300Result and adds its records to the
 * count. Failure raises FailedWithConstraint with the failed result wrapped in
 * H5300ReportEventArgs.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H5300
{
    /// <summary>
    /// H5300:[沖縄貨物運送 指定代引送状管理表]View用Documentクラスです
    /// </summary>
    class ViewDocument : PelrinixReportViewDocumentBase<List<BEH5300>>
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ViewDocument()
        {
        }

        public List<BEH5300> H5300Result
        {
            get
            {
                return m_H5300Result;
            }
            set { m_H5300Result = value; }
        }

        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// 帳票前処理
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        protected override void ConvertView(Queue<List<BEH5300>> queuedEntities)
        {
            // An empty queue is skipped. Otherwise one list is dequeued; a list of 3 entries, for
            // example, adds 3 to AddedRecordCount and is appended after earlier results.
            if (queuedEntities.Count > 0)
            {
                var convertData = queuedEntities.Dequeue();

                AddedRecordCount += convertData.Count;
                H5300Result.AddRange(convertData);
            }
        }

        public void Failure(BusinessEntityResult<List<BEH5300>> result)
        {
            // With no subscribers the failure is dropped.
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new H5300ReportEventArgs() { Result = result});
            }
        }

        #region フィールド

        /// <summary>
        /// Starts as an empty list so the first AddRange has a target.
        /// </summary>
        private List<BEH5300> m_H5300Result = new List<BEH5300>();

        #endregion
    }

    class H5300ReportEventArgs : EventArgs
    {
        public H5300ReportEventArgs()
        {
        }

        public BusinessEntityResult<List<BEH5300>> Result { get; set; }
    }
}
