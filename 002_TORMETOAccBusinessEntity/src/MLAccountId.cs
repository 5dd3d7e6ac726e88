/*
 * Immutable ID of an account on the detail retrieval service, compared by value on industry type
 * and system ID. MLTransactionDetailId relies on its == operator for its own equality.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;

    /// <summary>
    /// 明細取得サービス上の口座(銀行口座・カード)のID。業種と口座のシステムIDの組で値として比較します。
    /// </summary>
    [Serializable]
    public sealed class MLAccountId : IEquatable<MLAccountId>
    {
        /// <summary>業種</summary>
        public MLIndustryType IndustryType { get; }

        /// <summary>口座のシステムID</summary>
        public int SystemId { get; }

        /// <summary>コンストラクタ</summary>
        public MLAccountId(MLIndustryType industryType, int systemId)
        {
            this.IndustryType = industryType;
            this.SystemId = systemId;
        }

        /// <summary>業種とシステムIDがともに等しければ true</summary>
        public bool Equals(MLAccountId other)
        {
            // Null gives false rather than throwing.
            return !ReferenceEquals(other, null) && this.IndustryType == other.IndustryType && this.SystemId == other.SystemId;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as MLAccountId);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // For example, an industry value of 1 and SystemId 10 give 397 ^ 10 = 391.
            return ((int)this.IndustryType * 397) ^ this.SystemId;
        }

        /// <summary>値として等しいか</summary>
        public static bool operator ==(MLAccountId left, MLAccountId right)
        {
            // Checks for null on the left first, so Equals isn't called on null; two nulls are
            // equal and one null isn't.
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        /// <summary>値として異なるか</summary>
        public static bool operator !=(MLAccountId left, MLAccountId right)
        {
            return !(left == right);
        }
    }
}
