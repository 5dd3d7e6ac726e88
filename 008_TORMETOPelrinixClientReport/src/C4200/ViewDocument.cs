/*
 * Gathers report records that arrive as queued batches and raises an event when extraction fails a
 * constraint check. Each ConvertView call takes one batch, appends it to the list behind AllResult
 * and adds its size to the base record count, so the two stay in step. Failure hands the server
 * result to subscribers inside C4200ReportEventArgs.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using System;
using System.Collections.Generic;
namespace TORMETO.Pelrinix.Client.Report.C4200
{
    /// <summary>
    /// 帳票：支払依頼書 ビュー
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEC4200>>
    {
        /// <summary>
        /// レポートの対象データ
        /// </summary>
        public List<BEC4200> ReportResult
        {
            get
            {
                return m_ReportResult;
            }
        }

        /// <summary>
        /// 取得した全レコードを取得する
        /// </summary>
        public List<BEC4200> AllResult
        {
            get
            {
                return m_AllResult;
            }
        }

        // ［データ検索対象レコード］データベースから検索した対象レコード
        private List<BEC4200> m_ReportResult = new List<BEC4200>();
        // ［データ全取得対象レコード］データベースから検索した全レコード
        private List<BEC4200> m_AllResult = new List<BEC4200>();

        /// <summary>
        /// 初期化処理
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>
        /// ソート済のデータキューを使用して、帳票作成用クラスへ変換／レポート対象プロパティへ追加する
        /// </summary>
        /// <param name="queuedEntities">レポート対象レコードのキュー数を含むコレクション Index 0：1000件までのレコードのキュー　それ以降は、99件ずつのキュー</param>
        protected override void ConvertView(Queue<List<BEC4200>> queuedEntities)
        {
            // On an empty queue nothing happens, which avoids the exception Dequeue throws.
            if (queuedEntities.Count > 0)
            {
                // Only the front batch is taken; any others stay queued.
                List<BEC4200> currentList = queuedEntities.Dequeue();

                // For example, batches of 1000 and then 99 records give a count of 1099.
                base.AddedRecordCount += currentList.Count;
                // The getter returns the m_AllResult field itself, so records build up there.
                this.AllResult.AddRange(currentList);
            }
        }

        /// <summary>
        /// 帳票抽出において失敗した場合の処理
        /// </summary>
        /// <param name="result">サーバー側から、取得する帳票データのラッパークラス。</param>
        public void Failure(BusinessEntityResult<List<BEC4200>> result)
        {
            // With no subscriber, the failure is not reported.
            if (FailedWithConstraint != null)
            {
                // Handlers must cast the EventArgs to C4200ReportEventArgs to read Result.
                FailedWithConstraint(this, new C4200ReportEventArgs() { Result = result });
            }
        }

		/// <summary>
		/// 帳票抽出ロジッククラスから通知される定数チェック不正の場合のイベント
		/// </summary>
		public event EventHandler FailedWithConstraint;

	}
}
