/*
 * Collects S2300 results for the report view and reports failures through an event. ConvertView
 * takes one queued batch per call, adds its size to AddedRecordCount and appends its rows to
 * AllResult. Failure wraps a failed result in S2300ReportEventArgs and raises
 * FailedWithConstraint.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.S2300
{
    /// <summary> 帳票のビュー定義 </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BES2300>>
    {
        /// <summary>
        /// Both lists are created once and their properties return these same instances, so every
        /// caller shares them and can change their contents.
        /// </summary>
        private readonly List<BES2300> m_ReportResult = new List<BES2300>();
        private readonly List<BES2300> m_AllResult = new List<BES2300>();
        public event EventHandler FailedWithConstraint;

        /// <summary>帳票プロパティ</summary>
        public List<BES2300> ReportResult
        {
            get { return m_ReportResult; }
        }

        /// <summary>帳票プロパティ</summary>
        public List<BES2300> AllResult
        {
            get { return m_AllResult; }
        }

        /// <summary> 帳票のプレビュー部分を初期化します </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>後処理</summary>
        protected override void ConvertView(Queue<List<BES2300>> queuedEntities)
        {
            // An empty queue changes nothing; a non-empty queue gives up only its first batch on
            // each call.
            if (queuedEntities.Count > 0)
            {
                List<BES2300> entity = queuedEntities.Dequeue();
                AddedRecordCount += entity.Count;

                // 全データ退避
                AllResult.AddRange(entity);
            }
        }

        /// <summary>失敗した場合</summary>
        public void Failure(BusinessEntityResult<List<BES2300>> result)
        {
            // With no subscribers the event field is null, and nothing is raised.
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new S2300ReportEventArgs
                {
                    Result = result,
                });
            }
        }

    }

    internal class S2300ReportEventArgs : EventArgs
    {
        public BusinessEntityResult<List<BES2300>> Result { get; set; }
    }
}
