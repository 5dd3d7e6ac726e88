/*
 * Holds the HP300 data shown on screen. BaseEntity is one fixed list that gets new rows from
 * queued batches or is cleared and refilled by the controller. ExtendEntity is a separate list
 * assigned from outside. Failure passes a result to subscribers of FailedWithConstraint.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.HP300
{
    /// <summary>
    /// ビューの抽象クラスを使って具体的なビューを定義
    /// </summary>
    /// <remarks>PELRINIX.NETフレームワーク提供のビュースーパークラスを使ってビューを定義する必要がある</remarks>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEHP300CL>>
    {
        #region フィールド

        /// <summary>
        /// Being readonly, the field keeps BaseEntity returning the same list instance, which
        /// callers clear and refill in place.
        /// </summary>
        private readonly List<BEHP300CL> m_BaseEntity = new List<BEHP300CL>();

        #endregion

        #region パブリックイベント

        /// <summary>
        /// Raised only from Failure.
        /// </summary>
        public event EventHandler FailedWithConstraint;

        #endregion

        #region プロパティ

        /// <summary>
        /// 画面に表示する情報
        /// </summary>
        public List<BEHP300CL> BaseEntity
        {
            get
            {
                return m_BaseEntity;
            }
        }

        /// <summary>
        /// 画面に表示する情報（拡張後）
        /// </summary>
        public List<BEHP300CL> ExtendEntity { get; set; }

        #endregion

        #region パブリックメソッド

        /// <summary>
        /// 初期化
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        #endregion

        #region プロテクテッドメソッド

        /// <summary>
        /// ビジネスエンティティの追加処理を行います。
        /// </summary>
        /// <param name="queuedEntities">キューに設定したビジネスエンティティ</param>
        protected override void ConvertView(Queue<List<BEHP300CL>> queuedEntities)
        {
            // At most one batch is taken per call, and AddedRecordCount grows by that batch's
            // size.
            if (queuedEntities.Count > 0)
            {
                List<BEHP300CL> beCollection = queuedEntities.Dequeue();
                AddedRecordCount += beCollection.Count;

               BaseEntity.AddRange(beCollection);
            }
        }

        /// <summary>
        /// 表示画面のエンティティに登録失敗の結果を設定します。
        /// </summary>
        /// <param name="result">処理結果</param>
        public  void Failure(BusinessEntityResult<List<BEHP300CL>> result)
        {
            // The null check skips raising the event when nothing is subscribed.
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new PelrinixReportEventArgs() { Result = result });
            }
        }

        #endregion
    }
}
