/*
 * Identifies one scope by four integer IDs; the copy condition uses it as source and targets, and
 * the search condition holds a list of them. Each static checker hands its ID to the checker of
 * the same name on BENotesStatementHeader, so the ID rules live in one place. Validate runs all
 * four checkers, collects every TormetoBEException message and stores the joined text for
 * GetInvalidMessage.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Text;

    public class BENotesStatementEntry : BusinessEntityBase, ICloneable, IBusinessEntityBase
    {
        public const string BuGroupIdCaption = "事業グループID";
        public const string BuIdCaption = "事業ID";
        private int m_BuGroupId;
        private int m_BuId;
        private string m_InvalidMessage = string.Empty;
        private int m_MgrGroupId;
        private int m_MgrId;
        private const string MgrGroupIdCaption = "管理グループID";
        public const string MgrIdCaption = "会計区分ID";

        /// <summary>
        /// Returns object to satisfy ICloneable, so callers must cast the result back to
        /// BENotesStatementEntry; the inner cast throws InvalidCastException if base Clone returns
        /// another type.
        /// </summary>
        public object Clone() =>
            ((BENotesStatementEntry)base.Clone());

        public void CopyTo(BENotesStatementEntry obj)
        {
            base.CopyTo(obj);
        }

        public string GetInvalidMessage() =>
            this.m_InvalidMessage;

        /// <summary>
        /// Delegating makes the entry's business group ID follow exactly the rule applied to the
        /// header's.
        /// </summary>
        public static bool ValidateBuGroupId(int buGroupId, bool throwOnError, object tag) =>
            BENotesStatementHeader.ValidateBuGroupId(buGroupId, throwOnError, tag);

        public static bool ValidateBuId(int buId, bool throwOnError, object tag) =>
            BENotesStatementHeader.ValidateBuId(buId, throwOnError, tag);

        public static bool ValidateMgrGroupId(int mgrGroupId, bool throwOnError, object tag) =>
            BENotesStatementHeader.ValidateMgrGroupId(mgrGroupId, throwOnError, tag);

        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag) =>
            BENotesStatementHeader.ValidateMgrId(mgrId, throwOnError, tag);

        /// <summary>
        /// Checks MgrId, MgrGroupId, BuGroupId and BuId in that order; with a bad MgrId and a bad
        /// BuId, the message has two lines in that order and the result is false.
        /// </summary>
        public bool Validate()
        {
            StringBuilder builder = new StringBuilder();
            // Reset before checking so that a passing call leaves no earlier message behind.
            this.m_InvalidMessage = string.Empty;
            try
            {
                ValidateMgrId(this.MgrId, true, this.MgrId);
            }
            catch (TormetoBEException exception)
            {
                builder.AppendLine(exception.Message);
            }
            try
            {
                ValidateMgrGroupId(this.MgrGroupId, true, this.MgrGroupId);
            }
            catch (TormetoBEException exception2)
            {
                builder.AppendLine(exception2.Message);
            }
            try
            {
                ValidateBuGroupId(this.BuGroupId, true, this.BuGroupId);
            }
            catch (TormetoBEException exception3)
            {
                builder.AppendLine(exception3.Message);
            }
            try
            {
                ValidateBuId(this.BuId, true, this.BuId);
            }
            catch (TormetoBEException exception4)
            {
                builder.AppendLine(exception4.Message);
            }
            if (0 < builder.Length)
            {
                this.m_InvalidMessage = builder.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each ID is a plain int that defaults to 0, and its setter stores any value without
        /// checks; range rules apply only when Validate or the static checkers run.
        /// </summary>
        [ToStringParameter]
        public int BuGroupId
        {
            get => 
                this.m_BuGroupId;
            set => 
                this.m_BuGroupId = value;
        }

        [ToStringParameter]
        public int BuId
        {
            get => 
                this.m_BuId;
            set => 
                this.m_BuId = value;
        }

        [ToStringParameter]
        public int MgrGroupId
        {
            get => 
                this.m_MgrGroupId;
            set => 
                this.m_MgrGroupId = value;
        }

        [ToStringParameter]
        public int MgrId
        {
            get => 
                this.m_MgrId;
            set => 
                this.m_MgrId = value;
        }
    }
}
