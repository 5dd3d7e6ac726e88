/*
 * Describes a search condition over CashFlowAdjustedJournalRem records by Id, HeaderId and
 * LineNumber. Each of these fields has a single value, a list of values and an operator. Assigning
 * the value or the list sets a default operator of Equal or IsIn, but only while the operator is
 * still Unknown. Validate checks whatever has been set with the static validators of
 * BECashFlowAdjustedJournalRem, turns a failure into a condition message through MessageTool, and
 * joins the three results for GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    [Serializable]
    public class BECashFlowAdjustedJournalRemCondition : BusinessEntityBase
    {
        public BECashFlowAdjustedJournalRemCondition()
        {
        }
        /// <summary>
        /// Copies only Id from the entity, which through the Id setter also sets IdOperator to
        /// Equal; HeaderId and LineNumber stay unset.
        /// </summary>
        public BECashFlowAdjustedJournalRemCondition(BECashFlowAdjustedJournalRem entityValue)
        {
            this.Id = entityValue.Id;
        }
        private int m_Id;
        public int Id
        {
            get { return m_Id; }
            // The first assignment decides the operator: setting Id and then IdCollection leaves
            // IdOperator at Equal, and an explicit IdOperator assignment overrides either default.
            set { m_Id = value; if (this.m_IdOperator == WhereQueryOperator.Unknown) this.m_IdOperator = WhereQueryOperator.Equal; }
        }
        private List<Int32> m_IdCollection = new List<Int32>();
        public List<Int32> IdCollection
        {
            get { return m_IdCollection; }
            // Only assigning a new list sets IsIn; adding items to the list returned by the getter
            // leaves the operator unchanged, so a condition built with IdCollection.Add stays
            // Unknown unless IdOperator is set.
            set { m_IdCollection = value; if (this.m_IdOperator == WhereQueryOperator.Unknown) { this.m_IdOperator = WhereQueryOperator.IsIn; } }
        }
        /// <summary>
        /// Starts as Unknown, which is what lets the value and list setters choose a default.
        /// </summary>
        private WhereQueryOperator m_IdOperator = WhereQueryOperator.Unknown;
        public WhereQueryOperator IdOperator
        {
            get { return m_IdOperator; }
            set { m_IdOperator = value; }
        }
        private int m_HeaderId;
        public int HeaderId
        {
            get { return m_HeaderId; }
            set { m_HeaderId = value; if (this.m_HeaderIdOperator == WhereQueryOperator.Unknown) this.m_HeaderIdOperator = WhereQueryOperator.Equal; }
        }
        private List<Int32> m_HeaderIdCollection = new List<Int32>();
        public List<Int32> HeaderIdCollection
        {
            get { return m_HeaderIdCollection; }
            set { m_HeaderIdCollection = value; if (this.m_HeaderIdOperator == WhereQueryOperator.Unknown) { this.m_HeaderIdOperator = WhereQueryOperator.IsIn; } }
        }
        private WhereQueryOperator m_HeaderIdOperator = WhereQueryOperator.Unknown;
        public WhereQueryOperator HeaderIdOperator
        {
            get { return m_HeaderIdOperator; }
            set { m_HeaderIdOperator = value; }
        }
        private int m_LineNumber;
        public int LineNumber
        {
            get { return m_LineNumber; }
            set { m_LineNumber = value; if (this.m_LineNumberOperator == WhereQueryOperator.Unknown) this.m_LineNumberOperator = WhereQueryOperator.Equal; }
        }
        private List<Int32> m_LineNumberCollection = new List<Int32>();
        public List<Int32> LineNumberCollection
        {
            get { return m_LineNumberCollection; }
            set { m_LineNumberCollection = value; if (this.m_LineNumberOperator == WhereQueryOperator.Unknown) { this.m_LineNumberOperator = WhereQueryOperator.IsIn; } }
        }
        private WhereQueryOperator m_LineNumberOperator = WhereQueryOperator.Unknown;
        public WhereQueryOperator LineNumberOperator
        {
            get { return m_LineNumberOperator; }
            set { m_LineNumberOperator = value; }
        }
        /// <summary>
        /// The three messages are appended without separators; any non-empty one makes the
        /// condition invalid and is stored for GetInvalidMessage.
        /// </summary>
        public bool Validate()
        {
            StringBuilder sb = new StringBuilder();
            m_InvalidMessage = string.Empty;
            sb.Append(ValidateId());
            sb.Append(ValidateHeaderId());
            sb.Append(ValidateLineNumber());
            if (0 < sb.Length)
            {
                this.m_InvalidMessage = sb.ToString();
                return false;
            }
            return true;
        }
        private string ValidateId()
        {
            string strMessage = string.Empty;
            // Zero counts as not set and skips the single-value check; a nonzero value such as -3
            // is passed to ValidateId.
            if (Id != 0)
            {
                try
                {
                    BECashFlowAdjustedJournalRem.ValidateId(Id, true, null);
                }
                catch (TormetoBEException err)
                {
                    strMessage = MessageTool.CreateConditionErrorMessageSingle(err);
                    // A failing single value returns at once, so the list is not examined and at
                    // most one message comes back for Id.
                    return strMessage;
                }
            }
            // The setter accepts null, so a null list is treated as no list.
            if (null == IdCollection)
            {
                return strMessage;
            }
            // FindIndex is used only to stop at the first failing element, and its index is
            // discarded: for {5, -1, -2}, 5 passes, -1 fails and sets the message, and -2 is never
            // checked.
            IdCollection.FindIndex((int id) =>
            {
                try
                {
                    BECashFlowAdjustedJournalRem.ValidateId(id, true, null);
                }
                catch (TormetoBEException err)
                {
                    strMessage = MessageTool.CreateConditionErrorMessageIndividual(err);
                    return true;
                }
                return false;
            });
            return strMessage;
        }
        private string ValidateHeaderId()
        {
            string strMessage = string.Empty;
            // Same flow as ValidateId, but ValidateHeaderId compares against a bound of 1.
            if (HeaderId != 0)
            {
                try
                {
                    BECashFlowAdjustedJournalRem.ValidateHeaderId(HeaderId, true, null);
                }
                catch (TormetoBEException err)
                {
                    strMessage = MessageTool.CreateConditionErrorMessageSingle(err);
                    return strMessage;
                }
            }
            if (null == HeaderIdCollection)
            {
                return strMessage;
            }
            HeaderIdCollection.FindIndex((int id) =>
            {
                try
                {
                    BECashFlowAdjustedJournalRem.ValidateHeaderId(id, true, null);
                }
                catch (TormetoBEException err)
                {
                    strMessage = MessageTool.CreateConditionErrorMessageIndividual(err);
                    return true;
                }
                return false;
            });
            return strMessage;
        }
        private string ValidateLineNumber()
        {
            string strMessage = string.Empty;
            // Same flow again for LineNumber, also with a bound of 1.
            if (LineNumber != 0)
            {
                try
                {
                    BECashFlowAdjustedJournalRem.ValidateLineNumber(LineNumber, true, null);
                }
                catch (TormetoBEException err)
                {
                    strMessage = MessageTool.CreateConditionErrorMessageSingle(err);
                    return strMessage;
                }
            }
            if (null == LineNumberCollection)
            {
                return strMessage;
            }
            LineNumberCollection.FindIndex((int id) =>
            {
                try
                {
                    BECashFlowAdjustedJournalRem.ValidateLineNumber(id, true, null);
                }
                catch (TormetoBEException err)
                {
                    strMessage = MessageTool.CreateConditionErrorMessageIndividual(err);
                    return true;
                }
                return false;
            });
            return strMessage;
        }
        private string m_InvalidMessage = string.Empty;
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }
        public void CopyTo(BECashFlowAdjustedJournalRemCondition obj)
        {
            base.CopyTo(obj);
        }
        /// <summary>
        /// Typed wrapper over BusinessEntityBase.Clone; the base class makes the copy.
        /// </summary>
        public new BECashFlowAdjustedJournalRemCondition Clone()
        {
            return (BECashFlowAdjustedJournalRemCondition)base.Clone();
        }
    }
}
