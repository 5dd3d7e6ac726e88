/*
 * Gathers the S5400 search results for the payment report view. Each ConvertView call takes one
 * batch from the queue it is given, adds that batch's row count to AddedRecordCount and appends
 * its rows to AllResult. Failure raises FailedWithConstraint with the failed result wrapped in
 * PelrinixReportEventArgs, so subscribers learn that data retrieval failed. The event is raised
 * only when at least one handler is attached.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.S5400
{
    /// <summary>
    /// 支払連行登録のビューです。 
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BES5400>>
    {
        /// <summary>
        /// 検索結果全量
        /// </summary>
        public List<BES5400> AllResult { get; } = new List<BES5400>();

        /// <summary>
        /// 帳表に出力する分 
        /// </summary>
        public List<BES5400> ReportResult { get; } = new List<BES5400>();

        /// <summary>
        /// 業務処理からデータ取得に失敗した事を伝える関数
        /// </summary>
        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// 通信エラーなどの情報保持用
        /// </summary>
        BusinessEntityResult<List<BES5400>> m_S5400Result = new BusinessEntityResult<List<BES5400>>();

        /// <summary>
        /// View初期化処理
        /// </summary>
        public override void InitializeView()
        {
            // Only the base class initialisation runs here; no S5400-specific setup is added.
            base.InitializeView();
        }

        /// <summary>
        /// EntityからViewクラスに値を変換して格納するメソッドを呼ぶ用
        /// </summary>
        /// <param name="queuedEntities"></param>
        protected override void ConvertView(Queue<List<BES5400>> queuedEntities)
        {

            // Only one batch is dequeued per call, even if more are waiting, and an empty queue
            // changes nothing. For example, with batches of 50 and 30 rows queued, this call adds
            // 50 to AddedRecordCount and 50 rows to AllResult, and the 30-row batch stays in the
            // queue. A null batch would throw when its Count is read.
            if (queuedEntities.Count > 0)
            {
                //キューから取り出し
                List<BES5400> result = queuedEntities.Dequeue();

                //処理件数
                base.AddedRecordCount += result.Count;

                //結果をAllResultに格納
                AllResult.AddRange(result);

            }
        }

        /// <summary>
        /// 処理がFailedの場合
        /// </summary>
        /// <param name="result"></param>
        public void Failure(BusinessEntityResult<List<BES5400>> result)
        {
            //イベントの発生
            if (FailedWithConstraint != null)
                FailedWithConstraint(this, new PelrinixReportEventArgs() { Result = result });
        }
    }
}
