/*
 * Holds search conditions for JournalRem rows by Id, HeaderId and LineNumber, each as a single
 * value, a value list and a WhereQueryOperator. Assigning a value sets its operator to Equal and
 * assigning a list sets In, but only while that operator is still Unspecified. Validate runs one
 * private check per column that reuses BEJournalRem's static validators, and joins their messages
 * into the text GetInvalidMessage returns. The class has no access modifier, so it is internal to
 * its assembly.
 */
namespace TORMETO.Acc.BusinessEntity 
{
  using System;
  using System.Collections.Generic;
  using System.Text;
  using TORMETO.BaseFramework;

    /// <summary>
    /// 仕訳摘要マスタの機能から提供される条件クラス
    /// </summary>
    [Serializable]
    class BEJournalRemCondition : BusinessEntityBase ,IBusinessEntityBase 
    {        
        /// <summary>
        /// 仕訳摘要ID
        /// </summary>
        private Int32 m_Id;
        /// <summary>
        /// 仕訳摘要ID演算子
        /// </summary>
        private WhereQueryOperator m_IdOperator;                
        /// <summary>
        /// 条件値一致リスト
        /// </summary>
        private List<Int32> m_IdCollection = new List<Int32>();

        /// <summary>
        /// ヘッダーID
        /// </summary>
        private Int32 m_HeaderId;
        /// <summary>
        /// ヘッダーID演算子
        /// </summary>
        private WhereQueryOperator m_HeaderIdOperator;                
        /// <summary>
        /// 条件値一致リスト
        /// </summary>
        private List<Int32> m_HeaderIdCollection = new List<Int32>();

        /// <summary>
        /// 行番号
        /// </summary>
        private Int32 m_LineNumber;
        /// <summary>
        /// 行番号演算子
        /// </summary>
        private WhereQueryOperator m_LineNumberOperator;                
        /// <summary>
        /// 条件値一致リスト
        /// </summary>
        private List<Int32> m_LineNumberCollection = new List<Int32>();
        
        /// <summary>
        /// 一連の検証メッセージ
        /// </summary>
        private string m_InvalidMessage = String.Empty;

        /// <summary>
        /// 入力値の整合性を検証します。
        /// </summary>
        /// <returns>整合性のある場合はTrue</returns>
        public bool Validate()
        {
            // Messages are gathered in the order Id, HeaderId, LineNumber and joined with no
            // separator.
            StringBuilder invalid = new StringBuilder();
            // Cleared first so that a previous failure's text cannot outlive a passing call.
            m_InvalidMessage = String.Empty;

            invalid.Append(ValidateId());
            invalid.Append(ValidateHeaderId());
            invalid.Append(ValidateLineNumber());
            // Any non-empty column message fails the condition.
            if (0 < invalid.Length)
            {
                m_InvalidMessage = invalid.ToString();
                return false;
            }

            return true;
        }

        /// <summary> 
        /// Validate for Id .
        /// </summary>
        private string ValidateId()
        {
            string message = string.Empty;
            // Zero counts as unset, so only a non-zero single Id goes to BEJournalRem.ValidateId.
            if (this.Id != 0)
            {
                try
                {
                    // throwOnError is true, so a rejected value arrives as a TormetoBEException
                    // and the bool result is not used.
                    BEJournalRem.ValidateId(this.Id, true, null);
                }
                catch (TormetoBEException e)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(e);
                    // Returning here skips the list check for this column.
                    return message;
                }
            }

            // The list setter stores null as given, so null means nothing to check.
            if (IdCollection == null)
            {
                return message;
            }

            // FindIndex stops at the first element whose predicate returns true, so only the first
            // failing Id yields a message; the index itself is discarded.
            IdCollection.FindIndex(
                delegate(int id)
                {
                    try
                    {
                        BEJournalRem.ValidateId(id, true, null);
                    }
                    catch (TormetoBEException e)
                    {
                        // List failures use the Individual message form, while the single value
                        // uses the Single form.
                        message = MessageTool.CreateConditionErrorMessageIndividual(e);
                        return true;
                    }
                    return false;
                }
            );
            return message;
        }

        /// <summary> 
        /// Validate for HeaderId .
        /// </summary>
        private string ValidateHeaderId()
        {
            string message = string.Empty;
            // A non-zero HeaderId is checked by BEJournalRem.ValidateHeaderId, which compares
            // against 1 rather than the 0 used for Id.
            if (this.HeaderId != 0)
            {
                try
                {
                    BEJournalRem.ValidateHeaderId(this.HeaderId, true, null);
                }
                catch (TormetoBEException e)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(e);
                    return message;
                }
            }

            if (HeaderIdCollection == null)
            {
                return message;
            }

            // Same first-failure scan as the Id list.
            HeaderIdCollection.FindIndex(
                delegate(int id)
                {
                    try
                    {
                        BEJournalRem.ValidateHeaderId(id, true, null);
                    }
                    catch (TormetoBEException e)
                    {
                        message = MessageTool.CreateConditionErrorMessageIndividual(e);
                        return true;
                    }
                    return false;
                }
            );
            return message;
        }

        /// <summary> 
        /// Validate for LineNumber .
        /// </summary>
        private string ValidateLineNumber()
        {
            string message = string.Empty;
            // Zero means unset; other values go through BEJournalRem.ValidateLineNumber, which
            // also compares against 1.
            if (this.LineNumber != 0)
            {
                try
                {
                    BEJournalRem.ValidateLineNumber(this.LineNumber, true, null);
                }
                catch (TormetoBEException e)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(e);
                    return message;
                }
            }

            if (LineNumberCollection == null)
            {
                return message;
            }

            // Same first-failure scan; the later elements are not checked once one throws.
            LineNumberCollection.FindIndex(
                delegate(int id)
                {
                    try
                    {
                        BEJournalRem.ValidateLineNumber(id, true, null);
                    }
                    catch (TormetoBEException e)
                    {
                        message = MessageTool.CreateConditionErrorMessageIndividual(e);
                        return true;
                    }
                    return false;
                }
            );
            return message;
        }
        
        /// <summary>
        /// 初期状態のBEJournalRemCondition を生成するコンストラクタ
        /// </summary>
        public BEJournalRemCondition()
        {
        }

        /// <summary>
        /// BEJournalRemインスタンスを指定して、BEJournalRemConditionを生成するコンストラクタ
        /// </summary>
        /// <param name="entityValue">検索条件値を取得するためのインスタンス</param>
        public BEJournalRemCondition(BEJournalRem entityValue)
        {
            // Only Id is copied, so the condition narrows by that one Id; the setter also makes
            // IdOperator Equal if it is still Unspecified.
            this.Id = entityValue.Id;
        }

        /// <summary>
        /// 仕訳摘要IDを取得または設定します。(単独指定)
        /// </summary>
        public Int32 Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
                // The operator changes only while it is Unspecified, so whichever of Id or
                // IdCollection is assigned first decides between Equal and In.
                if (m_IdOperator == WhereQueryOperator.Unspecified)
                {
                    m_IdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 仕訳摘要IDを取得または設定します。(複数指定)
        /// </summary>
        public List<Int32> IdCollection
        {
            get
            {
                return m_IdCollection;
            }
            set
            {
                m_IdCollection = value;
                // Null is stored as given, and ValidateId then treats it as an empty list.
                if (m_IdOperator == WhereQueryOperator.Unspecified)
                {
                    m_IdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 仕訳摘要IDに関する演算子を取得または設定します。
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            get
            {
                return m_IdOperator;
            }
            set
            {
                // Assigning Unspecified here lets the next value or list assignment choose the
                // operator again.
                m_IdOperator = value;
            }
        }

        /// <summary>
        /// ヘッダーIDを取得または設定します。(単独指定)
        /// </summary>
        public Int32 HeaderId
        {
            get
            {
                return m_HeaderId;
            }
            set
            {
                m_HeaderId = value;
                // Follows the same rule as Id.
                if (m_HeaderIdOperator == WhereQueryOperator.Unspecified)
                {
                    m_HeaderIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// ヘッダーIDを取得または設定します。(複数指定)
        /// </summary>
        public List<Int32> HeaderIdCollection
        {
            get
            {
                return m_HeaderIdCollection;
            }
            set
            {
                m_HeaderIdCollection = value;
                if (m_HeaderIdOperator == WhereQueryOperator.Unspecified)
                {
                    m_HeaderIdOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// ヘッダーIDに関する演算子を取得または設定します。
        /// </summary>
        public WhereQueryOperator HeaderIdOperator
        {
            get
            {
                return m_HeaderIdOperator;
            }
            set
            {
                m_HeaderIdOperator = value;
            }
        }

        /// <summary>
        /// 行番号を取得または設定します。(単独指定)
        /// </summary>
        public Int32 LineNumber
        {
            get
            {
                return m_LineNumber;
            }
            set
            {
                m_LineNumber = value;
                // Follows the same rule as Id.
                if (m_LineNumberOperator == WhereQueryOperator.Unspecified)
                {
                    m_LineNumberOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 行番号を取得または設定します。(複数指定)
        /// </summary>
        public List<Int32> LineNumberCollection
        {
            get
            {
                return m_LineNumberCollection;
            }
            set
            {
                m_LineNumberCollection = value;
                if (m_LineNumberOperator == WhereQueryOperator.Unspecified)
                {
                    m_LineNumberOperator = WhereQueryOperator.In;
                }
            }
        }

        /// <summary>
        /// 行番号に関する演算子を取得または設定します。
        /// </summary>
        public WhereQueryOperator LineNumberOperator
        {
            get
            {
                return m_LineNumberOperator;
            }
            set
            {
                m_LineNumberOperator = value;
            }
        }

        /// <summary>
        /// 無効理由を取得します。
        /// </summary>
        /// <returns>入力値が無効な場合は無効理由を含んだ文字列</returns>
        public string GetInvalidMessage()
        {
            // Holds the joined messages of the latest failing Validate, or an empty string
            // otherwise.
            return m_InvalidMessage;
        }

        /// <summary>
        /// インスタンスの内容に基づいた複製にcloneToにコピーします。
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEJournalRemCondition obj)
        {
            // Delegates all copying to the base CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// このインスタンスの複製を生成します。
        /// </summary>
        /// <returns>このインスタンスの複製となる別のインスタンス</returns>
        public new BEJournalRemCondition Clone()
        {
            // Hides the base Clone with new and casts its result to this type.
            return (BEJournalRemCondition)base.Clone();
        }

    }
}
