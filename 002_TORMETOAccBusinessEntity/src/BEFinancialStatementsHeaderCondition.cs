/*
 * Holds search criteria for financial-statement header records. For each of Id, product type,
 * layout pattern, data pattern and version it keeps a single value, a list of values and a
 * WhereQueryOperator, plus a sort key and a sort direction. Assigning a value or a list fills in
 * that field's operator only while it is still NONE, so the first assignment picks between SINGLE
 * and the list operator unless the operator is set explicitly. Validate runs the private per-field
 * checks, which reuse the static validators of BEFinancialStatementsHeader in throwing mode, joins
 * their messages and stores them for GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 決算書ヘッダー条件設定用ビジネスエンティティクラス
	/// </summary>
	/// <remarks>
	/// </remarks>
	[Serializable()]
	public class BEFinancialStatementsHeaderCondition : BusinessEntityBase

	{

		/// <summary>並び替え順</summary>
		public enum OrderByType
		{
			/// <summary>なし</summary>
			None,
			
			/// <summary>決算書ヘッダーIDでの並び順</summary>
			Id,

			/// <summary>決算書ヘッダー名称での並び順</summary>
			Name,
			
		}
		
		//-----------------------------				
		// メンバー変数宣言
		//-----------------------------

		private NpcProductType m_ProductType;
		/// <summary>
		/// Each list starts empty, so the Count checks and foreach loops in the validators run over
		/// nothing until a caller assigns a list.
		/// </summary>
		private List<NpcProductType> m_ProductTypeCollection = new List<NpcProductType>();
		private WhereQueryOperator m_ProductTypeOperator;
		private AccLayoutPatternType m_LayoutPattern;
		private List<AccLayoutPatternType> m_LayoutPatternCollection = new List<AccLayoutPatternType>();
		private WhereQueryOperator m_LayoutPatternOperator;
		private Int32 m_DataPattern;
		private List<Int32> m_DataPatternCollection = new List<Int32>();
		private WhereQueryOperator m_DataPatternOperator;
		private Int32 m_Version;
		private List<Int32> m_VersionCollection = new List<Int32>();
		private WhereQueryOperator m_VersionOperator;
		private Int32 m_Id;
		private List<Int32> m_IdCollection = new List<Int32>();
		private WhereQueryOperator m_IdOperator;


		//-----------------------------
		// プロパティ定義
		//-----------------------------
		#region プロパティ

		public NpcProductType ProductType
		{
			set
			{
				m_ProductType = value;
				
				// The operator is filled in only while it is still NONE: setting ProductType after
				// ProductTypeCollection leaves the operator at In, and an operator assigned
				// through ProductTypeOperator is never overwritten by either setter.
				if (m_ProductTypeOperator == WhereQueryOperator.NONE)
				{
					m_ProductTypeOperator = WhereQueryOperator.SINGLE;
				}
			}
			get { return m_ProductType; }
		}

		public List<NpcProductType> ProductTypeCollection
		{
			set
			{
				m_ProductTypeCollection = value;
				
				// Same rule as the single-value setter: assigning a list selects In only when no
				// operator has been chosen yet.
				if (m_ProductTypeOperator == WhereQueryOperator.NONE)
				{
					m_ProductTypeOperator = WhereQueryOperator.In;
				}
			}
			get { return m_ProductTypeCollection; }
		}
		

		public WhereQueryOperator ProductTypeOperator
		{
			set { m_ProductTypeOperator = value; }
			get { return m_ProductTypeOperator; }
		}
		public AccLayoutPatternType LayoutPattern
		{
			set
			{
				m_LayoutPattern = value;
				
				if (m_LayoutPatternOperator == WhereQueryOperator.NONE)
				{
					m_LayoutPatternOperator = WhereQueryOperator.SINGLE;
				}
			}
			get { return m_LayoutPattern; }
		}

		public List<AccLayoutPatternType> LayoutPatternCollection
		{
			set
			{
				m_LayoutPatternCollection = value;
				
				if (m_LayoutPatternOperator == WhereQueryOperator.NONE)
				{
					m_LayoutPatternOperator = WhereQueryOperator.In;
				}
			}
			get { return m_LayoutPatternCollection; }
		}
		

		public WhereQueryOperator LayoutPatternOperator
		{
			set { m_LayoutPatternOperator = value; }
			get { return m_LayoutPatternOperator; }
		}
		public Int32 DataPattern
		{
			set
			{
				m_DataPattern = value;
				
				// DataPattern and Version follow the same first-assignment rule, so the order of
				// calls on a new condition decides the operator.
				if (m_DataPatternOperator == WhereQueryOperator.NONE)
				{
					m_DataPatternOperator = WhereQueryOperator.SINGLE;
				}
			}
			get { return m_DataPattern; }
		}

		public List<Int32> DataPatternCollection
		{
			set
			{
				m_DataPatternCollection = value;
				
				if (m_DataPatternOperator == WhereQueryOperator.NONE)
				{
					m_DataPatternOperator = WhereQueryOperator.IN;
				}
			}
			get { return m_DataPatternCollection; }
		}
		

		public WhereQueryOperator DataPatternOperator
		{
			set { m_DataPatternOperator = value; }
			get { return m_DataPatternOperator; }
		}
		public Int32 Version
		{
			set
			{
				m_Version = value;
				
				if (m_VersionOperator == WhereQueryOperator.NONE)
				{
					m_VersionOperator = WhereQueryOperator.SINGLE;
				}
			}
			get { return m_Version; }
		}

		public List<Int32> VersionCollection
		{
			set
			{
				m_VersionCollection = value;
				
				if (m_VersionOperator == WhereQueryOperator.NONE)
				{
					m_VersionOperator = WhereQueryOperator.IN;
				}
			}
			get { return m_VersionCollection; }
		}
		

		public WhereQueryOperator VersionOperator
		{
			set { m_VersionOperator = value; }
			get { return m_VersionOperator; }
		}
		#endregion

		#region キー
		public Int32 Id
		{
			set
			{
				m_Id = value;
				
				// The key follows the same rule; the constructor that takes an entity goes through
				// this setter, so it applies the same operator logic.
				if (m_IdOperator == WhereQueryOperator.NONE)
				{
					m_IdOperator = WhereQueryOperator.SINGLE;
				}
			}
			get { return m_Id; }
		}

		public List<Int32> IdCollection
		{
			set
			{
				m_IdCollection = value;
				
				if (m_IdOperator == WhereQueryOperator.NONE)
				{
					m_IdOperator = WhereQueryOperator.IN;
				}
			}
			get { return m_IdCollection; }
		}
		

		public WhereQueryOperator IdOperator
		{
			set { m_IdOperator = value; }
			get { return m_IdOperator; }
		}
		#endregion

		#region その他プロパティ

		/// <summary>
		/// Searches sort by Name unless OrderBy is changed; ValidateOrderByType rejects values
		/// outside OrderByType.
		/// </summary>
		private OrderByType m_OrderBy = OrderByType.Name;
		/// <summary>
		/// 並び替え順
		/// </summary>
		public OrderByType OrderBy
		{
			set { m_OrderBy = value; }
			get { return m_OrderBy; }
		}

		private bool m_OrderByDirection = true;
		/// <summary>
		/// 並び替え順方向
		/// </summary>
		public bool OrderByDirection
		{
			set { m_OrderByDirection = value; }
			get { return m_OrderByDirection; }
		}
		#endregion

		
		#region データチェック

		/// <summary>
		/// Id 値検証プロパティ
		/// </summary>
		/// <returns>エラーメッセージ文章(空文字の場合正常)</returns>
		private string ValidateId()
		{
			string errMsg = string.Empty;
		
			//Id値検証
			if (this.Id != 0)
			{
				// A zero Id counts as not set and skips this check; a nonzero Id must pass the
				// entity rule that it is greater than zero, so -1 produces a message here.
				try
				{
					BEFinancialStatementsHeader.ValidateId(this.Id, true, null);
				}
				catch (TormetoBEException e)
				{
					//汎用のﾒｯｾｰｼﾞｸﾗｽを使用して、ｴﾗｰﾒｯｾｰｼﾞを作成
					errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
					// Returning here skips the list check once the single value has failed, so
					// this method yields at most one Id message.
					return errMsg;
				}
			}


			//Idコレクション有効数検証
			if (this.IdCollection.Count == 0)
			{
				// An empty list is valid and needs no further work.
				return errMsg;
			}


			//Id値検証
			this.IdCollection.FindIndex(
				id =>
				{
					// FindIndex stops at the first element whose predicate returns true, so only
					// the first invalid Id is reported, e.g. 0 in {3, 0, -2}; the returned index
					// is discarded and the message travels out through the captured errMsg.
					try
					{
						BEFinancialStatementsHeader.ValidateId(id, true, null);
					}
					catch (TormetoBEException e)
					{
						//汎用のﾒｯｾｰｼﾞｸﾗｽを使用して、ｴﾗｰﾒｯｾｰｼﾞを作成
						errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
						return true;
					}
					return false;
				}
			);
			return errMsg;
		}
		
		/// <summary>
		/// ProductType 値検証プロパティ
		/// </summary>
		/// <returns>エラーメッセージ文章(空文字の場合正常)</returns>
		private string ValidateProductType()
		{
			string errMsg = string.Empty;
		
			//ProductType値検証
			if (this.ProductType != default(NpcProductType))
			{
				// The enum's default (zero) value is treated as not set and skipped, like the zero
				// check for Id.
				try
				{
					BEFinancialStatementsHeader.ValidateProductType(this.ProductType, true, null);
				}
				catch (TormetoBEException e)
				{
					//汎用のﾒｯｾｰｼﾞｸﾗｽを使用して、ｴﾗｰﾒｯｾｰｼﾞを作成
					errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
					return errMsg;
				}
			}


			//ProductTypeコレクション項目検証
			foreach (NpcProductType item in this.ProductTypeCollection)
			{
				try
				{
					BEFinancialStatementsHeader.ValidateProductType(item, true, null);
				}
				catch (TormetoBEException e)
				{
					//汎用のﾒｯｾｰｼﾞｸﾗｽを使用して、ｴﾗｰﾒｯｾｰｼﾞを作成
					errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
					// break keeps only the first invalid product type's message, matching the
					// FindIndex search in ValidateId.
					break;
				}
			}
			
			return errMsg;
		}
		/// <summary>
		/// LayoutPatternType 値検証プロパティ
		/// </summary>
		/// <returns>エラーメッセージ文章(空文字の場合正常)</returns>
		private string ValidateLayoutPatternType()
		{
			string errMsg = string.Empty;
		
			//LayoutPattern値検証
			if (this.LayoutPattern != default(AccLayoutPatternType))
			{
				try
				{
					BEFinancialStatementsHeader.ValidateLayoutPattern(this.LayoutPattern, true, null);
				}
				catch (TormetoBEException e)
				{
					//汎用のﾒｯｾｰｼﾞｸﾗｽを使用して、ｴﾗｰﾒｯｾｰｼﾞを作成
					errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
					return errMsg;
				}
			}


			//LayoutPatternコレクション項目検証
			foreach (AccLayoutPatternType item in this.LayoutPatternCollection)
			{
				try
				{
					BEFinancialStatementsHeader.ValidateLayoutPattern(item, true, null);
				}
				catch (TormetoBEException e)
				{
					//汎用のﾒｯｾｰｼﾞｸﾗｽを使用して、ｴﾗｰﾒｯｾｰｼﾞを作成
					errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
					break;
				}
			}
			
			return errMsg;
		}
		/// <summary>
		/// DataPattern 値検証プロパティ
		/// </summary>
		/// <returns>エラーメッセージ文章(空文字の場合正常)</returns>
		private string ValidateDataPattern()
		{
			string errMsg = string.Empty;
		
			//DataPattern値検証
			if (this.DataPattern != 0)
			{
				try
				{
					// DataPattern is checked with the entity's Pattern validator, so search values
					// obey the same greater-than-zero rule as stored patterns.
					BEFinancialStatementsHeader.ValidatePattern(this.DataPattern, true, null);
				}
				catch (TormetoBEException e)
				{
					//汎用のﾒｯｾｰｼﾞｸﾗｽを使用して、ｴﾗｰﾒｯｾｰｼﾞを作成
					errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
					return errMsg;
				}
			}


			//DataPatternコレクション有効数検証
			if (this.DataPatternCollection.Count == 0)
			{
				return errMsg;
			}


			//DataPattern値検証
			this.DataPatternCollection.FindIndex(
				dataPattern =>
				{
					try
					{
						BEFinancialStatementsHeader.ValidatePattern(dataPattern, true, null);
					}
					catch (TormetoBEException e)
					{
						//汎用のﾒｯｾｰｼﾞｸﾗｽを使用して、ｴﾗｰﾒｯｾｰｼﾞを作成
						errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
						return true;
					}
					return false;
				}
			);
			return errMsg;
		}
		/// <summary>
		/// Version 値検証プロパティ
		/// </summary>
		/// <returns>エラーメッセージ文章(空文字の場合正常)</returns>
		private string ValidateVersion()
		{
			string errMsg = string.Empty;
		
			//Version値検証
			if (this.Version != 0)
			{
				try
				{
					BEFinancialStatementsHeader.ValidateVersion(this.Version, true, null);
				}
				catch (TormetoBEException e)
				{
					//汎用のﾒｯｾｰｼﾞｸﾗｽを使用して、ｴﾗｰﾒｯｾｰｼﾞを作成
					errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
					return errMsg;
				}
			}


			//Versionコレクション有効数検証
			if (this.VersionCollection.Count == 0)
			{
				return errMsg;
			}


			//Versionコレクション項目検証
			foreach (int item in this.VersionCollection)
			{
				try
				{
					BEFinancialStatementsHeader.ValidateVersion(item, true, null);
				}
				catch (TormetoBEException e)
				{
					//汎用のﾒｯｾｰｼﾞｸﾗｽを使用して、ｴﾗｰﾒｯｾｰｼﾞを作成
					errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
					break;
				}
			}
			
			return errMsg;
		}

		/// <summary>
		/// 並び替え順 値検証プロパティ
		/// </summary>
		/// <returns>エラーメッセージ文章(空文字の場合正常)</returns>
		private string ValidateOrderByType()
		{
			string errMsg = string.Empty;

			#region 並び替え順検証
			try
			{
				// Unlike the field checks, this calls EntityValidator directly and appends two
				// line breaks to the raw message instead of formatting it through MessageTool.
				EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null);
			}
			catch (TormetoBEException e)
			{
				//ｴﾗｰﾒｯｾｰｼﾞを取得して、改行をプラス
				return e.Message + Environment.NewLine + Environment.NewLine;
			}
			#endregion
			return errMsg;
		}
		
		
		/// <summary>
		/// 抽出条件のデータチェックを行います。
		/// </summary>
		/// <returns>エラー結果 true:正常</returns>
		public bool Validate()
		{
			//-- メッセージ文字列の作成
			var errorMsg = new StringBuilder();

			//--- ｴﾗｰﾒｯｾｰｼﾞ初期化
			m_InvalidMessage = string.Empty;

			//value validation for fields
			errorMsg.Append(this.ValidateId());
			// Each helper returns an empty string when its field is fine, so only failing fields
			// add text, in the order of these calls.
			errorMsg.Append(this.ValidateProductType());
			errorMsg.Append(this.ValidateLayoutPatternType());
			errorMsg.Append(this.ValidateDataPattern());
			errorMsg.Append(this.ValidateVersion());
			errorMsg.Append(this.ValidateOrderByType());

			// Any text means at least one helper failed; the combined text stays in
			// m_InvalidMessage until the next Validate call clears it.
			if (0 < errorMsg.Length)
			{
				//ｴﾗｰﾒｯｾｰｼﾞに保存
				m_InvalidMessage = errorMsg.ToString();
				return false;
			}

			return true;
		}
		#endregion

		#region メソッド
		
		//--- ｴﾗｰﾒｯｾｰｼﾞ
		private string m_InvalidMessage = string.Empty;

		/// <summary>
		/// コンストラクタ(標準)
		/// </summary>
		public BEFinancialStatementsHeaderCondition()
		{
			
		}

		/// <summary>
		/// コンストラクタ(条件クラス)
		/// </summary>
		public BEFinancialStatementsHeaderCondition(BEFinancialStatementsHeader entityValue)
		{
			// Only the key is copied from the entity, so this condition targets that one header by
			// Id.
			this.Id = entityValue.Id;
			
		}

		/// <summary>
		///	ｴﾗｰﾒｯｾｰｼﾞを取得します
		/// </summary>
		/// <returns> エラーメッセージ文章 </returns>
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}
		#endregion

		#region IClone メンバ
		/// <summary>
		///	ディープコピーを行います
		/// </summary>
		/// <param name="obj">コピー先のオブジェクト</param>
		/// <remarks>
		///		浅いコピーは MemberWizeCopyTo メソッドを御使用ください。
		///		深いコピーは MemberWizeCloneTo メソッドを御使用ください。
		///		日付と時間をその秒単位でコピーを行います。
		/// </remarks>
		public new void CopyTo(BEFinancialStatementsHeaderCondition obj)
		{
			// Copying is left entirely to BusinessEntityBase; this overload only narrows the
			// parameter type.
			base.CopyTo(obj);
		}

		/// <summary>
		///	クローンを行います
		/// </summary>
		public new BEFinancialStatementsHeaderCondition Clone()
		{
			// Returns the base clone cast to this type, so callers need no cast of their own.
			return (BEFinancialStatementsHeaderCondition)base.Clone();
		}
		#endregion
	}
}
