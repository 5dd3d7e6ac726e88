/*
 * Describes a copy of notes-statement data from one source entry to one or more target entries,
 * limited by program ID, copy-type flags and paper numbers. Unlike in the search condition, the
 * paper-number and target lists must be non-null and hold at least one element. Each entry is
 * checked through its own Validate. Validate runs all five static checkers with throwOnError true
 * and passes each part's caption as tag. It gathers every TormetoBEException message into the text
 * that GetInvalidMessage returns.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Text;

    [Serializable]
    public class BENotesStatementCopyCondition : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMgrMasterLock, IBuMasterLock
    {
        public const string CopyTypeFlagsCaption = "複写対象識別フラグ";
        private string m_InvalidMessage = string.Empty;
        public const string MasterName = "複写条件";
        public const string PaperNumberListCaption = "帳票番号";
        public const string ProgramIdCaption = "処理ID";
        public const int ProgramIdLength = 4;
        public const string SourceEntryCaption = "複写元情報";
        public const string TargetEntryListCaption = "複写先情報";
        /// <summary>
        /// Matches the 1 passed to CheckCollectionCount for both the target list and the
        /// paper-number list.
        /// </summary>
        public const int TargetEntryListMinCount = 1;

        public BENotesStatementCopyCondition Clone() =>
            ((BENotesStatementCopyCondition)base.Clone());

        public void CopyTo(BENotesStatementCopyCondition obj)
        {
            base.CopyTo(obj);
        }

        public string GetInvalidMessage() =>
            this.m_InvalidMessage;

        public static bool ValidateCopyTypeFlags(NotesStatementCopyTypeFlags copyTypeFlags, bool throwOnError, object tag) =>
            ValidateItemHelper(throwOnError, new Action(delegate {
                EntityValidator.CheckNull(copyTypeFlags, CopyTypeFlagsCaption, tag);
                EntityValidator.CheckFlags(copyTypeFlags, typeof(NotesStatementCopyTypeFlags), CopyTypeFlagsCaption, tag);
            }));

        /// <summary>
        /// Stricter than the search condition's checker of the same name: a null list goes to
        /// CheckNull instead of being accepted, and the count check with 1 rejects an empty list in
        /// the same way as for the target list.
        /// </summary>
        public static bool ValidatePaperNumberList(List<NotesStatementPaperNumber> paperNumberList, bool throwOnError, object tag) =>
            ValidateItemHelper(throwOnError, new Action(delegate {
                EntityValidator.CheckNull(paperNumberList, PaperNumberListCaption, tag);
                EntityValidator.CheckCollectionCount<NotesStatementPaperNumber>(paperNumberList, 1, null, PaperNumberListCaption, tag);
                // Each number gets a null check and a check against the NotesStatementPaperNumber
                // type, both under the list caption.
                foreach (NotesStatementPaperNumber number in paperNumberList)
                {
                    EntityValidator.CheckNull(number, PaperNumberListCaption, tag);
                    EntityValidator.CheckEnum(number, typeof(NotesStatementPaperNumber), PaperNumberListCaption, tag);
                }
            }));

        public static bool ValidateProgramId(string programId, bool throwOnError, object tag) =>
            BENotesStatementHeader.ValidateProgramId(programId, throwOnError, tag);

        /// <summary>
        /// The source entry goes through CheckNull and must pass BENotesStatementEntry.Validate;
        /// its message, which may hold several lines, is rethrown as one exception.
        /// </summary>
        public static bool ValidateSourceEntry(BENotesStatementEntry sourceEntry, bool throwOnError, object tag) =>
            ValidateItemHelper(throwOnError, new Action(delegate {
                EntityValidator.CheckNull(sourceEntry, SourceEntryCaption, tag);
                if (!sourceEntry.Validate())
                {
                    throw new TormetoBEException(sourceEntry.GetInvalidMessage());
                }
            }));

        public static bool ValidateTargetEntryList(List<BENotesStatementEntry> targetEntryList, bool throwOnError, object tag) =>
            ValidateItemHelper(throwOnError, new Action(delegate {
                EntityValidator.CheckNull(targetEntryList, TargetEntryListCaption, tag);
                // Called with the caption and tag, so an empty list gives a message naming the
                // target list caption.
                EntityValidator.CheckCollectionCount<BENotesStatementEntry>(targetEntryList, 1, null, TargetEntryListCaption, tag);
                // Checks targets in list order and stops at the first that fails, so with targets
                // A, B and C where B and C are invalid, only B's ID messages are reported.
                foreach (BENotesStatementEntry entry in targetEntryList)
                {
                    EntityValidator.CheckNull(entry, TargetEntryListCaption, tag);
                    if (!entry.Validate())
                    {
                        throw new TormetoBEException(entry.GetInvalidMessage());
                    }
                }
            }));

        /// <summary>
        /// Checks and message lines follow the order program ID, copy-type flags, paper numbers,
        /// source entry, target entries; each check runs even if an earlier one failed.
        /// </summary>
        public bool Validate()
        {
            StringBuilder builder = new StringBuilder();
            this.m_InvalidMessage = string.Empty;
            try
            {
                // Every check in this method receives the caption, not the value, as tag.
                ValidateProgramId(this.ProgramId, true, ProgramIdCaption);
            }
            catch (TormetoBEException exception)
            {
                builder.AppendLine(exception.Message);
            }
            try
            {
                ValidateCopyTypeFlags(this.CopyTypeFlags, true, CopyTypeFlagsCaption);
            }
            catch (TormetoBEException exception2)
            {
                builder.AppendLine(exception2.Message);
            }
            try
            {
                ValidatePaperNumberList(this.PaperNumberList, true, PaperNumberListCaption);
            }
            catch (TormetoBEException exception3)
            {
                builder.AppendLine(exception3.Message);
            }
            try
            {
                ValidateSourceEntry(this.SourceEntry, true, SourceEntryCaption);
            }
            catch (TormetoBEException exception4)
            {
                builder.AppendLine(exception4.Message);
            }
            try
            {
                ValidateTargetEntryList(this.TargetEntryList, true, TargetEntryListCaption);
            }
            catch (TormetoBEException exception5)
            {
                builder.AppendLine(exception5.Message);
            }
            if (0 < builder.Length)
            {
                this.m_InvalidMessage = builder.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Together with MgrLockType, this fulfils IMgrMasterLock and IBuMasterLock; Validate
        /// leaves both unchecked.
        /// </summary>
        public MasterLockType BuLockType { get; set; }

        public NotesStatementCopyTypeFlags CopyTypeFlags { get; set; }

        public MasterLockType MgrLockType { get; set; }

        public List<NotesStatementPaperNumber> PaperNumberList { get; set; }

        public string ProgramId { get; set; }

        public BENotesStatementEntry SourceEntry { get; set; }

        /// <summary>
        /// This class does not initialize the list, so it is null until assigned.
        /// </summary>
        public List<BENotesStatementEntry> TargetEntryList { get; set; }
    }
}
