/*
 * Carries the search criteria for Mgr rows. For each of Id, Code and ExtendedCode it keeps a
 * single value, a list and a WhereQueryOperator, plus the data area, sort order, sort direction
 * and a cache flag. Validate reuses the BEMgr static validators on every set value and on every
 * list item. It also checks that AreaType and OrderBy are valid enum members, then joins all the
 * returned strings. A single Id of 0 or an empty code counts as unset and is skipped. Assigning a
 * value or a list fills in Equal or IN only while that field's operator is still None.
 */
using System;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework; 
using TORMETO.Acc.BusinessEntity.Interfaces;
namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// BEMgrCondition.cs
	/// 会計区分検索条件
	/// </summary>
	/// <history>
	/// <para>2009/12/21 新規作成</para>
	/// <para>2012/10/01 キーワード検索対応</para>
	/// <para>2010/03/24 システム日誌引数不正対応</para>
	/// <para>2010/04/29 受注システムリグレッション</para>
	/// <para>2012/12/13 リグレッションテスト：エラーとなる事が良くなっていたので修正
	/// 対象</para>
	/// <para>2013/5/14 VSrc_ReferenceManagement_20130412_Impt対応</para>
	/// <para>2020/12/24 プロパティ情報削除</para>
	/// <para>2021/2/24 柔軟な抽出条件対応</para>
	/// </history>
	[Serializable]
	public class BEMgrCondition :   
		TORMETO.BaseFramework.BusinessEntityBase,
		IConditionaDataArea
	{
		// IConditionaDataArea.AreaType  デフォルトは全領域
		public AreaType AreaType { get; set; }

		// IConditionaDataArea.DataAreaName
		public string DataAreaName { get; set; }

		//並び順
		public enum OrderByType
		{
				None,
				Code
		}

		#region プライベート変数
		private System.Collections.Generic.List<int>	m_IdCollection = new System.Collections.Generic.List<int>();
		private int m_Id;
		private TORMETO.BaseFramework.WhereQueryOperator m_IdOperator;
		private List<string>	m_CodeCollection = new List<string>();
        private string m_Code;
		private WhereQueryOperator m_CodeOperator;
        /// <summary>
        /// The default sort here is Code, unlike BEKmkWindLockCondition, where it is None.
        /// </summary>
        private BEMgrCondition.OrderByType m_OrderBy = OrderByType.Code;
		private bool m_OrderByDirection = true;
		private List<string> m_ExtendedCodeCollection = new List<string>();
		private string m_ExtendedCode;
		private TORMETO.BaseFramework.WhereQueryOperator m_ExtendedCodeOperator;
		private bool m_ByCache;
		private string m_InvalidMessage = string.Empty;
		#endregion

		#region ValidateとValidateItem
		#region ValidateId
		/// <summary>
		/// One delegate checks both the single value and each list item, so both follow BEMgr's Id
		/// rules; null is passed as the tag.
		/// </summary>
		private string ValidateId()
		{
			Action<int> act = delegate(int id)
				{
					//ＩＤチェック, Greater
					BEMgr.ValidateId(id, true, null);
					
				};
			//プロパティ値を検証
			if(this.Id != 0)
			{
				// An Id of 0 is the unset state and is skipped. A failing single value returns its
				// message at once, so the list is not checked in that case.
				try
				{
					act(this.Id);
				}
				catch( TormetoBEException e )
				{
					return MessageTool.CreateConditionErrorMessageSingle(e);
				}
			}
			//コレクションを検証
			return ConditionValidator.ValidateCollection(this.IdCollection, act);
		}
		#endregion

		#region ValidateCode
		/// <summary>
		/// Skipped when Code is empty. Because the getter turns null into empty, a code that was
		/// never set is never checked.
		/// </summary>
		private string ValidateCode()
		{
			Action<string> act = delegate(string code)
				{
					//コードチェック
					BEMgr.ValidateCode(code, true, null);
					
				};
			//プロパティ値を検証
			if(!String.IsNullOrEmpty(this.Code))
			{
				try
				{
					act(this.Code);
				}
				catch( TormetoBEException e )
				{
					return MessageTool.CreateConditionErrorMessageSingle(e);
				}
			}
			//コレクションを検証
			return ConditionValidator.ValidateCollection(this.CodeCollection, act);
		}
		#endregion

		#region ValidateExtendedCode
		/// <summary>
		/// Same shape as ValidateCode, but calls BEMgr.ValidateExtendedCode on the single value and
		/// on each list item.
		/// </summary>
		private string ValidateExtendedCode()
		{
			Action<string> act = delegate(string extendedCode)
				{
					//拡張コードチェック
					BEMgr.ValidateExtendedCode(extendedCode, true, null);
					
				};
			//プロパティ値を検証
			if(!String.IsNullOrEmpty(this.ExtendedCode))
			{
				try
				{
					act(this.ExtendedCode);
				}
				catch( TormetoBEException e )
				{
					return MessageTool.CreateConditionErrorMessageSingle(e);
				}
			}
			//コレクションを検証
			return ConditionValidator.ValidateCollection(this.ExtendedCodeCollection, act);
		}
		#endregion
		#endregion

		#region IBusinessEntityBase メンバ
		/// <summary>
		/// Each helper must return null or an empty string when nothing fails, because any text
		/// appended here makes Validate return false; StringBuilder.Append adds nothing for a null
		/// string.
		/// </summary>
		public bool Validate()
		{
			//エラーメッセージ出力用
			StringBuilder invalidMsg = new StringBuilder(); 

			m_InvalidMessage = string.Empty;
			
			// プロパティとコレクションを検証
			invalidMsg.Append(ValidateId());
			invalidMsg.Append(ValidateCode());
			invalidMsg.Append(ValidateExtendedCode());
			// The caption for the area check comes from ConditionValidator.GetOperatorCaption,
			// while the sort check below passes its caption text directly.
			invalidMsg.Append(ConditionValidator.ValidateEnumMember
				(this.AreaType
				, ConditionValidator.GetOperatorCaption("領域区分")));// VSrc_ReferenceManagement_20130412対応
			
			

			#region OrderBy
			invalidMsg.Append(ConditionValidator.ValidateEnumMember(this.OrderBy, "並び替え順"));
			#endregion

			if(0 < invalidMsg.Length) {
				m_InvalidMessage = invalidMsg.ToString();
				return false;
			}
			return true;
		}
		#endregion

		#region BEMgrCondition
		public BEMgrCondition()
		{
		}

		public BEMgrCondition(BEMgr entityValue)
		{
			// Copies only Id, which also sets IdOperator to Equal; entityValue must not be null.
			this.Id = entityValue.Id;
		}
		#endregion

		#region property
		#region Id property
		public int Id
		{
			set 
			{ 
				m_Id = value;
				if(m_IdOperator == TORMETO.BaseFramework.WhereQueryOperator.None){
					m_IdOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
				}
			}
			get { return m_Id; }
		}
		public System.Collections.Generic.List<int> IdCollection
		{
			set 
			{ 
				m_IdCollection = value; 
				if(m_IdOperator == TORMETO.BaseFramework.WhereQueryOperator.None){
					m_IdOperator = TORMETO.BaseFramework.WhereQueryOperator.IN;
				}
			}
			get { return m_IdCollection; }
		}
		public  TORMETO.BaseFramework.WhereQueryOperator IdOperator
		{
			set { m_IdOperator = value; }
			get { return m_IdOperator; }
		}
		#endregion
		#region Code property
		/// <summary>
		/// コード
		/// </summary>
		/// <history>
		/// <para>001 2012/10/01 キーワード検索対応</para>
		/// </history>
		public string Code
		{
			set 
			{ 
				// Stores null as given, and the getter then reports it as empty. Assigning even an
				// empty string sets CodeOperator to Equal, although ValidateCode skips empty
				// values.
				m_Code = value;
				if(m_CodeOperator == TORMETO.BaseFramework.WhereQueryOperator.None){
					m_CodeOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
				}
			}
			get 
			{
				if(m_Code != null)
				{
					return m_Code;
				}
				return string.Empty;
			}
		}
		/// <summary>
		/// 複数の場合 
		/// 使用される抽出条件っぽい
		/// </summary>
		public List<string> CodeCollection
		{
			set 
			{ 
				// Only this setter can set IN; adding to the existing list leaves CodeOperator
				// unchanged. Example: assigning {"001", "002"} on a fresh condition gives IN.
				m_CodeCollection = value; 
				if(m_CodeOperator == TORMETO.BaseFramework.WhereQueryOperator.None){
					m_CodeOperator = TORMETO.BaseFramework.WhereQueryOperator.IN;
				}
			}
			get { return m_CodeCollection; }
		}
	
		public  TORMETO.BaseFramework.WhereQueryOperator CodeOperator
		{
			set { m_CodeOperator = value; }
			get { return m_CodeOperator; }
		}
		#endregion

		#region ExtendedCode property
		/// <summary>
		/// 拡張コード
		/// </summary>
		/// <history>
		/// <para>001 2012/10/01 キーワード検索対応</para>
		/// </history>
		public string ExtendedCode
		{
			set 
			{ 
				// Handles null and the operator the same way as Code.
				m_ExtendedCode = value;
				if(m_ExtendedCodeOperator == TORMETO.BaseFramework.WhereQueryOperator.None){
					m_ExtendedCodeOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
				}
			}
			get 
			{
				if(m_ExtendedCode != null)
				{
					return m_ExtendedCode;
				}
				return string.Empty;
			}
		}
		/// <summary>
		/// 複数の場合 
		/// 使用される抽出条件っぽい
		/// </summary>
		public List<string> ExtendedCodeCollection
		{
			set 
			{ 
				m_ExtendedCodeCollection = value; 
				if(m_ExtendedCodeOperator == TORMETO.BaseFramework.WhereQueryOperator.None){
					m_ExtendedCodeOperator = TORMETO.BaseFramework.WhereQueryOperator.IN;
				}
			}
			get { return m_ExtendedCodeCollection; }
		}
	
		public  TORMETO.BaseFramework.WhereQueryOperator ExtendedCodeOperator
		{
			set { m_ExtendedCodeOperator = value; }
			get { return m_ExtendedCodeOperator; }
		}
		#endregion

		public BEMgrCondition.OrderByType OrderBy
		{
			get { return m_OrderBy; }
			set { m_OrderBy = value; }
		}
		public bool OrderByDirection
		{
			get { return m_OrderByDirection; }
			set { m_OrderByDirection = value; }
		}
		public bool ByCache
		{
			get { return m_ByCache; }
			set { m_ByCache = value; }
		}
		#endregion

		#region IGetInvalidMessageImplメンバ
		public string GetInvalidMessage ()
		{
			return m_InvalidMessage;
		}

		public void CopyTo (BEMgrCondition obj)
		{
			base.CopyTo (obj);
		}

		/// <summary>
		/// Returns the concrete type; the cast throws if base.Clone returns an object of another
		/// type.
		/// </summary>
		public new BEMgrCondition Clone ()
		{
			return (BEMgrCondition)base.Clone();
		}
		#endregion

	}
}
