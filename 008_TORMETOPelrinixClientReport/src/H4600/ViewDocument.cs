/*
 * Holds the fetched invoice rows for the H4600 view. Rows come in two ways: replaced in bulk by
 * ReportController.ReflectedViewDocument, or appended one queued list at a time through
 * ConvertView. Failure passes a failed result to FailedWithConstraint subscribers wrapped in
 * H4600ReportEventArgs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.H4600
{
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEInvoice>>
    {
        #region 印刷

        /// <summary>
        /// Starts as an empty list. The public setter lets callers swap in a different list.
        /// </summary>
        private List<BEInvoice> m_H4600Result = new List<BEInvoice>();

        public List<BEInvoice> H4600Result
        {
            get { return this.m_H4600Result; }
            set { this.m_H4600Result = value; }
        }

        /// <summary>
        /// レポートのデータ取得に失敗時（制約等のエラー発生）通知用のイベント。
        /// </summary>
        public event EventHandler FailedWithConstraint;

        public override void InitializeView()
        {
            base.InitializeView();
        }
        /// <summary>
        /// メインスレッドで呼び出されます。
        /// レポートのデータソースにキューに蓄積されたリストを設定します。
        /// ViewThreadManager.Addで呼び出しのタイミングを指定できます。
        /// （データをデーターセットに追加しちゃだめだよ！）
        /// </summary>
        /// <param name="queuedEntities"></param>
        protected override void ConvertView(Queue<List<BEInvoice>> queuedEntities)
        {
            //１件ずつ処理する
            if (queuedEntities.Count > 0)
            {
                // Takes only one queued list per call. Any lists left in the queue wait for later
                // calls.
                List<BEInvoice> reseultList = queuedEntities.Dequeue();
                this.AddedRecordCount += reseultList.Count;
                this.H4600Result.AddRange(reseultList);
            }
        }

        /// <summary>
        /// データ取得失敗時の処理。
        /// このメッソドは制約テーブル等のマスタ情報が見つからないとき等のエラー発生時に
        /// 、メインスレッドで呼び出されますので、ラベルなどのプロパティを設定できます。
        ///（データテーブルへの追加はだめですよ。）
        /// </summary>
        /// <param name="result"></param>
        public void Failure(BusinessEntityResult<List<BEInvoice>> result)
        {
            // When nobody is subscribed, the failed result is dropped without notice.
            if (this.FailedWithConstraint != null)
            {
                this.FailedWithConstraint(this, new H4600ReportEventArgs() { Result = result });
            }
        }
        #endregion
    }

    internal class H4600ReportEventArgs : EventArgs
    {
        public BusinessEntityResult<List<BEInvoice>> Result { get; set; }
    }
}
