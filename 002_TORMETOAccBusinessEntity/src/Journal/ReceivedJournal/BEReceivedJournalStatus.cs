/*
 * Holds the received-journal processing state (new, unprocessed, processed) of one transaction
 * detail, identified by an MLTransactionDetailId fixed at construction. Validate checks only that
 * Status is a defined enum value and records any message for GetInvalidMessage. Clone creates an
 * instance with the same ID and copies the rest through the base CopyTo.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    [Serializable]
    public class BEReceivedJournalStatus : BusinessEntityBase, IBusinessEntityBase, IEntityUpdateTime
    {
        /// <summary>受入仕訳状態の値</summary>
        public enum ReceivedJournalStatusType
        {
            /// <summary>新規</summary>
            [EnumFieldText("新規")] New = 0 ,
            /// <summary>未処理</summary>
            [EnumFieldText("未処理")] Unprocessed = 1,
            /// <summary>受入済</summary>
            [EnumFieldText("受入済")] Processed = 2
        }

        /// <summary>
        /// エンティティの名称
        /// </summary>
        internal const string EntityName = "受入仕訳状態";

        /// <summary>
        /// 物理テーブル名
        /// </summary>
        internal const string PhysicalTableName = "ReceivedJournalStatus";

        /// <summary>
        /// Get-only, so the ID cannot change after construction; Clone passes it to the copy's
        /// constructor.
        /// </summary>
        internal MLTransactionDetailId TransactionDetailId { get; }

        public ReceivedJournalStatusType Status { get; internal set; }

        public DateTime UpdateTime { get; set; }

        private string m_InvalidMessage = string.Empty;

        internal BEReceivedJournalStatus(MLTransactionDetailId transactionDetailId)
        {
            TransactionDetailId = transactionDetailId;
        }

        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        public bool Validate()
        {
            var builder = new StringBuilder();

            // Cleared first, so a stale message from a previous run is not kept.
            m_InvalidMessage = string.Empty;

            try
            {
                // A value cast outside the enum, such as (ReceivedJournalStatusType)5, fails here
                // and its message is collected.
                ValidateStatus(Status);
            }
            catch (TormetoBEException e)
            {
                builder.AppendLine(e.Message);
            }

            if (builder.Length > 0)
            {
                m_InvalidMessage = builder.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 受入仕訳状態のチェックを行います。
        /// </summary>
        /// <remarks>Enumの値が定義内であるかチェックします。</remarks>
        private bool ValidateStatus(ReceivedJournalStatusType status)
        {
            // Always asks the helper to throw, because Validate learns about a failure only by
            // catching the exception.
            return ValidateItemHelper(true, () =>
            {
                EntityValidator.CheckEnum(
                    status, typeof(ReceivedJournalStatusType), "状態", status);
            });
        }

        public void CopyTo(BEReceivedJournalStatus obj)
        {
            base.CopyTo(obj);
        }

        public new BEReceivedJournalStatus Clone()
        {
            // The copy is created with this instance's ID first, because the constructor is the
            // only way to set it.
            var clone = new BEReceivedJournalStatus(this.TransactionDetailId);
            this.CopyTo(clone);
            return clone;
        }

        public new BEReceivedJournalStatus CloneBySerializer() =>
            (BEReceivedJournalStatus)base.CloneBySerializer();
    }
}
