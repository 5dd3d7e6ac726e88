/*
 * Represents one bank transaction detail: its ID, transaction detail key, trading date, deposit
 * and withdrawal amounts, and the received-journal status attached to it. Key and status are
 * required. The two-argument constructor attaches a fresh status for the same ID in the New state.
 * Validate runs each item check in its own try block and gathers every message. Key and status are
 * checked through their own Validate methods, so only a generic "invalid" line appears for them.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    [Serializable]
    internal class BETransactionDetail : BusinessEntityBase, IBusinessEntityBase
    {
        internal const string EntityName = "取引明細";

        public MLTransactionDetailId Id { get; }

        public BETransactionDetailKey Key { get; }

        public IntDate TradingDate { get; internal set; }

        public decimal Deposits { get; internal set; }

        public decimal Withdrawals { get; internal set; }

        public BEReceivedJournalStatus Status { get; }

        private string m_InvalidMessage = string.Empty;

        public BETransactionDetail(
            MLTransactionDetailId id,
            BETransactionDetailKey key,
            BEReceivedJournalStatus status)
        {
            // Both key and status must be given; a null for either throws before any property is
            // set.
            if (key == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(key));
            }
            if (status == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(status));
            }
            Id = id;
            Key = key;
            Status = status;
        }

        /// <summary>
        /// Gives the detail a status with the same ID, set to New, so callers do not need to build
        /// one themselves.
        /// </summary>
        public BETransactionDetail(
            MLTransactionDetailId id,
            BETransactionDetailKey key) :
            this(id, key, new BEReceivedJournalStatus(id) { Status = BEReceivedJournalStatus.ReceivedJournalStatusType.New })
        {
        }

        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        public bool Validate()
        {
            var builder = new StringBuilder();

            // Reset before the checks so a passing run leaves no old message behind.
            m_InvalidMessage = string.Empty;

            try
            {
                // Only the ID's account industry type is checked, and it must be a defined
                // MLIndustryType value.
                ValidateId(Id);
            }
            catch (TormetoBEException e)
            {
                builder.AppendLine(e.Message);
            }

            try
            {
                // The key is validated through its own Validate method; its detailed message is
                // not copied here.
                ValidateEntity(Key, "取引明細キー");
            }
            catch (TormetoBEException e)
            {
                builder.AppendLine(e.Message);
            }

            try
            {
                ValidateTradingDate(TradingDate);
            }
            catch (TormetoBEException e)
            {
                builder.AppendLine(e.Message);
            }

            try
            {
                // Deposits and withdrawals share the same range check and differ only in the item
                // name shown in the message.
                ValidateMoney(Deposits, "入金額");
            }
            catch (TormetoBEException e)
            {
                builder.AppendLine(e.Message);
            }

            try
            {
                ValidateMoney(Withdrawals, "出金額");
            }
            catch (TormetoBEException e)
            {
                builder.AppendLine(e.Message);
            }

            try
            {
                // Status is checked through BEReceivedJournalStatus.Validate, which accepts only
                // defined status values.
                ValidateEntity(Status, BEReceivedJournalStatus.EntityName);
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
        /// 識別キーの妥当性を検証します。
        /// </summary>
        /// <param name="id">検証する識別キー。</param>
        /// <returns>検証に成功した場合は<c>true</c>。</returns>
        private bool ValidateId(MLTransactionDetailId id)
        {
            return ValidateItemHelper(true, () =>
            {
                EntityValidator.CheckEnum(
                    id.AccountId.IndustryType,
                    typeof(MLIndustryType),
                    "取引明細ID",
                    id);
            });
        }

        /// <summary>
        /// エンティティの妥当性を検証します。
        /// </summary>
        /// <param name="entity">検証するエンティティ。</param>
        /// <param name="itemName">項目名。</param>
        /// <returns>検証に成功した場合は<c>true</c>。</returns>
        private bool ValidateEntity(IBusinessEntityBase entity, string itemName)
        {
            // Null and a failed Validate produce the same message, built from itemName, with the
            // entity passed to the exception.
            if (entity == null || !entity.Validate())
            {
                throw new TormetoBEException(itemName, string.Format("{0} が不正です。", itemName), entity);
            }
            return true;
        }

        /// <summary>
        /// 取引日の妥当性を検証します。
        /// </summary>
        /// <param name="tradingDate">検証する取引日。</param>
        /// <returns>検証に成功した場合は<c>true</c>。</returns>
        private bool ValidateTradingDate(IntDate tradingDate)
        {
            return ValidateItemHelper(true, () =>
            {
                // The date must be non-empty and lie between IntDate.MinDate and IntDate.MaxDate.
                EntityValidator.CheckDateEmpty(tradingDate, false, "取引日", tradingDate);
                EntityValidator.CheckDateRange(tradingDate, IntDate.MinDate, IntDate.MaxDate, false, "取引日", tradingDate);
            });
        }

        /// <summary>
        /// 金額項目の妥当性を検証します。
        /// </summary>
        /// <param name="money">検証する金額。</param>
        /// <param name="itemName">項目名。</param>
        /// <returns>検証に成功した場合は<c>true</c>。</returns>
        private bool ValidateMoney(decimal money, string itemName)
        {
            return ValidateItemHelper(true, () =>
            {
                // Amounts are bounded by CheckGreater against -99999999999 and CheckLessThan
                // against 999999999999, and are then passed to CheckZeroEnd.
                EntityValidator.CheckGreater(money, -99999999999m, itemName, money);
                EntityValidator.CheckLessThan(money, 999999999999m, itemName, money);
                EntityValidator.CheckZeroEnd(money, 0, itemName, money);
            });
        }

        public void CopyTo(BETransactionDetail obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// Clone goes through serialization, so the copy carries its own key and status objects.
        /// </summary>
        public new BETransactionDetail Clone() => CloneBySerializer();

        public new BETransactionDetail CloneBySerializer() =>
            (BETransactionDetail)base.CloneBySerializer();
    }

}
