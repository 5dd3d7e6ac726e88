using System;
using System.Collections.Generic;

using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Controls;
using TORMETO.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.H5500
{
    /// <summary>
    /// H5500:請求残高一覧表の１）画面イメージの作成&取得 ２）受信データから画面作成 ３）データベース再接続＆再取得を行う
    /// PelrinixReportViewDocumentBaseクラスを継承したクラスです。
    /// </summary>
    /// <since>22.01</since>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEH5500>>
    {
        #region フィールド定義
        /// <summary>
        /// H5500クラスの結果情報
        /// </summary>
        private BusinessEntityResult<List<BEH5500>> m_H5500Result = new BusinessEntityResult<List<BEH5500>>();
        #endregion

        #region プロパティ定義
        /// <summary>
        /// H5500クラスの結果情報
        /// </summary>
        /// <since>22.01</since>
        public BusinessEntityResult<List<BEH5500>> H5500Result
        {
            get { return m_H5500Result; }
            set { m_H5500Result = value; }
        }
        #endregion

        #region イベント定義
        /// <summary>
        /// データベースから取得したデータがサイズオーバーとなった場合に発生する通知イベントです。
        /// </summary>
        /// <since>22.01</since>
        public event EventHandler FailedWithConstraint;
        #endregion

        #region メソッド定義
        /// <summary>
        /// ViewDocumentを初期化します。
        /// </summary>
        /// <since>22.01</since>
        public override void InitializeView()
        {
            base.InitializeView();            // 基底クラス呼出し
        }

        /// <summary>
        /// 取得したデータを集計対象データに変換します。
        /// </summary>
        /// <param name="queuedEntities">データベースから取得したデータ</param>
        /// <since>22.01</since>
        protected override void ConvertView(Queue<List<BEH5500>> queuedEntities)
        {
            // 集計対象データ追加 
            if (queuedEntities.Count > 0)
            {
                // Only one queued batch is taken per call; the rest stay queued for later calls.
                List<BEH5500> result = queuedEntities.Dequeue();

                // The count is updated before the records are added to Target, so the two stay
                // consistent per batch.
                AddedRecordCount += result.Count;

                // ビジネスエンティティの結果のターゲットと一括
                H5500Result.Target.AddRange(result);
            }
        }

        /// <summary>
        /// 制約超過イベントを発生します。
        /// </summary>
        /// <param name="result">データベースから取得したデータ</param>
        /// <since>22.01</since>
        public void Failure(BusinessEntityResult<List<BEH5500>> result)
        {
            // With no subscriber the over-size result is dropped without notice.
            if (FailedWithConstraint != null)
            {
                // PelrinixReportEventArgs is passed here, not the H5500ReportEventArgs defined below;
                // handlers need to cast to that type.
                FailedWithConstraint(this, new PelrinixReportEventArgs
                {
                    // ビジネスエンティティの結果
                    Result = result
                });
            }
        }
        #endregion
    }

    /// <summary>
    /// H5500:請求残高一覧表のイベント引数クラスです。
    /// </summary>
    /// <since>22.01</since>
    internal class H5500ReportEventArgs : EventArgs
    {
        /// <summary>
        /// H5500クラスの結果情報
        /// </summary>
        /// <since>22.01</since>
        // 結果
        public BusinessEntityResult<List<BEH5500>> Result { get; set; }
    }
}
