/*
 * Collects S5300 results for the report view. Each ConvertView call dequeues at most one batch,
 * adds its count to AddedRecordCount and appends it to S5300Result. Failure raises
 * FailedWithConstraint with the result wrapped in S5300ReportEventArgs, but only when a handler is
 * subscribed. S5300Result starts as an empty list, and its setter replaces the whole list.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S5300
{
    class ViewDocument : PelrinixReportViewDocumentBase<List<BES5300>>
    {
        #region フィールド定義

        /// <summary>納品データ印刷エンティティ</summary>
        private List<BES5300> m_S5300Result = new List<BES5300>();
        #endregion

        #region イベント
        /// <summary>エラー発生時イベント</summary>
        public event EventHandler FailedWithConstraint;

        #endregion

        #region プロパティ

        /// <summary>
        /// 抽出データ
        /// </summary>
        public List<BES5300> S5300Result
        {
            get { return m_S5300Result; }
            // Later batches are appended to whatever list is set here, and a null list makes
            // AddRange throw.
            set { m_S5300Result = value; }
        }
        #endregion


        #region InitializeView
        /// <summary>
        /// 帳票出力するデータの初期化
        /// </summary>
        /// <remarks>レポートビューに対してコールバックが呼ばれる前に実装側から呼ばれます。</remarks>
        public override void InitializeView()
        {
            base.InitializeView();
        }
        #endregion

        #region ConvertView
        /// <summary>
        /// AddViewします。
        /// </summary>
        /// <param name="queuedEntities">データ配列</param>
        /// <remarks>非同期実行中に指定した情報単位で呼び出されます。</remarks>
        protected override void ConvertView(Queue<List<BES5300>> queuedEntities)
        {
            // An empty queue leaves everything unchanged. Only one batch is taken per call, and
            // any further batches remain in the queue.
            if (queuedEntities.Count > 0)
            {

                List<BES5300> tempResultDisp = queuedEntities.Dequeue();

                //一件分出力したとして加算
                AddedRecordCount += tempResultDisp.Count;
                // A batch of 3 raises AddedRecordCount by 3 and adds 3 entries to S5300Result.
                S5300Result.AddRange(tempResultDisp);
            }
        }
        #endregion

        #region CalcComplete
        /// <summary>
        /// 取得時に異常が発生した場合呼び出し
        /// CalcCompleteイベントで完了をセットする必要はありません。
        /// </summary>
        /// <param name="result">取得結果</param>
        public void Failure(BusinessEntityResult<List<BES5300>> result)
        {
            // With no subscribers, nothing is raised and no exception occurs.
            if (this.FailedWithConstraint != null)
            {
                // The sender is this view, and the args carry the failed result unchanged.
                this.FailedWithConstraint(this, new S5300ReportEventArgs() { Result = result });
            }
        }
        #endregion
    }

    #region イベント情報
    /// <summary>
    /// 帳票レイアウトを取得するためのイベント
    /// </summary>
    class S5300ReportEventArgs : EventArgs
    {
        /// <summary>出荷データ抽出実行結果</summary>
        public BusinessEntityResult<List<BES5300>> Result
        {
            // Holds the failed extraction result that Failure passes in.
            get;
            set;
        }
    }
    #endregion

}
