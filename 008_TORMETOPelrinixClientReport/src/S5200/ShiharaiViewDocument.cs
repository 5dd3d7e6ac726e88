/*
 * Collects payee (BES5100) lists fetched for the report. Each ConvertView call dequeues at most
 * one batch, adds its size to AddedRecordCount and appends it to S5100Result, so batches gather in
 * arrival order. Failure passes a failed result to FailedWithConstraint listeners inside a
 * ReportEventArgs.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
    /// <summary>支払先の取得結果を保持するViewドキュメントです。</summary>
    internal class ShiharaiViewDocument : PelrinixReportViewDocumentBase<List<BES5100>>
    {
        #region イベント

        /// <summary>
        /// 入力エラーがあるときのイベントです。
        /// </summary>
        public event EventHandler FailedWithConstraint;

        #endregion

        #region プロパティ
        /// <summary>支払先の取得結果</summary>
        public List<BES5100> S5100Result
        {
            get
            {
                return this.m_S5100Result;
            }
            set
            {
                this.m_S5100Result = value;
            }
        }

        #endregion


        #region フィールド

        /// <summary>支払先の取得結果</summary>
        private List<BES5100> m_S5100Result = new List<BES5100>();

        #endregion


        #region 帳票自階層に固有の処理

        /// <summary>
        /// View初期化時に行う処理を記述します。
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }


        /// <summary>
        /// 取得結果をViewに追加します。
        /// </summary>
        /// <param name="queuedEntities">取得結果のキュー</param>
        protected override void ConvertView(Queue<List<BES5100>> queuedEntities)
        {
            // An empty queue leaves both the count and the list unchanged.
            if (queuedEntities.Count > 0)
            {
                List<BES5100> result = queuedEntities.Dequeue();

                // AddedRecordCount grows by the batch size; for example, batches of 3 and 4 give
                // 7.
                this.AddedRecordCount += result.Count;  

                this.S5100Result.AddRange(result);
            }
        }


        /// <summary>
        /// 取得に失敗したときにエラーを通知します。
        /// </summary>
        /// <param name="result">エラー情報</param>
        public void Failure(BusinessEntityResult<List<BES5100>> result)
        {
            if (this.FailedWithConstraint != null)
            {
                // The event fires only when a handler is attached, so a failure with no listener
                // is not reported.
                this.FailedWithConstraint(this, new ReportEventArgs() { Result = result });
            }
        }

        #endregion
    }
}
