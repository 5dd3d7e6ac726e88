/*
 * Collects BESAB00 records for the report view. Each ConvertView call takes at most one queued
 * batch, adds its size to AddedRecordCount and appends its records to AllResult. Failure passes a
 * failed result to FailedWithConstraint subscribers inside a PelrinixReportEventArgs. ReportResult
 * is exposed alongside AllResult but is not filled in this class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.SAB00
{
    /// <summary>
    /// ビューの追加処理クラス
    /// </summary>
    class ViewDocument : PelrinixReportViewDocumentBase<List<BESAB00>>
    {
        #region 外部からアクセスできるメンバ

        /// <summary>
        /// Raised only by Failure; with no subscriber a failure is silently ignored.
        /// </summary>
        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// Both lists start empty. A setter replaces the list instance itself, and ConvertView
        /// appends to whichever list is current at that time.
        /// </summary>
        public List<BESAB00> AllResult
        {
            set { m_AllResult = value; }
            get { return m_AllResult; }
        }

        public List<BESAB00> ReportResult
        {
            set { m_ReportResult = value; }
            get { return m_ReportResult; }
        }

        #endregion

        #region 内部で使用するメンバ

        private List<BESAB00> m_AllResult = new List<BESAB00>();
        private List<BESAB00> m_ReportResult = new List<BESAB00>();

        #endregion

        #region public メソッド

        /// <summary>
        /// ビューの初期化処理
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        #endregion

        #region ProtectedOverrideメソッド

        /// <summary>
        /// エンティティ配列からViewへ変換する
        /// </summary>
        /// <param name="queuedEntities">指定されたデータ</param>
        protected override void ConvertView(Queue<List<BESAB00>> queuedEntities)
        {
            // An empty queue leaves both the count and AllResult unchanged, and a call never takes
            // more than one batch.
            if (queuedEntities.Count > 0)
            {
                List<BESAB00> ds = queuedEntities.Dequeue();

                // The count grows by the batch size, so it matches the number of records appended
                // to AllResult while that list is not replaced.
                base.AddedRecordCount += ds.Count;

                //全件データの作成（Report表示用と分計作成用として）
                AllResult.AddRange(ds);
            }
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// データ処理失敗時の処理
        /// </summary>
        /// <param name="result"></param>
        public void Failure(BusinessEntityResult<List<BESAB00>> result)
        {
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new PelrinixReportEventArgs()
                {
                    Result = result
                });

                return;
            }
        }

        #endregion
    }
}
