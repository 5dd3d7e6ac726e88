/*
 * Collects report search results for display: each ConvertView call takes one queued batch,
 * appends it to AllResult and adds its size to the base record count, while Failure passes a
 * failed result to FailedWithConstraint subscribers inside H3300ReportEventArgs.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace TORMETO.Pelrinix.Client.Report.H3300
{
    /// ---------------------------------------------------------------------------------    
    /// <summary>
    /// ファイル名 : ViewDocument.cs
    /// 　　　　（ビューデータ）
    /// 概　要   : ビューデータ
    /// </summary>
    /// ---------------------------------------------------------------------------------
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEH3300>>
    {
        #region フィールド
        private readonly List<BEH3300> m_ReportResult = new List<BEH3300>();
        #endregion
        #region プロパティ
        public List<BEH3300> ReportResult => m_ReportResult;

        private List<BEH3300> m_AllResult = new List<BEH3300>();
        public List<BEH3300> AllResult
        {
            get { return m_AllResult; }
            // Replacing the list sends later ConvertView appends to the new list; assigning null
            // makes the next non-empty ConvertView throw at AddRange.
            set { m_AllResult = value; }
        }
        #endregion
        #region イベント
        /// <summary>
        /// Raised with H3300ReportEventArgs, so handlers cast the EventArgs to read Result.
        /// </summary>
        public event EventHandler FailedWithConstraint;
        #endregion
        #region メソッド
        public override void InitializeView()
        {
            base.InitializeView();
        }

        public ViewDocument()
        {
        }

        /// ------------------------------------------------------------
        /// <summary>
        /// 検索結果をコレクションに全てを入れる
        /// </summary>
        /// <param name="queuedEntities">検索結果</param>
        /// ------------------------------------------------------------
        protected override void ConvertView(Queue<List<BEH3300>> queuedEntities)
        {
            //ロード時の処理
            if (queuedEntities.Count > 0)
            {
                //検索結果
                List<BEH3300> list = queuedEntities.Dequeue();
                // Only one batch is taken per call: with queued batches of 5 and 3 rows, this call
                // adds 5 and leaves the 3-row batch in the queue.
                base.AddedRecordCount += list.Count;
                AllResult.AddRange(list);
            }
        }

        public void Failure(BusinessEntityResult<List<BEH3300>> result)
        {
            // With no subscribers the failure is dropped without notice.
            if (this.FailedWithConstraint != null)
                FailedWithConstraint(this, new H3300ReportEventArgs { Result = result });
        }
        #endregion


    }
    internal class H3300ReportEventArgs : EventArgs
    {
        public BusinessEntityResult<List<BEH3300>> Result { get; set; }
    }
}
