/*
 * Search condition for received-journal log records: one deal data ID or a list of them, the
 * comparison operator to apply, and the sort kind and direction. DealDataId and
 * DealDataIdCollection choose a default operator only while the operator is still None. So the
 * first of these two setters to be used decides the operator, unless DealDataIdOperator is set
 * explicitly. Validate applies the per-ID rule from BEDealReceivedJournalLog to the single ID and
 * to each listed ID, and keeps at most one error for GetInvalidMessage.
 */
using System;
using System.Text;
using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 取引仕訳受入履歴共通条件 用ビジネスエンティティ
    /// </summary>
    [Serializable]
    public class BEDealReceivedJournalLogCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// 取引仕訳受入履歴共通条件 の並び替え種類を表す定数です。
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// 並び替えなし
            /// </summary>
            None = 0,

            /// <summary>
            /// 取引仕訳受入履歴
            /// </summary>
            DealReceivedJournalLog,
        }

        private Int32 m_DealDataId = 0;
        private WhereQueryOperator m_DealDataIdOperator = WhereQueryOperator.None;
        /// <summary>
        /// Starts as an empty list, so the collection check in ValidateDealDataId has nothing to
        /// reject unless the caller adds IDs.
        /// </summary>
        private List<Int32> m_DealDataIdCollection = new List<Int32>();        
        /// <summary>
        /// Sorting defaults to DealReceivedJournalLog with the direction flag true, not to None.
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.DealReceivedJournalLog;
        private Boolean m_OrderByDirection = true;        

        private String m_InvalidMessage = String.Empty;

        /// <summary> 取引一時データID プロパティ
        /// </summary>
        public Int32 DealDataId
        {
            get { return this.m_DealDataId; }
            set
            {
                this.m_DealDataId = value;
                // Only fills in Equal when no operator has been chosen. For example, setting
                // DealDataIdCollection first makes the operator In, and a later DealDataId = 5
                // leaves it as In.
                if (this.m_DealDataIdOperator == WhereQueryOperator.None)
                    this.m_DealDataIdOperator = WhereQueryOperator.Equal;
            }
        }

        /// <summary> 取引一時データIDの一覧 プロパティ
        /// </summary>
        public List<Int32> DealDataIdCollection
        {
            get { return this.m_DealDataIdCollection; }
            set
            {
                // The list is stored as given, including null, which ValidateDealDataId tolerates
                // by skipping the list check.
                this.m_DealDataIdCollection = value;
                if (this.m_DealDataIdOperator == WhereQueryOperator.None)
                    this.m_DealDataIdOperator = WhereQueryOperator.In;
            }
        }

        /// <summary> 取引一時データIDの比較演算子 プロパティ
        /// </summary>
        public WhereQueryOperator DealDataIdOperator
        {
            get { return this.m_DealDataIdOperator; }
            set { this.m_DealDataIdOperator = value; }
        }

        /// <summary> 並び替え種類 プロパティ
        /// </summary>
        public OrderByType OrderBy
        {
            get { return this.m_OrderBy; }
            set { this.m_OrderBy = value; }
        }

        /// <summary> 並び替え昇降順序(上位が昇順かどうか) プロパティ
        /// </summary>
        public Boolean OrderByDirection
        {
            get { return this.m_OrderByDirection; }
            set { this.m_OrderByDirection = value; }
        }

        /// <summary>
        /// エラーメッセージを取得する
        /// </summary>
        /// <returns></returns>
        public String GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// 「Validate」
        /// </summary>
        /// <returns>成功した場合は true、失敗した場合は false</returns>
        public Boolean Validate()
        {
            StringBuilder error = new StringBuilder();

            this.m_InvalidMessage = String.Empty;

            // ValidateDealDataId returns an empty string on success, so any text here means
            // failure.
            error.Append(this.ValidateDealDataId());

            if (0 < error.Length)
            {
                this.m_InvalidMessage = error.ToString();
                return false;
            }

            return true;
        }
        /// <summary>
        /// 取引一時データID の内容をチェックする
        /// </summary>
        /// <returns>エラーの場合はエラーメッセージ、正常な場合は空文字</returns>
        private String ValidateDealDataId()
        {
            String errorMessage = String.Empty;

            // Zero means the single ID is unused, and it is skipped.
            if (this.DealDataId != 0)
            {
                try
                {
                    BEDealReceivedJournalLog.ValidateDealDataId(this.DealDataId, true, null);
                }
                catch (TormetoBEException ex)
                {
                    // A bad single ID returns at once, so the list is not inspected in that case.
                    errorMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return errorMessage;
                }
            }

            if (this.DealDataIdCollection == null)
            {
                return String.Empty;
            }

            // FindIndex stops at the first ID whose validation throws, and the lambda records that
            // error's message as a side effect. If the second of three IDs fails, its message is
            // kept and the third is never checked.
            Int32 index = this.DealDataIdCollection.FindIndex(dealDataId =>
            {
                try
                {
                    BEDealReceivedJournalLog.ValidateDealDataId(dealDataId, true, null);
                    return false;

                }
                catch (TormetoBEException ex)
                {
                    errorMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                    return true;
                }
            });

            // -1 means every listed ID passed.
            if (index != -1)
            {
                return errorMessage;
            }

            return String.Empty;
        }

        /// <summary> 自分のコピーを作成する
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEDealReceivedJournalLogCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自分のクローンを作成する
        /// </summary>
        /// <returns>作成されたクローン</returns>
        public new BEDealReceivedJournalLogCondition Clone()
        {
            return (BEDealReceivedJournalLogCondition)base.Clone();
        }
    }
}
