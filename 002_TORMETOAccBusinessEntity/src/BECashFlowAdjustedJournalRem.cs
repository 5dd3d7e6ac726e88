/*
 * Holds one record of the CashFlowAdjustedJournalRem table: an id, a header id and line number,
 * two number strings, a label id and label string, a summary text and an update time. Each field
 * has a static validator that wraps its checks in BusinessEntityBase.ValidateItemHelper, so
 * callers can check raw values without an instance. Validate runs these validators in throwing
 * mode against the current properties, collects every failure message and keeps the result for
 * GetInvalidMessage. The string setters normalise input before storing it, so validation always
 * sees non-null, right-trimmed text.
 */
using System;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    [Serializable]
    public class BECashFlowAdjustedJournalRem : BusinessEntityBase, ICloneable, IMasterEntity, IEntityId, IEntityUpdateTime
    {
        /// <summary>
        /// Name of the backing table; the caption constants below are passed to every check so that
        /// failure messages name the field.
        /// </summary>
        public const string PhysicalTableName = "CashFlowAdjustedJournalRem";
        public const string MasterName = "キャッシュ・フロー調整仕訳摘要";
        public const string IdCaption = "キャッシュ・フロー調整仕訳摘要ID";
        public const string HeaderIdCaption = "ヘッダーID";
        public const string LineNumberCaption = "行番号";
        public const string Number1Caption = "数字１";
        /// <summary>
        /// Maximum length handed to CheckLength for Number1; the other length constants serve as
        /// limits for their own fields in the same way.
        /// </summary>
        public const int Number1Length = 6;
        public const string Number2Caption = "数字２";
        public const int Number2Length = 23;
        public const string LabelIdCaption = "フセン";
        public const string LabelStringCaption = "フセン文字列";
        public const int LabelStringLength = 30;
        public const string SummaryCaption = "仕訳摘要文字列";
        public const int SummaryLength = 256;
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>
        /// Id is compared with a bound of 0, while HeaderId and LineNumber below use 1;
        /// throwOnError and tag go straight to ValidateItemHelper, and Validate passes true so that
        /// a failure reaches it as a TormetoBEException.
        /// </summary>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater<int>(id, 0, IdCaption, tag);
            });
        }
        public static bool ValidateHeaderId(int headerId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater<int>(headerId, 1, HeaderIdCaption, tag);
            });
        }
        public static bool ValidateLineNumber(int lineNumber, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater<int>(lineNumber, 1, LineNumberCaption, tag);
            });
        }
        /// <summary>
        /// Checks are null, the 6-character limit, CheckHarfCharacters and
        /// AccEntityValidator.CheckSpace; values from the Number1 property are never null, because
        /// its setter replaces null with an empty string.
        /// </summary>
        public static bool ValidateNumber1(string number1, bool throwOnError = true, object tag = null)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(number1, Number1Caption, tag);
                EntityValidator.CheckLength(number1, Number1Length, Number1Caption, tag);
                EntityValidator.CheckHarfCharacters(number1, Number1Caption, tag);
                AccEntityValidator.CheckSpace(number1, Number1Caption, tag);
            });
        }
        /// <summary>
        /// Same sequence as ValidateNumber1, but with the 23-character limit of Number2Length.
        /// </summary>
        public static bool ValidateNumber2(string number2, bool throwOnError = true, object tag = null)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(number2, Number2Caption, tag);
                EntityValidator.CheckLength(number2, Number2Length, Number2Caption, tag);
                EntityValidator.CheckHarfCharacters(number2, Number2Caption, tag);
                AccEntityValidator.CheckSpace(number2, Number2Caption, tag);
            });
        }
        public static bool ValidateLabelId(int labelId, bool throwOnError = true, object tag = null)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater<int>(labelId, 0, LabelIdCaption, tag);
            });
        }
        /// <summary>
        /// Label and summary text get only the null and length checks, without the character-kind
        /// and space checks applied to the number strings.
        /// </summary>
        public static bool ValidateLabelString(string labelString, bool throwOnError = true, object tag = null)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(labelString, LabelStringCaption, tag);
                EntityValidator.CheckLength(labelString, LabelStringLength, LabelStringCaption, tag);
            });
        }
        public static bool ValidateSummary(string summary, bool throwOnError = true, object tag = null)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckNull(summary, SummaryCaption, tag);
                EntityValidator.CheckLength(summary, SummaryLength, SummaryCaption, tag);
            });
        }
        /// <summary>
        /// Each validator sits in its own try block so that one failing field does not stop the
        /// rest: with a negative Id and an overlong Summary, both messages are appended, one per
        /// line, and false is returned. The field value itself is passed as the tag. UpdateTime is
        /// not among the checked fields.
        /// </summary>
        public bool Validate()
        {
            StringBuilder sb = new StringBuilder();
            // Reset on every call; otherwise a message from an earlier failed run would survive a
            // later successful one.
            m_InvalidMessage = string.Empty;
            try
            {
                ValidateId(Id, true, Id);
            }
            catch (TormetoBEException e)
            {
                sb.AppendLine(e.Message);
            }
            try
            {
                ValidateHeaderId(HeaderId, true, HeaderId);
            }
            catch (TormetoBEException e)
            {
                sb.AppendLine(e.Message);
            }
            try
            {
                ValidateLineNumber(LineNumber, true, LineNumber);
            }
            catch (TormetoBEException e)
            {
                sb.AppendLine(e.Message);
            }
            try
            {
                ValidateNumber1(Number1, true, Number1);
            }
            catch (TormetoBEException e)
            {
                sb.AppendLine(e.Message);
            }
            try
            {
                ValidateNumber2(Number2, true, Number2);
            }
            catch (TormetoBEException e)
            {
                sb.AppendLine(e.Message);
            }
            try
            {
                ValidateLabelId(LabelId, true, LabelId);
            }
            catch (TormetoBEException e)
            {
                sb.AppendLine(e.Message);
            }
            try
            {
                ValidateLabelString(LabelString, true, LabelString);
            }
            catch (TormetoBEException e)
            {
                sb.AppendLine(e.Message);
            }
            try
            {
                ValidateSummary(Summary, true, Summary);
            }
            catch (TormetoBEException e)
            {
                sb.AppendLine(e.Message);
            }
            // Any appended message means at least one field failed, and the whole
            // newline-separated text is kept for GetInvalidMessage.
            if (0 < sb.Length)
            {
                this.m_InvalidMessage = sb.ToString();
                return false;
            }
            return true;
        }
        private string m_InvalidMessage = string.Empty;
        private int m_Id;
        [ToStringParameter]
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        private int m_HeaderId;
        [ToStringParameter]
        public int HeaderId
        {
            get { return m_HeaderId; }
            set { m_HeaderId = value; }
        }
        private int m_LineNumber;
        public int LineNumber
        {
            get { return m_LineNumber; }
            set { m_LineNumber = value; }
        }
        private string m_Number1 = string.Empty;
        public string Number1
        {
            get { return m_Number1; }
            // Null becomes an empty string and trailing whitespace is trimmed, so "0123  " is
            // stored as "0123" and counts as 4 characters against the limit of 6; leading spaces
            // are kept.
            set { m_Number1 = (value ?? string.Empty).TrimEnd(); }
        }
        private string m_Number2 = string.Empty;
        public string Number2
        {
            get { return m_Number2; }
            set { m_Number2 = (value ?? string.Empty).TrimEnd(); }
        }
        private int m_LabelId;
        [ToStringParameter]
        public int LabelId
        {
            get { return m_LabelId; }
            set { m_LabelId = value; }
        }
        private string m_LabelString = string.Empty;
        public string LabelString
        {
            get { return m_LabelString; }
            // Trimmed like the number strings, so trailing blanks never count toward the
            // 30-character limit.
            set { m_LabelString = (value ?? string.Empty).TrimEnd(); }
        }
        private string m_Summary = string.Empty;
        public string Summary
        {
            get { return m_Summary; }
            set { m_Summary = (value ?? string.Empty).TrimEnd(); }
        }
        private DateTime m_UpdateTime;
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }
        /// <summary>
        /// Returns the text from the most recent Validate call; it is empty before the first call.
        /// </summary>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }
        /// <summary>
        /// Delegates entirely to BusinessEntityBase.CopyTo; this overload only narrows the
        /// parameter type.
        /// </summary>
        public void CopyTo(BECashFlowAdjustedJournalRem obj)
        {
            base.CopyTo(obj);
        }
        /// <summary>
        /// Hides the base Clone with a typed result; the copy comes from BusinessEntityBase.Clone
        /// and is cast back to this type.
        /// </summary>
        public new BECashFlowAdjustedJournalRem Clone()
        {
            return (BECashFlowAdjustedJournalRem)base.Clone();
        }
        /// <summary>
        /// Yields MasterName alone; no field values are included.
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder display = new StringBuilder();
                display.Append(MasterName);
                return display.ToString();
            }
        }
    }
}
