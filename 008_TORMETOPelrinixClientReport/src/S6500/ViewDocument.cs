/*
 * Collects S6500 extraction results after communication, through a queue of result batches. Each
 * ConvertView call takes at most one batch off the queue, adds its size to AddedRecordCount and
 * appends its rows to AllResult. These counts and rows build up over successive calls. Failure
 * hands a business result to any FailedWithConstraint subscribers inside PelrinixReportEventArgs,
 * so the screen can react.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S6500
{
    /// <summary>
    /// 通信後処理のクラスです。
    /// 各帳票の抽出結果を受け取り、データ出力文書で扱うために成型したデータを出力文書ビューに渡す役割を担います。
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BES6500>>
    {
        /// <summary>
        /// 通信後処理内でエラーが発生した場合に呼ばれるイベントです。
        /// <remarks>
        /// 画面に対してフォーカスを移動する処理等に使います。
        /// </remarks>
        /// </summary>
        public event EventHandler FailedWithConstraint;
        #region プライベート変数

        /// <summary>
        /// データ出力文書に渡すデータを格納しています。
        /// </summary>
        private readonly List<BES6500> m_ReportResult = new List<BES6500>();

        /// <summary>
        /// すべての抽出データを格納しています。
        /// </summary>
        private readonly List<BES6500> m_AllResult = new List<BES6500>();

        #endregion
        #region プロパティ
        /// <summary>
        /// データ出力文書に渡すデータを取得します。
        /// </summary>
        public List<BES6500> ReportResult
        {
            get { return m_ReportResult; }
        }

        /// <summary>
        /// すべての抽出データを取得します。
        /// </summary>
        public List<BES6500> AllResult
        {
            get { return m_AllResult; }
        }
        #endregion
        #region 通信後処理のイベント
        /// <summary>
        /// 引数で受け取ったオブジェクトを使用して出力文書ビューを初期化します。
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>
        /// 引数で受け取ったキュー状のオブジェクトを処理します。
        /// </summary>
        /// <param name="queuedEntities">処理を行うデータを持つキュー。</param>
        protected override void ConvertView(Queue<List<BES6500>> queuedEntities)
        {
            #region 通信後処理

            // An empty queue leaves the count and the lists unchanged. A queue holding several
            // batches still gives up only one per call.
            if (queuedEntities.Count > 0)
            {
                var entities = queuedEntities.Dequeue();
                this.AddedRecordCount += entities.Count;

                // AllResult is never cleared here, so a second run on the same instance appends to
                // the first run's rows.
                this.AllResult.AddRange(entities);
            }

            #endregion
        }

        /// <summary>
        /// 通信後処理で対象となるデータがない、またはエラーが発生した際に呼び出されます。
        /// </summary>
        /// <param name="result">ビジネスロジックから受け取った結果データ。</param>
        public void Failure(BusinessEntityResult<List<BES6500>> result)
        {
            // With no subscribers, the failure is ignored.
            if (this.FailedWithConstraint != null)
            {
                this.FailedWithConstraint(this, new PelrinixReportEventArgs { Result = result });
            }
        }
        #endregion
    }
}
