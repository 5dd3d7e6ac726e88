/*
 * Collects the H4D00 report results for the view. Each ConvertView call takes at most one queued
 * list, adds its size to AddedRecordCount and appends its entries to AllResult. Failure passes a
 * failed result on to FailedWithConstraint subscribers. The result lists are created once and
 * returned by reference, so callers see and can change the same instances.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H4D00
{
    /// <summary>
    /// 帳票のビュー定義情報
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEH4D00>>
    {
        #region Public Properties

        /// <summary>
        /// Raised by Failure with the failed result passed in PelrinixReportEventArgs.
        /// </summary>
        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// データ作成結果
        /// </summary>
        public List<BEH4D00> ReportDenkuResult
        {
            get { return m_ReportDenkuResult; }
        }

        /// <summary>
        /// データ作成結果
        /// </summary>
        public List<BEH4D00> ReportResult
        {
            get { return m_ReportResult; }
        }

        
        /// <summary>
        /// データ作成結果
        /// </summary>
        public List<BEH4D00> AllResult
        {
            get { return m_AllResult; }
        }
        #endregion

        #region Public Methods

        public override void InitializeView()
        {
            base.InitializeView();
        }


        /// <summary>
        /// ビジネスエンティティーからデータソースへ変換する
        /// </summary>
        /// <param name="queuedEntities"></param>
        protected override void ConvertView(Queue<List<BEH4D00>> queuedEntities)
        {
            // Takes only the first queued list per call and leaves any others in the queue; an
            // empty queue changes nothing.
            if ( queuedEntities.Count > 0 )
            {
                List<BEH4D00> resultEntity = queuedEntities.Dequeue();
                AddedRecordCount += resultEntity.Count;
                AllResult.AddRange(resultEntity);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Does nothing when no handler is attached; otherwise it wraps the result in
        /// PelrinixReportEventArgs with this view as the sender.
        /// </summary>
        public void Failure(BusinessEntityResult<List<BEH4D00>> result)
        {
            //失敗処理を行う
            if ( FailedWithConstraint != null )
                FailedWithConstraint(this, new PelrinixReportEventArgs()
                {
                    Result = result
                });
        }

        #endregion
        #region Membar

        private readonly List<BEH4D00> m_ReportDenkuResult = new List<BEH4D00>();

        private readonly List<BEH4D00> m_ReportResult = new List<BEH4D00>();

        private readonly List<BEH4D00> m_AllResult = new List<BEH4D00>();

        #endregion

    }
    
}
