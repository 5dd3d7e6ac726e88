/*
 * Carries search criteria for tax class records: a single ID or code, lists of IDs or codes, an
 * operator for each, a sort kind and direction, data area settings and a cache flag. Assigning a
 * value or a list sets its operator to EQ or IN, but only while the operator is still NONE. The
 * first assignment therefore decides the operator unless IdOperator or CodeOperator is set
 * directly. Validate reuses BETaxClass's static checks on the criteria and keeps the combined
 * message for GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity.Interfaces;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 税区分エンティティの検索条件
	/// </summary>
	[Serializable]
	public class BETaxClassCondition : BusinessEntityBase, IConditionaDataArea
	{
		#region IConditionaDataArea メンバ
		/// <summary>
		/// Starts as true; callers must set ByCache to false explicitly to change it.
		/// </summary>
		private bool m_ByCache = true;
		/// <summary>
		/// キャッシュから取得するかどうか
		/// </summary>
		public bool ByCache
		{
			get { return m_ByCache; }
			set { m_ByCache = value; }
		}
		#endregion

		#region 定数宣言
		/// <summary>
		/// DisplayOrder is an alias with the same value, 2, as OrderNumber, so the two cannot be
		/// told apart at run time.
		/// </summary>
		public enum OrderByType
		{
			/// <summary>並び替えなし</summary>
			None = 0,
			/// <summary>コード順</summary>
			Code = 1,
			/// <summary>消費税計算集計順</summary>
			OrderNumber = 2,
			/// <summary>表示順（消費税計算集計順の別名）</summary>
			DisplayOrder = OrderNumber,
		};
		#endregion

		#region Field
		/// <summary>検索条件
		/// 税区分コード
		/// </summary>
		private string m_Code = null;
		/// <summary>検索条件
		/// 税区分コード
		/// </summary>
		private WhereQueryOperator m_CodeOperator = WhereQueryOperator.NONE;
		/// <summary>検索条件
		/// 税区分コード
		/// </summary>
		private List<string> m_CodeCollection = new List<string>();
		/// <summary>検索条件
		/// 並び替え順
		/// </summary>
		private OrderByType m_OrderBy = OrderByType.Code;
		/// <summary>検索条件
		/// 並び替え順（昇順・降順）
		/// </summary>
		private bool m_OrderByDirection = true;
		/// <summary>検索条件
		/// 検証結果メッセージ
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		/// <summary>検索条件
		/// 主キー
		/// </summary>
		private int m_Id = 0;
		/// <summary>検索条件
		/// 主キー
		/// </summary>
		private WhereQueryOperator m_IdOperator = WhereQueryOperator.NONE;
		/// <summary>検索条件
		/// 主キー
		/// </summary>
		private List<int> m_IdCollection = new List<int>();
		#endregion

		#region ctor
		/// <summary>
		/// 引数なしのコンストラクタ
		/// </summary>
		public BETaxClassCondition() { }
		/// <summary>
		/// 自身に値を指定して呼び出されるコンストラクタ
		/// </summary>
		/// <param name="entityValue">BE</param>
		public BETaxClassCondition(BETaxClass entityValue)
		{
			// Copies only the entity's Id. Going through the Id setter, this also moves IdOperator
			// from NONE to EQ. A null entityValue throws NullReferenceException.
			this.Id = entityValue.Id;

		}
		#endregion

		#region Validateリダクションメソッド
		/// <summary>
		/// 自身の状態を検証する
		/// </summary>
		/// <returns>True:問題なし/False:検証失敗</returns>
		public bool Validate()
		{
			var ret = new StringBuilder();
			m_InvalidMessage = string.Empty;

			// Each helper returns an empty string on success, so the joined text is empty only
			// when all three checks pass.
			ret.Append(ValidateId());
			ret.Append(ValidateCode());
			ret.Append(ValidateOrderByType());
			if (0 < ret.Length)
			{
				m_InvalidMessage = ret.ToString();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Idの検証
		/// </summary>
		/// <returns>エラーメッセージ/問題なし時はstring.Empty</returns>
		private string ValidateId()
		{
			string errmsg = string.Empty;
			// An Id of 0 means no single-ID criterion and is skipped. A nonzero Id must pass the
			// entity's own ID rule, and a failure returns before the list is examined.
			if (this.Id != default(int))
			{
				try { BETaxClass.ValidateId(this.Id, true, null); }
				catch (TormetoBEException ex) { errmsg = MessageTool.CreateConditionErrorMessageSingle(ex); return errmsg; }
			}
			// A null list is treated the same as having no list.
			if (this.IdCollection == null) return string.Empty;
			// FindIndex stops at the first failing ID; the lambda stores that error in errmsg
			// before returning true, so only the first bad element is reported. For the list [3,
			// 0, -1], the message concerns 0.
			if (this.IdCollection.FindIndex(
				id => { try { BETaxClass.ValidateId(id, true, null); } catch(TormetoBEException ex) { errmsg = MessageTool.CreateConditionErrorMessageIndividual(ex); return true; } return false; }
				) != -1) return errmsg;

			return string.Empty;
		}

		/// <summary>
		/// 税区分コードの検証
		/// </summary>
		/// <returns>エラーメッセージ/問題なし時はstring.Empty</returns>
		private string ValidateCode()
		{
			string errmsg = string.Empty;
			// A null or empty Code means no single-code criterion. Any other value must meet the
			// full entity code rules, so "1" fails the exact-length check.
			if (!String.IsNullOrEmpty(this.Code))
			{
				try { BETaxClass.ValidateCode(this.Code, true, null); }
				catch (TormetoBEException ex) { errmsg = MessageTool.CreateConditionErrorMessageSingle(ex); return errmsg; }
			}
			if (this.CodeCollection == null) return string.Empty;
			// Same first-failure scan as the ID list. A null element in the list is not skipped
			// and goes straight to BETaxClass.ValidateCode.
			if (this.CodeCollection.FindIndex(
				code => { try { BETaxClass.ValidateCode(code, true, null); } catch (TormetoBEException ex) { errmsg = MessageTool.CreateConditionErrorMessageIndividual(ex); return true; } return false; }
				) != -1) return errmsg;
 
			return string.Empty;
		}

		/// <summary>
		/// 並び替え種別の検証
		/// </summary>
		/// <returns>エラーメッセージ/問題なし時はstring.Empty</returns>
		private string ValidateOrderByType()
		{
			// The caught message is followed by two newlines instead of being formatted through
			// MessageTool as in the other two helpers.
			try { EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null); }
			catch (TormetoBEException ex) { return ex.Message + Environment.NewLine + Environment.NewLine; }

			return string.Empty;
		}

		#endregion

		#region IConditionaDataArea メンバー

		public string DataAreaName
		{
			get;
			set;
		}

		public AreaType AreaType
		{
			get;
			set;
		}

		#endregion

		#region Property
		/// <summary>
		/// 主キー
		/// </summary>
		public int Id
		{
			get { return(this.m_Id); }
			set
			{
				this.m_Id = value;
				// Only the first assignment sets the operator: setting Id and then IdCollection
				// leaves EQ, while the reverse order leaves IN.
				if (this.m_IdOperator == WhereQueryOperator.NONE)
				{
					this.m_IdOperator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// 主キー(検索対象に複数のIDを指定したい時に使用される)
		/// </summary>
		public List<int> IdCollection
		{
			get { return this.m_IdCollection; }
			set
			{
				this.m_IdCollection = value;
				if (this.m_IdOperator == WhereQueryOperator.NONE)
				{
					this.m_IdOperator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// 主キー
		/// </summary>
		public WhereQueryOperator IdOperator
		{
			get { return this.m_IdOperator; }
			set { this.m_IdOperator = value; }
		}

		/// <summary>
		/// 税区分コード
		/// </summary>
		public string Code
		{
			get
			{
				// Turns the initial null into an empty string, which ValidateCode treats as no
				// criterion.
				if (m_Code != null) return m_Code;
				return string.Empty;
			}
			set
			{
				this.m_Code = value;
				// Same first-assignment rule as Id: assigning Code after CodeCollection keeps IN.
				if (m_CodeOperator == WhereQueryOperator.NONE)
				{
					m_CodeOperator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// 税区分コード(検索対象に複数のコードを指定したい時に使用される)
		/// </summary>
		public List<string> CodeCollection
		{
			get { return this.m_CodeCollection; }
			set
			{
				this.m_CodeCollection = value;
				if (m_CodeOperator == WhereQueryOperator.NONE)
				{
					this.m_CodeOperator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// 税区分コードの検索条件
		/// </summary>
		public WhereQueryOperator CodeOperator
		{
			get { return this.m_CodeOperator; }
			set { this.m_CodeOperator = value; }
		}

		/// <summary>
		/// 並び替えの種類
		/// </summary>
		public OrderByType OrderBy
		{
			// The field default is Code, so results are ordered by code unless a caller chooses
			// otherwise.
			get { return this.m_OrderBy; }
			set { this.m_OrderBy = value; }
		}

        /// <summary>
        /// 並び替えの向き
        /// </summary>
        public bool OrderByDirection
        {
			get { return this.m_OrderByDirection; }
			set { this.m_OrderByDirection = value; }
        }


		#endregion

		#region GetInvalidMessage
		/// <summary>
		/// エンティティを部分的にチェックしたときの不正メッセージを取得する
		/// </summary>
		/// <returns>不正メッセージ/不正項目なし時はstring.Empty</returns>
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}
		#endregion

		#region コピー・複製
		/// <summary>
		/// クローンを作成する
		/// </summary>
		/// <param name="obj">クローン生成先</param>
		public void CopyTo(BETaxClassCondition obj)
		{
			base.CopyTo(obj);
		}

		/// <summary>
		/// クローンを作成する
		/// </summary>
		public new BETaxClassCondition Clone()
		{
			// Hides the base Clone and casts its result, so callers get a typed condition object.
			return (BETaxClassCondition)base.Clone();
		}
		#endregion
	}
}
