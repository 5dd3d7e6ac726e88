/*
 * Collects the rows of a data report as they arrive in batches and reports failures to listeners.
 * Each ConvertView call takes at most one queued batch, adds its row count to AddedRecordCount and
 * appends its rows to AllResult. Failure raises FailedWithConstraint and passes the result in a
 * Z3A00ReportEventArgs.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.Z3A00
{
    /// <summary>
    /// データレポートの表示ドキュメントクラスです。
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEZ3A00>>
    {
        /// <summary>
        /// Both lists are created once, and their references never change, so callers always get
        /// the same list objects.
        /// </summary>
        private readonly List<BEZ3A00> m_ReportResult = new List<BEZ3A00>();
        private readonly List<BEZ3A00> m_AllResult = new List<BEZ3A00>();

        /// <summary>
        /// 制約オーバーした場合に起動されるイベント
        /// </summary>
        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// 取引先得意先表データレポートの出力結果を取得します。
        /// </summary>
        public List<BEZ3A00> ReportResult
        {
            get { return m_ReportResult; }
        }
        
        /// <summary>
        /// 取引先得意先表データレポートの出力結果を取得(制限無し)
        /// </summary>
        public List<BEZ3A00> AllResult
        {
            get { return m_AllResult; }
        }

        protected override void ConvertView(Queue<List<BEZ3A00>> queuedEntities)
        {
            // An empty queue leaves everything unchanged, and only one batch is taken per call;
            // with queued batches of 10 and 5 rows, the first call adds 10 to AddedRecordCount and
            // leaves the 5-row batch queued.
            if (queuedEntities.Count > 0)
            {
                var data = queuedEntities.Dequeue();
                AddedRecordCount += data.Count;

                AllResult.AddRange(data);
            }
        }

        /// <summary>
        /// 取得失敗時に呼ばれます。
        /// </summary>
        /// <param name="result">処理結果</param>
        public void Failure(BusinessEntityResult<List<BEZ3A00>> result)
        {
            // With no subscriber the failure is dropped without raising anything.
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new Z3A00ReportEventArgs
                {
                    Result = result
                });
            }
        }
    }

    /// <summary>
    /// 取引先得意先表データレポート指定　EventArgsです。
    /// </summary>
    internal class Z3A00ReportEventArgs : EventArgs
    {
        /// <summary>
        /// Result starts as null and is set through the object initializer in Failure.
        /// </summary>
        public Z3A00ReportEventArgs()
        {
        }

        /// <summary>
        /// 処理結果
        /// </summary>
        public BusinessEntityResult<List<BEZ3A00>> Result { get; set; }
    }

}
