/*
 * Holds ABC ranking results for display. AllResult collects entities from queued batches and from
 * whole calculation results that ReportController writes, while ReportResult holds the list shown
 * on screen. Both lists are created once, and only their contents change. Failure notifies
 * FailedWithConstraint listeners of a failed calculation through event arguments that carry the
 * result.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.HP400
{
    /// <summary>
    /// ＡＢＣランキング表　（得意先別・商品別）計算結果のビュードキュメント
    /// </summary>
    class ViewDocument : PelrinixReportViewDocumentBase<List<BEHP400>>
    {

        #region "プロパティ"
        /// <summary>
        /// 画面表示されている結果の取得または設定
        /// </summary>
        public List<BEHP400> ReportResult
        {
            get
            {
                return this.m_ReportResult;
            }
        }

        /// <summary>
        /// キャッシュしている結果の取得または設定
        /// </summary>
        public List<BEHP400> AllResult
        {
            get
            {
                return this.m_AllResult;
            }
        }
        #endregion

        #region "メンバ変数"
        /// <summary>
        /// 画面表示されている結果の格納用
        /// </summary>
        private readonly List<BEHP400> m_ReportResult = new List<BEHP400>();

        /// <summary>
        /// キャッシュしている結果の格納用
        /// </summary>
        private readonly List<BEHP400> m_AllResult = new List<BEHP400>();
        #endregion

        #region "イベント"
        /// <summary>
        /// 抽出条件エラー時に発生するイベント
        /// </summary>
        public event EventHandler FailedWithConstraint;
        #endregion

        #region "状態を初期化する"
        /// <summary>
        /// 状態を初期化する
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }
        #endregion

        #region "画面用に結果オブジェクトを変換する"
        /// <summary>
        /// 画面用に結果オブジェクトを変換する
        /// </summary>
        /// <param name="queuedEntities">結果を格納したキュー</param>
        protected override void ConvertView(Queue<List<BEHP400>> queuedEntities)
        {
            // Takes at most one queued batch per call, adds its count to AddedRecordCount and
            // appends its entities to AllResult. An empty queue leaves everything unchanged.
            if (queuedEntities.Count > 0)
            {
                List<BEHP400> entities = queuedEntities.Dequeue();
                base.AddedRecordCount += entities.Count;
                this.AllResult.AddRange(entities);
            }
        }
        #endregion

        #region "計算結果の取得に失敗したら呼び出されるメソッド"
        /// <summary>
        /// 計算結果の取得に失敗したら呼び出されるメソッド
        /// </summary>
        /// <param name="result">結果オブジェクト</param>
        public void Failure(BusinessEntityResult<List<BEHP400>> result)
        {
            // With no subscribers nothing happens; otherwise the handler receives this view and a
            // PelrinixReportEventArgs carrying the failed result.
            if (null != this.FailedWithConstraint)
            {
                PelrinixReportEventArgs args = new PelrinixReportEventArgs();
                args.Result = result;
                this.FailedWithConstraint(this, args);
            }
        }
        #endregion

    }
}
