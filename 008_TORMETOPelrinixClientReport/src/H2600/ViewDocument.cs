/*
 * Gathers BEH2600 lists that the base view queues up. ConvertView appends them to H2600Result and
 * adds their size to AddedRecordCount. Failure raises FailedWithConstraint with the failed
 * business result wrapped in PelrinixReportEventArgs.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H2600
{
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEH2600>>
    {
        #region メンバ変数
        /// <summary>
        /// Starts empty so AddRange in ConvertView works before any setter call. The setter can
        /// replace it with any list.
        /// </summary>
        List<BEH2600> m_H2600Result = new List<BEH2600>();  // H2600処理結果受け取り用（型は画面によって異なる）
        #endregion

        #region イベント
        // =============================================================================
        /// <summary>
        /// 制約チェック時のエラーイベント
        /// </summary>
        // =============================================================================
        public event EventHandler FailedWithConstraint;
        #endregion

        #region プロパティ
        /// <summary>
        /// H2600処理結果にアクセス
        /// </summary>
        public List<BEH2600> H2600Result
        {
            get { return m_H2600Result; }
            set { m_H2600Result = value; }
        }
        #endregion

        #region オーバーライドメソッド
        //********************************************************************************
        /// <summary>
        /// ビューの初期化処理
        /// </summary>
        //********************************************************************************
        public override void InitializeView()
        {
            // 基底クラスの処理を実行
            base.InitializeView();
        }

        //********************************************************************************
        /// <summary>
        /// 変換処理が必要な場合のオーバーライド
        /// </summary>
        /// <param name="queuedEntities">処理結果の集合</param>
        //********************************************************************************
        protected override void ConvertView(Queue<List<BEH2600>> queuedEntities)
        {
            // Each call takes at most one list off the queue, leaving any others for later calls.
            // An empty queue does nothing.
            if (queuedEntities.Count > 0)
            {
                // エンティティのリストを取得
                List<BEH2600> entityList = queuedEntities.Dequeue();

                // 取得したレコード件数を加算
                this.AddedRecordCount += entityList.Count;

                // 処理結果を格納
                H2600Result.AddRange(entityList);
            }
        }
        #endregion

        #region イベント処理

        //********************************************************************************
        /// <summary>
        /// エラー発生時の処理
        /// </summary>
        /// <param name="result">ビジネスロジックの実行結果</param>
        //********************************************************************************
        public void Failure(BusinessEntityResult<List<BEH2600>> result)
        {
            if (FailedWithConstraint != null)
            {
                // The event is raised only when a handler is attached, and the result is passed
                // through unchanged in the event args.
                FailedWithConstraint(this, new PelrinixReportEventArgs() { Result = result });
            }
        }
        #endregion
    }

}
