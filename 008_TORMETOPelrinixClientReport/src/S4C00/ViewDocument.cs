/*
 * Collects search results for the purchase ranking report. Each ConvertView call takes at most one
 * queued batch, adds its size to AddedRecordCount and appends it to S4C00Result. InitializeView
 * clears both result lists after the base reset. Failure passes a failed result to
 * FailedWithConstraint subscribers wrapped in S4C00ReportEventArgs.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S4C00
{
    /// <summary>
    /// (s4c00)仕入順位表帳票の表示用ドキュメント
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BES4C00>>
    {
        #region プロパティ定義

        /// <summary>
        /// （s4c00)仕入順位表レポートの検索結果オブジェクトを返す
        /// </summary>
        public List<BES4C00> S4C00Result
        {
            get
            {
                return m_S4C00Result;
            }
        }

        /// <summary>
        /// （s4c00)仕入順位表レポートの検索結果オブジェクトを返す
        /// </summary>
        public List<BES4C00> S4C00ViewResult
        {
            get
            {
                return m_S4C00ViewResult;
            }
        }

        #endregion // プロパティ定義

        #region フィールド定義

        /// <summary>
        /// 検索結果
        /// </summary>
        private readonly List<BES4C00> m_S4C00Result = new List<BES4C00>();

        /// <summary>
        /// 検索結果整形済
        /// </summary>
        private readonly List<BES4C00> m_S4C00ViewResult = new List<BES4C00>();

        #endregion // フィールド定義

        #region パブリックメソッド
        /// <summary>
        /// 検索結果のクリア
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
            m_S4C00Result.Clear();
            m_S4C00ViewResult.Clear();
        }

        /// <summary>
        /// 渡されたデータを表示データに変換します
        /// </summary>
        /// <param name="queuedEntities">検索結果</param>
        protected override void ConvertView( Queue<List<BES4C00>> queuedEntities )
        {
            // Only one batch is taken per call; an empty queue leaves everything unchanged.
            if( queuedEntities.Count > 0 )
            {
                List<BES4C00> datas = queuedEntities.Dequeue();

                // 作成したデータクラスを追加
                this.AddedRecordCount += datas.Count;

                // データの追加
                this.S4C00Result.AddRange( datas );
            }
        }

        /// <summary>
        /// 取得処理に失敗した際に呼ばれます。
        /// </summary>
        /// <param name="result"></param>
        public void Failure( BusinessEntityResult<List<BES4C00>> result )
        {
            // イベントを通知する
            if( this.FailedWithConstraint != null )
            {
                // The event is raised only when a handler is attached. The sender is this
                // document, and the failed result travels in the event arguments.
                this.FailedWithConstraint( this, new S4C00ReportEventArgs() { Result = result } );
            }
        }
        #endregion

        #region イベント
        public event EventHandler FailedWithConstraint;
        #endregion
    }

    /// <summary>
    /// Event arguments carrying the failed retrieval result to FailedWithConstraint handlers.
    /// </summary>
    internal class S4C00ReportEventArgs : EventArgs
    {
        public BusinessEntityResult<List<BES4C00>> Result { get; set; }
    }
}
