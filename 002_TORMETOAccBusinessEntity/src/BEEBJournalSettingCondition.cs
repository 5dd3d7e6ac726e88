/*
 * Carries search criteria for journal settings. For each of six ID fields it keeps a single value,
 * a list of values and a WhereQueryOperator, plus a sort key and a sort direction. Assigning a
 * value or a list fills in a default operator only while that field's operator is still nop, so
 * the first assignment decides the default and an explicitly set operator is kept. Validate reuses
 * BEEBJournalSetting's static checks, skipping single values of 0 and null lists, and stores the
 * joined messages for GetInvalidMessage.
 */
using System;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 入出金仕訳設定の検索条件クラスです。
	/// </summary>
	[Serializable()]
	public class BEEBJournalSettingCondition
		: BusinessEntityBase
	{
		/// <summary>
		/// Each ID field has three parts: the single value (0 means unset to the validators), its
		/// operator, and a list that starts empty rather than null.
		/// </summary>
		private int m_Id;
		private WhereQueryOperator m_IdOperator;
		private List<int> m_IdCollection = new List<int>();
		private int m_KmkId;
		private WhereQueryOperator m_KmkIdOperator;
		private List<int> m_KmkIdCollection = new List<int>();
		private int m_HojoId;
		private WhereQueryOperator m_HojoIdOperator;
		private List<int> m_HojoIdCollection = new List<int>();
		private int m_ShoId;
		private WhereQueryOperator m_ShoIdOperator;
		private List<int> m_ShoIdCollection = new List<int>();
		private int m_MgrId;
		private WhereQueryOperator m_MgrIdOperator;
		private List<int> m_MgrIdCollection = new List<int>();
		private int m_BuId;
		private WhereQueryOperator m_BuIdOperator;
		private List<int> m_BuIdCollection = new List<int>();
		/// <summary>
		/// OrderBy starts at the enum default, which is None because it is the first member;
		/// OrderByDirection starts as true, and nothing in this class interprets it.
		/// </summary>
		private OrderByType m_OrderBy;
		private bool m_OrderByDirection = true;
		private string m_InvalidMessage = string.Empty;

		public enum OrderByType
		{
			None,
			Summary
		}

		/// <summary>
		/// データの妥当性を調べます。
		/// </summary>
		/// <returns>正しいデータならばTrue、誤ったデータならばFalseをかえします。</returns>
		public bool Validate()
		{
			// Unlike the entity's Validate, each helper returns an already formatted string that
			// is empty on success, and the strings are concatenated in the order shown. Each ID
			// helper reports at most one message.
			StringBuilder errorMessage = new StringBuilder();
			m_InvalidMessage = string.Empty;

			errorMessage.Append(ValidateId());
			errorMessage.Append(ValidateKmkId());
			errorMessage.Append(ValidateHojoId());
			errorMessage.Append(ValidateShoId());
			errorMessage.Append(ValidateMgrId());
			errorMessage.Append(ValidateBuId());
			errorMessage.Append(ValidateOrderByType());

			if (errorMessage.Length > 0)
			{
				m_InvalidMessage = errorMessage.ToString();
				return false;
			}
			return true;
		}

		/// <summary>
		/// ID以降の項目のデフォルト検索条件を指定する初期化メソッド
		/// </summary>
		public BEEBJournalSettingCondition() { }

		/// <summary>
		/// ID検索条件を指定して初期化するメソッド
		/// </summary>
		/// <param name="entityValue">入出金仕訳設定検索条件インスタンス</param>
		public BEEBJournalSettingCondition(BEEBJournalSetting entityValue)
		{
			// Only Id is copied from the entity. Assigning it through the property also sets
			// IdOperator to e if it is still nop. A null entityValue throws NullReferenceException
			// here.
			this.Id = entityValue.Id;
		}

		private string ValidateId()
		{
			string errorMessage = string.Empty;
			// 0 is treated as no single value and skipped, so the entity rule applies only to
			// values actually set. A failing single value returns at once and the list is not
			// examined.
			if (this.Id != 0)
			{
				try
				{
					BEEBJournalSetting.ValidateId(this.Id, true, null);
				}
				catch (TormetoBEException ex)
				{
					// Single values use MessageTool's Single formatter, while list elements below
					// use the Individual formatter.
					errorMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
					return errorMessage;
				}
			}

			// The setter accepts null, and a null list counts as no condition.
			if (this.IdCollection == null) { return string.Empty; }

			// FindIndex stops at the first element whose check throws, and the lambda stores that
			// element's message in the captured errorMessage, so only the first bad entry is
			// reported. Example: for a list [a, b, c] where b fails, the index is 1 and c is never
			// checked.
			int index = this.IdCollection.FindIndex(
				id =>
				{
					try
					{
						BEEBJournalSetting.ValidateId(id, true, null);
					}
					catch (TormetoBEException ex)
					{
						errorMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
						return true;
					}

					return false;
				});

			// -1 means no element failed; any other index means errorMessage was set by the
			// lambda.
			if (-1 != index) { return errorMessage; }

			return string.Empty;
		}

		/// <summary>
		/// Same shape as ValidateId, applied to KmkId and KmkIdCollection through
		/// BEEBJournalSetting.ValidateKmkId.
		/// </summary>
		private string ValidateKmkId()
		{
			string errorMessage = string.Empty;
			if (this.KmkId != 0)
			{
				try
				{
					BEEBJournalSetting.ValidateKmkId(this.KmkId, true, null);
				}
				catch (TormetoBEException ex)
				{
					errorMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
					return errorMessage;
				}
			}

			if (this.KmkIdCollection == null) { return string.Empty; }

			int index = this.KmkIdCollection.FindIndex(
				kmkId =>
				{
					try
					{
						BEEBJournalSetting.ValidateKmkId(kmkId, true, null);
					}
					catch (TormetoBEException ex)
					{
						errorMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
						return true;
					}

					return false;
				});

			if (-1 != index) { return errorMessage; }

			return string.Empty;
		}

		/// <summary>
		/// Same shape as ValidateId, using BEEBJournalSetting.ValidateHojoId.
		/// </summary>
		private string ValidateHojoId()
		{
			string errorMessage = string.Empty;
			if (this.HojoId != 0)
			{
				try
				{
					BEEBJournalSetting.ValidateHojoId(this.HojoId, true, null);
				}
				catch (TormetoBEException ex)
				{
					errorMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
					return errorMessage;
				}
			}

			if (this.HojoIdCollection == null) { return string.Empty; }

			int index = this.HojoIdCollection.FindIndex(
				hojoId =>
				{
					try
					{
						BEEBJournalSetting.ValidateHojoId(hojoId, true, null);
					}
					catch (TormetoBEException ex)
					{
						errorMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
						return true;
					}

					return false;
				});

			if (-1 != index) { return errorMessage; }

			return string.Empty;
		}

		/// <summary>
		/// Same shape as ValidateId, using BEEBJournalSetting.ValidateShoId.
		/// </summary>
		private string ValidateShoId()
		{
			string errorMessage = string.Empty;
			if (this.ShoId != 0)
			{
				try
				{
					BEEBJournalSetting.ValidateShoId(this.ShoId, true, null);
				}
				catch (TormetoBEException ex)
				{
					errorMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
					return errorMessage;
				}
			}

			if (this.ShoIdCollection == null) { return string.Empty; }

			int index = this.ShoIdCollection.FindIndex(
				shoId =>
				{
					try
					{
						BEEBJournalSetting.ValidateShoId(shoId, true, null);
					}
					catch (TormetoBEException ex)
					{
						errorMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
						return true;
					}

					return false;
				});

			if (-1 != index) { return errorMessage; }

			return string.Empty;
		}

		/// <summary>
		/// Same shape as ValidateId, using BEEBJournalSetting.ValidateMgrId.
		/// </summary>
		private string ValidateMgrId()
		{
			string errorMessage = string.Empty;
			if (this.MgrId != 0)
			{
				try
				{
					BEEBJournalSetting.ValidateMgrId(this.MgrId, true, null);
				}
				catch (TormetoBEException ex)
				{
					errorMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
					return errorMessage;
				}
			}

			if (this.MgrIdCollection == null) { return string.Empty; }

			int index = this.MgrIdCollection.FindIndex(
				mgrId =>
				{
					try
					{
						BEEBJournalSetting.ValidateMgrId(mgrId, true, null);
					}
					catch (TormetoBEException ex)
					{
						errorMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
						return true;
					}

					return false;
				});

			if (-1 != index) { return errorMessage; }

			return string.Empty;
		}

		/// <summary>
		/// Same shape as ValidateId, using BEEBJournalSetting.ValidateBuId.
		/// </summary>
		private string ValidateBuId()
		{
			string errorMessage = string.Empty;
			if (this.BuId != 0)
			{
				try
				{
					BEEBJournalSetting.ValidateBuId(this.BuId, true, null);
				}
				catch (TormetoBEException ex)
				{
					errorMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
					return errorMessage;
				}
			}

			if (this.BuIdCollection == null) { return string.Empty; }

			int index = this.BuIdCollection.FindIndex(
				buId =>
				{
					try
					{
						BEEBJournalSetting.ValidateBuId(buId, true, null);
					}
					catch (TormetoBEException ex)
					{
						errorMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
						return true;
					}

					return false;
				});

			if (-1 != index) { return errorMessage; }

			return string.Empty;
		}

		private string ValidateOrderByType()
		{
			string errorMessage = string.Empty;

			try
			{
				// OrderBy is checked against OrderByType because any integer can be cast into the
				// enum, e.g. (OrderByType)5.
				EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null);
			}
			catch (TormetoBEException ex)
			{
				// This message is formatted here rather than by MessageTool: the exception text is
				// followed by two CRLF pairs.
				return ex.Message + "\r\n\r\n";
			}

			return string.Empty;
		}


		/// <summary>
		/// 検索項目のデフォルト条件を取得・設定します。
		/// IDの値を取得・設定します。
		/// </summary>
		public int Id
		{
			get { return m_Id; }
			set
			{
				m_Id = value;
				// The default operator e is applied only while the operator is still nop, so
				// setting IdOperator first, or assigning IdCollection first, keeps that earlier
				// choice. Example: IdCollection = list followed by Id = 5 leaves the operator at
				// inull.
				if (this.m_IdOperator == WhereQueryOperator.nop)
				{
					m_IdOperator = WhereQueryOperator.e;
				}
			}
		}

		/// <summary>
		/// IDの値のコレクションを取得・設定します。
		/// </summary>		
		public List<int> IdCollection
		{
			get { return m_IdCollection; }
			set
			{
				m_IdCollection = value;
				// A list assignment defaults the operator to inull instead. The list reference
				// itself is stored, so later changes to the caller's list show up in this
				// condition.
				if (this.m_IdOperator == WhereQueryOperator.nop)
				{
					m_IdOperator = WhereQueryOperator.inull;
				}
			}
		}

		/// <summary>
		/// IDの検索条件を取得・設定します。
		/// </summary>
		public WhereQueryOperator IdOperator
		{
			get { return m_IdOperator; }
			// Setting this directly overrides any default, and setting it back to nop lets the
			// next value or list assignment choose again.
			set { m_IdOperator = value; }
		}

		/// <summary>
		/// 主科目IDの値を取得・設定します。
		/// </summary>
		public int KmkId
		{
			get { return m_KmkId; }
			set
			{
				m_KmkId = value;
				// Same default-operator rule as Id: e after a single value, inull after a list,
				// applied only while the operator is nop.
				if (this.m_KmkIdOperator == WhereQueryOperator.nop)
				{
					m_KmkIdOperator = WhereQueryOperator.e;
				}
			}
		}

		/// <summary>
		/// 主科目IDの値のコレクションを取得・設定します。
		/// </summary>		
		public List<int> KmkIdCollection
		{
			get { return m_KmkIdCollection; }
			set
			{
				m_KmkIdCollection = value;
				if (this.m_KmkIdOperator == WhereQueryOperator.nop)
				{
					m_KmkIdOperator = WhereQueryOperator.inull;
				}
			}
		}

		/// <summary>
		/// 主科目IDの検索条件を取得・設定します。
		/// </summary>
		public WhereQueryOperator KmkIdOperator
		{
			get { return m_KmkIdOperator; }
			set { m_KmkIdOperator = value; }
		}

		/// <summary>
		/// 補助・中科目IDの値を取得・設定します。
		/// </summary>
		public int HojoId
		{
			get { return m_HojoId; }
			set
			{
				m_HojoId = value;
				// Same default-operator rule as Id.
				if (this.m_HojoIdOperator == WhereQueryOperator.nop)
				{
					m_HojoIdOperator = WhereQueryOperator.e;
				}
			}
		}

		/// <summary>
		/// 補助・中科目IDの値のコレクションを取得・設定します。
		/// </summary>		
		public List<int> HojoIdCollection
		{
			get { return m_HojoIdCollection; }
			set
			{
				m_HojoIdCollection = value;
				if (this.m_HojoIdOperator == WhereQueryOperator.nop)
				{
					m_HojoIdOperator = WhereQueryOperator.inull;
				}
			}
		}

		/// <summary>
		/// 補助・中科目IDの検索条件を取得・設定します。
		/// </summary>
		public WhereQueryOperator HojoIdOperator
		{
			get { return m_HojoIdOperator; }
			set { m_HojoIdOperator = value; }
		}

		/// <summary>
		/// 小科目IDの値を取得・設定します。
		/// </summary>
		public int ShoId
		{
			get { return m_ShoId; }
			set
			{
				m_ShoId = value;
				// Same default-operator rule as Id.
				if (this.m_ShoIdOperator == WhereQueryOperator.nop)
				{
					m_ShoIdOperator = WhereQueryOperator.e;
				}
			}
		}

		/// <summary>
		/// 小科目IDの値のコレクションを取得・設定します。
		/// </summary>		
		public List<int> ShoIdCollection
		{
			get { return m_ShoIdCollection; }
			set
			{
				m_ShoIdCollection = value;
				if (this.m_ShoIdOperator == WhereQueryOperator.nop)
				{
					m_ShoIdOperator = WhereQueryOperator.inull;
				}
			}
		}

		/// <summary>
		/// 小科目IDの検索条件を取得・設定します。
		/// </summary>
		public WhereQueryOperator ShoIdOperator
		{
			get { return m_ShoIdOperator; }
			set { m_ShoIdOperator = value; }
		}

		/// <summary>
		/// 会計区分IDの値を取得・設定します。
		/// </summary>
		public int MgrId
		{
			get { return m_MgrId; }
			set
			{
				m_MgrId = value;
				// Same default-operator rule as Id.
				if (this.m_MgrIdOperator == WhereQueryOperator.nop)
				{
					m_MgrIdOperator = WhereQueryOperator.e;
				}
			}
		}

		/// <summary>
		/// 会計区分IDの値のコレクションを取得・設定します。
		/// </summary>		
		public List<int> MgrIdCollection
		{
			get { return m_MgrIdCollection; }
			set
			{
				m_MgrIdCollection = value;
				if (this.m_MgrIdOperator == WhereQueryOperator.nop)
				{
					m_MgrIdOperator = WhereQueryOperator.inull;
				}
			}
		}

		/// <summary>
		/// 会計区分IDの検索条件を取得・設定します。
		/// </summary>
		public WhereQueryOperator MgrIdOperator
		{
			get { return m_MgrIdOperator; }
			set { m_MgrIdOperator = value; }
		}

		/// <summary>
		/// 事業IDの値を取得・設定します。
		/// </summary>
		public int BuId
		{
			get { return m_BuId; }
			set
			{
				m_BuId = value;
				// Same default-operator rule as Id.
				if (this.m_BuIdOperator == WhereQueryOperator.nop)
				{
					m_BuIdOperator = WhereQueryOperator.e;
				}
			}
		}

		/// <summary>
		/// 事業IDの値のコレクションを取得・設定します。
		/// </summary>		
		public List<int> BuIdCollection
		{
			get { return m_BuIdCollection; }
			set
			{
				m_BuIdCollection = value;
				if (this.m_BuIdOperator == WhereQueryOperator.nop)
				{
					m_BuIdOperator = WhereQueryOperator.inull;
				}
			}
		}

		/// <summary>
		/// 事業IDの検索条件を取得・設定します。
		/// </summary>
		public WhereQueryOperator BuIdOperator
		{
			get { return m_BuIdOperator; }
			set { m_BuIdOperator = value; }
		}

		/// <summary>
		/// 並び順を取得、設定
		/// </summary>
		public OrderByType OrderBy
		{
			get { return this.m_OrderBy; }
			// Stored without checking; an undefined value is only reported by Validate through
			// ValidateOrderByType.
			set { this.m_OrderBy = value; }
		}

		/// <summary>
		/// 並び順の方向を取得、設定
		/// </summary>
		public bool OrderByDirection
		{
			get { return this.m_OrderByDirection; }
			set { this.m_OrderByDirection = value; }
		}

		/// <summary>
		/// エラー情報を取得する
		/// </summary>
		/// <returns>エラー情報</returns>
		public string GetInvalidMessage()
		{
			// Holds the result of the last Validate; it is empty before Validate runs and after a
			// passing run.
			return this.m_InvalidMessage;
		}

		/// <summary>
		/// インスタンスの複製を作成します。
		/// </summary>
		/// <param name="obj">入出金仕訳設定検索条件格納先インスタンス</param>
		public void CopyTo(BEEBJournalSettingCondition obj)
		{
			// Delegates entirely to the base class, so whether the ID lists are shared or
			// duplicated in the copy is decided there.
			base.CopyTo(obj);
		}

		/// <summary>
		/// インスタンスの複製を作成します。
		/// </summary>
		/// <returns>入出金仕訳設定検索条件複製済みインスタンス</returns>
		public new BEEBJournalSettingCondition Clone()
		{
			// The new modifier hides the base Clone to return the concrete type; the cast throws
			// InvalidCastException if the base returns another type.
			return (BEEBJournalSettingCondition)base.Clone();
		}
	}
}
