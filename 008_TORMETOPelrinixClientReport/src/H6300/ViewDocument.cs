/*
 * Collects the detail rows that the server returns in batches, and passes constraint errors on to
 * listeners. Each ConvertView call moves at most one queued batch into AllResult and adds that
 * batch's size to AddedRecordCount. Failure raises FailedWithConstraint with the failed result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H6300
{
    /// <summary>
	/// 帳票画面表示制御クラス
	/// </summary>
	internal class ViewDocument
        : PelrinixReportViewDocumentBase< List<BEH6300> >
    {
        #region フィールド・プロパティ
        /// <summary>
		/// 制約エラー時発生イベント
		/// </summary>
        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// レポート結果配列(明細部)
        /// </summary>
        private readonly List<BEH6300> m_ReportResult = new List<BEH6300>();

        public List<BEH6300> ReportResult
        {
            get { return m_ReportResult; }
        }

        private readonly List<BEH6300> m_AllResult = new List<BEH6300>();

        public List<BEH6300> AllResult
        {
            get { return m_AllResult; }
        }
        #endregion

        public override void InitializeView()
        {
            base.InitializeView();
        }


        #region protected メソッド
        /// <summary>
        /// キューイングされた処理を実行して, 画面の出力対象となるドキュメント配列を出力します。
        /// </summary>
        protected override void ConvertView(Queue<List<BEH6300>> queuedEntities)
        {
            // Only one batch is taken per call, so any further batches stay queued for later
            // calls. An empty queue leaves both the count and AllResult unchanged.
            if (queuedEntities.Count > 0)
            {
                List<BEH6300> src = queuedEntities.Dequeue();

                // The count is increased by the batch size before the rows are appended, so it
                // tracks every row added to AllResult.
                base.AddedRecordCount += src.Count;
                AllResult.AddRange(src);
            }
        }
        #endregion


        #region パブリック メソッド
        /// <summary>
		/// サーバから制約エラーが返されることを通知します。<br></br>
		/// Server層からのCallBackを受け取る場合に使用してください。
		/// </summary>
        public void Failure(BusinessEntityResult<List<BEH6300>> result)
        {
            // Checking for null skips the event when there are no subscribers. The failed result
            // is passed on as PelrinixReportEventArgs.Result.
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new PelrinixReportEventArgs() { Result = result});
            }
            return;
        }
		#endregion
	}
}
