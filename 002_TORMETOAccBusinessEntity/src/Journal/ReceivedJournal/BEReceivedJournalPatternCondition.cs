/*
 * Holds a search condition for received-journal patterns, given as transaction-detail key IDs that
 * are copied into a list at construction. Validate checks the IDs in order with
 * BETransactionDetailKey.ValidateId and stops at the first invalid one, so the message describes
 * only that ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    [Serializable]
    public class BEReceivedJournalPatternCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public IEnumerable<int> KeyIdCollection { get; private set; }

        private string m_InvalidMessage = string.Empty;

        public BEReceivedJournalPatternCondition(IEnumerable<int> keyIds)
        {
            if (keyIds == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(keyIds));
            }
            KeyIdCollection = keyIds.ToList();
        }

        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        public bool Validate()
        {
            // The result of the ID check replaces any earlier message, so a passing run clears it.
            m_InvalidMessage = ValidateId();

            // An empty message means every ID passed; an empty collection also passes.
            return m_InvalidMessage.Length == 0;
        }

        public void CopyTo(BEReceivedJournalPatternCondition obj)
        {
            // Values are copied from a serialized clone, so the target gets its own list.
            var copied = CloneBySerializer();
            obj.KeyIdCollection = copied.KeyIdCollection;
            obj.m_InvalidMessage = copied.m_InvalidMessage;
        }

        public new BEReceivedJournalPatternCondition Clone() => CloneBySerializer();

        public new BEReceivedJournalPatternCondition CloneBySerializer() =>
            (BEReceivedJournalPatternCondition)base.CloneBySerializer();

        private string ValidateId()
        {
            if (KeyIdCollection != null)
            {
                foreach (var keyId in KeyIdCollection)
                {
                    try
                    {
                        BETransactionDetailKey.ValidateId(keyId, true, keyId);
                    }
                    catch (TormetoBEException e)
                    {
                        // Returns at the first failing ID, so any later invalid IDs are not
                        // reported.
                        return MessageTool.CreateConditionErrorMessageIndividual(e);
                    }
                }
            }
            return string.Empty;
        }
    }
}
