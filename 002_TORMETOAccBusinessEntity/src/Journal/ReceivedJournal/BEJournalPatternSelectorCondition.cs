/*
 * Holds the data-source type used as a selection condition, checks it with
 * EntityValidator.CheckEnum, and keeps any failure text for GetInvalidMessage.
 */
namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    using TORMETO.BaseFramework;
    using System;

    [Serializable]
    public class BEJournalPatternSelectorCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public SourceDetailType SourceDetailType { get; }

        private string m_InvalidMessage = string.Empty;

        public BEJournalPatternSelectorCondition(SourceDetailType sourceDetailType)
        {
            SourceDetailType = sourceDetailType;
        }

        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        public bool Validate()
        {
            // Each call overwrites the previous message, so a passing call clears an old failure.
            m_InvalidMessage = ValidateSourceDetailType();
            return m_InvalidMessage.Length == 0;
        }

        public void CopyTo(BEJournalPatternSelectorCondition obj)
        {
            base.CopyTo(obj);
        }

        public BEJournalPatternSelectorCondition Clone()
        {
            // SourceDetailType has no setter, so the clone receives it through the constructor
            // before the base CopyTo runs.
            var condition = new BEJournalPatternSelectorCondition(SourceDetailType);
            CopyTo(condition);
            return condition;
        }

        public new BEJournalPatternSelectorCondition CloneBySerializer()
        {
            return (BEJournalPatternSelectorCondition)base.CloneBySerializer();
        }

        private string ValidateSourceDetailType()
        {
            try
            {
                // A failed check arrives as a TormetoBEException, and its message becomes the
                // validation message; other exception types propagate.
                EntityValidator.CheckEnum(SourceDetailType, typeof(SourceDetailType), "データ元の種類", SourceDetailType);
            }
            catch (TormetoBEException ex)
            {
                return ex.Message;
            }

            return string.Empty;
        }
    }
}
