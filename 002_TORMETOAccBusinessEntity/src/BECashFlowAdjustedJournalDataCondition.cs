/*
 * Holds the search criteria for cash-flow adjusted journal data. Each of six fields (Id, HeaderId,
 * MgrId, Number, Date, KmkId) has a single value, a list of values, and a WhereQueryOperator that
 * says how the field is matched. Assigning a value or a list fills in that field's operator only
 * while it is still Undefined, so an operator chosen earlier is kept. Validate runs the entity's
 * static validators over Id, HeaderId, MgrId, Number and KmkId, and stores the combined error text
 * that GetInvalidMessage returns afterward.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
//* TORMETO.BusinessEntity Assembly is included.

namespace TORMETO.Acc.BusinessEntity
{
	#region Condition
	/// <summary>
	/// BECashFlowAdjustedJournalData 集計条件クラス
	/// </summary>
	[Serializable()]
	public class BECashFlowAdjustedJournalDataCondition : BusinessEntityBase, IBusinessEntityBase
	{
		//* Private Fields
		private int m_Id;
		/// <summary>
		/// Paired with m_Id; the Id and IdCollection setters fill it in only while it equals
		/// Undefined, and IdOperator overwrites it unconditionally.
		/// </summary>
		private WhereQueryOperator m_IdOperator;
		/// <summary>
		/// Starts as an empty list rather than null; callers may still assign null through
		/// IdCollection, and ValidateId skips a null list.
		/// </summary>
		private List<int> m_IdCollection = new List<int>();
		private int m_HeaderId;
		private WhereQueryOperator m_HeaderIdOperator;
		private List<int> m_HeaderIdCollection = new List<int>();
		private int m_MgrId;
		private WhereQueryOperator m_MgrIdOperator;
		private List<int> m_MgrIdCollection = new List<int>();
		private int m_Number;
		private WhereQueryOperator m_NumberOperator;
		private List<int> m_NumberCollection = new List<int>();
		private IntDate m_Date;
		private WhereQueryOperator m_DateOperator;
		private List<IntDate> m_DateCollection = new List<IntDate>();
		private int m_KmkId;
		private WhereQueryOperator m_KmkIdOperator;
		private List<int> m_KmkIdCollection = new List<int>();
		public enum OrderByType
		{
			None,
			Journal,
			/// <summary>
			/// Id shares Journal's underlying value, so the two names are the same sort key and
			/// cannot be told apart at run time.
			/// </summary>
			Id = Journal,
		}
		/// <summary>
		/// New conditions sort by Journal with the direction flag set to true unless the caller
		/// changes them.
		/// </summary>
		private OrderByType m_OrderBy = OrderByType.Journal;
		private bool m_OrderByDirection = true;
		private string m_InvalidMessage = String.Empty;

		//* Constructors
		public BECashFlowAdjustedJournalDataCondition()
		{
		}

		/// <summary>
		/// Copies only the entity's Id. Going through the Id setter also sets IdOperator to Equal,
		/// since the operator is still Undefined here.
		/// </summary>
		public BECashFlowAdjustedJournalDataCondition(BECashFlowAdjustedJournalData entityValue)
		{
			this.Id = entityValue.Id;
		}

		//* Public Methods

		public bool Validate()
		{
			StringBuilder message = new StringBuilder();
			// Cleared first so a failure from an earlier call does not survive a later successful
			// validation.
			this.m_InvalidMessage = String.Empty;

			// Each validator returns an empty string when its field passes, so any non-empty text
			// in the builder means at least one field failed.
			message.Append(this.ValidateId());
			message.Append(this.ValidateHeaderId());
			message.Append(this.ValidateMgrId());
			message.Append(this.ValidateNumber());
			message.Append(this.ValidateKmkId());

			if (0 < message.Length)
			{
				this.m_InvalidMessage = message.ToString();
				return false;
			}
			return true;
		}

		//* 以下、プロパティの検証メソッド、宣言のみ必要なら利用する

		private string ValidateId()
		{
			string message = String.Empty;
			// Zero is treated as "not set", so the single value is skipped and only the list is
			// checked.
			if (this.Id != 0)
			{
				try
				{
					// Invalid values are reported by TormetoBEException, which is caught and
					// turned into condition-error text.
					BECashFlowAdjustedJournalData.ValidateId(this.Id, true, null);
				}
				catch (TormetoBEException ex)
				{
					message = MessageTool.CreateConditionErrorMessageSingle(ex);
					// Returning here means the list is not examined once the single value fails,
					// so each field contributes at most one message.
					return message;
				}
			}
			if (this.IdCollection != null)
			{
				// FindIndex stops at the first element whose check throws, so only that element's
				// message is kept. For example, with three ids where the second and third are
				// invalid, the message describes the second.
				int j = this.IdCollection.FindIndex(delegate(int id)
				{
					try
					{
						BECashFlowAdjustedJournalData.ValidateId(id, true, null);
					}
					catch (TormetoBEException ex)
					{
						message = MessageTool.CreateConditionErrorMessageIndividual(ex);
						return true;
					}
					return false;
				});
			}
			return message;
		}
		/// <summary>
		/// Same pattern as ValidateId: the single value is checked first when non-zero, then the
		/// first failing list element is reported.
		/// </summary>
		private string ValidateHeaderId()
		{
			string message = String.Empty;
			if (this.HeaderId != 0)
			{
				try
				{
					BECashFlowAdjustedJournalData.ValidateHeaderId(this.HeaderId, true, null);
				}
				catch (TormetoBEException ex)
				{
					message = MessageTool.CreateConditionErrorMessageSingle(ex);
					return message;
				}
			}
			if (this.HeaderIdCollection != null)
			{
				int j = this.HeaderIdCollection.FindIndex(delegate(int id)
				{
					try
					{
						BECashFlowAdjustedJournalData.ValidateHeaderId(id, true, null);
					}
					catch (TormetoBEException ex)
					{
						message = MessageTool.CreateConditionErrorMessageIndividual(ex);
						return true;
					}
					return false;
				});
			}
			return message;
		}
		private string ValidateMgrId()
		{
			// One delegate serves both the single value and each list element, so the same
			// validator call applies to both.
			Action<int> singleAction = delegate(int mgrId)
			{
				BECashFlowAdjustedJournalData.ValidateMgrId(mgrId, true, null);
			};

			if (this.MgrId != 0)
			{
				try
				{
					singleAction(this.MgrId);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}
			// The validator's result is returned unchanged; Validate treats any non-empty result
			// as a failure.
			return ConditionValidator.ValidateCollection<int>(this.MgrIdCollection, singleAction);
		}
		/// <summary>
		/// Same single-then-collection pattern as ValidateMgrId, applied to Number.
		/// </summary>
		private string ValidateNumber()
		{
			Action<int> singleAction = delegate(int number)
			{
				BECashFlowAdjustedJournalData.ValidateNumber(number, true, null);
			};

			if (this.Number != 0)
			{
				try
				{
					singleAction(this.Number);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}
			return ConditionValidator.ValidateCollection<int>(this.NumberCollection, singleAction);
		}
		/// <summary>
		/// Same single-then-collection pattern as ValidateMgrId, applied to KmkId.
		/// </summary>
		private string ValidateKmkId()
		{
			Action<int> singleAction = delegate(int kmkId)
			{
				BECashFlowAdjustedJournalData.ValidateKmkId(kmkId, true, null);
			};

			if (this.KmkId != 0)
			{
				try
				{
					singleAction(this.KmkId);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}
			return ConditionValidator.ValidateCollection<int>(this.KmkIdCollection, singleAction);
		}

		//* Property
		public int Id
		{
			set
			{
				this.m_Id = value;
				// Only an Undefined operator is replaced. If IdCollection was assigned first, the
				// operator stays FieldCollection even after a single Id is set.
				if (this.m_IdOperator == WhereQueryOperator.Undefined)
				{
					this.m_IdOperator = WhereQueryOperator.Equal;
				}
			}
			get
			{
				return this.m_Id;
			}
		}
		public List<int> IdCollection
		{
			set
			{
				// The list is stored by reference, so later changes the caller makes to the same
				// list show up in this condition.
				this.m_IdCollection = value;
				if (this.m_IdOperator == WhereQueryOperator.Undefined)
				{
					this.m_IdOperator = WhereQueryOperator.FieldCollection;
				}
			}
			get
			{
				return this.m_IdCollection;
			}
		}
		/// <summary>
		/// Assigning here overrides whatever the value and collection setters chose; it also stops
		/// them from changing the operator afterward, unless it is set back to Undefined.
		/// </summary>
		public WhereQueryOperator IdOperator
		{
			set
			{
				this.m_IdOperator = value;
			}
			get
			{
				return this.m_IdOperator;
			}
		}
		public int HeaderId
		{
			set
			{
				this.m_HeaderId = value;
				if (this.m_HeaderIdOperator == WhereQueryOperator.Undefined)
				{
					this.m_HeaderIdOperator = WhereQueryOperator.Equal;
				}
			}
			get
			{
				return this.m_HeaderId;
			}
		}
		public List<int> HeaderIdCollection
		{
			set
			{
				this.m_HeaderIdCollection = value;
				if (this.m_HeaderIdOperator == WhereQueryOperator.Undefined)
				{
					this.m_HeaderIdOperator = WhereQueryOperator.FieldCollection;
				}
			}
			get
			{
				return this.m_HeaderIdCollection;
			}
		}
		public WhereQueryOperator HeaderIdOperator
		{
			set
			{
				this.m_HeaderIdOperator = value;
			}
			get
			{
				return this.m_HeaderIdOperator;
			}
		}
		public int MgrId
		{
			set
			{
				this.m_MgrId = value;
				if (this.m_MgrIdOperator == WhereQueryOperator.Undefined)
				{
					this.m_MgrIdOperator = WhereQueryOperator.Equal;
				}
			}
			get
			{
				return this.m_MgrId;
			}
		}
		public List<int> MgrIdCollection
		{
			set
			{
				this.m_MgrIdCollection = value;
				if (this.m_MgrIdOperator == WhereQueryOperator.Undefined)
				{
					this.m_MgrIdOperator = WhereQueryOperator.FieldCollection;
				}
			}
			get
			{
				return this.m_MgrIdCollection;
			}
		}
		public WhereQueryOperator MgrIdOperator
		{
			set
			{
				this.m_MgrIdOperator = value;
			}
			get
			{
				return this.m_MgrIdOperator;
			}
		}
		public int Number
		{
			set
			{
				this.m_Number = value;
				if (this.m_NumberOperator == WhereQueryOperator.Undefined)
				{
					this.m_NumberOperator = WhereQueryOperator.Equal;
				}
			}
			get
			{
				return this.m_Number;
			}
		}
		public List<int> NumberCollection
		{
			set
			{
				this.m_NumberCollection = value;
				if (this.m_NumberOperator == WhereQueryOperator.Undefined)
				{
					this.m_NumberOperator = WhereQueryOperator.FieldCollection;
				}
			}
			get
			{
				return this.m_NumberCollection;
			}
		}
		public WhereQueryOperator NumberOperator
		{
			set
			{
				this.m_NumberOperator = value;
			}
			get
			{
				return this.m_NumberOperator;
			}
		}
		/// <summary>
		/// Follows the same operator rule as the other fields, but Validate performs no check on
		/// Date or DateCollection.
		/// </summary>
		public IntDate Date
		{
			set
			{
				this.m_Date = value;
				if (this.m_DateOperator == WhereQueryOperator.Undefined)
				{
					this.m_DateOperator = WhereQueryOperator.Equal;
				}
			}
			get
			{
				return this.m_Date;
			}
		}
		public List<IntDate> DateCollection
		{
			set
			{
				this.m_DateCollection = value;
				if (this.m_DateOperator == WhereQueryOperator.Undefined)
				{
					this.m_DateOperator = WhereQueryOperator.FieldCollection;
				}
			}
			get
			{
				return this.m_DateCollection;
			}
		}
		public WhereQueryOperator DateOperator
		{
			set
			{
				this.m_DateOperator = value;
			}
			get
			{
				return this.m_DateOperator;
			}
		}
		public int KmkId
		{
			set
			{
				this.m_KmkId = value;
				if (this.m_KmkIdOperator == WhereQueryOperator.Undefined)
				{
					this.m_KmkIdOperator = WhereQueryOperator.Equal;
				}
			}
			get
			{
				return this.m_KmkId;
			}
		}
		public List<int> KmkIdCollection
		{
			set
			{
				this.m_KmkIdCollection = value;
				if (this.m_KmkIdOperator == WhereQueryOperator.Undefined)
				{
					this.m_KmkIdOperator = WhereQueryOperator.FieldCollection;
				}
			}
			get
			{
				return this.m_KmkIdCollection;
			}
		}
		public WhereQueryOperator KmkIdOperator
		{
			set
			{
				this.m_KmkIdOperator = value;
			}
			get
			{
				return this.m_KmkIdOperator;
			}
		}
		/// <summary>
		/// Selects the sort key; None and Journal (alias Id) are the only choices.
		/// </summary>
		public OrderByType OrderBy
		{
			set
			{
				this.m_OrderBy = value;
			}
			get
			{
				return this.m_OrderBy;
			}
		}
		public bool OrderByDirection
		{
			set
			{
				this.m_OrderByDirection = value;
			}
			get
			{
				return this.m_OrderByDirection;
			}
		}

		//* Public Methods

		public string GetInvalidMessage()
		{
			// Holds the text from the most recent Validate call; it is empty before Validate has
			// run or after a passing run.
			return this.m_InvalidMessage;
		}

        /// <summary>
        /// Hides the base method with a typed overload; the copying itself is done by
        /// BusinessEntityBase.CopyTo.
        /// </summary>
        public new void CopyTo(BECashFlowAdjustedJournalDataCondition obj)
		{
			base.CopyTo((BusinessEntityBase)obj);
		}

        public new BECashFlowAdjustedJournalDataCondition Clone()
		{
			// The cast throws InvalidCastException if the base clone is not a
			// BECashFlowAdjustedJournalDataCondition.
			return (BECashFlowAdjustedJournalDataCondition)base.Clone();
		}
	}
	#endregion
}
