/*
 * Carries an event's move direction to a neighbouring received-bill record and the entity loaded
 * for that move; both values are set once in the constructor and then exposed read-only to
 * handlers.
 */
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using System;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// 受取手形の前後のレコードに移動する際に発生するイベント
    /// </summary>
    public class MoveNeighborEventArgs : EventArgs
    {
        /// <summary>
        /// 次の受取手形のレコードか、前の受取手形のレコードかを取得する。
        /// </summary>
        public bool RequiredNext { get; }

        /// <summary>
        /// 新たにロードした受取手形のエンティティを取得する。
        /// </summary>
        public BEReceivedJournal ModifiedEntity { get; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="requiredNext">Next移動ならtrue、Prev移動ならfalse</param>
        /// <param name="modifiedEntity">修正された受取手形BE</param>
        public MoveNeighborEventArgs(bool requiredNext, BEReceivedJournal modifiedEntity)
        {
            // Getter-only properties can be assigned only here, so the direction cannot change
            // after the event is raised.
            RequiredNext = requiredNext;
            // The reference is stored as passed, without a null check, so handlers see exactly
            // what the raiser supplied.
            ModifiedEntity = modifiedEntity;
        }
    }
}
