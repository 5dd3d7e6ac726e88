/*
 * Gathers batches of BEInputSYK lists into one growing list and reports failed search results
 * through an event. ConvertView takes one queued batch per call, adds its size to AddedRecordCount
 * and appends it to H4400Result, so both grow across calls and nothing here resets them. Failure
 * wraps a result in H4400ReportEventArgs for FailedWithConstraint subscribers.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H4400
{
    /// <summary>
    /// ビュー用ドキュメント。
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEInputSYK>>
    {
        /// <summary>
        /// ビューコンストラクタ。
        /// </summary>
        public ViewDocument()
        {
        }

        #region　フィールド

        /// <remarks>H4400関連データ</remarks>
        private List<BEInputSYK> m_H4400Result = new List<BEInputSYK>();
        /// <remarks>Failedイベント</remarks>
        public event System.EventHandler FailedWithConstraint;

        /// <remarks>H4400プロパティ</remarks>
        public List<BEInputSYK> H4400Result
        {
            // Returns the same list instance that ConvertView appends to.
            get { return m_H4400Result; }
            // Replacing the list leaves AddedRecordCount unchanged, so the count can then differ
            // from the list length.
            set { m_H4400Result = value; }
        }

        #endregion

        /// <summary>
        /// ビューの初期化。
        /// </summary>
        public override void InitializeView()
        {
            // ビューの初期化
            base.InitializeView();
        }

        /// <summary>
        /// ビューコンバート処理。
        /// </summary>
        /// <param name="queuedEntities">コンバートデーターリスト</param>
        protected override void ConvertView(Queue<List<BEInputSYK>> queuedEntities)
        {
            // H4400レコード登録
            if (queuedEntities.Count > 0)
            {
                // Only one batch is taken per call; with three queued, two stay for later calls.
                List<BEInputSYK> resultSet = queuedEntities.Dequeue();
                // An empty batch adds zero here and appends nothing below.
                this.AddedRecordCount += resultSet.Count;
                // H4400レコード追加
                this.H4400Result.AddRange(resultSet);
            }
        }
        /// <summary>
        /// 失敗処理。
        /// </summary>
        /// <param name="result">検索結果</param>
        public void Failure(BusinessEntityResult<List<BEInputSYK>> result)
        {
            // With no subscribers the failure is dropped without any other signal.
            if (FailedWithConstraint != null)
            {
                // Handlers receive plain EventArgs and must cast to H4400ReportEventArgs to read
                // Result.
                FailedWithConstraint(this, new H4400ReportEventArgs()
                {
                    Result = result
                });
            }
        }
    }

    #region H4400レポート用イベントArgs

    /// <summary>
    /// H4400レポート用イベントArgs。
    /// </summary>
    internal class H4400ReportEventArgs : System.EventArgs
    {
        // プロパティ

        /// <summary>
        /// 結果。
        /// </summary>
        public BusinessEntityResult<List<BEInputSYK>> Result { get; set; }

    }
    #endregion
}
