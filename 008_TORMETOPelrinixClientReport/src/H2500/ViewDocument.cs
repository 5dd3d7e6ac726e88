using System;
using System.Collections.Generic;

using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.BaseFramework;


namespace TORMETO.Pelrinix.Client.Report.H2500
{
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEH2500>>
    {
        /// <summary>
        /// 帳票データキューエラーイベント
        /// </summary>
        public event EventHandler FailedWithConstraint;

        // 帳票出力結果

        /// <summary>
        /// キューから抜き出した帳票データを保持するテンポラリコレクション
        /// (都度キューから結果を取得し、帳票に出力)
        /// </summary>
        private readonly List<BEH2500> m_ReportResult = new List<BEH2500>();

        /// <summary>
        /// 帳票データー取得（対象帳票のみ）
        /// </summary>
        public List<BEH2500> ReportResult
        {
            // The list itself is returned, not a copy, so callers share it. ConvertView never adds
            // to this list; only AllResult receives batches.
            get { return this.m_ReportResult; }
        }

        /// <summary>
        ///  全データー（対象以外も含む）
        /// </summary>
        private readonly List<BEH2500> m_AllResult = new List<BEH2500>();

        /// <summary>
        ///  全データー取得（対象以外も含む）
        /// </summary>
        public List<BEH2500> AllResult
        {
            get { return this.m_AllResult; }
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>
        /// 取得した帳票データを出力
        /// </summary>
        /// <param name="queuedEntities">キューに入っている帳票データ</param>
        protected override void ConvertView(Queue<List<BEH2500>> queuedEntities)
        {
            // Only one batch is taken per call; any further batches stay queued for later calls.
            // An empty queue leaves the progress count and both lists unchanged.
            if (queuedEntities.Count > 0)
            {
                // キューから抜き出した帳票を残しておく
                List<BEH2500> h2500 = queuedEntities.Dequeue();

                // 取得した件数分、進捗を進める
                this.AddedRecordCount += h2500.Count;

                // 取得した帳票データを退避しておく
                AllResult.AddRange(h2500);
            }
        }

        /// <summary>
        /// ファクトリ層にて、予期せぬエラーが発生した場合のイベントハンドラ
        /// </summary>
        /// <param name="result">チェックに引っ掛かった結果</param>
        public void Failure(BusinessEntityResult<List<BEH2500>> result)
        {
            // The handler is raised only when something is subscribed; with no subscriber the
            // failing result is dropped without notice.
            if (this.FailedWithConstraint != null)
            {
                // Listeners receive the failing result inside PelrinixReportEventArgs rather than as an
                // exception.
                this.FailedWithConstraint(this, new PelrinixReportEventArgs { Result = result });
            }
        }
    }
}
