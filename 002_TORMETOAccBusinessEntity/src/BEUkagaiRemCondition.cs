/*
 * Holds search conditions for UkagaiRem rows on three keys, Id, HeaderId and LineNumber, each kept
 * as a single value, a list of values and an operator. Assigning a value or a list sets that key's
 * operator to Equal or In only while it is still None, so whichever is assigned first fixes the
 * operator unless the operator property is set directly. Validate has no checks and always
 * succeeds. The constructor that takes an entity copies only its Id.
 */
using System;
using TORMETO.BaseFramework;
using System.Text;
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伺書摘要の検索条件を格納
    /// </summary>
    [Serializable]
	public class BEUkagaiRemCondition : BusinessEntityBase
    {

        #region メンバー

        /// <summary>
        /// Each key has a value, an operator and a list; the operator starts at None until a setter
        /// or the caller picks one, and the lists start empty rather than null.
        /// </summary>
        private int m_Id = 0;
        private WhereQueryOperator m_IdOperator = WhereQueryOperator.None;
        private List<int> m_IdCollection = new List<int>();

        private int m_HeaderId = 0;
        private WhereQueryOperator m_HeaderIdOperator = WhereQueryOperator.None;
        private List<int> m_HeaderIdCollection = new List<int>();

        private int m_LineNumber = 0;
        private WhereQueryOperator m_LineNumberOperator = WhereQueryOperator.None;
        private List<int> m_LineNumberCollection = new List<int>();

        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 検証
        /// </summary>
        /// <returns>検証結果</returns>
		public bool Validate()
		{
			// No conditions are checked, so message stays empty and Validate always returns true
			// after clearing m_InvalidMessage.
			StringBuilder message = new StringBuilder();
			m_InvalidMessage = string.Empty;

			if (0 < message.Length)
			{
				m_InvalidMessage = message.ToString();
				return (false);
			}
			return (true);
		}

        #endregion

        #region コンストラクタ

        /// <summary>
        /// EntityConditionを初期化する
        /// </summary>
        public BEUkagaiRemCondition()
        {
        }

        /// <summary>
        /// 指定したオブジェクトでEntityConditionを初期化する
        /// </summary>
        /// <param name="entityValue">初期化値を保持したオブジェクト</param>
        public BEUkagaiRemCondition(BEUkagaiRem entityValue) : this()
        {
            // Only Id is taken; because the operator is still None at this point, the Id setter
            // makes it Equal, while HeaderId and LineNumber stay None.
            Id = entityValue.Id;
        }

        #endregion

        #region プロパティ

        public int Id
        {
            set 
            {
                m_Id = value;
                // Example: assigning IdCollection = {3, 5} first gives In; a later Id = 7 stores 7
                // but the operator stays In. Setting IdOperator directly overrides either choice.
                if (m_IdOperator == WhereQueryOperator.None)
                    m_IdOperator = WhereQueryOperator.Equal;
            }
            get { return m_Id; }
        }

        /// <summary>
        /// Id複数指定時の条件
        /// </summary>
        public List<int> IdCollection
        {
            set
            {
                // The list is stored by reference, not copied, so later changes to the caller's
                // list show here; a null assignment is kept as null.
                m_IdCollection = value;
                if (m_IdOperator == WhereQueryOperator.None)
                    m_IdOperator = WhereQueryOperator.In;
            }
            get { return m_IdCollection; }
        }

        /// <summary>
        /// Id用の演算子
        /// </summary>
        public WhereQueryOperator IdOperator
        {
            // Overwrites without checks; setting it back to None lets the next value or list
            // assignment choose the operator again.
            set { m_IdOperator = value; }
            get { return m_IdOperator; }
        }

        public int HeaderId
        {
            set
            {
                m_HeaderId = value;
                // Same first-assignment rule as Id, for HeaderId.
                if (m_HeaderIdOperator == WhereQueryOperator.None)
                    m_HeaderIdOperator = WhereQueryOperator.Equal;
            }
            get { return m_HeaderId; }
        }

        /// <summary>
        /// HeaderId複数指定時の条件
        /// </summary>
        public List<int> HeaderIdCollection
        {
            set
            {
                m_HeaderIdCollection = value;
                if (m_HeaderIdOperator == WhereQueryOperator.None)
                    m_HeaderIdOperator = WhereQueryOperator.In;
            }
            get { return m_HeaderIdCollection; }
        }

        /// <summary>
        /// HeaderId用の演算子
        /// </summary>
        public WhereQueryOperator HeaderIdOperator
        {
            set { m_HeaderIdOperator = value; }
            get { return m_HeaderIdOperator; }
        }

        public int LineNumber
        {
            set
            {
                m_LineNumber = value;
                // Same first-assignment rule as Id, for LineNumber.
                if (m_LineNumberOperator == WhereQueryOperator.None)
                    m_LineNumberOperator = WhereQueryOperator.Equal;
            }
            get { return m_LineNumber; }
        }

        /// <summary>
        /// LineNumber複数指定時の条件
        /// </summary>
        public List<int> LineNumberCollection
        {
            set
            {
                m_LineNumberCollection = value;
                if (m_LineNumberOperator == WhereQueryOperator.None)
                    m_LineNumberOperator = WhereQueryOperator.In;
            }
            get { return m_LineNumberCollection; }
        }

        /// <summary>
        /// LineNumber用の演算子
        /// </summary>
        public WhereQueryOperator LineNumberOperator
        {
            set { m_LineNumberOperator = value; }
            get { return m_LineNumberOperator; }
        }

        /// <summary>
        /// 検証エラーメッセージを取得する
        /// </summary>
        /// <returns>検証エラーメッセージ</returns>
		public string GetInvalidMessage()
		{
			// Always empty, because Validate never stores a message.
			return m_InvalidMessage;
		}

        #endregion

        #region メソッド

        /// <summary>
		/// プロパティのCopyTo
		/// </summary>
		/// <param name="obj"></param>
		public void CopyTo(BEUkagaiRemCondition obj)
		{
			// Delegates entirely to BusinessEntityBase; no field is copied here.
			base.CopyTo(obj);
		}

        /// <summary>
		/// Clone メソッド
		/// </summary>
		/// <returns>クローンしたオブジェクト</returns>
		public new BEUkagaiRemCondition Clone()
		{
			// The cast throws InvalidCastException if the base returns another type.
			return (BEUkagaiRemCondition)base.Clone();
		}

        #endregion
    }
}
