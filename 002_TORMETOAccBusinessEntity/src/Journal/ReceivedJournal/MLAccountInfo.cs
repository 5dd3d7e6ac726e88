/*
 * Carries one account used as a search condition: its ID, its deposit type and the ID of the last
 * imported detail. The deposit type is forced to Other whenever the account ID has a non-default
 * industry type. Equality and hashing use all three values.
 */
namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    using System;

    /// <summary>
    /// 管理している入出力情報から取得した、検索条件に使用される口座情報
    /// </summary>
    [Serializable]
    public class MLAccountInfo
    {
        #region public プロパティ
        /// <summary>
        /// 前回最終取込明細Id
        /// </summary>
        public int LatestDetailId { get; }

        /// <summary>
        /// 預金種目
        /// </summary>
        public AccountKind DepositType { get; }

        /// <summary>
        /// 資金移動都合Id
        /// </summary>
        public MLAccountId AccountId { get; }

        #endregion public プロパティ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="accountId">資金移動都合ID</param>
        /// <param name="depositType">預金種目</param>
        public MLAccountInfo(MLAccountId accountId, AccountKind depositType)
        {
            // The two-argument constructor leaves LatestDetailId at 0.
            this.AccountId = accountId;

            // For example, passing Ordinary with an industry type set stores Other. With the
            // default industry type, Ordinary is kept.
            if (accountId.IndustryType != default(MLIndustryType))
            {
                // 業種が指定されている場合は「その他」扱いとする。
                depositType = AccountKind.Other;
            }

            this.DepositType = depositType;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="accountId">資金移動都合ID</param>
        /// <param name="depositType">預金種目</param>
        /// <param name="latestDetailId">前回最終取込明細Id</param>
        public MLAccountInfo(MLAccountId accountId, AccountKind depositType, int latestDetailId)
            : this(accountId, depositType)
        {
            // Set after the chained constructor, so the deposit-type rule still applies here.
            this.LatestDetailId = latestDetailId;
        }

        /// <summary>
        /// Equalsメソッドのオーバーライドメソッド
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>フィールドの値がすべて同じならtrue</returns>
        public override bool Equals(object obj)
        {
            var tgt = obj as MLAccountInfo;

            if (tgt == null)
            {
                return false;
            }

            // AccountId is compared with ==, which falls back to reference equality unless
            // MLAccountId defines its own operator.
            return this.LatestDetailId == tgt.LatestDetailId
                && this.DepositType == tgt.DepositType
                && this.AccountId == tgt.AccountId;
        }

        /// <summary>
        /// GetHashCodeメソッドのオーバーライドメソッド
        /// </summary>
        /// <returns>ハッシュコード</returns>
        public override int GetHashCode()
        {
            // XORs the three hashes. Equal objects hash alike only while AccountId's hash agrees
            // with its == comparison.
            return this.LatestDetailId.GetHashCode()
                ^ this.DepositType.GetHashCode()
                ^ this.AccountId.GetHashCode();
        }

    }
}
