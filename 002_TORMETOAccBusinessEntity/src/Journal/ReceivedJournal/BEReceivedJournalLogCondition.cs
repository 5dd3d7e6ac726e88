/*
 * Holds a search condition for received-journal log records, built either from a set of
 * transaction-detail IDs or from a set of account infos. Whichever constructor is used fills one
 * collection and leaves the other null. Validate accepts every instance, so the invalid message
 * stays empty unless CopyTo carries one over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    [Serializable]
    internal class BEReceivedJournalLogCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public IEnumerable<MLTransactionDetailId> IdCollection { get; private set; }

        private string m_InvalidMessage = string.Empty;

        public BEReceivedJournalLogCondition(IEnumerable<MLTransactionDetailId> ids)
        {
            if (ids == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(ids));
            }
            // ToList takes a snapshot of the sequence, so later changes to the caller's collection
            // do not alter this condition.
            IdCollection = ids.ToList();
        }

        public IEnumerable<MLAccountInfo> AccountInfoCollection { get; private set; }

        public BEReceivedJournalLogCondition(IEnumerable<MLAccountInfo> accountInfos)
        {
            if (accountInfos == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(accountInfos));
            }
            AccountInfoCollection = accountInfos.ToList();
        }

        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        public bool Validate()
        {
            // No rule is checked here, so every condition counts as valid.
            return true;
        }

        public void CopyTo(BEReceivedJournalLogCondition obj)
        {
            // Select is deferred, so the target's IdCollection reads through this instance's list
            // instead of holding a list of its own.
            obj.IdCollection = IdCollection?.Select(id => id);
            // Each time the target's collection is enumerated, it builds new MLAccountInfo objects
            // from this instance's entries; a null source stays null.
            obj.AccountInfoCollection = AccountInfoCollection
                ?.Select(info => new MLAccountInfo(info.AccountId, info.DepositType, info.LatestDetailId));
            obj.m_InvalidMessage = m_InvalidMessage;
        }

        public new BEReceivedJournalLogCondition Clone() => CloneBySerializer();

        public new BEReceivedJournalLogCondition CloneBySerializer() =>
            (BEReceivedJournalLogCondition)base.CloneBySerializer();
    }
}
