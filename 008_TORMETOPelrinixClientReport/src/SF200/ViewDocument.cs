using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.SF200
{
    /// <summary>
    /// 移動明細表のビュードキュメントを表すクラスです。
    /// </summary>
    internal class ViewDocument :
        PelrinixReportViewDocumentBase<List<BESF200>>
    {
        /// <summary>
        /// Results build up over every batch, so this list is never cleared by the view.
        /// </summary>
        private List<BESF200> m_SF200Result = new List<BESF200>();

        /// <summary>
        /// データが規定サイズを超えた際に処理の終了を要求するイベントです。
        /// </summary>
        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// 「移動明細表印刷」BL の出力結果を設定または取得します。
        /// </summary>
        public List<BESF200> SF200Result {
            get { return m_SF200Result; }
            set { m_SF200Result = value; }
        }

        /// <summary>
        /// ビューを初期化します。
        /// </summary>
        public override void InitializeView() {
            base.InitializeView();
        }

        /// <summary>
        /// <see cref="ViewDocument"/> に表示するよう依頼された情報を、
        /// 採用したい情報に変換します。
        /// </summary>
        /// <param name="queuedEntities">
        /// 出力対象送りが要求される <see cref="Queue{T}"/>。
        /// </param>
        protected override void ConvertView(Queue<List<BESF200>> queuedEntities) {
            // At most one batch is taken from the queue per call; any others wait for later calls.
            if (queuedEntities.Count > 0) {
                List<BESF200> list = queuedEntities.Dequeue();
                // The count grows by the number of rows in the batch, to match what is added to
                // the result.
                AddedRecordCount += list.Count;
                SF200Result.AddRange(list);
            }
        }

        /// <summary>
        /// データが取り込めなかった際の制約制御を行います。
        /// </summary>
        /// <param name="result">
        /// <see cref="BusinessEntityResult{T}"/>。
        /// </param>
        public void Failure(BusinessEntityResult<List<BESF200>> result) {
            // With no subscriber, the failure is dropped quietly.
            if (FailedWithConstraint != null) {
                FailedWithConstraint(this,
                    new PelrinixReportEventArgs { Result = result });
            }
        }

    }

    /// <summary>
    /// <see cref="ViewDocument"/> に提供するイベント引数のクラスです。
    /// </summary>
    internal class SF200ReportEventArgs :
        EventArgs
    {
        /// <summary>
        /// <see cref="SF200ReportEventArgs"/> クラスのインスタンスを初期化します。
        /// </summary>
        public SF200ReportEventArgs() {
        }

        /// <summary>
        /// 「科目群別 移動明細表」BL の実行結果を取得または設定します。
        /// </summary>
        public BusinessEntityResult<List<BESF200>> Result { get; set; }
    }
}
