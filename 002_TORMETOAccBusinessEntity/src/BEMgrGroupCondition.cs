/*
 * Carries search criteria for management groups. ID, code, extended code and name each have a
 * single value, a list of values and a WhereQueryOperator; there are also a sort key, a sort flag
 * and a ByCache flag. Setting a value or a list chooses the operator only while it is still None:
 * Equal for a single value, In for a list. Whichever is set first decides, unless the operator is
 * set explicitly. Validate reuses BEMgrGroup's static rules for ID, code and name, checks the sort
 * key, and joins the returned messages for GetInvalidMessage.
 */
using System;
using TORMETO.BaseFramework;
using System.Text;
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
	#region 管理グループ条件クラス
	/// <summary>
	/// 管理グループ条件クラス
	/// </summary>
	[Serializable]
	public partial class BEMgrGroupCondition : BusinessEntityBase
	{
		#region OrderByType enum

		/// <summary>
		/// 検索時の表示順
		/// </summary>
		public enum OrderByType : int
		{
			/// <summary>None</summary>
			None = 0,
			/// <summary>Code</summary>
			Code = 1,
			/// <summary>カナ</summary>
			Kana = 2
		}
		#endregion

		#region 管理グループID
		/// <summary>
		/// 管理グループID
		/// </summary>
		private int m_Id = 0;

		/// <summary>
		/// 管理グループIDの属性
		/// </summary>
		private WhereQueryOperator m_IdOperator = WhereQueryOperator.None;

		/// <summary>
		/// 管理グループID
		/// </summary>
		public int Id
		{
			get { return this.m_Id; }
			set 
			{ 
				this.m_Id = value; 
				// The operator is filled in only while it is still None. For example, setting
				// IdCollection first gives In, and a later Id assignment leaves it as In.
				if(this.m_IdOperator==WhereQueryOperator.None)
				{
					this.m_IdOperator = WhereQueryOperator.Equal;
				}
			}
		}
		#endregion

		#region 管理グループID一覧
		/// <summary>
		/// 管理グループID一覧
		/// </summary>
		private List<int> m_IdCollection = new List<int>();
		
		/// <summary>
		/// 管理グループID一覧
		/// </summary>
		public List<int> IdCollection 
		{ 
			get { return m_IdCollection; }
			set 
			{
				this.m_IdCollection = value;
				// Assigning any list here, even an empty or null one, switches a None operator to
				// In.
				if (this.m_IdOperator == WhereQueryOperator.None)
				{
					this.m_IdOperator = WhereQueryOperator.In;
				}
			}
		}
		#endregion		

		#region 管理グループID属性
		/// <summary>
		/// 管理グループID属性
		/// </summary>
		public WhereQueryOperator IdOperator
		{
			get { return this.m_IdOperator; }
			set { this.m_IdOperator = value; }
		}
		#endregion
		
		#region 管理グループコード
		/// <summary>
		/// 管理グループコード
		/// </summary>
		private string m_Code = null;

		/// <summary>
		/// 管理グループコードの属性
		/// </summary>
		private WhereQueryOperator m_CodeOperator = WhereQueryOperator.None;

		/// <summary>
		/// 管理グループコード
		/// </summary>
		public string Code 
		{ 
			// Null is kept in the field but read back as empty, so callers cannot tell unset from
			// empty. Validate reads the field and skips both cases.
			get { return m_Code ?? String.Empty; }
			set 
			{
				this.m_Code = value;
				if (this.m_CodeOperator == WhereQueryOperator.None)
				{
					this.m_CodeOperator = WhereQueryOperator.Equal;
				}
			}
		}
		#endregion

		#region 管理グループコード一覧
		/// <summary>
		/// 管理グループコード一覧
		/// </summary>
		private List<string> m_CodeCollection = new List<string>();
		
		/// <summary>
		/// 管理グループコード一覧
		/// </summary>
		public List<string> CodeCollection 
		{ 
			get { return m_CodeCollection; }
			set 
			{
				this.m_CodeCollection = value;
				if (this.m_CodeOperator == WhereQueryOperator.None)
				{
					this.m_CodeOperator = WhereQueryOperator.In;
				}
			}
		}
		#endregion		

		#region 管理グループコード属性
		/// <summary>
		/// 管理グループコード属性
		/// </summary>
		public WhereQueryOperator CodeOperator
		{
			get { return this.m_CodeOperator; }
			set { this.m_CodeOperator = value; }
		}
		#endregion
		
		#region 拡張管理グループコード
		/// <summary>
		/// 拡張管理グループコード
		/// </summary>
		private string m_ExtendedCode = null;
		
		/// <summary>
		/// 拡張管理グループコードの属性
		/// </summary>
		private WhereQueryOperator m_ExtendedCodeOperator = WhereQueryOperator.None;
		
		/// <summary>
		/// 拡張管理グループコード
		/// </summary>
		public string ExtendedCode
		{
			get { return m_ExtendedCode ?? String.Empty; }
			set
			{
				this.m_ExtendedCode = value;
				if (this.m_ExtendedCodeOperator == WhereQueryOperator.None)
				{
					this.m_ExtendedCodeOperator = WhereQueryOperator.Equal;
				}
			}
		}
		#endregion

		#region 拡張管理グループコード一覧
		/// <summary>
		/// 拡張管理グループコード一覧
		/// </summary>
		private List<string> m_ExtendedCodeCollection = new List<string>();
		
		/// <summary>
		/// 拡張管理グループコード一覧
		/// </summary>
		public List<string> ExtendedCodeCollection 
		{ 
			get { return m_ExtendedCodeCollection; }
			set 
			{
				this.m_ExtendedCodeCollection = value;
				// The extended code follows the same operator rule as the other fields, but
				// Validate does not examine it.
				if (this.m_ExtendedCodeOperator == WhereQueryOperator.None)
				{
					this.m_ExtendedCodeOperator = WhereQueryOperator.In;
				}
			}
		}
		#endregion

		#region 拡張管理グループコード属性
		/// <summary>
		/// 拡張管理グループコード属性
		/// </summary>
		public WhereQueryOperator ExtendedCodeOperator
		{
			get { return this.m_ExtendedCodeOperator; }
			set { this.m_ExtendedCodeOperator = value; }
		}
		#endregion
		
		#region 管理グループ名
		/// <summary>
		/// 管理グループ名
		/// </summary>
		private string m_Name = null;

		/// <summary>
		/// 管理グループ名の属性
		/// </summary>
		private WhereQueryOperator m_NameOperator = WhereQueryOperator.None;

		/// <summary>
		/// 管理グループ名
		/// </summary>
		public string Name 
		{ 
			get { return m_Name ?? String.Empty; }
			set 
			{
				this.m_Name = value;
				if (this.m_NameOperator == WhereQueryOperator.None)
				{
					this.m_NameOperator = WhereQueryOperator.Equal;
				}
			}
		}
		#endregion

		#region 管理グループ名一覧
		/// <summary>
		/// 管理グループ名一覧
		/// </summary>
		private List<string> m_NameCollection = new List<string>();
		
		/// <summary>
		/// 管理グループ名一覧
		/// </summary>
		public List<string> NameCollection 
		{ 
			get { return m_NameCollection; }
			set 
			{
				this.m_NameCollection = value;
				if (this.m_NameOperator == WhereQueryOperator.None)
				{
					this.m_NameOperator = WhereQueryOperator.In;
				}
			}
		}
		#endregion		

		#region 管理グループ名属性
		/// <summary>
		/// 管理グループ名属性
		/// </summary>
		public WhereQueryOperator NameOperator
		{
			get { return this.m_NameOperator; }
			set { this.m_NameOperator = value; }
		}
		#endregion		
		
		#region 並び順
		/// <summary>
		/// 並び順
		/// </summary>
		private OrderByType m_OrderBy = OrderByType.Code;

		/// <summary>
		/// 並び順
		/// </summary>
		public OrderByType OrderBy
		{
			get { return this.m_OrderBy; }
			set { this.m_OrderBy = value; }
		}
		#endregion

		#region 降順
		/// <summary>
		/// 降順
		/// </summary>
		private bool m_OrderByDirection = true;

		/// <summary>
		/// 降順
		/// </summary>
		public bool OrderByDirection
		{
			// Defaults to true. This class only stores the flag and never checks it.
			get { return this.m_OrderByDirection; }
			set { this.m_OrderByDirection = value; }
		}
		#endregion

		#region ByCache
		/// <summary>
		/// ByCache
		/// </summary>
		private bool m_ByCache = false;

		/// <summary>
		/// ByCache
		/// </summary>
		public bool ByCache
		{
			get { return this.m_ByCache; }
			set { this.m_ByCache = value; }
		}
		#endregion

		#region 不正メッセージ
		/// <summary>
		/// 不正メッセージ
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		/// <summary>
		/// 不正メッセージを取得
		/// </summary>
		/// <returns>不正メッセージ</returns>
		public string GetInvalidMessage()
		{
			// Holds the joined messages from the latest Validate call, or an empty string.
			return m_InvalidMessage;
		}
		#endregion
		
		#region コンストラクタ/ファイナライザ

		/// <summary>
		/// コンストラクタです
		/// </summary>
		public BEMgrGroupCondition() : base()
		{
		}

		/// <summary>
		/// コンストラクタです
		/// </summary>
		/// <param name="entityValue">対象</param>
		public BEMgrGroupCondition(BEMgrGroup entityValue)
			: base()
		{
			// Going through the property also sets IdOperator to Equal. A null entityValue makes
			// this line throw NullReferenceException.
			this.Id = entityValue.Id;
		}

		#endregion

        #region プロパティ
		#endregion

		#region インスタンスメソッド

		#region Workerへの受け渡し用

		/// <summary>
		/// 渡されたインスタンスにコピー
		/// </summary>
		/// <param name="obj">コピー先のクラス</param>
		public void CopyTo(BEMgrGroupCondition obj)
		{
			base.CopyTo(obj);
		}

		/// <summary>
		/// 自分自身を返す
		/// </summary>
		/// <returns></returns>
		public new BEMgrGroupCondition Clone()
		{
			return (BEMgrGroupCondition)base.Clone();
		}
		#endregion

		#region Validate

        /// <summary>
        /// プロパティの整合性検査を行います
        /// </summary>
        /// <returns>
        /// プロパティの値が有効な場合は true
        /// プロパティの値が無効な場合は false
        /// </returns>
		public bool Validate()
		{
			//不正メッセージ
			System.Text.StringBuilder message = new System.Text.StringBuilder();
            // The message is reset so an earlier failure is not reported after a passing call.
            this.m_InvalidMessage = string.Empty;

            // Append adds no separator, so any spacing must come from the returned strings;
            // ValidateOrderByType adds two newlines itself. Only ID, code, name and sort key take
            // part in this check.
            message.Append(this.ValidateId());

			message.Append(this.ValidateCode());

			message.Append(this.ValidateName());
			
			message.Append(this.ValidateOrderByType());

			// A non-empty result from any helper makes the whole condition invalid.
			if (0 < message.Length)
			{
				this.m_InvalidMessage = message.ToString();
				return false;
			}
			return true;
		}

        /// <summary>
		/// IDの値が有効かどうか。
		///   エラーの場合、エラーメッセージを戻り値として返却する。
		/// </summary>
		/// <returns>エラー以外は空文字を返却する</returns>
        private string ValidateId()
		{
            var messageStr = string.Empty;
			// Zero means no single ID was given, so the single-ID check is skipped. The operator
			// is not consulted here.
			if (this.m_Id != 0)
			{
				try
				{
					// This runs BEMgrGroup's own ID rule with throwOnError true and a null tag.
					BEMgrGroup.ValidateId(this.m_Id, true, null);
				}
				catch (TormetoBEException ex)
				{
					messageStr = MessageTool.CreateConditionErrorMessageSingle(ex);
					// A bad single ID returns at once, so the ID list is not checked in the same
					// call.
					return messageStr;
				}
			}

			if (this.m_IdCollection != null)
			{
                // FindIndex stops at the first ID whose check throws. The lambda stores that
                // message in messageStr as it returns true. If the second and third elements both
                // fail, only the second is reported.
                if (this.m_IdCollection.FindIndex((id) =>
                {
                    try
				    {
					    BEMgrGroup.ValidateId(id, true, null);
				    }
				    catch (TormetoBEException ex)
				    {
					    messageStr = MessageTool.CreateConditionErrorMessageIndividual(ex);
					    return true;
				    }
					return false;
                }) != -1)
                {
                    return messageStr;
                }
			}
            return string.Empty;
        }

        /// <summary>
		/// Codeの値が有効かどうか。
		///   エラーの場合、エラーメッセージを戻り値として返却する。
		/// </summary>
		/// <returns>エラー以外は空文字を返却する</returns>
        private string ValidateCode()
		{
            var messageStr = string.Empty;
            // Null or empty means no single code was given. A code that is set must pass
            // BEMgrGroup.ValidateCode in full, so a search code such as "A1" without the "*"
            // prefix is rejected.
            if (!String.IsNullOrEmpty(this.m_Code))
			{
				try
				{
					BEMgrGroup.ValidateCode(this.m_Code, true, null);
				}
				catch (TormetoBEException ex)
				{
					messageStr = MessageTool.CreateConditionErrorMessageSingle(ex);
					return messageStr;
				}
			}

			if (this.m_CodeCollection != null)
			{
                // Unlike the single code, list elements are not pre-filtered for emptiness. An
                // empty string inside CodeCollection still goes through the entity rule.
                if (this.m_CodeCollection.FindIndex((code) =>
                {
                    try
				    {
					    BEMgrGroup.ValidateCode(code, true, null);
				    }
				    catch (TormetoBEException ex)
				    {
					    messageStr = MessageTool.CreateConditionErrorMessageIndividual(ex);
					    return true;
				    }
					return false;
                }) != -1)
                {
                    return messageStr;
                }
			}
            return string.Empty;
        }

        /// <summary>
		/// Nameの値が有効かどうか。
		///   エラーの場合、エラーメッセージを戻り値として返却する。
		/// </summary>
		/// <returns>エラー以外は空文字を返却する</returns>
        private string ValidateName()
		{
            var messageStr = string.Empty;
            // A name that is set must pass the entity rule, so a search name is held to the same
            // limit as BEMgrGroup.NameLength.
            if (!String.IsNullOrEmpty(this.m_Name))
			{
				try
				{
					BEMgrGroup.ValidateName(this.m_Name, true, null);
				}
				catch (TormetoBEException ex)
				{
					messageStr = MessageTool.CreateConditionErrorMessageSingle(ex);
					return messageStr;
				}
			}

			if (this.m_NameCollection != null)
			{
                // This is the same first-failure scan as the ID and code lists; later bad names
                // are not reported.
                if (this.m_NameCollection.FindIndex((name) =>
                {
                    try
				    {
					    BEMgrGroup.ValidateName(name, true, null);
				    }
				    catch (TormetoBEException ex)
				    {
					    messageStr = MessageTool.CreateConditionErrorMessageIndividual(ex);
					    return true;
				    }
					return false;
                }) != -1)
                {
                    return messageStr;
                }
			}
            return string.Empty;
        }
		
		/// <summary>
		///  表示順の値が有効かを確認します
		///　エラーの場合、エラーメッセージを戻り値として返却する。
		/// </summary>
		/// <returns>string.Empty：正常終了、文字列：エラーメッセージ</returns>
		private string ValidateOrderByType()
		{
			try
			{
				// m_OrderBy can hold any int cast to OrderByType, such as (OrderByType)5. It is
				// handed to EntityValidator.CheckEnum together with the enum type.
				EntityValidator.CheckEnum(this.m_OrderBy, typeof(OrderByType), "並び替え順", null);
			}
			catch (TormetoBEException ex)
			{
				// Two newlines end this message, so it closes with a blank line in the joined
				// text.
				return ex.Message + Environment.NewLine + Environment.NewLine;
			}
			return string.Empty;
		}

		#endregion

		#endregion
	}
	#endregion
}
