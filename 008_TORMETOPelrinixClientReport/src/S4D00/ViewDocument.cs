/*
 * Collects BES4D00 results that arrive in batches through the base view document, and reports
 * constraint failures to subscribers. Each call to ConvertView moves one queued batch into
 * AllResult and adds its size to AddedRecordCount. Failure raises FailedWithConstraint with the
 * failed result wrapped in the event arguments.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.S4D00
{
    class ViewDocument : PelrinixReportViewDocumentBase<List<BES4D00>>
    {
        /// <summary>
        /// Each result list is created once and never replaced. The properties therefore always
        /// return the same instance, and callers see its contents and can change them.
        /// </summary>
        readonly List<BES4D00> m_ReportDenkuResult = new List<BES4D00>();

        /// <summary>
        /// 入力制限エラーで失敗した場合に
        /// 発生するイベントです。
        /// </summary>
        public event EventHandler FailedWithConstraint;

        public List<BES4D00> ReportDenkuResult
        {
            get
            {
                return m_ReportDenkuResult;

            }
        }

        readonly List<BES4D00> m_ReportResult = new List<BES4D00>();

        public List<BES4D00> ReportResult
        {
            get
            {
                return m_ReportResult;
            }
        }

        readonly List<BES4D00> m_AllResult = new List<BES4D00>();

        public List<BES4D00> AllResult
        {
            get
            {
                return m_AllResult;
            }
        }

        /// <summary>
        /// ビューを初期化します。
        /// </summary>
        public override void InitializeView()
        {
            //初期値設定
            base.InitializeView();
        }

        /// <summary>
        /// 受け取ったデータ群をビューに変換します。
        /// </summary>
        /// <param name="queuedEntities">整形対象のデータ</param>
        protected override void ConvertView(Queue<List<BES4D00>> queuedEntities)
        {
            // At most one batch is taken per call; an empty queue leaves the counter and the list
            // unchanged.
            if (queuedEntities.Count > 0)
            {
                List<BES4D00> entitiesPerQueue = queuedEntities.Dequeue();

                AddedRecordCount += entitiesPerQueue.Count;

                AllResult.AddRange(entitiesPerQueue);
            }
        }

        /// <summary>
        /// 抽出・集計処理結果が失敗した時に呼ばれます。
        /// </summary>
        /// <param name="result"></param>
        public void Failure(BusinessEntityResult<List<BES4D00>> result)
        {
            // With no subscriber, nothing is raised and the failed result is not passed anywhere.
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new PelrinixReportEventArgs()
                {
                    Result = result
                });
            }
        }
    }
}
