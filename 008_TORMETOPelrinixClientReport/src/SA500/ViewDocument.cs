using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.SA500
{
    class ViewDocument
        : PelrinixReportViewDocumentBase<List<BESA500>>
    {
        /// <summary>
        /// Raised by Failure. The result travels in PelrinixReportEventArgs so that subscribers can read
        /// the constraint errors.
        /// </summary>
        public event EventHandler FailedWithConstraint;

        #region プロパティ

        public List<BESA500> Result { get; set; }

        #endregion

        #region ビュー用メソッド実装

        /// <summary>
        /// 初期化します
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        #endregion

        /// <summary>
        /// 拘束エラー時の処理です。
        /// </summary>
        public void Failure(BusinessEntityResult<List<BESA500>> result)
        {
            // Nothing happens when no handler is attached. The failure is then not reported
            // anywhere.
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new PelrinixReportEventArgs() { Result = result });
            }
        }
    }
}
