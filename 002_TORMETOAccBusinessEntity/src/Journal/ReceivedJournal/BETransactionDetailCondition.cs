/*
 * Holds a search condition for transaction details: a set of account infos and an optional date
 * period. The infos are stored as the given sequence rather than as a copied list. Validate checks
 * each account info for null, a defined deposit type and a defined industry type. It also checks
 * that the period's dates fall within the IntDate limits when a period is given, and collects the
 * messages for GetInvalidMessage. CopyTo gives the target new MLAccountInfo objects in a list and
 * a cloned period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    [Serializable]
    internal class BETransactionDetailCondition: BusinessEntityBase, IBusinessEntityBase
    {
        public IEnumerable<MLAccountInfo> MLAccountInfos { get; private set;}

        public PeriodDate PeriodDate { get; private set; }

        private string m_InvalidMessage = string.Empty;

        public BETransactionDetailCondition(IEnumerable<MLAccountInfo> infos)
        {
            if (infos == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(infos));
            }
            MLAccountInfos = infos;
        }

        /// <summary>
        /// Without this constructor PeriodDate stays null, which ValidatePeriodDate accepts without
        /// checking.
        /// </summary>
        public BETransactionDetailCondition(IEnumerable<MLAccountInfo> infos, PeriodDate periodDate) : this(infos)
        {
            PeriodDate = periodDate;
        }

        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        public bool Validate()
        {
            var builder = new StringBuilder();

            // Cleared first so a previous failure's text does not remain after a passing run.
            m_InvalidMessage = string.Empty;

            try
            {
                ValidateAccountInfos(MLAccountInfos);
            }
            catch (TormetoBEException e)
            {
                builder.AppendLine(e.Message);
            }

            try
            {
                ValidatePeriodDate(PeriodDate);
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
        /// 口座情報の検証を行います。
        /// </summary>
        private bool ValidateAccountInfos(IEnumerable<MLAccountInfo> accountInfos)
        {
            // All stops at the first info that fails. Because ValidateItemHelper is told to throw,
            // that failure leaves as an exception and only its message is recorded. An empty
            // collection passes.
            return accountInfos.All(accountInfo =>
                ValidateItemHelper(true, () =>
                {
                    // The null check runs first, so the property reads below never run on a null
                    // info.
                    EntityValidator.CheckNull(accountInfo, "口座情報", accountInfo);
                    EntityValidator.CheckEnum(accountInfo.DepositType, typeof(AccountKind), "口座情報の預金種目", accountInfo);

                    EntityValidator.CheckEnum(accountInfo.AccountId.IndustryType, typeof(MLIndustryType), "口座情報の業種", accountInfo);
                }));
        }

        /// <summary>
        /// 日付区間の検証を行います。
        /// </summary>
        private bool ValidatePeriodDate(PeriodDate periodDate)
        {
            // A missing period has nothing to check and passes.
            if (periodDate == null)
            {
                return true;
            }
            return ValidateItemHelper(true, () =>
            {
                // Each end of the period is checked separately against IntDate.MinDate and
                // IntDate.MaxDate.
                EntityValidator.CheckDateRange(periodDate.DateFrom, IntDate.MinDate, IntDate.MaxDate, false, "開始日", periodDate.DateFrom);
                EntityValidator.CheckDateRange(periodDate.DateTo, IntDate.MinDate, IntDate.MaxDate, false, "終了日", periodDate.DateTo);
            });
        }

        public void CopyTo(BETransactionDetailCondition obj)
        {
            // The target gets a list of copies of each info.
            obj.MLAccountInfos = MLAccountInfos
                ?.Select(info => new MLAccountInfo(info.AccountId, info.DepositType, info.LatestDetailId)).ToList();
            // A null period stays null on the target.
            obj.PeriodDate = PeriodDate?.Clone();
            obj.m_InvalidMessage = m_InvalidMessage;
        }

        /// <summary>
        /// Clone uses serialization rather than CopyTo.
        /// </summary>
        public new BETransactionDetailCondition Clone() => CloneBySerializer();

        public new BETransactionDetailCondition CloneBySerializer() =>
            (BETransactionDetailCondition)base.CloneBySerializer();
    }

}
