/*
 * Immutable value struct pairing a detail key's creator, activity nature and source kind, with
 * equality and hashing over all three so it can act as a dictionary key.
 */
namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    using System;

    /// <summary>
    /// 明細データキーの種類(作成元、明細の性質、キーの元の種別の組)
    /// </summary>
    [Serializable]
    public struct TransactionDetailKeyKind : IEquatable<TransactionDetailKeyKind>
    {
        /// <summary>作成元種別</summary>
        public KeyCreatorType CreatorType { get; }

        /// <summary>明細の性質</summary>
        public AccountActivityType AccountActivityType { get; }

        /// <summary>キーの元の種別</summary>
        public SourceDetailType SourceType { get; }

        /// <summary>コンストラクタ</summary>
        public TransactionDetailKeyKind(KeyCreatorType creatorType, AccountActivityType accountActivityType, SourceDetailType sourceType)
        {
            this.CreatorType = creatorType;
            this.AccountActivityType = accountActivityType;
            this.SourceType = sourceType;
        }

        /// <summary>3つの値がすべて等しければ true</summary>
        public bool Equals(TransactionDetailKeyKind other)
        {
            // Compares numeric enum values, so alias names such as Receipt and Deposit count as
            // equal.
            return this.CreatorType == other.CreatorType
                && this.AccountActivityType == other.AccountActivityType
                && this.SourceType == other.SourceType;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // Null or any other boxed type gives false.
            return obj is TransactionDetailKeyKind && this.Equals((TransactionDetailKeyKind)obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Each value sits in its own byte while below 256; for example, Inquiry (2), Deposit
            // (1), Card (2) gives 131072 ^ 256 ^ 2 = 131330.
            return ((int)this.CreatorType << 16) ^ ((int)this.AccountActivityType << 8) ^ (int)this.SourceType;
        }
    }
}
