/*
 * Holds the estimate slips for the report view. ConvertView appends one dequeued batch per call to
 * H2200Result and counts it in AddedRecordCount, while ReportController.ReflectedViewDocument
 * clears and refills the same list. Failure raises FailedWithConstraint with the result wrapped in
 * H2200ReportEventArgs.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Tools;
using System.Collections;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H2200
{
    /// <summary>
    /// 見積書送信先帳票 C#向け帳票ビュードキュメントクラスです。
    /// </summary>
    class ViewDocument : PelrinixReportViewDocumentBase<List<BEInputMIT>>
    {
        #region フィールド

        /// <summary>
        /// 見積書結果
        /// </summary>
        private List<BEInputMIT> m_H2200Result = new List<BEInputMIT>();

        #endregion

        #region プロパティ
        /// <summary>
        /// 見積書結果
        /// </summary>
        public List<BEInputMIT> H2200Result
        {
            // The list starts empty rather than null, but the setter can replace it with any
            // value, including null.
            get { return m_H2200Result; }
            set { m_H2200Result = value; }
        }
        #endregion 

        #region イベント

        /// <summary>
        /// 指定された制約条件で処理に失敗した場合のイベント。
        /// </summary>
        public event EventHandler FailedWithConstraint;

        #endregion

        /// <summary>
        /// ビューを初期化します。
        /// </summary>
        public override void InitializeView()
        {
            // Only calls the base initialization.
            base.InitializeView();
        }

        /// <summary>
        /// 見積書ビューに見積情報を追加します。
        /// </summary>
        /// <param name="queuedEntities">見積情報のキュー。</param>
        protected override void ConvertView(Queue<List<BEInputMIT>> queuedEntities)
        {
            //見積書
            if (queuedEntities.Count > 0)
            {
                // Takes at most one batch per call, even when more are queued, and an empty queue
                // leaves everything unchanged.
                List<BEInputMIT> entities = queuedEntities.Dequeue();

                // The count grows by the batch size, so an empty batch adds nothing.
                base.AddedRecordCount += entities.Count;

                H2200Result.AddRange(entities);
            }
        }

        /// <summary>
        /// 条件指定で処理が失敗した場合は、失敗処理用のイベントを発行します。
        /// </summary>
        /// <param name="result">処理結果。</param>
        public void Failure(BusinessEntityResult<List<BEInputMIT>> result)
        {
            // With no subscribers, Failure does nothing.
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new H2200ReportEventArgs() { Result = result });
            }
        }
    }

    /// <summary>
    /// 見積書帳票のイベント引数クラスです。
    /// </summary>
    class H2200ReportEventArgs : EventArgs
    {
        /// <summary>
        /// 処理結果を取得または設定します。
        /// </summary>
        public BusinessEntityResult<List<BEInputMIT>> Result
        { get; set; }
    }
}
