/*
 * Collects H5100 report rows for printing: each ConvertView call takes at most one queued batch,
 * adds its row count to AddedRecordCount and appends its rows to the H5100Result list, which
 * starts empty. Failure raises FailedWithConstraint with an H5100ReportEventArgs carrying the
 * failed result, so subscribers can react.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H5100
{
    /// <summary>
    /// 帳票ビュークラス。
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEH5100>>
    {
        #region 公開プロパティ

        /// <summary>
        /// 帳票に出力する情報を保持するエンティティを取得または設定します。
        /// </summary>
        public List<BEH5100> H5100Result
        {
            get
            {
                return this.m_H5100Result;
            }
            set
            {
                // Replacing the list drops rows already appended, while AddedRecordCount keeps its
                // running total.
                this.m_H5100Result = value;
            }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 帳票のビューを初期化します。
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>
        /// テーブル形式以外の表現形の場合、データベースから取得したエンティティを変換し、
        /// 印字するデータを作成します。
        /// </summary>
        /// <param name="queuedEntities">エンティティを格納するキュー。</param>
        protected override void ConvertView(Queue<List<BEH5100>> queuedEntities)
        {
            // An empty queue does nothing, and each call dequeues only one batch, so three queued
            // batches need three calls to drain.
            if (queuedEntities.Count > 0)
            {
                List<BEH5100> entity = queuedEntities.Dequeue();
                // A batch of 5 rows raises the count by 5.
                this.AddedRecordCount += entity.Count;
                this.H5100Result.AddRange(entity);
            }
        }

        // 帳票印刷処理用
        public event EventHandler FailedWithConstraint;

        public void Failure(BusinessEntityResult<List<BEH5100>> result)
        {
            // With no subscribers the failed result is dropped without notice.
            if (this.FailedWithConstraint != null)
            {
                this.FailedWithConstraint(this, new H5100ReportEventArgs { Result = result });
            }
        }

        #endregion

        #region フィールド

        /// <summary>
        /// 帳票に出力する情報を保持するエンティティ。
        /// </summary>
        private List<BEH5100> m_H5100Result = new List<BEH5100>();

        #endregion
    }

    // 帳票印刷処理用
    internal class H5100ReportEventArgs : EventArgs
    {
        /// <summary>
        /// Resultを取得および設定します。
        /// </summary>
        public BusinessEntityResult<List<BEH5100>> Result
        {
            get;
            set;
        }
    }
}
