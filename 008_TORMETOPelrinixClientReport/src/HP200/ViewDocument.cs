/*
 * Holds the screen data for the rank list report. BaseEntity is a single list that the controller
 * clears and refills and that ConvertView appends to. ConvertView takes at most one batch from the
 * queue per call, adds its size to AddedRecordCount and appends its rows. Failure passes a failed
 * calculation result to subscribers of FailedWithConstraint.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.HP200
{
    #region ViewDocument
    /// <summary>
    /// 画面表示用のドキュメント
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEHP200>>
    {
        /// <summary>
        /// Readonly, so BaseEntity returns the same list for the whole life of the document.
        /// </summary>
        private readonly List<BEHP200> m_BaseEntity = new List<BEHP200>();

        #region イベント
		/// <summary>
		/// 制約エラーで失敗した場合に発生
		/// </summary>
		public event EventHandler FailedWithConstraint;
        #endregion

        /// <summary>
        /// 計算・表示中の処理時のビジネスエンティティを取得します。
        /// </summary>
        public List<BEHP200> BaseEntity
        {
            get { return m_BaseEntity; }
        }

        #region メソッド
        /// <summary>
        /// ドキュメントの表示の初期化をします。
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>
        /// キューの内容から表示用のコレクションに変換します。
        /// </summary>
        /// <param name="queuedEntities">キューオブジェクト</param>
        protected override void ConvertView(Queue<List<BEHP200>> queuedEntities)
        {
            // An empty queue leaves the document unchanged. Any batches after the first stay
            // queued for later calls.
            if (queuedEntities.Count > 0)
            {
                //印刷データ作成
                List<BEHP200> reportList = queuedEntities.Dequeue();
                
                // The record count grows by the batch size, so an empty batch adds nothing.
                this.AddedRecordCount += reportList.Count;

                BaseEntity.AddRange(reportList);
            }
        } 

		/// <summary>
		/// 計算処理が失敗した時に実行します。
		/// </summary>
		/// <param name="result">失敗した処理結果</param>
		public void Failure(BusinessEntityResult<List<BEHP200>> result)
		{
			// The event is raised only when there is a subscriber; the failed result travels in
			// PelrinixReportEventArgs.
			if (FailedWithConstraint != null)
			{
				FailedWithConstraint(this, new PelrinixReportEventArgs() { Result = result });
			}
		}               
        #endregion
    }
    #endregion
}
