/*
 * Holds search criteria for BEAllocationTempKmk records. For each of Id, MgrId, BuId,
 * FundTradeMode and UpdateTime it keeps a single value, a list of values and a WhereQueryOperator,
 * plus a sort type and a sort direction. Setting a value or a list picks Equal or In as the
 * operator only while that operator is still NONE, so the first assignment decides it unless the
 * caller sets the operator directly. Validate runs the Id, MgrId, BuId and sort-type checks in
 * order, joins their messages and stores the result for GetInvalidMessage; FundTradeMode and
 * UpdateTime are not checked.
 */
using System;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{

	[Serializable]
	public class BEAllocationTempKmkCondition : BusinessEntityBase, IBusinessEntityBase
	{

		public enum OrderByType
		{
			/// <summary>指定なし</summary>
			None
		}

		public BEAllocationTempKmkCondition()
		{
		}

		/// <summary>
		/// Only Id is copied from the entity, and it goes through the setter, so IdOperator becomes
		/// Equal while every other criterion keeps its default; a null entityValue throws
		/// NullReferenceException on the property access.
		/// </summary>
		public BEAllocationTempKmkCondition(BEAllocationTempKmk entityValue)
		{
			Id = entityValue.Id;
		}

		private int m_Id;
		private List<int> m_IdCollection = new List<int>();
		/// <summary>
		/// NONE here means no operator has been chosen yet; the value and collection setters test
		/// for it before choosing Equal or In.
		/// </summary>
		private WhereQueryOperator m_IdOperator = WhereQueryOperator.NONE;
		private int m_MgrId;
		private List<int> m_MgrIdCollection = new List<int>();
		private WhereQueryOperator m_MgrIdOperator = WhereQueryOperator.NONE;
		private int m_BuId;
		private List<int> m_BuIdCollection = new List<int>();
		private WhereQueryOperator m_BuIdOperator = WhereQueryOperator.NONE;
		private bool m_FundTradeMode;
		private List<bool> m_FundTradeModeCollection = new List<bool>();
		private WhereQueryOperator m_FundTradeModeOperator = WhereQueryOperator.NONE;
		private DateTime m_UpdateTime;
		private List<DateTime> m_UpdateTimeCollection = new List<DateTime>();
		private WhereQueryOperator m_UpdateTimeOperator = WhereQueryOperator.NONE;
		/// <summary>
		/// OrderByType declares only None, so this default is the only declared member
		/// ValidateOrderByType can see.
		/// </summary>
		private OrderByType m_OrderBy = OrderByType.None;
		private bool m_OrderByDirection = true;

		/// <summary>
		/// Holds the joined messages from the most recent Validate call; Validate resets it to
		/// string.Empty each time before running the checks.
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		/// <summary>Id(経営体Id)</summary>
		public int Id
		{
			get { return m_Id; }
			// The operator is set only while it is still NONE. For example, Id = 5 followed by
			// IdCollection = {1, 2} leaves IdOperator at Equal, because the collection setter
			// finds it already set.
			set { m_Id = value; if (m_IdOperator == WhereQueryOperator.NONE) { m_IdOperator = WhereQueryOperator.Equal; } }
		}
		/// <summary>Id(経営体Id)のコレクション(IN演算を利用し、複数指定ができます)</summary>
		public List<int> IdCollection
		{
			get { return m_IdCollection; }
			set
			{
				m_IdCollection = value;
				if (m_IdOperator == WhereQueryOperator.NONE)
				{
					m_IdOperator = WhereQueryOperator.In;
				}
			}
		}
		/// <summary>Id(経営体Id)の演算子</summary>
		public WhereQueryOperator IdOperator
		{
			get { return m_IdOperator; }
			set { m_IdOperator = value; }
		}
		/// <summary>MgrId(管理者Id)</summary>
		public int MgrId
		{
			get { return m_MgrId; }
			set { m_MgrId = value; if (m_MgrIdOperator == WhereQueryOperator.NONE) { m_MgrIdOperator = WhereQueryOperator.Equal; } }
		}
		/// <summary>MgrId(管理者Id)のコレクション(IN演算を利用し、複数指定ができます)</summary>
		public List<int> MgrIdCollection
		{
			get { return m_MgrIdCollection; }
			set
			{
				m_MgrIdCollection = value;
				if (m_MgrIdOperator == WhereQueryOperator.NONE)
				{
					m_MgrIdOperator = WhereQueryOperator.In;
				}
			}
		}
		/// <summary>MgrId(管理者Id)の演算子</summary>
		public WhereQueryOperator MgrIdOperator
		{
			get { return m_MgrIdOperator; }
			set { m_MgrIdOperator = value; }
		}
		/// <summary>BuId(部門Id)</summary>
		public int BuId
		{
			get { return m_BuId; }
			set { m_BuId = value; if (m_BuIdOperator == WhereQueryOperator.NONE) { m_BuIdOperator = WhereQueryOperator.Equal; } }
		}
		/// <summary>BuId(部門Id)のコレクション(IN演算を利用し、複数指定ができます)</summary>
		public List<int> BuIdCollection
		{
			get { return m_BuIdCollection; }
			set
			{
				m_BuIdCollection = value;
				if (m_BuIdOperator == WhereQueryOperator.NONE)
				{
					m_BuIdOperator = WhereQueryOperator.In;
				}
			}
		}
		/// <summary>BuId(部門Id)の演算子</summary>
		public WhereQueryOperator BuIdOperator
		{
			get { return m_BuIdOperator; }
			set { m_BuIdOperator = value; }
		}
		/// <summary>FundTradeMode(資金繰り予定の元の設定項目であった「発生日」(TRUE)、「入力日」(FALSE))</summary>
		public bool FundTradeMode
		{
			get { return m_FundTradeMode; }
			set { m_FundTradeMode = value; if (m_FundTradeModeOperator == WhereQueryOperator.NONE) { m_FundTradeModeOperator = WhereQueryOperator.Equal; } }
		}
		/// <summary>FundTradeMode(資金繰り予定の元の設定項目であった「発生日」(TRUE)、「入力日」(FALSE))のコレクション(IN演算を利用し、複数指定ができます)</summary>
		public List<bool> FundTradeModeCollection
		{
			get { return m_FundTradeModeCollection; }
			set
			{
				m_FundTradeModeCollection = value;
				if (m_FundTradeModeOperator == WhereQueryOperator.NONE)
				{
					m_FundTradeModeOperator = WhereQueryOperator.In;
				}
			}
		}
		/// <summary>FundTradeMode(資金繰り予定の元の設定項目であった「発生日」(TRUE)、「入力日」(FALSE))の演算子</summary>
		public WhereQueryOperator FundTradeModeOperator
		{
			get { return m_FundTradeModeOperator; }
			set { m_FundTradeModeOperator = value; }
		}
		/// <summary>UpdateTime(更新日時)</summary>
		public DateTime UpdateTime
		{
			get { return m_UpdateTime; }
			set { m_UpdateTime = value; if (m_UpdateTimeOperator == WhereQueryOperator.NONE) { m_UpdateTimeOperator = WhereQueryOperator.Equal; } }
		}
		/// <summary>UpdateTime(更新日時)のコレクション(IN演算を利用し、複数指定ができます)</summary>
		public List<DateTime> UpdateTimeCollection
		{
			get { return m_UpdateTimeCollection; }
			set
			{
				m_UpdateTimeCollection = value;
				if (m_UpdateTimeOperator == WhereQueryOperator.NONE)
				{
					m_UpdateTimeOperator = WhereQueryOperator.In;
				}
			}
		}
		/// <summary>UpdateTime(更新日時)の演算子</summary>
		public WhereQueryOperator UpdateTimeOperator
		{
			get { return m_UpdateTimeOperator; }
			set { m_UpdateTimeOperator = value; }
		}
		/// <summary>並び順</summary>
		public OrderByType OrderBy
		{
			get { return m_OrderBy; }
			set { m_OrderBy = value; }
		}
		/// <summary>並び順の方向</summary>
		/// <remarks>True=昇順(小⇒大)、False=降順(大⇒小)</remarks>
		public bool OrderByDirection
		{
			get { return m_OrderByDirection; }
			set { m_OrderByDirection = value; }
		}

		/// <summary>Validateメソッドによるチェック結果のエラーメッセージを取得します</summary>
		/// <returns>Validateメソッドによるチェック結果のエラーメッセージ(エラーでない場合は、string.Empty)</returns>
		/// <remarks>Validateメソッドがチェックエラーを検出した場合のみ、エラーメッセージを返します。</remarks>
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}

		/// <summary>プロパティ情報のチェックを行います</summary>
		/// <returns>チェック結果</returns>
		/// <remarks>true=問題なし、false=不整合あり(GetInvalidMessage()でメッセージを取得)</remarks>
		public bool Validate()
		{
			StringBuilder invalidMessage = new StringBuilder();
			// Cleared before the checks run, so a passing call does not leave the message from an
			// earlier failed call.
			m_InvalidMessage = string.Empty;

			invalidMessage.Append(ValidateId());
			invalidMessage.Append(ValidateMgrId());
			invalidMessage.Append(ValidateBuId());
			invalidMessage.Append(ValidateOrderByType());

			// Any non-empty message from any check fails the whole validation. Messages are
			// appended back to back with no separator.
			if (0 < invalidMessage.Length)
			{
				m_InvalidMessage = invalidMessage.ToString();
				return false;
			}

			return true;
		}

		/// <summary>Id(経営体Id)のチェック</summary>
		private string ValidateId()
		{
			string validateMessage = string.Empty;

			// Zero, the int default, is treated as "not set" and skipped, so a single Id of 0 is
			// never passed to the entity validator.
			if (Id != 0)
			{
				try
				{
					BEAllocationTempKmk.ValidateId(Id, true, null);
				}
				catch (TormetoBEException ex)
				{
					// Returns early, so once the single value fails the collection is not checked.
					// Each field contributes at most one message.
					validateMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
					return validateMessage;
				}
			}

			if (IdCollection != null)
			{
				// FindIndex is used only to stop at the first failing element: the delegate
				// returns true on the first exception and the returned index is discarded. An
				// empty list produces no message.
				IdCollection.FindIndex(delegate(int id)
				{
					try
					{
						BEAllocationTempKmk.ValidateId(id, true, null);
					}
					catch (TormetoBEException ex)
					{
						// Collection elements use the Individual message format, while the single
						// value above uses the Single format; only the first failing element's
						// message is kept.
						validateMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
						return true;
					}

					return false;
				});
			}

			return validateMessage;
		}
		/// <summary>MgrId(管理者Id)のチェック</summary>
		private string ValidateMgrId()
		{
			string validateMessage = string.Empty;

			// Follows the same pattern as ValidateId: a nonzero single value is checked first and
			// returns early on failure, then the list is checked until its first failure.
			if (MgrId != 0)
			{
				try
				{
					BEAllocationTempKmk.ValidateMgrId(MgrId, true, null);
				}
				catch (TormetoBEException ex)
				{
					validateMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
					return validateMessage;
				}
			}

			if (MgrIdCollection != null)
			{
				MgrIdCollection.FindIndex(delegate(int id)
				{
					try
					{
						BEAllocationTempKmk.ValidateMgrId(id, true, null);
					}
					catch (TormetoBEException ex)
					{
						validateMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
						return true;
					}

					return false;
				});
			}

			return validateMessage;
		}
		/// <summary>BuId(部門Id)のチェック</summary>
		private string ValidateBuId()
		{
			string validateMessage = string.Empty;

			// Follows the same pattern as ValidateId: zero is skipped as unset, and a failure in
			// the single value prevents the list from being checked.
			if (BuId != 0)
			{
				try
				{
					BEAllocationTempKmk.ValidateBuId(BuId, true, null);
				}
				catch (TormetoBEException ex)
				{
					validateMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
					return validateMessage;
				}
			}

			if (BuIdCollection != null)
			{
				BuIdCollection.FindIndex(delegate(int id)
				{
					try
					{
						BEAllocationTempKmk.ValidateBuId(id, true, null);
					}
					catch (TormetoBEException ex)
					{
						validateMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
						return true;
					}

					return false;
				});
			}

			return validateMessage;
		}
		/// <summary>並び順のチェック</summary>
		private string ValidateOrderByType()
		{
			string validateMessage = string.Empty;

			try
			{
				// Unlike the ID checks, the exception text is returned as-is rather than being
				// formatted through MessageTool.
				EntityValidator.CheckEnum(OrderBy, typeof(OrderByType), "並び順の種類", null);
			}
			catch (TormetoBEException ex)
			{
				validateMessage = ex.Message;
				return validateMessage;
			}

			return validateMessage;
		}

		/// <summary>
		/// Hides the base Clone with new and casts its result. The cast throws InvalidCastException
		/// if the base ever returns an instance that is not a BEAllocationTempKmkCondition.
		/// </summary>
		public new BEAllocationTempKmkCondition Clone()
		{
			return (BEAllocationTempKmkCondition)base.Clone();
		}

		public void CopyTo(BEAllocationTempKmkCondition obj)
		{
			// Delegates entirely to the base CopyTo. No field of this class is copied here
			// explicitly.
			base.CopyTo(obj);
		}
	}
}
