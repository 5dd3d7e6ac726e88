/*
 * Carries search criteria for business-group records. For Id, MgrId, Code, ExtendedCode and Name
 * it keeps a single value, a list of values and a WhereQueryOperator, plus a sort key, a sort
 * direction and a cache flag. Assigning a value or a list fills in its operator, Equal or
 * AnyEqual, only while that operator is Void, so an operator chosen earlier is kept. Validate
 * checks the Id, MgrId, Code and Name criteria and the sort key by reusing BEBuGroup's static
 * validators. It turns each exception into text through MessageTool and joins the results for
 * GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 事業グループ
	/// </summary>
	[Serializable]
	public class BEBuGroupCondition : BusinessEntityBase
	{
		/// <summary>
		/// 並び替え順の種類
		/// </summary>
		public enum OrderByType : int
		{
			/// <summary>
			/// ValidateOrderByType checks OrderBy against this enum type through
			/// EntityValidator.CheckEnum.
			/// </summary>
			None = 0,
			Code = 1,
			Kana = 2,
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BEBuGroupCondition() : base()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="entityValue">エンティティー値。</param>
        public BEBuGroupCondition(BEBuGroup entityValue) : base()
        {
			// Only the Id is copied, and it goes through the setter, so IdOperator becomes Equal
			// if it was Void. A null entityValue throws NullReferenceException.
			Id = entityValue.Id;
        }

		#region フィールド値

		private int m_Id;
		
		/// <summary>
		/// The value and list setters below change this only while it equals Void; assigning
		/// IdOperator directly always wins.
		/// </summary>
		private WhereQueryOperator m_IdOperator;

		/// <summary>
		/// The collections start empty rather than null, but their setters accept null, which the
		/// validators treat as no list.
		/// </summary>
		private List<int> m_IdCollection = new List<int>();

		private int m_MgrId;
		
		private WhereQueryOperator m_MgrIdOperator;

		private List<int> m_MgrIdCollection = new List<int>();

        private string m_Code;

		private WhereQueryOperator m_CodeOperator;

		private List<string> m_CodeCollection = new List<string>();

        private string m_ExtendedCode;

        private WhereQueryOperator m_ExtendedCodeOperator;
        
        private List<string> m_ExtendedCodeCollection = new List<string>();

		private string m_Name;

		private WhereQueryOperator m_NameOperator;

		private List<string> m_NameCollection = new List<string>();

        /// <summary>
        /// Unless changed, results are ordered by Code, with m_OrderByDirection starting as true.
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.Code;

		private bool m_OrderByDirection = true;

        /// <summary>
		/// 事業グループIDで検索する
		/// </summary>
		public int Id
		{
			get
			{
				return m_Id;
			}
			set
			{
				// Any assignment, even 0, switches a Void operator to Equal. For example, setting
				// IdCollection = {1, 2} and then Id = 5 stores both but leaves IdOperator at
				// AnyEqual.
				m_Id = value;
				if (this.m_IdOperator == WhereQueryOperator.Void)
				{
					this.m_IdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 事業グループがどれか一致するもの
		/// </summary>
		public List<int> IdCollection
		{
			get
			{
				return m_IdCollection;
			}
			set
			{
				// Only replacing the list can pick AnyEqual; adding items to the list returned by
				// the getter leaves the operator as it is.
				m_IdCollection = value;
				if (this.m_IdOperator == WhereQueryOperator.Void)
				{
					this.m_IdOperator = WhereQueryOperator.AnyEqual;
				}
			}
		}

		/// <summary>
		/// 事業グループ検索オペレータ
		/// </summary>
		public WhereQueryOperator IdOperator
		{
			get
			{
				return m_IdOperator;
			}
			set
			{
				m_IdOperator = value;
			}
		}

		/// <summary>
		/// 会計区分IDで検索するされる値
		/// </summary>
		public int MgrId
		{
			get
			{
				return m_MgrId;
			}
			set
			{
				m_MgrId = value;
				if (this.m_MgrIdOperator == WhereQueryOperator.Void)
				{
					this.m_MgrIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 会計区分がどれか一致するもの
		/// </summary>
		public List<int> MgrIdCollection
		{
			get
			{
				return m_MgrIdCollection;
			}
			set
			{
				m_MgrIdCollection = value;
				if (this.m_MgrIdOperator == WhereQueryOperator.Void)
				{
					this.m_MgrIdOperator = WhereQueryOperator.AnyEqual;
				}
			}
		}

		/// <summary>
		/// 会計区分検索オペレータ
		/// </summary>
		public WhereQueryOperator MgrIdOperator
		{
			get
			{
				return m_MgrIdOperator;
			}
			set
			{
				m_MgrIdOperator = value;
			}
		}

		/// <summary>
		/// 事業グループコードで検索する値
		/// </summary>
		public string Code
		{
			get
			{
				// Null is reported as empty, although the setter stores the value unchanged and,
				// unlike BEBuGroup, untrimmed.
				if (this.m_Code != null)
				{
					return this.m_Code;
				}
				return String.Empty;
			}
			set
			{
				this.m_Code = value;
				if (this.m_CodeOperator == WhereQueryOperator.Void)
				{
					this.m_CodeOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 事業グループコードがどれか一致するもの
		/// </summary>
		public List<string> CodeCollection
		{
			get
			{
				return m_CodeCollection;
			}
			set
			{
				m_CodeCollection = value;
				if (this.m_CodeOperator == WhereQueryOperator.Void)
				{
					this.m_CodeOperator = WhereQueryOperator.AnyEqual;
				}
			}
		}

		/// <summary>
		/// 事業グループコード検索オペレータ
		/// </summary>
		public WhereQueryOperator CodeOperator
		{
			get
			{
				return m_CodeOperator;
			}
			set
			{
				m_CodeOperator = value;
			}
		}

        /// <summary>
		/// 拡張事業グループコードで検索する値
		/// </summary>
        public string ExtendedCode
        {
            get
            {
                if (this.m_ExtendedCode != null)
                {
                    return this.m_ExtendedCode;
                }
                return String.Empty;
            }
            set
            {
                this.m_ExtendedCode = value;
                // ExtendedCode follows the same rule: Equal is chosen only while the operator is
                // still Void.
                if (this.m_ExtendedCodeOperator == WhereQueryOperator.Void)
                {
                    this.m_ExtendedCodeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 拡張事業グループコードがどれか一致するもの
        /// </summary>
        public List<string> ExtendedCodeCollection
        {
            get
            {
                return m_ExtendedCodeCollection;
            }
            set
            {
                m_ExtendedCodeCollection = value;
                if (this.m_ExtendedCodeOperator == WhereQueryOperator.Void)
                {
                    this.m_ExtendedCodeOperator = WhereQueryOperator.AnyEqual;
                }
            }
        }

        /// <summary>
        /// 拡張事業グループコード検索オペレータ
        /// </summary>
        public WhereQueryOperator ExtendedCodeOperator
        {
            get
            {
                return m_ExtendedCodeOperator;
            }
            set
            {
                m_ExtendedCodeOperator = value;
            }
        }

		/// <summary>
		/// 事業グループ名で検索する値
		/// </summary>
		public string Name
		{
			get
			{
				if (this.m_Name != null)
				{
					return this.m_Name;
				}
				return String.Empty;
			}
			set
			{
				this.m_Name = value;
				if (this.m_NameOperator == WhereQueryOperator.Void)
				{
					this.m_NameOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 事業グループ名がどれか一致するもの
		/// </summary>
		public List<string> NameCollection
		{
			get
			{
				return m_NameCollection;
			}
			set
			{
				m_NameCollection = value;
				if (this.m_NameOperator == WhereQueryOperator.Void)
				{
					this.m_NameOperator = WhereQueryOperator.AnyEqual;
				}
			}
		}

		/// <summary>
		/// 事業グループ名検索オペレータ
		/// </summary>
		public WhereQueryOperator NameOperator
		{
			get
			{
				return m_NameOperator;
			}
			set
			{
				m_NameOperator = value;
			}
		}

        /// <summary>
		/// 並び替え順
		/// </summary>
        public OrderByType OrderBy
		{
			get
			{
				return this.m_OrderBy;
			}
			set
			{
				this.m_OrderBy = value;
			}
		}

		/// <summary>
		/// 並び替え方向
		/// </summary>
		public bool OrderByDirection
		{
			get
			{
				return this.m_OrderByDirection;
			}
			set
			{
				this.m_OrderByDirection = value;
			}
		}

		private bool m_ByCache;

		/// <summary>
		/// キャッシュの検索を許可
		/// </summary>
		public bool ByCache
		{
			get { return m_ByCache; }
			set { m_ByCache = value; }
		}

        #endregion

        /// <summary>
        /// Set by Validate; empty before the first call and after a passing one.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 妥当性。
        /// </summary>
        /// <returns>妥当性。</returns>
        public bool Validate()
        {
            StringBuilder errorBuilder = new StringBuilder();

            this.m_InvalidMessage = string.Empty;

            // Each helper returns an empty string when its criteria pass, so only failures add
            // text, in this order.
            errorBuilder.Append(this.ValidateId());
            errorBuilder.Append(this.ValidateMgrId());
            errorBuilder.Append(this.ValidateCode());
            errorBuilder.Append(this.ValidateName());
            errorBuilder.Append(this.ValidateOrderByType());

            // For example, a bad Code and a bad Name put both messages into the result, one after
            // the other, and false is returned.
            if (0 < errorBuilder.Length)
            {
                this.m_InvalidMessage = errorBuilder.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 検証で見つかった不正内容のメッセージを取得
        /// </summary>
        /// <returns>不正内容のメッセージ。</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        #region 内部メソッド

        /// <summary>
        /// <see cref="Id"/>および<see cref="IdCollection"/>の妥当性をチェックし、不正があれば返す。
        /// </summary>
        /// <returns><see cref="Id"/>および<see cref="IdCollection"/>に問題があるときは、メッセージを返す。</returns>
        private string ValidateId()
        {
            string message = string.Empty;

            // An Id of 0 means no single Id was given, so only a non-zero value is checked. Its
            // failure returns at once, without looking at IdCollection.
            if (this.Id != default(int))
            {
                // エラーメッセージを取得
                try
                {
                    BEBuGroup.ValidateId(this.Id, true, null);
                }
                catch (TormetoBEException ex)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(ex);

                    return message;
                }
            }

            // A null collection counts as no list given.
            if (this.IdCollection == null)
            {
                return string.Empty;
            }

            //IdCollectionの要素が変な数値を保持していたら、インスタンスの検証に引っかかる。
            int resultIndex = this.IdCollection.FindIndex(delegate(int id)
            {
                // エラーメッセージを取得
                try
                {
                    BEBuGroup.ValidateId(id, true, null);
                }
                catch (TormetoBEException ex)
                {
                    // A single value and a list element use different MessageTool formats for the
                    // same exception.
                    message = MessageTool.CreateConditionErrorMessageIndividual(ex);

                    return true;
                }
                return false;
            });

            return (resultIndex == -1) ? string.Empty : message;
        }

        /// <summary>
        /// <see cref="MgrId"/>および<see cref="MgrIdCollection"/>の妥当性をチェックし、不正があれば返す。
        /// </summary>
        /// <returns><see cref="MgrId"/>および<see cref="MgrIdCollection"/>に問題があるときは、メッセージを返す。</returns>
        private string ValidateMgrId()
        {
            string message = string.Empty;

            // Same scheme as ValidateId: 0 skips the single MgrId, then the first failing list
            // element supplies the message.
            if (this.MgrId != default(int))
            {                
                // エラーメッセージを取得
                try
                {
                    BEBuGroup.ValidateMgrId(this.MgrId, true, null);
                }
                catch (TormetoBEException ex)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(ex);

                    return message;
                }
            }

            if (this.MgrIdCollection == null)
            {
                return string.Empty;
            }

            //MgrIdCollectionの要素が変な数値を保持していたら、インスタンスの検証に引っかかる。
            int resultIndex = this.MgrIdCollection.FindIndex(delegate(int mgrId)
            {
                // エラーメッセージを取得
                try
                {
                    BEBuGroup.ValidateMgrId(mgrId, true, null);
                }
                catch (TormetoBEException ex)
                {
                    message = MessageTool.CreateConditionErrorMessageIndividual(ex);

                    return true;
                }
                return false;
            });

            return (resultIndex == -1) ? string.Empty : message;
        }

        /// <summary>
        /// <see cref="Code"/>および<see cref="CodeCollection"/>の妥当性をチェックし、不正があれば返す。
        /// </summary>
        /// <returns><see cref="Code"/>および<see cref="CodeCollection"/>に問題があるときは、メッセージを返す。</returns>
        private string ValidateCode()
        {
            string message = string.Empty;

            // An empty Code means no code criterion, since ValidateCode would reject it. The value
            // is not trimmed, so "*A01 " fails CheckCode because of its trailing space.
            if (!string.IsNullOrEmpty(this.Code))
            {
                // エラーメッセージを取得
                try
                {
                    BEBuGroup.ValidateCode(this.Code, true, null);
                }
                catch (TormetoBEException ex)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(ex);

                    return message;
                }
            }

            if (this.CodeCollection == null)
            {
                return string.Empty;
            }

            //CodeCollectionの要素が変な文字列を保持していたら、インスタンスの検証に引っかかる。
            int resultIndex = this.CodeCollection.FindIndex(delegate(string code)
            {
                // エラーメッセージを取得
                try
                {
                    BEBuGroup.ValidateCode(code, true, null);
                }
                catch (TormetoBEException ex)
                {
                    message = MessageTool.CreateConditionErrorMessageIndividual(ex);

                    return true;
                }
                return false;
            });

            return (resultIndex == -1) ? string.Empty : message; ;
        }
        
        /// <summary>
        /// <see cref="Name"/>および<see cref="NameCollection"/>の妥当性をチェックし、不正があれば返す。
        /// </summary>
        /// <returns><see cref="Name"/>および<see cref="NameCollection"/>に問題があるときは、メッセージを返す。</returns>
        private string ValidateName()
        {
            string message = string.Empty;

            // A blank Name is skipped; a non-empty one is held to the entity's NameLength and
            // checked by its CheckNull and CheckEmpty.
            if (!string.IsNullOrEmpty(this.Name))
            {
                // エラーメッセージを取得
                try
                {
                    BEBuGroup.ValidateName(this.Name, true, null);
                }
                catch (TormetoBEException ex)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(ex);

                    return message;
                }
            }

            if (this.NameCollection == null)
            {
                return string.Empty;
            }

            //NameCollectionの要素が変な文字列を保持していたら、インスタンスの検証に引っかかる。
            int resultIndex = this.NameCollection.FindIndex(delegate(string name)
            {
                // エラーメッセージを取得
                try
                {
                    BEBuGroup.ValidateName(name, true, null);
                }
                catch (TormetoBEException ex)
                {
                    message = MessageTool.CreateConditionErrorMessageIndividual(ex);

                    return true;
                }
                return false;
            });

            return (resultIndex == -1) ? string.Empty : message;
        }
        
        /// <summary>
		/// <see cref="OrderBy"/>の妥当性をチェックし、不正があれば返す。
		/// </summary>
		/// <returns><see cref="OrderBy"/>に問題があるときは、メッセージを返す。</returns>
		private string ValidateOrderByType()
		{
			string message = string.Empty;
			// OrderBy is boxed into an object for CheckEnum, so a number cast to OrderByType can
			// be checked against its members.
			object price = this.OrderBy;

			// 並び替え順の属性に対してオペレータが不正な場合
			try
			{
				EntityValidator.CheckEnum(price, typeof(OrderByType), "並び替え順", null);
			}
			catch (TormetoBEException ex)
			{
				// Unlike the other helpers, this message comes straight from the exception plus
				// two line breaks, not through MessageTool.
				return (ex.Message + Environment.NewLine + Environment.NewLine);
			}

			return message;
		}

        #endregion
        
		/// <summary>
		/// Clone用
		/// </summary>
		/// <param name="obj">あて先オブジェクト。</param>
		public void CopyTo(BEBuGroupCondition obj)
		{
			base.CopyTo(obj);
		}
		/// <summary>
		/// 複製の作成
		/// </summary>
		/// <returns>複製の作成。</returns>
		public new BEBuGroupCondition Clone()
		{
			// Cloning is done by BusinessEntityBase; this only casts the result to
			// BEBuGroupCondition.
			return (BEBuGroupCondition)base.Clone();
		}
	}
}
