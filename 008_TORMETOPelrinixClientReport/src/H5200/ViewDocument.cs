/*
 * Two view documents collect the batches of business entities queued for a report. Each
 * ConvertView call dequeues at most one batch, adds its count to AddedRecordCount and appends it
 * to a list. ViewDocument fills AllResult, and InvoiceViewDocument fills H5100Result, whose setter
 * can replace the list. Each Failure method raises FailedWithConstraint with the failed result
 * wrapped in event arguments.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Client.Report.H5200;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.H5200
{
    /// <summary>
    /// ReportResult is exposed read-only and is not filled by any code here; ConvertView fills only
    /// AllResult.
    /// </summary>
    class ViewDocument : PelrinixReportViewDocumentBase<List<BEH5200>>
    {
        #region Define life events

        /// <summary>
        /// 制約条件の超過時に発生する
        /// </summary>
        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// 顧客一覧のパターンで取得したデータを保持するための変数
        /// </summary>
        readonly List<BEH5200> m_ReportResult = new List<BEH5200>();
        /// <summary>
        /// 税率別内訳が含まれレコードを(一時的に)保持するための変数
        /// </summary>
        readonly List<BEH5200> m_AllResult = new List<BEH5200>();

        #endregion

        #region Define Public properties

        /// <summary>
        /// 顧客一覧のパターンで取得したデータを保持するための変数
        /// </summary>
        public List<BEH5200> ReportResult
        {
            get { return this.m_ReportResult; }
        }
        /// <summary>
        /// 税率別内訳が含まれレコードを(一時的に)保持するための変数
        /// </summary>
        public List<BEH5200> AllResult
        {
            get { return this.m_AllResult; }
        }

        #endregion

        #region Define public methods

        /// <summary>
        /// 帳票ビューの初期化を行います。
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>
        /// 帳票ビューを構築します。
        /// </summary>
        /// <param name="queuedEntities">キューに格納された、ビジネスエンティティ</param>
        protected override void ConvertView(Queue<List<BEH5200>> queuedEntities)
        {
            if (queuedEntities.Count > 0)
            {
                // An empty queue leaves both the count and the list unchanged. A non-empty queue
                // loses only its first batch per call.
                List<BEH5200> beH5200 = queuedEntities.Dequeue();
                this.AddedRecordCount += beH5200.Count;
                this.AllResult.AddRange(beH5200);
            }
        }

        /// <summary>
        /// 制約条件を超過したときに発生する
        /// </summary>
        public void Failure(TORMETO.BaseFramework.BusinessEntityResult<List<BEH5200>> result)
        {
            if (null != this.FailedWithConstraint)
            {
                // The event fires only when a handler is attached, and the result is passed
                // through PelrinixReportEventArgs.
                this.FailedWithConstraint(this, new PelrinixReportEventArgs { Result = result });
            }
        }

        #endregion
    }
    class InvoiceViewDocument : PelrinixReportViewDocumentBase<List<BEH5100>>
    {
        #region Define life events

        /// <summary>
        /// 制約条件の超過時に発生する
        /// </summary>
        public event EventHandler FailedWithConstraint;

        #endregion

        #region Define Private instance

        /// <summary>
        /// インボイス適格請求書登録番号の更新データを保持する
        /// </summary>
        List<BEH5100> m_H5100Result = new List<BEH5100>();

        #endregion

        #region Define Public properties

        /// <summary>
        /// インボイス適格請求書登録番号の更新データを保持する
        /// </summary>
        public List<BEH5100> H5100Result
        {
            get { return this.m_H5100Result; }
            // Replacing the list discards earlier batches, and later ConvertView calls append to
            // the new list.
            set { this.m_H5100Result = value; }
        }

        #endregion

        #region Define public methods

        /// <summary>
        /// 帳票ビューの初期化を行います。
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>
        /// 帳票ビューを構築します。
        /// </summary>
        /// <param name="queuedEntities">キューに格納された、ビジネスエンティティ</param>
        protected override void ConvertView(Queue<List<BEH5100>> queuedEntities)
        {
            if (queuedEntities.Count > 0)
            {
                // Despite the variable name, the batch holds BEH5100 entities.
                List<BEH5100> beH5200 = queuedEntities.Dequeue();
                this.AddedRecordCount += beH5200.Count;
                this.H5100Result.AddRange(beH5200);
            }
        }

        /// <summary>
        /// 制約条件を超過したときに発生する
        /// </summary>
        public void Failure(BusinessEntityResult<List<BEH5100>> result)
        {
            if (null != this.FailedWithConstraint)
            {
                // Uses ReportEventArgs, which holds the BEH5100 result type, instead of
                // PelrinixReportEventArgs.
                this.FailedWithConstraint(this, new ReportEventArgs { Result = result });
            }
        }

        #endregion
    }
    /// <summary>引数と返り値を格納する</summary>
    class ReportEventArgs : EventArgs
    {
        /// <summary>引数と返り値を格納する</summary>
        public ReportEventArgs()
        {
        }

        /// <summary>
        /// Carries the failed BEH5100 result to FailedWithConstraint handlers.
        /// </summary>
        public BusinessEntityResult<List<BEH5100>> Result { get; set; }
    }
}
