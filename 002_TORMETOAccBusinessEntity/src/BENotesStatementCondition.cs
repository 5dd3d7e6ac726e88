/*
 * Carries search conditions for notes-statement data: a program ID, an optional list of paper
 * numbers, a first-data flag, an entry list and a sort order with a direction. Validate runs the
 * four static checkers with throwOnError true and catches each TormetoBEException, so every
 * failure is joined into the message that GetInvalidMessage returns. EntryList and
 * OrderByDirection are not among the checks.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Text;

    [Serializable]
    public class BENotesStatementCondition : BusinessEntityBase, ICloneable, IBusinessEntityBase
    {
        public const string EntryListCaption = "会計区分管理グループ事業グループ事業条件";
        public const string IsFirstDataFlagCaption = "初期値設定フラグ";
        private string m_InvalidMessage = string.Empty;
        /// <summary>
        /// With these defaults, a new condition sorts by PaperDivType with OrderByDirection true
        /// without either being set.
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.PaperDivType;
        private bool m_OrderByDirection = true;
        public const string OrderByCaption = "並び順の種類";
        public const string PaperNumberListCaption = "帳票番号";
        public const string ProgramIdCaption = "処理ID";
        public const int ProgramIdLength = 4;

        public BENotesStatementCondition Clone() =>
            ((BENotesStatementCondition)base.Clone());

        public void CopyTo(BENotesStatementCondition obj)
        {
            base.CopyTo(obj);
        }

        public string GetInvalidMessage() =>
            this.m_InvalidMessage;

        public static bool ValidateIsFirstDataFlag(bool isFirstDataFlag, bool throwOnError, object tag) =>
            ValidateItemHelper(throwOnError, new Action(delegate {
                EntityValidator.CheckNull(isFirstDataFlag, IsFirstDataFlagCaption, tag);
            }));

        public static bool ValidateOrderBy(OrderByType orderBy, bool throwOnError, object tag) =>
            ValidateItemHelper(throwOnError, new Action(delegate {
                EntityValidator.CheckNull(orderBy, OrderByCaption, tag);
                EntityValidator.CheckEnum(orderBy, typeof(OrderByType), OrderByCaption, tag);
            }));

        /// <summary>
        /// Reuses the header's program ID rule, so both entities accept and reject the same IDs.
        /// </summary>
        public static bool ValidateProgramId(string programId, bool throwOnError, object tag) =>
            BENotesStatementHeader.ValidateProgramId(programId, throwOnError, tag);

        /// <summary>
        /// A null list returns true without running the helper, and an empty list has no values to
        /// check.
        /// </summary>
        public static bool ValidatePaperNumberList(List<NotesStatementPaperNumber> paperNumberList, bool throwOnError, object tag)
        {
            if (paperNumberList == null)
            {
                return true;
            }

            return ValidateItemHelper(throwOnError, new Action(delegate {
                foreach (NotesStatementPaperNumber number in paperNumberList)
                {
                    EntityValidator.CheckEnum(number, typeof(NotesStatementPaperNumber), PaperNumberListCaption, tag);
                }
            }));
        }

        /// <summary>
        /// Checks run in the order program ID, paper numbers, first-data flag, sort order, and each
        /// message becomes one line; a failure in one does not stop the later ones.
        /// </summary>
        public bool Validate()
        {
            StringBuilder builder = new StringBuilder();
            this.m_InvalidMessage = string.Empty;
            try
            {
                // Here the tag is the value being checked, whereas the copy condition passes the
                // caption instead.
                ValidateProgramId(this.ProgramId, true, this.ProgramId);
            }
            catch (TormetoBEException exception)
            {
                builder.AppendLine(exception.Message);
            }
            try
            {
                ValidatePaperNumberList(this.PaperNumberList, true, this.PaperNumberList);
            }
            catch (TormetoBEException exception2)
            {
                builder.AppendLine(exception2.Message);
            }
            try
            {
                ValidateIsFirstDataFlag(this.IsFirstDataFlag, true, this.IsFirstDataFlag);
            }
            catch (TormetoBEException exception3)
            {
                builder.AppendLine(exception3.Message);
            }
            try
            {
                ValidateOrderBy(this.OrderBy, true, this.OrderBy);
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

        public List<BENotesStatementEntry> EntryList { get; set; }

        public bool IsFirstDataFlag { get; set; }

        public OrderByType OrderBy
        {
            get => 
                this.m_OrderBy;
            set => 
                this.m_OrderBy = value;
        }

        public bool OrderByDirection
        {
            get => 
                this.m_OrderByDirection;
            set => 
                this.m_OrderByDirection = value;
        }

        public List<NotesStatementPaperNumber> PaperNumberList { get; set; }

        public string ProgramId { get; set; }

        /// <summary>
        /// PaperDivLineColumn is declared equal to PaperDivType, so both names are the value 1 and
        /// no check on the value can tell them apart; None is 0.
        /// </summary>
        public enum OrderByType
        {
            None,
            PaperDivType,
            PaperDivLineColumn = PaperDivType,
        }
    }
}
