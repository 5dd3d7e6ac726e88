/*
 * Holds one notes-statement master as a header, five element lists and a set of operation flags,
 * and checks it as a whole. Each static checker validates one part inside ValidateItemHelper,
 * using the caller's throwOnError. A list checker treats a null list as valid and throws
 * TormetoBEException from the first element whose own Validate fails. The instance Validate calls
 * every checker with throwOnError true and catches each TormetoBEException on its own. It joins
 * the messages into the text that GetInvalidMessage returns, so a caller should call Validate
 * before reading that text.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Text;

    [Serializable]
    public class BENotesStatement : BusinessEntityBase, ICloneable, IBusinessEntityBase, IKmkMasterLock, IMgrMasterLock, IBuMasterLock
    {
        public const string DataListCaption = "注記・附属明細書データ";
        /// <summary>
        /// Holds the text built by the last Validate call; it is empty until Validate finds a
        /// failure and is reset to empty at the start of every call.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        public const string ItemListCaption = "注記・附属明細書の集計設定";
        public const string KeyName_N710 = "NotesStatement_N710";
        public const string KeyName_N720 = "NotesStatement_N720";
        public const string KeyName_N730 = "NotesStatement_N730";
        public const string KeyName_N740 = "NotesStatement_N740";
        public const string KeyName_N780 = "NotesStatement_N780";
        public const string MasterName = "注記・附属明細書";
        public const string HeaderCaption = "注記・附属明細書ヘッダー";
        public const string CaptionListCaption = "注記・附属明細書の見出し設定";
        public const string ClassListCaption = "注記・附属明細書の区分設定";
        public const int ClassListMaxCount = 999;
        public const string HfTextListCaption = "注記・附属明細書のヘッダー・フッター文字列";
        public const string OperationTypeFlagsCaption = "更新対象識別フラグ";

        /// <summary>
        /// Starts all five lists empty, so a new entity passes the list checks with no elements;
        /// Header stays null and OperationTypeFlags keeps its default value until they are set.
        /// </summary>
        public BENotesStatement()
        {
            this.DataList = new List<BENotesStatementData>();
            this.CaptionList = new List<BENotesStatementCaption>();
            this.ClassList = new List<BENotesStatementClass>();
            this.ItemList = new List<BENotesStatementItem>();
            this.HfTextList = new List<BENotesStatementHfText>();
        }

        /// <summary>
        /// Casts whatever base Clone returns; if that object is not a BENotesStatement, the cast
        /// throws InvalidCastException.
        /// </summary>
        public BENotesStatement Clone() =>
            ((BENotesStatement)base.Clone());

        /// <summary>
        /// Delegates wholly to the base CopyTo, which decides which members reach obj.
        /// </summary>
        public void CopyTo(BENotesStatement obj)
        {
            base.CopyTo(obj);
        }

        public string GetInvalidMessage() =>
            this.m_InvalidMessage;

        /// <summary>
        /// A null list returns true before the helper runs, unlike ValidateHeader, which passes a
        /// null header on to EntityValidator.CheckNull.
        /// </summary>
        public static bool ValidateDataList(List<BENotesStatementData> dataList, bool throwOnError)
        {
            if (dataList == null)
            {
                return true;
            }

            return ValidateItemHelper(throwOnError, new Action(delegate {
                // The loop stops at the first element that fails: with three rows where the second
                // and third are invalid, only the second row's message comes out.
                foreach (BENotesStatementData data in dataList)
                {
                    if (!data.Validate())
                    {
                        throw new TormetoBEException(data.GetInvalidMessage());
                    }
                }
            }));
        }

        public static bool ValidateHeader(BENotesStatementHeader header, bool throwOnError, object tag) =>
            ValidateItemHelper(throwOnError, new Action(delegate {
                // The caption names the part in any message, while the tag is whatever the caller
                // passes; Validate passes the header itself.
                EntityValidator.CheckNull(header, HeaderCaption, tag);
                if (!header.Validate())
                {
                    throw new TormetoBEException(header.GetInvalidMessage());
                }
            }));

        public static bool ValidateHfTextList(List<BENotesStatementHfText> hfTextList, bool throwOnError)
        {
            if (hfTextList == null)
            {
                return true;
            }

            return ValidateItemHelper(throwOnError, new Action(delegate {
                foreach (BENotesStatementHfText text in hfTextList)
                {
                    if (!text.Validate())
                    {
                        throw new TormetoBEException(text.GetInvalidMessage());
                    }
                }
            }));
        }

        public static bool ValidateItemList(List<BENotesStatementItem> itemList, bool throwOnError)
        {
            if (itemList == null)
            {
                return true;
            }

            return ValidateItemHelper(throwOnError, new Action(delegate {
                foreach (BENotesStatementItem item in itemList)
                {
                    if (!item.Validate())
                    {
                        throw new TormetoBEException(item.GetInvalidMessage());
                    }
                }
            }));
        }

        public static bool ValidateCaptionList(List<BENotesStatementCaption> captionList, bool throwOnError)
        {
            if (captionList == null)
            {
                return true;
            }

            return ValidateItemHelper(throwOnError, new Action(delegate {
                foreach (BENotesStatementCaption caption in captionList)
                {
                    if (!caption.Validate())
                    {
                        throw new TormetoBEException(caption.GetInvalidMessage());
                    }
                }
            }));
        }

        public static bool ValidateClassList(List<BENotesStatementClass> classList, bool throwOnError)
        {
            if (classList == null)
            {
                return true;
            }

            return ValidateItemHelper(throwOnError, new Action(delegate {
                foreach (BENotesStatementClass statementClass in classList)
                {
                    if (!statementClass.Validate())
                    {
                        throw new TormetoBEException(statementClass.GetInvalidMessage());
                    }
                }
            }));
        }

        public static bool ValidateOperationTypeFlags(NotesStatementOperationTypeFlags operationTypeFlags, bool throwOnError, object tag) =>
            ValidateItemHelper(throwOnError, new Action(delegate {
                // Besides the null check, CheckFlags tests the value against the
                // NotesStatementOperationTypeFlags type under the same caption.
                EntityValidator.CheckNull(operationTypeFlags, OperationTypeFlagsCaption, tag);
                EntityValidator.CheckFlags(operationTypeFlags, typeof(NotesStatementOperationTypeFlags), OperationTypeFlagsCaption, tag);
            }));

        /// <summary>
        /// Runs every part check even after one fails, in the order header, data, item, caption,
        /// class, header-footer text, flags, and puts each message on its own line. For example, if
        /// the header and the class list fail, m_InvalidMessage holds two lines in that order and
        /// the result is false. Only TormetoBEException is caught, so any other exception leaves
        /// this method after m_InvalidMessage has already been cleared.
        /// </summary>
        public bool Validate()
        {
            StringBuilder builder = new StringBuilder();
            // Clearing first keeps a message from an earlier failed call from outliving a later
            // call that passes.
            this.m_InvalidMessage = string.Empty;
            try
            {
                ValidateHeader(this.Header, true, this.Header);
            }
            catch (TormetoBEException exception)
            {
                builder.AppendLine(exception.Message);
            }
            try
            {
                ValidateDataList(this.DataList, true);
            }
            catch (TormetoBEException exception2)
            {
                builder.AppendLine(exception2.Message);
            }
            try
            {
                ValidateItemList(this.ItemList, true);
            }
            catch (TormetoBEException exception3)
            {
                builder.AppendLine(exception3.Message);
            }
            try
            {
                ValidateCaptionList(this.CaptionList, true);
            }
            catch (TormetoBEException exception4)
            {
                builder.AppendLine(exception4.Message);
            }
            try
            {
                ValidateClassList(this.ClassList, true);
            }
            catch (TormetoBEException exception5)
            {
                builder.AppendLine(exception5.Message);
            }
            try
            {
                ValidateHfTextList(this.HfTextList, true);
            }
            catch (TormetoBEException exception6)
            {
                builder.AppendLine(exception6.Message);
            }
            try
            {
                ValidateOperationTypeFlags(this.OperationTypeFlags, true, this.OperationTypeFlags);
            }
            catch (TormetoBEException exception7)
            {
                builder.AppendLine(exception7.Message);
            }
            // Any appended message makes the builder non-empty, so its length alone tells failure
            // from success.
            if (0 < builder.Length)
            {
                this.m_InvalidMessage = builder.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Together with MgrLockType and KmkLockType, this fulfils the lock interfaces; Validate
        /// does not check any of them.
        /// </summary>
        public MasterLockType BuLockType { get; set; }

        public List<BENotesStatementClass> ClassList { get; set; }

        public List<BENotesStatementCaption> CaptionList { get; set; }

        public List<BENotesStatementData> DataList { get; set; }

        public MasterLockType MgrLockType { get; set; }

        /// <summary>
        /// The constructor does not set this, so it is null until assigned, and Validate then
        /// passes that null to ValidateHeader.
        /// </summary>
        public BENotesStatementHeader Header { get; set; }

        public List<BENotesStatementHfText> HfTextList { get; set; }

        public List<BENotesStatementItem> ItemList { get; set; }

        public NotesStatementOperationTypeFlags OperationTypeFlags { get; set; }

        public MasterLockType KmkLockType { get; set; }
    }
}
