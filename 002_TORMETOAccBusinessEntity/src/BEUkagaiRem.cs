/*
 * Holds one row of the UkagaiRem table (ids, a line number, two numeric-text fields, a label and a
 * summary) along with checks of its values. Each static ValidateX method checks one value and can
 * be called on its own with a chosen throwOnError flag. Validate() runs eight of them against the
 * current properties, gathers every failure message and stores the text for GetInvalidMessage().
 * The string setters normalise input first, so Validate() works on trimmed, non-null text. Copying
 * and cloning are left to BusinessEntityBase.
 */
using System;
using TORMETO.BaseFramework;
using System.Text;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伺書摘要を格納
    /// </summary>
    [Serializable]
    public class BEUkagaiRem : BusinessEntityBase, ICloneable, IMasterEntity
    {

        #region メンバー定数
        public const string PhysicalTableName = "UkagaiRem";
        /// <summary>
        /// MasterName is the text that DisplayEntity returns.
        /// </summary>
        public const string MasterName = "伺書摘要";
        #endregion

        #region メンバー
        /// <summary>
        /// Each Caption constant is the label handed to the validators for its field, and each
        /// Length constant is the maximum handed to CheckLength.
        /// </summary>
        public const string IdCaption = "伺書摘要ID";
        private int m_Id = 0;
        public const string HeaderIdCaption = "ヘッダーID";
        private int m_HeaderId = 0;
        public const string LineNumberCaption = "行番号";
        private int m_LineNumber = 0;
        public const string Number1Caption = "数字１";
        public const int Number1Length = 6;
        private string m_Number1 = string.Empty;
        public const string Number2Caption = "数字２";
        public const int Number2Length = 23;
        private string m_Number2 = string.Empty;
        public const string LabelIdCaption = "フセン";
        private int m_LabelId = 0;
        public const string LabelStringCaption = "フセン文字列";
        public const int LabelStringLength = 30;
        private string m_LabelString = string.Empty;
        public const string SummaryCaption = "伺書摘要文字列";
        public const int SummaryLength = 256;
        private string m_Summary = string.Empty;
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>
        /// new DateTime() is DateTime.MinValue, and no validator covers this field, so an unset
        /// update time passes Validate().
        /// </summary>
        private DateTime m_UpdateTime = new DateTime();

        /// <summary>
        /// Validate() clears this at the start and fills it only when a check fails, so it holds
        /// messages from the latest run only; it is empty before the first run.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        public static bool ValidateId(int id,bool throwOnError,object tag)
        {
            // Each ValidateX method hands its checks to ValidateItemHelper with the caller's
            // throwOnError flag. Validate() always passes true and catches TormetoBEException, so
            // a check that fails must raise that exception type or Validate() will not collect it.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The threshold passed here is 0, while BEUkagaiReplaceClass passes 1 for its own
                // ids, so the two entities do not share the same lower bound.
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        public static bool ValidateHeaderId(int headerId,bool throwOnError,object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(headerId, 0, HeaderIdCaption, tag);
            });
        }

        public static bool ValidateLineNumber(int lineNumber,bool throwOnError,object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(lineNumber, 0, LineNumberCaption, tag);
            });
        }

        public static bool ValidateNumber1(string number1,bool throwOnError,object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The checks run in the order null, length, half-width, space; if one throws, the
                // later ones in this lambda are skipped, so Validate() collects at most one
                // message per field.
                EntityValidator.CheckNull(number1, Number1Caption, tag);
                EntityValidator.CheckLength(number1, Number1Length, Number1Caption, tag);
                EntityValidator.CheckHarfCharacters(number1, Number1Caption, tag);
                // LabelString and Summary skip both this check and the half-width check; they only
                // get null and length checks.
                AccEntityValidator.CheckSpace(number1, Number1Caption, tag);
            });
        }

        public static bool ValidateNumber2(string number2,bool throwOnError,object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(number2, Number2Caption, tag);
                EntityValidator.CheckLength(number2, Number2Length, Number2Caption, tag);
                EntityValidator.CheckHarfCharacters(number2, Number2Caption, tag);
                AccEntityValidator.CheckSpace(number2, Number2Caption, tag);
            });
        }

        public static bool ValidateLabelId(int labelId,bool throwOnError,object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(labelId, 0, LabelIdCaption, tag);
            });
        }

        public static bool ValidateLabelString(string labelString,bool throwOnError,object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(labelString, LabelStringCaption, tag);
                EntityValidator.CheckLength(labelString, LabelStringLength, LabelStringCaption, tag);
            });
        }

        public static bool ValidateSummary(string summary,bool throwOnError,object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(summary, SummaryCaption, tag);
                EntityValidator.CheckLength(summary, SummaryLength, SummaryCaption, tag);
            });
        }

        /// <summary>
        /// 検証
        /// </summary>
        /// <returns>検証結果</returns>
        public bool Validate()
        {
            // Each field gets its own try block, so one failure does not stop the remaining
            // checks; messages pile up one per line in field order.
            StringBuilder message = new StringBuilder();
            // Cleared before any check so that a passing run does not leave an earlier run's
            // messages behind.
            m_InvalidMessage = string.Empty;
            try
            {
                // The property value is passed both as the value to check and as the tag.
                ValidateId(Id,true,Id);
            }
            catch (TormetoBEException e)
            {
                // Only TormetoBEException is caught; any other exception leaves Validate() with
                // m_InvalidMessage already cleared and nothing stored.
                message.AppendLine(e.Message);
            }
            try
            {
                ValidateHeaderId(HeaderId,true,HeaderId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                ValidateLineNumber(LineNumber,true,LineNumber);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                ValidateNumber1(Number1,true,Number1);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                ValidateNumber2(Number2,true,Number2);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                ValidateLabelId(LabelId,true,LabelId);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                ValidateLabelString(LabelString,true,LabelString);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }
            try
            {
                ValidateSummary(Summary,true,Summary);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            // One failing field is enough to make message non-empty, so the result is false and
            // all collected lines are kept; an empty builder means every check passed.
            if (0 < message.Length)
            {
                m_InvalidMessage = message.ToString();
                return (false);
            }
            return (true);
        }
        #endregion

        #region プロパティ
        [ToStringParameter]
        public int Id
        {
            set { m_Id = value; }
            get { return m_Id; }
        }

        [ToStringParameter]
        public int HeaderId
        {
            set { m_HeaderId = value; }
            get { return m_HeaderId; }
        }


        public int LineNumber
        {
            set { m_LineNumber = value; }
            get { return m_LineNumber; }
        }

        public string Number1
        {
            // Null becomes empty and trailing whitespace is cut, e.g. "12  " becomes "12", so
            // length checks count only the kept text and CheckNull never sees null through this
            // property; leading spaces stay.
            set { m_Number1 = (value ?? string.Empty).TrimEnd(); }
            get { return m_Number1; }
        }

        public string Number2
        {
            // Same normalisation as Number1, also used by LabelString and Summary.
            set { m_Number2 = (value ?? string.Empty).TrimEnd(); }
            get { return m_Number2; }
        }

        [ToStringParameter]
        public int LabelId
        {
            set { m_LabelId = value; }
            get { return m_LabelId; }
        }

        public string LabelString
        {
            set { m_LabelString = (value ?? string.Empty).TrimEnd(); }
            get { return m_LabelString; }
        }

        public string Summary
        {
            set { m_Summary = (value ?? string.Empty).TrimEnd(); }
            get { return m_Summary; }
        }

        public DateTime UpdateTime
        {
            // Stored as given, with no trimming or checks.
            set { m_UpdateTime = value; }
            get { return m_UpdateTime; }
        }

        /// <summary>
        /// 検証エラーメッセージを取得する
        /// </summary>
        /// <returns>検証エラーメッセージ</returns>
		public string GetInvalidMessage()
		{
			// Returns the text stored by the last Validate(): empty after a passing run or before
			// any run.
			return m_InvalidMessage;
		}

        #endregion

        #region メソッド

        /// <summary>
		/// プロパティのCopyTo
		/// </summary>
		/// <param name="obj"></param>
		public void CopyTo(BEUkagaiRem obj)
		{
			// Everything is delegated to BusinessEntityBase; no field is copied here.
			base.CopyTo(obj);
		}

        /// <summary>
		/// Clone メソッド
		/// </summary>
		/// <returns>クローンしたオブジェクト</returns>
		public new BEUkagaiRem Clone()
		{
			// new hides the base Clone so callers get the typed result; the cast throws
			// InvalidCastException if the base returns another type.
			return (BEUkagaiRem)base.Clone();
		}

        #endregion

        #region   メンバー

        /// <summary>
		/// 表示名を取得する
		/// </summary>
		public string DisplayEntity
		{
			get
			{
				// Only MasterName is appended, so every instance shows the same text whatever its
				// field values.
				System.Text.StringBuilder display = new System.Text.StringBuilder();
				display.Append(MasterName);
				return display.ToString();
			}
		}

		#endregion

    }
}
