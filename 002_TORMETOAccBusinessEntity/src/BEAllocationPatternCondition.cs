/*
 * Holds search criteria for allocation patterns. For each of ID, code, name and short name it
 * keeps a single value, a list of values and a query operator, along with a sort key and a sort
 * direction. The setters choose the operator implicitly. The first value or list assigned while
 * the operator still reads None turns it into Equals or In, and later assignments leave it as it
 * is, so an operator set explicitly beforehand is kept. Validate runs one check per criterion,
 * each delegating to the matching static validator on BEAllocationPattern, and keeps the combined
 * messages for GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 配賦パターンの検索条件エンティティ
	/// </summary>
	[Serializable]
	public class BEAllocationPatternCondition : BusinessEntityBase, ISearchCondition
	{

		#region プロパティ

		#region 配賦パターンID

		private int m_Id;
		/// <summary>
		/// 配賦パターンID
		/// 配賦パターンID
		/// </summary>
		public int Id
		{
			get
			{
				return this.m_Id;
			}
			set
			{
				this.m_Id = value;
				// Only the first assignment decides the operator: setting Id and then IdCollection
				// leaves IdOperator at Equals rather than In, so set IdOperator explicitly when
				// both are used.
				if( this.m_IdOperator == WhereQueryOperator.None)
				{
					this.m_IdOperator = WhereQueryOperator.Equals;
				}
			}
		}

		private List<int> m_IdCollection = new List<int>();
		/// <summary>
		/// 配賦パターンIDコレクション
		/// 該当する配賦パターンIDのコレクション
		/// </summary>
		public List<int> IdCollection
		{
			get
			{
				return this.m_IdCollection;
			}
			set
			{
				this.m_IdCollection = value;
				// Assigning the list switches a None operator to In whatever the list holds, even
				// when it is empty or null.
				if( this.m_IdOperator == WhereQueryOperator.None)
				{
					this.m_IdOperator = WhereQueryOperator.In;
				}
			} 
		}

		private WhereQueryOperator m_IdOperator;
		/// <summary>
		/// 配賦パターンID演算子
		/// 配賦パターンIDの演算子種類
		/// </summary>
		public WhereQueryOperator IdOperator
		{
			get
			{
				return this.m_IdOperator;
			}
			set
			{
				this.m_IdOperator = value;
			}
		}

		#endregion

		#region 配賦パターンコード

		private string m_Code;
		/// <summary>
		/// 配賦パターンコード
		/// 配賦パターンコード
		/// </summary>
		public string Code
		{
			get
			{
				// A null code reads back as an empty string, which is what lets ValidateCode treat
				// an unset code as "no single-code criterion" through IsNullOrEmpty.
				if ( this.m_Code == null)
				{
					return string.Empty;
				}
				return this.m_Code;
			}
			set
			{
				this.m_Code = value;
				if( this.m_CodeOperator == WhereQueryOperator.None)
				{
					this.m_CodeOperator = WhereQueryOperator.Equals;
				}
			}
		}

		private List<string> m_CodeCollection = new List<string>();
		/// <summary>
		/// 配賦パターンコードコレクション
		/// 該当する配賦パターンコードのコレクション
		/// </summary>
		public List<string> CodeCollection
		{
			get
			{
				return this.m_CodeCollection;
			}
			set
			{
				this.m_CodeCollection = value;
				if( this.m_CodeOperator == WhereQueryOperator.None)
				{
					this.m_CodeOperator = WhereQueryOperator.In;
				}
			} 
		}

		private WhereQueryOperator m_CodeOperator;
		/// <summary>
		/// 配賦パターンコード演算子
		/// 配賦パターンコードの演算子種類
		/// </summary>
		public WhereQueryOperator CodeOperator
		{
			get
			{
				return this.m_CodeOperator;
			}
			set
			{
				this.m_CodeOperator = value;
			}
		}

		#endregion

		#region 配賦パターン名

		private string m_Name;
		/// <summary>
		/// 配賦パターン名
		/// 配賦パターン名
		/// </summary>
		public string Name
		{
			get
			{
				if ( this.m_Name == null)
				{
					return string.Empty;
				}
				return this.m_Name;
			}
			set
			{
				this.m_Name = value;
				if( this.m_NameOperator == WhereQueryOperator.None)
				{
					this.m_NameOperator = WhereQueryOperator.Equals;
				}
			}
		}

		private List<string> m_NameCollection = new List<string>();
		/// <summary>
		/// 配賦パターン名コレクション
		/// 該当する配賦パターン名のコレクション
		/// </summary>
		public List<string> NameCollection
		{
			get
			{
				return this.m_NameCollection;
			}
			set
			{
				this.m_NameCollection = value;
				if( this.m_NameOperator == WhereQueryOperator.None)
				{
					this.m_NameOperator = WhereQueryOperator.In;
				}
			} 
		}

		private WhereQueryOperator m_NameOperator;
		/// <summary>
		/// 配賦パターン名演算子
		/// 配賦パターン名の演算子種類
		/// </summary>
		public WhereQueryOperator NameOperator
		{
			get
			{
				return this.m_NameOperator;
			}
			set
			{
				this.m_NameOperator = value;
			}
		}

		#endregion

		#region 配賦パターン略名

		private string m_Kana;
		/// <summary>
		/// 配賦パターン略名
		/// 配賦パターン略名
		/// </summary>
		public string Kana
		{
			get
			{
				if ( this.m_Kana == null)
				{
					return string.Empty;
				}
				return this.m_Kana;
			}
			set
			{
				this.m_Kana = value;
				if( this.m_KanaOperator == WhereQueryOperator.None)
				{
					this.m_KanaOperator = WhereQueryOperator.Equals;
				}
			}
		}

		private List<string> m_KanaCollection = new List<string>();
		/// <summary>
		/// 配賦パターン略名コレクション
		/// 該当する配賦パターン略名のコレクション
		/// </summary>
		public List<string> KanaCollection
		{
			get
			{
				return this.m_KanaCollection;
			}
			set
			{
				this.m_KanaCollection = value;
				if( this.m_KanaOperator == WhereQueryOperator.None)
				{
					this.m_KanaOperator = WhereQueryOperator.In;
				}
			} 
		}

		private WhereQueryOperator m_KanaOperator;
		/// <summary>
		/// 配賦パターン略名演算子
		/// 配賦パターン略名の演算子種類
		/// </summary>
		public WhereQueryOperator KanaOperator
		{
			get
			{
				return this.m_KanaOperator;
			}
			set
			{
				this.m_KanaOperator = value;
			}
		}

		#endregion

		#region 並び順の種類

        /// <summary>
        /// Results sort by code unless changed; OrderByType also defines None with the value 0.
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.Code;
		/// <summary>
		/// 並び順の種類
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

        private bool m_OrderByDirection = true;
        /// <summary>
        /// 並び順の方向
        /// 昇順 = true
        /// 降順 = false
        ///  </summary>
        public bool OrderByDirection
        {
            get { return this.m_OrderByDirection; }
            set { this.m_OrderByDirection = value; }
        }

		/// <summary>
		/// 並び順の種類列挙
		/// </summary>
		public enum OrderByType
		{
            /// <summary>なし</summary>
            None = 0,
            /// <summary>コード</summary>
            Code,

		}

		#endregion

		#endregion


		/// <summary>
		/// 検証を行うメソッド
		/// </summary>
		/// <returns></returns>
		public bool Validate()
		{
			StringBuilder sb = new StringBuilder();
			// Cleared first so that a passing run does not leave behind the message from an
			// earlier failed call.
			this.m_InvalidMessage = string.Empty;

			// Each helper returns an empty string on success, so the builder stays empty only when
			// all five pass. Messages are appended back to back with no separator, at most one per
			// criterion; a bad Id plus a bad Code gives the ID message followed directly by the
			// code message.
			sb.Append(this.ValidateId());
			sb.Append(this.ValidateCode());
			sb.Append(this.ValidateName());
			sb.Append(this.ValidateKana());
			sb.Append(this.ValidateOrderByType());              
			if (0 < sb.Length)
			{
				this.m_InvalidMessage = sb.ToString();
				return false;
			}  
			return true;
		}

		private string ValidateId()
		{
			string retStr = string.Empty;

			// Zero means no single ID was given and is skipped; any other value, negatives
			// included, goes through BEAllocationPattern.ValidateId.
			if (this.Id != 0)
			{
				try
				{
					BEAllocationPattern.ValidateId(this.Id, true, null);
				}
				catch (TormetoBEException ex)
				{
					// A failing single value returns at once, so the list is not checked and only
					// this message stands for the ID criterion.
					retStr = MessageTool.CreateConditionErrorMessageSingle(ex);
					return retStr;
				}
		   
			}

			// A null list is allowed and simply ends the check; an empty list produces no message.
			if (this.IdCollection == null)
			{
				return retStr;
			}
			else
			{
				// FindIndex serves only as a loop that can stop early: the delegate returns true
				// on the first invalid ID after capturing its message, and the returned index is
				// ignored. If the second and third IDs both fail, only the second one's message is
				// kept.
				this.IdCollection.FindIndex(delegate(int id)
				{
					try
					{
						BEAllocationPattern.ValidateId(id, true, null);
					}
					catch (TormetoBEException ex)
					{
						retStr = MessageTool.CreateConditionErrorMessageIndividual(ex);
						return true;
					}
					return false;
				});					
			}
		
			return retStr;
		}

		private string ValidateCode()
		{
			string retStr = string.Empty;

			// A null or empty code means there is no single-code criterion, so it is skipped
			// rather than rejected as an empty string.
			if (!string.IsNullOrEmpty(this.Code))
			{
				try
				{
					BEAllocationPattern.ValidateCode(this.Code, true, null);
				}
				catch (TormetoBEException ex)
				{
					retStr = MessageTool.CreateConditionErrorMessageSingle(ex);
					return retStr;
				}
		   
			}            

            if (this.CodeCollection == null) 
			{
				return retStr;
			}
			else
			{
				// Same early-stop scan as ValidateId. Unlike the single Code, empty strings inside
				// the list are passed on to the validator.
				this.CodeCollection.FindIndex(delegate(string code)
				{
					try
					{
						BEAllocationPattern.ValidateCode(code, true, null);
					}
					catch (TormetoBEException ex)
					{
						retStr = MessageTool.CreateConditionErrorMessageIndividual(ex);
						return true;
					}
					return false;
				});					
			}
						               
			return retStr;
		}

		private string ValidateName()
		{
			string retStr = string.Empty;

			if (!string.IsNullOrEmpty(this.Name))
			{
				try
				{
					BEAllocationPattern.ValidateName(this.Name, true, null);
				}
				catch (TormetoBEException ex)
				{
					retStr = MessageTool.CreateConditionErrorMessageSingle(ex);
					return retStr;
				}
		   
			}
            

            if (this.NameCollection == null) 
			{
				return retStr;
			}
			else
			{
				// Exists stops at the first true just as FindIndex does; its result is discarded
				// and only the captured message matters.
				this.NameCollection.Exists(delegate(string name)
				{
					try
					{
						BEAllocationPattern.ValidateName(name, true, null);
					}
					catch (TormetoBEException ex)
					{
						retStr = MessageTool.CreateConditionErrorMessageIndividual(ex);
						return true;
					}
					return false;
				});					
			}
						               
			return retStr;
		}

		private string ValidateKana()
		{
			string retStr = string.Empty;

			if (!string.IsNullOrEmpty(this.Kana))
			{
				try
				{
					BEAllocationPattern.ValidateKana(this.Kana, true, null);
				}
				catch (TormetoBEException ex)
				{
					retStr = MessageTool.CreateConditionErrorMessageSingle(ex);
					return retStr;
				}
		   
			}            

            if (this.KanaCollection == null) 
			{
				return retStr;
			}
			else
			{
				// Same first-failure-only scan as NameCollection.
				this.KanaCollection.Exists(delegate(string kana)
				{
					try
					{
						BEAllocationPattern.ValidateKana(kana, true, null);
					}
					catch (TormetoBEException ex)
					{
						retStr = MessageTool.CreateConditionErrorMessageIndividual(ex);
						return true;
					}
					return false;
				});					
			}
						               
			return retStr;
		}       

		private string ValidateOrderByType()
		{
			string retStr = string.Empty;
			try
			{                
				// Only the sort key is checked; OrderByDirection is a bool and has no invalid
				// values.
				TORMETO.BaseFramework.EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び順の種類", null);
			}
			catch (TormetoBEException ex)
			{
				// The exception message is used as it comes here, whereas the other criteria
				// format their errors through MessageTool.
				retStr = ex.Message;
				return retStr;
			}
			return retStr;
		}
		#region IConvertibleEntity メンバ

		/// <summary>
		/// Set only by Validate: empty before the first call and after any passing call.
		/// </summary>
		private string m_InvalidMessage = string.Empty;
		/// <summary>
		/// ValidateメソッドをCallしたときに違反していた制約条件のメッセージを返す
		/// </summary>
		/// <returns></returns>
		public string GetInvalidMessage()
		{
			return this.m_InvalidMessage;
		}


		#endregion

		/// <summary>
		/// 値をコピーする
		/// </summary>
		/// <param name="obj"></param>
		public void CopyTo(BEAllocationPatternCondition obj)	
		{
			// All copying is left to BusinessEntityBase.CopyTo.
			base.CopyTo(obj);
		}

		/// <summary>
		/// クローンを作成する
		/// </summary>
		/// <returns></returns>
		public new BEAllocationPatternCondition Clone()
		{
			// The cast throws InvalidCastException if the base clone is not an instance of this
			// class.
			return (BEAllocationPatternCondition)base.Clone();
		}

		/// <summary>
		/// コンストラクタ(初期化）
		/// </summary>
		public BEAllocationPatternCondition()
		{
		}


		/// <summary>
		///  実体の値でコンストラクタ(初期化）
		/// </summary>
		/// <param name="entityValue"></param>
		public BEAllocationPatternCondition( BEAllocationPattern entityValue )
		{
			// Only the ID is taken from the entity. Going through the Id setter also switches
			// IdOperator to Equals when it still reads None, so the new condition targets exactly
			// that pattern's ID.
			this.Id = entityValue.Id;				
		}
	}
}
