/*
 * Describes a search filter over fee groups: a single code or a list of codes for each field, with
 * their comparison operators, plus a sort key, a sort direction and a cache flag. Setting a single
 * code picks Equal and setting a list picks Contain, but only while the operator is still None, so
 * whichever is set first decides the operator unless it is set explicitly. Validate runs the fee
 * group code, bank code and sort key checks; these return message text instead of throwing, and
 * Validate concatenates their output. A non-empty result makes Validate return false and is kept
 * for GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>手数料グループ条件エンティティクラスです。</summary>
	[Serializable]
	public class BEBankFeeGroupCondition : BusinessEntityBase
	{
		private string m_InvalidMessage = string.Empty;

        /// <summary>手数料グループ 手数料グループコード プロパティ</summary>
        /// <value>手数料グループコード</value>
        public string FeeGroupCode
        {
            // Null is reported as empty, so callers never see null even though the field itself
            // may hold it.
            get { return this.m_FeeGroupCode ?? string.Empty; }
            set
            {
                this.m_FeeGroupCode = value;
                // Fills in the operator only when none has been chosen; if FeeGroupCodeCollection
                // or an explicit operator was set earlier, that operator is kept.
                if (this.m_FeeGroupCodeOperator == TORMETO.BaseFramework.WhereQueryOperator.None)
                {
                    this.m_FeeGroupCodeOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
                }
            }
        }
        private string m_FeeGroupCode;

        /// <summary>手数料グループ 手数料グループコード 複数取得用プロパティ</summary>
        /// <value>手数料グループコード</value>
        public List<string> FeeGroupCodeCollection
        {
            get { return this.m_FeeGroupCodeCollection; }
            set
            {
                // The list may be replaced with null; ValidateFeeGroupCode then has no list to
                // check and returns empty text.
                this.m_FeeGroupCodeCollection = value;
                if (this.m_FeeGroupCodeOperator == TORMETO.BaseFramework.WhereQueryOperator.None)
                {
                    this.m_FeeGroupCodeOperator = TORMETO.BaseFramework.WhereQueryOperator.Contain;
                }
            }
        }
        /// <summary>
        /// Starts as an empty list, so a new condition has no code list to check.
        /// </summary>
        private List<string> m_FeeGroupCodeCollection = new List<string>();

        /// <summary>手数料グループ 手数料グループコード 比較オペレーター プロパティ</summary>
        /// <value>オペレーター</value>
        public WhereQueryOperator FeeGroupCodeOperator
        {
            get { return this.m_FeeGroupCodeOperator; }
            set { this.m_FeeGroupCodeOperator = value; }
        }
        private WhereQueryOperator m_FeeGroupCodeOperator;

        /// <summary>手数料グループ 金融機関コード プロパティ</summary>
        /// <value>金融機関コード</value>
        public string BankCode
        {
            get { return this.m_BankCode ?? string.Empty; }
            set
            {
                this.m_BankCode = value;
                // Same rule as for the fee group code: Equal is chosen only while the operator is
                // still None.
                if (this.m_BankCodeOperator == TORMETO.BaseFramework.WhereQueryOperator.None)
                {
                    this.m_BankCodeOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
                }
            }
        }
        private string m_BankCode;

        /// <summary>手数料グループ 金融機関コード 複数取得用プロパティ</summary>
        /// <value>金融機関コード</value>
        public List<string> BankCodeCollection
        {
            get { return this.m_BankCodeCollection; }
            set
            {
                this.m_BankCodeCollection = value;
                if (this.m_BankCodeOperator == TORMETO.BaseFramework.WhereQueryOperator.None)
                {
                    this.m_BankCodeOperator = TORMETO.BaseFramework.WhereQueryOperator.Contain;
                }
            }
        }
        private List<string> m_BankCodeCollection = new List<string>();

        /// <summary>手数料グループ 金融機関コード 比較オペレーター プロパティ</summary>
        /// <value>オペレーター</value>
        public WhereQueryOperator BankCodeOperator
        {
            get { return this.m_BankCodeOperator; }
            set { this.m_BankCodeOperator = value; }
        }
        private WhereQueryOperator m_BankCodeOperator;


        /// <summary>並び替えキーを表します。</summary>
		public enum OrderByType
		{
            /// <summary>最終更新日時</summary>
            None,

            /// <summary>手数料グループコード</summary>
			Code,
			/// <summary>
			/// An alias with the same value as Code, so it names the default sort key without
			/// adding a third value.
			/// </summary>
			DefaultOrder = Code,
		}

		private OrderByType m_OrderBy = OrderByType.Code;

        /// <summary>並び替えキー</summary>
        /// <value>OrderByType</value>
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


        /// <summary>ソート順(true:昇順、false:降順)</summary>
		private bool m_OrderByDirection = true;

        /// <summary>ソート順(true:昇順、false:降順)</summary>
        /// <value>true:昇順、false:降順</value>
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

		/// <summary>
		/// The flag is only stored here; the code that reads it decides whether the fetch uses a
		/// cache.
		/// </summary>
		private bool m_ByCache = false;

		/// <summary>
		/// キャッシュから取得するかを設定します。<br/>
		/// True ： キャッシュから取得する。<br/>
		/// False： DBから取得する。<br/>
		/// </summary>
		/// <value>bool</value>
		public bool ByCache
		{
			get
			{
				return this.m_ByCache;
			}
			set
			{
				this.m_ByCache = value;
			}
		}

        /// <summary>
        /// 各プロパティのデータ整合性検証メソッドです
        /// </summary>
        /// <remarks>
        /// 各プロパティの整合性チェックを行います。
        /// </remarks>
        /// <returns>整合性が検証されていればtrue、整合性に問題があればfalse</returns>
        virtual public bool Validate()
        {
            StringBuilder invalidMessage = new StringBuilder();
            m_InvalidMessage = string.Empty;

            // The three results are appended without separators because each method returns either
            // empty text or text that carries its own line breaks; any non-empty piece makes the
            // total non-empty.
            invalidMessage.Append(this.ValidateFeeGroupCode());
            invalidMessage.Append(this.ValidateBankCode());
            invalidMessage.Append(this.ValidateOrderByType());

            if (0 < invalidMessage.Length)
            {
                m_InvalidMessage = invalidMessage.ToString();
                return false;
            }
            return true;
        }


        /// <summary>
        /// 一個チェックを行い、エラー発生時にはエラーメッセージを返却します。<br />
        /// リストの中身も全件チェックします。<br />
        /// </summary>
        /// <returns>エラーメッセージを返却します。</returns>
        private string ValidateFeeGroupCode()
        {
            String result = String.Empty;

            //１個チェック
            if (!String.IsNullOrEmpty(this.FeeGroupCode))
            {
                try
                {
                    BEBankFeeGroup.ValidateFeeGroupCode(this.FeeGroupCode, true, null);
                }
                catch (TormetoBEException ex)
                {
                    result = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return result;
                }
            }

            //Listチェック
            if (this.FeeGroupCodeCollection == null)
            {
                return String.Empty;
            }

            // FindIndex stops at the first element whose check throws, and the delegate keeps that
            // message in result through the closure. For ["001", "ab", "002"] it stops at index 1
            // and returns only the message for "ab". Unlike the single value, null or empty
            // elements are not skipped and go through the full check.
            int errIndex = this.FeeGroupCodeCollection.FindIndex(
                delegate(String code)
                {
                    try
                    {
                        BEBankFeeGroup.ValidateFeeGroupCode(code, true, null);
                    }
                    catch (TormetoBEException ex)
                    {
                        result = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                });

            if (errIndex != -1)
            {
                return result;
            }

            return String.Empty;
        }


        /// <summary>
        /// 一個チェックを行い、エラー発生時にはエラーメッセージを返却します。<br />
        /// リストの中身も全件チェックします。<br />
        /// </summary>
        /// <returns>エラーメッセージを返却します。</returns>
        private string ValidateBankCode()
        {
            String result = String.Empty;

            //１個チェック
            if (!String.IsNullOrEmpty(this.BankCode))
            {
                try
                {
                    BEBank.ValidateCode(this.BankCode, true, null);
                }
                catch (TormetoBEException ex)
                {
                    result = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return result;
                }
            }

            //Listチェック
            if (this.BankCodeCollection == null)
            {
                return String.Empty;
            }

            // Stops at the first failing bank code and keeps only that element's message, built by
            // the Individual variant of the message tool.
            int errIndex = this.BankCodeCollection.FindIndex(
                delegate(String code)
                {
                    try
                    {
                        BEBank.ValidateCode(code, true, null);
                    }
                    catch (TormetoBEException ex)
                    {
                        result = MessageTool.CreateConditionErrorMessageIndividual(ex);
                        return true;
                    }
                    return false;
                });

            if (errIndex != -1)
            {
                return result;
            }

            return String.Empty;
        }


        /// <summary>手数料グループの並び替えチェックを行い、エラー発生時にはエラーメッセージを返却します。</summary>
        /// <returns>エラーメッセージを返却します。</returns>
        private string ValidateOrderByType()
        {
            String result = String.Empty;

            try
            {
                // OrderBy can be assigned any value cast to OrderByType, so the check runs even
                // though the starting value is Code.
                TORMETO.BaseFramework.EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null);
            }
            catch (TormetoBEException ex)
            {
                // Two line breaks follow this message, whereas the other two checks get their text
                // from MessageTool.
                return ex.Message + Environment.NewLine + Environment.NewLine;
            }

            return String.Empty;
        }

		/// <summary>コンストラクタ</summary>
		public BEBankFeeGroupCondition() : base()
		{
		}

        /// <summary>手数料グループエンティティのプロパティ値で初期化する</summary>
        /// <param name="entityValue">手数料グループのエンティティ値</param>
        public BEBankFeeGroupCondition(BEBankFeeGroup entityValue)
            : base()
        {
            // Assigning through the properties also sets both operators to Equal, even when the
            // entity's codes are empty; if entityValue is null, this line throws
            // NullReferenceException.
            this.FeeGroupCode = entityValue.FeeGroupCode;
            this.BankCode = entityValue.BankCode;
        }

		/// <summary>
		/// 妥当性チェックに失敗した項目のエラー情報を取得します。
		/// </summary>
		/// <returns>エラー情報。</returns>
		/// <remarks>
		/// エラー情報は改行(CRLF)で区切られています。 
		/// </remarks>
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}

		public void CopyTo(BEBankFeeGroupCondition obj)
		{
			base.CopyTo(obj);
		}

		new public BEBankFeeGroupCondition Clone()
		{
			// The cast relies on base.Clone returning a BEBankFeeGroupCondition.
			return (BEBankFeeGroupCondition)base.Clone();
		}

	}
}
