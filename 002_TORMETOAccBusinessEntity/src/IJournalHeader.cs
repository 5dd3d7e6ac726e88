using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳伝票ヘッダインターフェース 
    /// </summary>
    public interface IJournalHeader
    {
        /// <summary>
        /// 管理部門ID
        /// </summary>
        [ToStringParameter]
        int MgrId { get; set; }

        /// <summary>
        /// 伝票日付
        /// </summary>
        IntDate Date { get; set; }

        /// <summary>
        /// 伝票番号
        /// </summary>
        int Number { get; set; }

        /// <summary>
        /// 仕訳状態
        /// </summary>
        [ToStringParameter]
        JournalState State { get; set; }

        /// <summary>
        /// 入力エリアユーザーID
        /// </summary>
        [ToStringParameter]
        int InputAreaUserId { get; set; }

        /// <summary>
        /// 削除エリアユーザーID
        /// </summary>
        int DeleteAreaUserId { get; set; }

        /// <summary>
        /// 承認ランク
        /// </summary>
        ApprovalRank ApprovalRank { get; set; }

        /// <summary>
        /// 承認エリアユーザーID1
        /// </summary>
        int ApprovalAreaUserId1 { get; set; }
        /// <summary>
        /// 承認エリアユーザーID2
        /// </summary>
        int ApprovalAreaUserId2 { get; set; }
        /// <summary>
        /// 承認エリアユーザーID3
        /// </summary>
        int ApprovalAreaUserId3 { get; set; }

        /// <summary>
        /// 承認エリアユーザーID4
        /// </summary>
        int ApprovalAreaUserId4 { get; set; }

        /// <summary>
        /// 承認エリアユーザーID5
        /// </summary>
        int ApprovalAreaUserId5 { get; set; }
    }
}
