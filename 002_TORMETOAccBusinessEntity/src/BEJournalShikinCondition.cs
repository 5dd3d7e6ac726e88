using System;
using TORMETO.BaseFramework;
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 仕訳資金化　検索条件を管理するエンティティクラスです。
	/// </summary>
	[Serializable]
	public class BEJournalShikinCondition : BusinessEntityBase, IBusinessEntityBase
	{
		/// <summary>
		/// 並び順
		/// </summary>
		public enum OrderByType
		{
			/// <summary>
			/// 指定なし
			/// </summary>
            None = 0,
            /// <summary>
            /// 伝票
            /// </summary>
            Journal = 1,
		}

		#region Self Properties and Methods

        #region フィールド
		/// <summary>
		/// 仕訳ID
		/// </summary>
		private int m_Id;
		/// <summary>
		/// 仕訳IDの検索方法
		/// </summary>
		private WhereQueryOperator m_IdOperator;
		/// <summary>
		/// 伝票ヘッダーID
		/// </summary>
		private int m_HeaderId;
		/// <summary>
		/// 伝票ヘッダーIDの検索方法
		/// </summary>
		private WhereQueryOperator m_HeaderIdOperator;
        /// <summary>
        /// 仕訳IDリスト
        /// </summary>
        private List<int> m_IdCollection = new List<int>();
        /// <summary>
        /// 伝票ヘッダーIDリスト
        /// </summary>
        private List<int> m_HeaderIdCollection = new List<int>();
        /// <summary>
        /// 並び順
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.Journal;
        /// <summary>
        /// 並び順 昇順
        /// </summary>
        private bool m_OrderByDirection = true;
        #endregion

		#region プロパティ        

		/// <summary>
		/// 仕訳ID
		/// </summary>
		public int Id
		{
			get { return m_Id; }
			set
			{
				m_Id = value;
				// The operator is filled in only while it is still None, so an operator set before
				// Id is kept; setting IdOperator afterwards replaces the EqualTo chosen here.
				if (m_IdOperator == WhereQueryOperator.None)
				{
					m_IdOperator = WhereQueryOperator.EqualTo;
				}

			}
		}
		/// <summary>
		/// 仕訳IDリスト
		/// </summary>
		public List<int> IdCollection
		{
			get { return m_IdCollection; }
			set
			{
				// A null list is stored as given; the In operator is chosen only if no operator
				// has been set yet, including the EqualTo set by Id.
				m_IdCollection = value;
				// If Id was set first, IdOperator is already EqualTo and stays EqualTo even though
				// a list is now supplied.
				if (m_IdOperator == WhereQueryOperator.None)
				{
					m_IdOperator = WhereQueryOperator.In;
				}

			}
		}
		/// <summary>
		/// 仕訳IDの検索方法
		/// </summary>
		public WhereQueryOperator IdOperator
		{
			get { return m_IdOperator; }
			set { m_IdOperator = value; }
		}
		/// <summary>
		/// 伝票ヘッダーID
		/// </summary>
		public int HeaderId
		{
			get { return m_HeaderId; }
			set
			{
				m_HeaderId = value;
				// Same rule as Id: EqualTo is applied only while the operator is None, so the
				// order in which HeaderId and HeaderIdOperator are set decides the final operator.
				if (m_HeaderIdOperator == WhereQueryOperator.None)
				{
					m_HeaderIdOperator = WhereQueryOperator.EqualTo;
				}

			}
		}
		/// <summary>
		/// 伝票ヘッダーIDリスト
		/// </summary>
		public List<int> HeaderIdCollection
		{
			get { return m_HeaderIdCollection; }
			set
			{
				m_HeaderIdCollection = value;
				// In is chosen only when no operator exists yet; an earlier HeaderId assignment
				// leaves EqualTo in place.
				if (m_HeaderIdOperator == WhereQueryOperator.None)
				{
					m_HeaderIdOperator = WhereQueryOperator.In;
				}

			}
		}
		/// <summary>
		/// 伝票ヘッダーIDの検索方法
		/// </summary>
		public WhereQueryOperator HeaderIdOperator
		{
			get { return m_HeaderIdOperator; }
			set { m_HeaderIdOperator = value; }
		}
        /// <summary>
        /// 並び順
        /// </summary>
        public OrderByType OrderBy
        {
            get { return m_OrderBy; }
            set { m_OrderBy = value; }
        }
        /// <summary>
        /// 並び順 昇順
        /// </summary>
        public bool OrderByDirection
        {
            get { return m_OrderByDirection; }
            set { m_OrderByDirection = value; }
        }
		#endregion

		#region メソッド        
		/// <summary>
		/// バリデートを行います。
		/// </summary>
		/// <returns></returns>
		public bool Validate()
		{
			// Both checks always run, so the message can report ID problems and header ID problems
			// together; false is returned when either adds text.
			System.Text.StringBuilder resultMessage = new System.Text.StringBuilder();
			m_InvalidMessage = string.Empty;

			// Each validator returns an empty string when its values pass, so only real errors
			// grow the builder.
			resultMessage.Append(this.ValidateId());
			resultMessage.Append(this.ValidateHeaderId());
			if (0 < resultMessage.Length)
			{
				m_InvalidMessage = resultMessage.ToString();
				return false;
			}
			return true;
		}
        /// <summary>
        /// エラーメッセージを取得します。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }
		/// <summary>
		/// 仕訳IDのバリデートを行います。
		/// </summary>
		/// <returns></returns>
		private string ValidateId()
		{
			// Validation goes through the BEJournalShikin rules with throwOnError true, so any
			// failure arrives as a TormetoBEException.
			Action<int> validate = (id) => { BEJournalShikin.ValidateId(id, true, null); };
            // Zero is treated as "not specified" and skipped, so only a non-zero single ID is
            // checked.
            if (this.Id != 0)
            {
                try
                {
                    validate(this.Id);
                }
                catch (TormetoBEException ex)
                {
                    // A failed single ID returns at once, so the ID list is not checked in that
                    // case.
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }
            // The list is checked with the same rule as the single ID.
            return ConditionValidator.ValidateCollection(this.IdCollection, validate);
        }
		/// <summary>
		/// 伝票ヘッダーIDのバリデートを行います。
		/// </summary>
		/// <returns></returns>
		private string ValidateHeaderId()
		{
			// Header IDs use the BEJournalShikin header rule with throwOnError true, so failures
			// are raised as exceptions.
			Action<int> validate = (headerId) => { BEJournalShikin.ValidateHeaderId(headerId, true, null); };
            // Zero means no single header ID was given and is not validated.
            if (this.HeaderId != 0)
            {
                try
                {
                    validate(this.HeaderId);
                }
                catch (TormetoBEException ex)
                {
                    // When the single header ID fails, its message is returned and the header ID
                    // list is not examined.
                    return MessageTool.CreateConditionErrorMessageSingle(ex);
                }
            }
            return ConditionValidator.ValidateCollection(this.HeaderIdCollection, validate);
        }
		/// <summary>
		/// 検索条件をコピーを行います。
		/// </summary>
		/// <param name="obj">コピー先</param>
		public new void CopyTo(BEJournalShikinCondition obj)
		{
			base.CopyTo(obj);
		}
		/// <summary>
		/// 検索条件のコピーを作成します。
		/// </summary>
		/// <returns>コピーした検索条件</returns>
		public new BEJournalShikinCondition Clone()
		{
			return (BEJournalShikinCondition)base.Clone();
		}
		#endregion

		#region メンバ        
		/// <summary>
		/// エラーメッセージ
		/// </summary>
		private string m_InvalidMessage = string.Empty;
		#endregion
       
        #region コンストラクタ
		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public BEJournalShikinCondition()
		{

		}
        /// <summary>
        /// エンティティの値で初期化します。
        /// </summary>
        /// <param name="entityValue">検索条件のもとになるエンティティ</param>
        public BEJournalShikinCondition(BEJournalShikin entityValue)
        {
            // Only Id is copied from the entity, and through the property, so IdOperator becomes
            // EqualTo.
            this.Id = entityValue.Id;
        }
        #endregion
		#endregion
	}
}
