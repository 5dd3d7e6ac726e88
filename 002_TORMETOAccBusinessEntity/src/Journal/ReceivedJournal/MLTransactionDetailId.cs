/*
 * Immutable ID of a transaction detail, compared by value on its detail ID and account ID, so it
 * can serve as a dictionary or set key.
 */
namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    using System;

    /// <summary>
    /// 明細取得サービス上の取引明細のID。口座IDと明細IDの組で値として比較します。
    /// </summary>
    [Serializable]
    public sealed class MLTransactionDetailId : IEquatable<MLTransactionDetailId>
    {
        /// <summary>明細ID</summary>
        public int DetailId { get; }

        /// <summary>口座ID</summary>
        public MLAccountId AccountId { get; }

        /// <summary>コンストラクタ</summary>
        public MLTransactionDetailId(int detailId, MLAccountId accountId)
        {
            this.DetailId = detailId;
            this.AccountId = accountId;
        }

        /// <summary>明細IDと口座IDがともに等しければ true</summary>
        public bool Equals(MLTransactionDetailId other)
        {
            // Null gives false; AccountId is compared with MLAccountId's == operator, so separate
            // account objects with the same values match.
            return !ReferenceEquals(other, null) && this.DetailId == other.DetailId && this.AccountId == other.AccountId;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as MLTransactionDetailId);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // A null AccountId contributes 0; for example, DetailId 2 with an account hash of 5
            // gives 794 ^ 5 = 799.
            return (this.DetailId * 397) ^ (ReferenceEquals(this.AccountId, null) ? 0 : this.AccountId.GetHashCode());
        }

        /// <summary>値として等しいか</summary>
        public static bool operator ==(MLTransactionDetailId left, MLTransactionDetailId right)
        {
            // Null on the left is handled here, so Equals is never called on null; two nulls are
            // equal.
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        /// <summary>値として異なるか</summary>
        public static bool operator !=(MLTransactionDetailId left, MLTransactionDetailId right)
        {
            return !(left == right);
        }
    }
}
