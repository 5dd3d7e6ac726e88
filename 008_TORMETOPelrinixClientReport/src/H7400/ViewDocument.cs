/*
 * Report view for the tax-rate breakdown that keeps the print result list in Result. It reports
 * constraint-check failures to listeners through the FailedWithConstraint event.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;

namespace TORMETO.Pelrinix.Client.Report.H7400
{
    /// <summary>
    /// 税率別内訳書ビューのイベントハンドラクラスです。
    /// </summary>
    class ViewDocument : PelrinixReportViewDocumentBase<System.Collections.Generic.List<BEH7400>>
    {
        #region 結果

        /// <summary>
        /// 印刷処理の結果を取得または設定します。
        /// </summary>
        public List<BEH7400> Result
        {
            get;
            set;
        }

        /// <summary>
        /// 制約チェックでエラーになったときに発出されるイベントです。
        /// </summary>
        public event EventHandler FailedWithConstraint;
        #endregion

        #region 初期化処理
        /// <summary>
        /// 各コントロールの初期化処理を行います。
        /// </summary>
        public override void InitializeView()
        {
            // Adds no setup of its own and only runs the base initialization.
            base.InitializeView();
        }
        #endregion

        #region 異常系処理

        /// <summary>
        /// 異常終了した場合に、異常終了の原因を通知します。
        /// </summary>
        /// <param name="result">抽出処理の実行結果</param>
        public void Failure(BusinessEntityResult<List<BEH7400>> result)
        {
            // When no handler is attached the event is not raised, so the failure is dropped
            // without notice.
            if (this.FailedWithConstraint != null)
            {
                // The whole result is passed in the event args, so handlers can read its details;
                // the sender is this view.
                this.FailedWithConstraint(this, new PelrinixReportEventArgs() { Result = result });
            }
        }

        #endregion
    }
}
