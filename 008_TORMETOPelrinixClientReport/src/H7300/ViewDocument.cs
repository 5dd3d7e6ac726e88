/*
 * Collects H7300 results for the report view and passes failures on to listeners. ConvertView
 * appends queued BEH7300 batches to H7300Result and adds each batch's size to AddedRecordCount,
 * and Failure forwards a failed result to FailedWithConstraint subscribers.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H7300
{

    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEH7300>>
    {
        /// <summary>
        /// タイムアウト
        /// </summary>
        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// Starts as an empty list so ConvertView can append without a null check; assigning
        /// through the setter redirects later appends.
        /// </summary>
        private List<BEH7300> m_H7300Result = new List<BEH7300>();
        /// <summary>
        /// 取引結果
        /// </summary>
        public List<BEH7300> H7300Result
        {
            get { return m_H7300Result; }
            set { m_H7300Result = value; }
        }

        #region オーバーライド

        public override void InitializeView()
        {
            base.InitializeView();
        }

        protected override void ConvertView(Queue<List<BEH7300>> queuedEntities)
        {
            // Takes at most one batch per call; an empty queue changes nothing.
            if (queuedEntities.Count > 0)
            {
                List<BEH7300> queuedEntity = queuedEntities.Dequeue();
                this.AddedRecordCount += queuedEntity.Count;
                this.H7300Result.AddRange(queuedEntity);
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// タイムアウトまたは制御エラー
        /// </summary>
        /// <param name="result"></param>
        public void Failure(BusinessEntityResult<List<BEH7300>> result)
        {
            // タイムアウト/制御エラー情報を通知
            if (this.FailedWithConstraint != null)
            {
                // PelrinixReportEventArgs is what handlers receive here, not H7300ReportEventArgs.
                PelrinixReportEventArgs args = new PelrinixReportEventArgs()
                {
                    Result = result,
                };
                // With no subscribers, Failure returns without doing anything.
                this.FailedWithConstraint(this, args);
            }
            return;
        }

        #endregion
    }

    internal class H7300ReportEventArgs : EventArgs
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        public BusinessEntityResult<List<BEH7300>> Result { get; set; }
    }
}
