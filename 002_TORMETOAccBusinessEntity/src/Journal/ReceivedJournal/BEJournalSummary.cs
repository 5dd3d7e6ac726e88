/*
 * Holds a journal summary text and two number fields, each normalized on assignment, and validates
 * them against length and character rules. Validate runs every field's check even after one fails
 * and joins the failure texts, one per line, into the message returned by GetInvalidMessage.
 */
namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    using TORMETO.BaseFramework;
    using System;
    using System.Text;

    [Serializable]
    public class BEJournalSummary : BusinessEntityBase, IBusinessEntityBase
    {
        public string SummaryText
        {
            get { return m_SummaryText; }
            // Null becomes empty and trailing whitespace is removed, so "AB  " is stored as "AB"
            // and the length checks see the trimmed value.
            set { m_SummaryText = (value ?? string.Empty).TrimEnd(); }
        }
        public const int SummaryTextLength = 256;

        public string Number1
        {
            get { return m_Number1; }
            set { m_Number1 = (value ?? string.Empty).TrimEnd(); }
        }
        /// <summary>
        /// This is the limit given to CheckLength for Number1; Number2 uses 23 and the summary text
        /// uses 256.
        /// </summary>
        public const int Number1Length = 6;

        public string Number2
        {
            get { return m_Number2; }
            set { m_Number2 = (value ?? string.Empty).TrimEnd(); }
        }
        public const int Number2Length = 23;

        private string m_SummaryText = string.Empty;
        private string m_Number1 = string.Empty;
        private string m_Number2 = string.Empty;
        private string m_InvalidMessage = string.Empty;

        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        public bool Validate()
        {
            StringBuilder messages = new StringBuilder();
            // The message is cleared first, so a passing call leaves no stale message.
            this.m_InvalidMessage = string.Empty;
            try
            {
                ValidateSummary(this.SummaryText);
            }
            catch (TormetoBEException exception)
            {
                messages.AppendLine(exception.Message);
            }
            // Number1 is checked even if the summary failed; a summary failure plus a Number1
            // failure gives a two-line message.
            try
            {
                ValidateNumber(this.Number1, Number1Length, "数字1");
            }
            catch (TormetoBEException exception)
            {
                messages.AppendLine(exception.Message);
            }
            try
            {
                ValidateNumber(this.Number2, Number2Length, "数字2");
            }
            catch (TormetoBEException exception)
            {
                messages.AppendLine(exception.Message);
            }
            // Any failure line means false; messages.ToString() keeps the trailing newline added
            // by AppendLine.
            if (messages.Length > 0)
            {
                this.m_InvalidMessage = messages.ToString();
                return false;
            }
            return true;
        }
        /// <summary>
        /// The bool result is unused by Validate. Failures reach it only as TormetoBEException.
        /// </summary>
        private bool ValidateSummary(string itemValue)
        {
            return BusinessEntityBase.ValidateItemHelper(true, delegate
            {
                EntityValidator.CheckLength(itemValue, SummaryTextLength, "文字列", itemValue);
            });
        }

        /// <summary>
        /// Runs the length, CheckHarfCharacters and space checks in order; the first one to throw
        /// ends the delegate, so each field adds at most one message.
        /// </summary>
        private bool ValidateNumber(string itemValue, int length, string itemName)
        {
            return BusinessEntityBase.ValidateItemHelper(true, delegate
            {
                EntityValidator.CheckLength(itemValue, length, itemName, itemValue);
                EntityValidator.CheckHarfCharacters(itemValue, itemName, itemValue);
                AccEntityValidator.CheckSpace(itemValue, itemName, itemValue);
            });
        }

        public void CopyTo(BEJournalSummary obj)
        {
            base.CopyTo(obj);
        }

        public new BEJournalSummary Clone()
        {
            return (BEJournalSummary)base.Clone();
        }

        public new BEJournalSummary CloneBySerializer()
        {
            return (BEJournalSummary)base.CloneBySerializer();
        }
    }
}
