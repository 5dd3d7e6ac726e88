/*
 * Collects the Z4A00 checklist rows as they arrive in batches into one list of all rows, adding
 * each batch's size to the running record count. It also passes a failed result on to any
 * subscribers through FailedWithConstraint. ConvertView overrides the base view's conversion step
 * and takes at most one batch from the queue on each call.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.Z4A00
{
    #region レポートビュー

    /// <summary>
    /// 【Ｚ４Ａ００】売上仕入見込チェックリストのビュー
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEZ4A00>>
    {
        #region フィールド

        /// <summary>
        /// 出力対象を保持
        /// </summary>
        private readonly List<BEZ4A00> m_ReportResult = new List<BEZ4A00>();

        /// <summary>
        /// 全件の結果を保持
        /// </summary>
        private readonly List<BEZ4A00> m_AllResult = new List<BEZ4A00>();

        #endregion

        #region イベント

        /// <summary>
        /// 失敗通知のイベント
        /// </summary>
        public event EventHandler FailedWithConstraint;

        #endregion

        #region プロパティ

        /// <summary>
        /// 出力対象取得用プロパティ
        /// </summary>
        public List<BEZ4A00> ReportResult
        {
            get { return m_ReportResult; }
        }

        /// <summary>
        /// 全件取得用プロパティ
        /// </summary>
        public List<BEZ4A00> AllResult
        {
            get { return m_AllResult; }
        }

        #endregion

        #region メソッド
        
        /// <summary>
        /// 　結果受領時変換処理
        /// </summary>
        protected override void ConvertView(Queue<List<BEZ4A00>> queuedEntities)
        {
            // Only one batch is taken per call, even if more are queued, and an empty queue leaves
            // both the count and the list unchanged; e.g. batches of 3 and 5 rows over two calls
            // add 8 to AddedRecordCount and leave 8 rows in AllResult.
            if (queuedEntities.Count > 0)
            {
                List<BEZ4A00> listEntity = queuedEntities.Dequeue();
                // 現況件数格納
                AddedRecordCount += listEntity.Count;
                // AddRange appends in arrival order, so AllResult keeps rows batch by batch; the
                // property returns the same readonly list held in m_AllResult.
                AllResult.AddRange(listEntity);
            }
        }

        /// <summary>
        /// 失敗の場合
        /// </summary>
        public void Failure(BusinessEntityResult<List<BEZ4A00>> result)
        {
            // The null check skips raising the event when nothing is subscribed; handlers get this
            // view as sender and the failed result in Z4A00ReportEventArgs.Result.
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new Z4A00ReportEventArgs { Result = result });
            }
        }

        #endregion
    }

    #endregion

    #region Z4A00ReportEventArgsクラス

    /// <summary>
    /// ビューからボタンＵＩにエラー情報を投げるため
    /// </summary>
    internal class Z4A00ReportEventArgs : EventArgs
    {
        /// <summary>
        /// 失敗の時に受け取ったBusinessEntityResultオブジェクトを保持
        /// </summary>
        public BusinessEntityResult<List<BEZ4A00>> Result { get; set; }
    }

    #endregion
}
