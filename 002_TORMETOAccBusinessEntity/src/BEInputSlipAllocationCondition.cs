/*
 * Holds the search conditions for bulk allocation input slips and checks them before a query uses
 * them. Each searchable item has three parts: a single value, a list of values and a
 * WhereQueryOperator. The value and list setters fill in the operator only while it is still None:
 * a value gives Equal and a list gives Collection. Validate runs one private check per item, in a
 * fixed order. Each check hands the single value and the list to the matching static validator,
 * and the error texts are joined into one message that GetInvalidMessage returns.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
	#region BEInputSlipAllocationCondition

	/// <summary>
	/// ビジネスエンティティ　一括消込入力検索条件
	/// </summary>
	[Serializable()]
	public class BEInputSlipAllocationCondition : BusinessEntityBase, IBusinessEntityBase
	{
		#region "private field"
		#region 条件フィールド
		/// <summary>
		/// Single-value conditions. The checks below treat 0, InputProgramClass.None, IntDate.Empty
		/// or a null/empty string as "not set" and skip that value.
		/// </summary>
		private JournalState m_State;
		/// <summary>
		/// Each operator field belongs to the value and list fields next to it. Only the value and
		/// list setters read it, and they change it only while it equals WhereQueryOperator.None.
		/// </summary>
		private WhereQueryOperator m_StateOperator;
		private int m_Id;
		private WhereQueryOperator m_IdOperator;
		private InputProgramClass m_InputProgramClass;
		private WhereQueryOperator m_InputProgramClassOperator;
		private IntDate m_Date;
		private WhereQueryOperator m_DateOperator;
		private Int32 m_MgrId;
		private WhereQueryOperator m_MgrIdOperator;
		private Int32 m_BuId;
		private WhereQueryOperator m_BuIdOperator;
		private Int32 m_KmkId;
		private WhereQueryOperator m_KmkIdOperator;
		private Int32 m_HojoId;
		private WhereQueryOperator m_HojoIdOperator;
		private Int32 m_ShoId;
		private WhereQueryOperator m_ShoIdOperator;
		private Int32 m_TaxClassId;
		private WhereQueryOperator m_TaxClassIdOperator;
		/// <summary>
		/// FundTradeMode has a value, list and operator like the others, but no check method, so
		/// Validate never looks at it.
		/// </summary>
		private bool m_FundTradeMode;
		private WhereQueryOperator m_FundTradeModeOperator;
		private Int32 m_AllocationBasisId;
		private WhereQueryOperator m_AllocationBasisIdOperator;
		/// <summary>
		/// May hold null; the Summary getter hides this by returning string.Empty.
		/// </summary>
		private String m_Summary;
		private WhereQueryOperator m_SummaryOperator;
		#endregion

		#region 複数検索条件フィールド
		/// <summary>
		/// Every list starts as an empty list, so its getter returns a non-null list unless a
		/// caller assigns null through the setter. Callers can add items through the getter without
		/// touching the operator; only assigning a whole list runs the operator rule.
		/// </summary>
		private List<JournalState> m_StateCollection = new List<JournalState>();
		private List<int> m_IdCollection = new List<int>();
		private List<InputProgramClass> m_InputProgramClassCollection = new List<InputProgramClass>();
		private List<IntDate> m_DateCollection = new List<IntDate>();
		private List<Int32> m_MgrIdCollection = new List<Int32>();
		private List<Int32> m_BuIdCollection = new List<Int32>();
		private List<Int32> m_KmkIdCollection = new List<Int32>();
		private List<Int32> m_HojoIdCollection = new List<Int32>();
		private List<Int32> m_ShoIdCollection = new List<Int32>();
		private List<Int32> m_TaxClassIdCollection = new List<Int32>();
		private List<bool> m_FundTradeModeCollection = new List<bool>();
		private List<Int32> m_AllocationBasisIdCollection = new List<Int32>();
		private List<String> m_SummaryCollection = new List<String>();
		#endregion

		#region 内部フィールド
		/// <summary>
		/// Result of the last Validate call. It is empty before the first call and after a call
		/// that passed.
		/// </summary>
		private string m_InvalidMessage = string.Empty;
		#endregion
		#endregion

		#region "Constructor"
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BEInputSlipAllocationCondition()
		{
			// 伝票状態の初期値はJournalState.Registered
			this.State = JournalState.Registered;
			// The list is seeded through the getter, so only the State setter can affect
			// StateOperator here.
			this.StateCollection.Add(JournalState.Registered);
			// Set last so it replaces whatever the State setter chose, here Equal if the operator
			// was None. A new condition therefore searches by the single Registered state in the
			// list-compatible mode.
			this.StateOperator = WhereQueryOperator.UserCollectionCompatibleSingle;
		}
		#endregion

		#region "プロパティ"
		#region "伝票状態プロパティ"
		/// <summary>
		/// 検索条件  伝票状態
		/// </summary>
		public JournalState State
		{
			get { return this.m_State; }
			set
			{
				// Storing a value never clears or downgrades an operator that is already set. For
				// example, StateOperator = Collection followed by State = Void keeps Collection.
				this.m_State = value;
				if (this.m_StateOperator == WhereQueryOperator.None)
				{
					this.m_StateOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 検索条件  伝票状態コレクション
		/// </summary>
		public List<JournalState> StateCollection
		{
			get { return this.m_StateCollection; }
			set
			{
				// The list is stored by reference, so later changes to the caller's list show up
				// in this condition.
				this.m_StateCollection = value;
				if (this.m_StateOperator == WhereQueryOperator.None)
				{
					this.m_StateOperator = WhereQueryOperator.Collection;
				}
			}
		}
	
		/// <summary>
		/// 検索条件  伝票状態オペレータプロパティ
		/// </summary>
		public WhereQueryOperator StateOperator
		{
			get { return this.m_StateOperator; }
			// Plain assignment with no checks. Setting None here lets the next value or list
			// assignment choose the operator again.
			set { this.m_StateOperator = value; }
		}
		#endregion

		#region "伝票IDプロパティ"
		#region 伝票ID検査メソッド
		/// <summary>
		/// プロパティIdの検査メソッド
		/// </summary>
		private string ValidateId()
		{
			// The same action checks the single value and each list item.
			// BEInputSlipAllocation.ValidateId reports a bad id by throwing TormetoBEException.
			Action<int> valid = (int id) =>
			{
				BEInputSlipAllocation.ValidateId(id, true);
			};

			// Idのバリデート
			if (this.Id != 0)
			{
				// Zero means no single Id was given, so only the list is checked. For example, Id
				// = 0 with IdCollection = {3, 4} checks 3 and 4 only.
				try
				{
					valid(Id);
				}
				catch (TormetoBEException be)
				{
					// An error in the single value returns at once, so the list is not checked in
					// that call and at most one message comes from this item.
					return MessageTool.CreateConditionErrorMessageSingle(be);
				}
			}

			// IdCollection
			return ConditionValidator.ValidateCollection(IdCollection, valid);
		}
		#endregion
		/// <summary>
		/// 検索条件  伝票ID
		/// </summary>
		public int Id
		{
			get { return this.m_Id; }
			set
			{
				// First assignment wins. Id = 5 and then IdCollection = {1, 2} leaves IdOperator
				// at Equal, because the value setter already moved it off None.
				this.m_Id = value;
				if (this.m_IdOperator == WhereQueryOperator.None)
				{
					this.m_IdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 検索条件  伝票IDコレクション
		/// </summary>
		public List<int> IdCollection
		{
			get { return this.m_IdCollection; }
			set
			{
				// Assigning a list here only picks Collection when nothing set the operator
				// before; after Id was set it stays Equal.
				this.m_IdCollection = value;
				if (this.m_IdOperator == WhereQueryOperator.None)
				{
					this.m_IdOperator = WhereQueryOperator.Collection;
				}
			}
		}

		/// <summary>
		/// 検索条件  伝票IDオペレータプロパティ
		/// </summary>
		public WhereQueryOperator IdOperator
		{
			get { return this.m_IdOperator; }
			set
			{ this.m_IdOperator = value; }
		}
		#endregion

		#region "元票入力元区分プロパティ"
		#region 元票入力元区分検査メソッド
		/// <summary>
		/// プロパティInputProgramClassの検査メソッド
		/// </summary>
		private string ValidateInputProgramClass()
		{
			// Unlike the other checks, this one depends on the operator: while
			// InputProgramClassOperator is None, neither the single value nor any list item is
			// checked.
			Action<InputProgramClass> valid = (InputProgramClass inputProgramClass) =>
			{
				if (InputProgramClassOperator == WhereQueryOperator.None)
				{
					return;
				}
				// Throws TormetoBEException when the class value is rejected; the caller turns it
				// into a message.
				BEInputSlipAllocation.ValidateInputProgramClass(inputProgramClass, true);
			};

			// InputProgramClass.None counts as "not set". Because the setter moves the operator
			// off None, an assigned non-None value is always checked.
			if (this.InputProgramClass != InputProgramClass.None)
			{
				// InputProgramClassのバリデート
				try
				{
					valid(this.InputProgramClass);
				}
				catch (TormetoBEException be)
				{
					return MessageTool.CreateConditionErrorMessageSingle(be);
				}
			}
			// Runs even if the single value was skipped, so list items are checked on their own.
			return ConditionValidator.ValidateCollection(InputProgramClassCollection, valid);
		}
		#endregion
		/// <summary>
		/// 検索条件  元票入力元区分
		/// </summary>
		public InputProgramClass InputProgramClass
		{
			get { return this.m_InputProgramClass; }
			set
			{
				this.m_InputProgramClass = value;
				if (this.m_InputProgramClassOperator == WhereQueryOperator.None)
				{
					this.m_InputProgramClassOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 検索条件  元票入力元区分コレクション
		/// </summary>
		public List<InputProgramClass> InputProgramClassCollection
		{
			get { return this.m_InputProgramClassCollection; }
			set
			{
				this.m_InputProgramClassCollection = value;
				if (this.m_InputProgramClassOperator == WhereQueryOperator.None)
				{
					this.m_InputProgramClassOperator = WhereQueryOperator.Collection;
				}
			}
		}

		/// <summary>
		/// 検索条件  元票入力元区分オペレータプロパティ
		/// </summary>
		public WhereQueryOperator InputProgramClassOperator
		{
			get { return this.m_InputProgramClassOperator; }
			set { this.m_InputProgramClassOperator = value; }
		}
		#endregion

		#region "伝票日付プロパティ"
		#region 伝票日付検査メソッド
		/// <summary>
		/// プロパティDateの検査メソッド
		/// </summary>
		private string ValidateDate()
		{
			// Delegates date rules to the allocation entity, so a date search accepts the same
			// dates that entity accepts.
			Action<IntDate> valid = (IntDate date) =>
			{
				BEInputSlipAllocation.ValidateDate(date, true);
			};

			// Dateのバリデート
			if (this.Date != IntDate.Empty)
			{
				// Reached only when Date differs from IntDate.Empty; an unset date is left out of
				// the check.
				try
				{
					valid(Date);
				}
				catch (TormetoBEException be)
				{
					return MessageTool.CreateConditionErrorMessageSingle(be);
				}
			}

			// DateCollection
			return ConditionValidator.ValidateCollection(DateCollection, valid);
		}
		#endregion
		/// <summary>
		/// 検索条件  伝票日付
		/// </summary>
		public IntDate Date
		{
			get { return this.m_Date; }
			set
			{
				this.m_Date = value;
				if (this.m_DateOperator == WhereQueryOperator.None)
				{
					this.m_DateOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 検索条件  伝票日付コレクション
		/// </summary>
		public List<IntDate> DateCollection
		{
			get { return this.m_DateCollection; }
			set
			{
				this.m_DateCollection = value;
				if (this.m_DateOperator == WhereQueryOperator.None)
				{
					this.m_DateOperator = WhereQueryOperator.Collection;
				}
			}
		}

		/// <summary>
		/// 検索条件  伝票日付オペレータプロパティ
		/// </summary>
		public WhereQueryOperator DateOperator
		{
			get { return this.m_DateOperator; }
			set { this.m_DateOperator = value; }
		}
		#endregion

		#region "起票者IDプロパティ"
		#region 起票者ID検査メソッド
		/// <summary>
		/// プロパティMgrIdの検査メソッド
		/// </summary>
		private string ValidateMgrId()
		{
			// Author id items are checked with the entity's own rule, with the second argument set
			// to true as in every other check here.
			Action<Int32> valid = (Int32 mgrId) =>
			{
				BEInputSlipAllocation.ValidateMgrId(mgrId, true);
			};

			// MgrIdのバリデート
			if (this.MgrId != 0)
			{
				// MgrId 0 means unset and is skipped; any other value, negative ones included,
				// goes to the validator.
				try
				{
					valid(MgrId);
				}
				catch (TormetoBEException be)
				{
					return MessageTool.CreateConditionErrorMessageSingle(be);
				}
			}

			// MgrIdCollection
			return ConditionValidator.ValidateCollection(MgrIdCollection, valid);
		}
		#endregion
		/// <summary>
		/// 検索条件  起票者ID
		/// </summary>
		public Int32 MgrId
		{
			get { return this.m_MgrId; }
			set
			{
				// Same rule as the other value setters: MgrIdOperator becomes Equal only if it was
				// None.
				this.m_MgrId = value;
				if (this.m_MgrIdOperator == WhereQueryOperator.None)
				{
					this.m_MgrIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 検索条件  起票者IDコレクション
		/// </summary>
		public List<Int32> MgrIdCollection
		{
			get { return this.m_MgrIdCollection; }
			set
			{
				this.m_MgrIdCollection = value;
				if (this.m_MgrIdOperator == WhereQueryOperator.None)
				{
					this.m_MgrIdOperator = WhereQueryOperator.Collection;
				}
			}
		}

		/// <summary>
		/// 検索条件  起票者IDオペレータプロパティ
		/// </summary>
		public WhereQueryOperator MgrIdOperator
		{
			get { return this.m_MgrIdOperator; }
			set { this.m_MgrIdOperator = value; }
		}
		#endregion

		#region "部門IDプロパティ"
		#region 部門ID検査メソッド
		/// <summary>
		/// プロパティBuIdの検査メソッド
		/// </summary>
		private string ValidateBuId()
		{
			// Department ids follow the same pattern: a non-zero single value first, then every
			// list item.
			Action<Int32> valid = (Int32 buId) =>
			{
				BEInputSlipAllocation.ValidateBuId(buId, true);
			};

			// BuIdのバリデート
			if (this.BuId != 0)
			{
				// An error here returns the single-value message, and BuIdCollection is not
				// checked in the same call.
				try
				{
					valid(BuId);
				}
				catch (TormetoBEException be)
				{
					return MessageTool.CreateConditionErrorMessageSingle(be);
				}
			}

			// BuIdCollection
			return ConditionValidator.ValidateCollection(BuIdCollection, valid);
		}
		#endregion
		/// <summary>
		/// 検索条件  部門ID
		/// </summary>
		public Int32 BuId
		{
			get { return this.m_BuId; }
			set
			{
				this.m_BuId = value;
				if (this.m_BuIdOperator == WhereQueryOperator.None)
				{
					this.m_BuIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 検索条件  部門IDコレクション
		/// </summary>
		public List<Int32> BuIdCollection
		{
			get { return this.m_BuIdCollection; }
			set
			{
				this.m_BuIdCollection = value;
				if (this.m_BuIdOperator == WhereQueryOperator.None)
				{
					this.m_BuIdOperator = WhereQueryOperator.Collection;
				}
			}
		}

		/// <summary>
		/// 検索条件  部門IDオペレータプロパティ
		/// </summary>
		public WhereQueryOperator BuIdOperator
		{
			get { return this.m_BuIdOperator; }
			set { this.m_BuIdOperator = value; }
		}
		#endregion

		#region "科目IDプロパティ"
		#region 科目ID検査メソッド
		/// <summary>
		/// プロパティKmkIdの検査メソッド
		/// </summary>
		private string ValidateKmkId()
		{
			// Account ids are checked by BEInputSlipAllocation.ValidateKmkId; a rejection comes
			// back as a TormetoBEException.
			Action<Int32> valid = (Int32 kmkId) =>
			{
				BEInputSlipAllocation.ValidateKmkId(kmkId, true);
			};

			// KmkIdのバリデート
			if (this.KmkId != 0)
			{
				try
				{
					valid(KmkId);
				}
				catch (TormetoBEException be)
				{
					return MessageTool.CreateConditionErrorMessageSingle(be);
				}
			}

			// KmkIdCollection
			return ConditionValidator.ValidateCollection(KmkIdCollection, valid);
		}
		#endregion
		/// <summary>
		/// 検索条件  科目ID
		/// </summary>
		public Int32 KmkId
		{
			get { return this.m_KmkId; }
			set
			{
				this.m_KmkId = value;
				if (this.m_KmkIdOperator == WhereQueryOperator.None)
				{
					this.m_KmkIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 検索条件  科目IDコレクション
		/// </summary>
		public List<Int32> KmkIdCollection
		{
			get { return this.m_KmkIdCollection; }
			set
			{
				this.m_KmkIdCollection = value;
				if (this.m_KmkIdOperator == WhereQueryOperator.None)
				{
					this.m_KmkIdOperator = WhereQueryOperator.Collection;
				}
			}
		}

		/// <summary>
		/// 検索条件  科目IDオペレータプロパティ
		/// </summary>
		public WhereQueryOperator KmkIdOperator
		{
			get { return this.m_KmkIdOperator; }
			set { this.m_KmkIdOperator = value; }
		}
		#endregion

		#region "補助科目IDプロパティ"
		#region 補助科目ID検査メソッド
		/// <summary>
		/// プロパティHojoIdの検査メソッド
		/// </summary>
		private string ValidateHojoId()
		{
			// Sub-account ids use the same single-then-list order as the other integer items.
			Action<Int32> valid = (Int32 hojoId) =>
			{
				BEInputSlipAllocation.ValidateHojoId(hojoId, true);
			};

			// HojoIdのバリデート
			if (this.HojoId != 0)
			{
				try
				{
					valid(HojoId);
				}
				catch (TormetoBEException be)
				{
					return MessageTool.CreateConditionErrorMessageSingle(be);
				}
			}

			// HojoIdCollection
			return ConditionValidator.ValidateCollection(HojoIdCollection, valid);
		}
		#endregion
		/// <summary>
		/// 検索条件  補助科目ID
		/// </summary>
		public Int32 HojoId
		{
			get { return this.m_HojoId; }
			set
			{
				this.m_HojoId = value;
				if (this.m_HojoIdOperator == WhereQueryOperator.None)
				{
					this.m_HojoIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 検索条件  補助科目IDコレクション
		/// </summary>
		public List<Int32> HojoIdCollection
		{
			get { return this.m_HojoIdCollection; }
			set
			{
				this.m_HojoIdCollection = value;
				if (this.m_HojoIdOperator == WhereQueryOperator.None)
				{
					this.m_HojoIdOperator = WhereQueryOperator.Collection;
				}
			}
		}

		/// <summary>
		/// 検索条件  補助科目IDオペレータプロパティ
		/// </summary>
		public WhereQueryOperator HojoIdOperator
		{
			get { return this.m_HojoIdOperator; }
			set { this.m_HojoIdOperator = value; }
		}
		#endregion

		#region "消費税仕訳コードプロパティ"
		#region 消費税仕訳コード検査メソッド
		/// <summary>
		/// プロパティShoIdの検査メソッド
		/// </summary>
		private string ValidateShoId()
		{
			// Tax journal codes are checked only when ShoId is non-zero, and then against
			// ShoIdCollection.
			Action<Int32> valid = (Int32 shoId) =>
			{
				BEInputSlipAllocation.ValidateShoId(shoId, true);
			};

			// ShoIdのバリデート
			if (this.ShoId != 0)
			{
				try
				{
					valid(ShoId);
				}
				catch (TormetoBEException be)
				{
					return MessageTool.CreateConditionErrorMessageSingle(be);
				}
			}

			// ShoIdCollection
			return ConditionValidator.ValidateCollection(ShoIdCollection, valid);
		}
		#endregion
		/// <summary>
		/// 検索条件  消費税仕訳コード
		/// </summary>
		public Int32 ShoId
		{
			get { return this.m_ShoId; }
			set
			{
				this.m_ShoId = value;
				if (this.m_ShoIdOperator == WhereQueryOperator.None)
				{
					this.m_ShoIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 検索条件  消費税仕訳コードコレクション
		/// </summary>
		public List<Int32> ShoIdCollection
		{
			get { return this.m_ShoIdCollection; }
			set
			{
				this.m_ShoIdCollection = value;
				if (this.m_ShoIdOperator == WhereQueryOperator.None)
				{
					this.m_ShoIdOperator = WhereQueryOperator.Collection;
				}
			}
		}

		/// <summary>
		/// 検索条件  消費税仕訳コードオペレータプロパティ
		/// </summary>
		public WhereQueryOperator ShoIdOperator
		{
			get { return this.m_ShoIdOperator; }
			set { this.m_ShoIdOperator = value; }
		}
		#endregion

		#region "税区分IDプロパティ"
		#region 税区分ID検査メソッド
		/// <summary>
		/// プロパティTaxClassIdの検査メソッド
		/// </summary>
		private string ValidateTaxClassId()
		{
			// Tax class ids are validated the same way; zero is never passed to the validator as a
			// single value.
			Action<Int32> valid = (Int32 taxClassId) =>
			{
				BEInputSlipAllocation.ValidateTaxClassId(taxClassId, true);
			};

			// TaxClassIdのバリデート
			if (this.TaxClassId != 0)
			{
				try
				{
					valid(TaxClassId);
				}
				catch (TormetoBEException be)
				{
					return MessageTool.CreateConditionErrorMessageSingle(be);
				}
			}

			// TaxClassIdCollection
			return ConditionValidator.ValidateCollection(TaxClassIdCollection, valid);
		}
		#endregion
		/// <summary>
		/// 検索条件  税区分ID
		/// </summary>
		public Int32 TaxClassId
		{
			get { return this.m_TaxClassId; }
			set
			{
				// Changing only the value keeps an operator already set by TaxClassIdCollection or
				// TaxClassIdOperator.
				this.m_TaxClassId = value;
				if (this.m_TaxClassIdOperator == WhereQueryOperator.None)
				{
					this.m_TaxClassIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 検索条件  税区分IDコレクション
		/// </summary>
		public List<Int32> TaxClassIdCollection
		{
			get { return this.m_TaxClassIdCollection; }
			set
			{
				this.m_TaxClassIdCollection = value;
				if (this.m_TaxClassIdOperator == WhereQueryOperator.None)
				{
					this.m_TaxClassIdOperator = WhereQueryOperator.Collection;
				}
			}
		}

		/// <summary>
		/// 検索条件  税区分IDオペレータプロパティ
		/// </summary>
		public WhereQueryOperator TaxClassIdOperator
		{
			get { return this.m_TaxClassIdOperator; }
			set { this.m_TaxClassIdOperator = value; }
		}
		#endregion

		#region "資金繰り対象フラグプロパティ"
		/// <summary>
		/// 検索条件  資金繰り対象フラグ
		/// </summary>
		public bool FundTradeMode
		{
			get { return this.m_FundTradeMode; }
			set
			{
				// false is the field default, so a condition where FundTradeMode was never
				// assigned looks the same as one set to false. Only FundTradeModeOperator tells
				// them apart.
				this.m_FundTradeMode = value;
				if (this.m_FundTradeModeOperator == WhereQueryOperator.None)
				{
					this.m_FundTradeModeOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 検索条件  資金繰り対象フラグコレクション
		/// </summary>
		public List<bool> FundTradeModeCollection
		{
			get { return this.m_FundTradeModeCollection; }
			set
			{
				this.m_FundTradeModeCollection = value;
				if (this.m_FundTradeModeOperator == WhereQueryOperator.None)
				{
					this.m_FundTradeModeOperator = WhereQueryOperator.Collection;
				}
			}
		}

		/// <summary>
		/// 検索条件  資金繰り対象フラグオペレータプロパティ
		/// </summary>
		public WhereQueryOperator FundTradeModeOperator
		{
			get { return this.m_FundTradeModeOperator; }
			set { this.m_FundTradeModeOperator = value; }
		}
		#endregion

		#region "参照伝票IDプロパティ"
		#region 参照伝票ID検査メソッド
		/// <summary>
		/// プロパティAllocationBasisIdの検査メソッド
		/// </summary>
		private string ValidateAllocationBasisId()
		{
			// Reference slip ids go through BEInputSlipAllocation.ValidateAllocationBasisId, one
			// call per value.
			Action<Int32> valid = (Int32 allocationBasisId) =>
			{
				BEInputSlipAllocation.ValidateAllocationBasisId(allocationBasisId, true);
			};

			// AllocationBasisIdのバリデート
			if (this.AllocationBasisId != 0)
			{
				// Non-zero AllocationBasisId only; a zero value leaves just the list to check.
				try
				{
					valid(AllocationBasisId);
				}
				catch (TormetoBEException be)
				{
					return MessageTool.CreateConditionErrorMessageSingle(be);
				}
			}

			// AllocationBasisIdCollection
			return ConditionValidator.ValidateCollection(AllocationBasisIdCollection, valid);
		}
		#endregion
		/// <summary>
		/// 検索条件  参照伝票ID
		/// </summary>
		public Int32 AllocationBasisId
		{
			get { return this.m_AllocationBasisId; }
			set
			{
				this.m_AllocationBasisId = value;
				if (this.m_AllocationBasisIdOperator == WhereQueryOperator.None)
				{
					this.m_AllocationBasisIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 検索条件  参照伝票IDコレクション
		/// </summary>
		public List<Int32> AllocationBasisIdCollection
		{
			get { return this.m_AllocationBasisIdCollection; }
			set
			{
				this.m_AllocationBasisIdCollection = value;
				if (this.m_AllocationBasisIdOperator == WhereQueryOperator.None)
				{
					this.m_AllocationBasisIdOperator = WhereQueryOperator.Collection;
				}
			}
		}

		/// <summary>
		/// 検索条件  参照伝票IDオペレータプロパティ
		/// </summary>
		public WhereQueryOperator AllocationBasisIdOperator
		{
			get { return this.m_AllocationBasisIdOperator; }
			set { this.m_AllocationBasisIdOperator = value; }
		}
		#endregion

		#region "摘要文字列プロパティ"
		#region 摘要文字列検査メソッド
		/// <summary>
		/// プロパティSummaryの検査メソッド
		/// </summary>
		private string ValidateSummary()
		{
			// Summary text is checked item by item with the entity's summary rule.
			Action<String> valid = (String summary) =>
			{
				BEInputSlipAllocation.ValidateSummary(summary, true);
			};

			// Summaryのバリデート
			if (!string.IsNullOrEmpty(this.Summary))
			{
				// The getter turns null into empty, and IsNullOrEmpty then skips it. Both an unset
				// and an empty Summary leave the single value unchecked.
				try
				{
					valid(Summary);
				}
				catch (TormetoBEException be)
				{
					return MessageTool.CreateConditionErrorMessageSingle(be);
				}
			}

			// SummaryCollection
			return ConditionValidator.ValidateCollection(SummaryCollection, valid);
		}
		#endregion
		/// <summary>
		/// 検索条件  摘要文字列
		/// </summary>
		public String Summary
		{
			// Never returns null, so callers can read it without a null check even when nothing or
			// null was assigned.
			get
			{if (this.m_Summary != null) 
				{ return this.m_Summary;}
			else
				{ return string.Empty; }
			}
			set
			{
				// Assigning null still sets SummaryOperator to Equal when it was None, even though
				// the getter then reports an empty string.
				this.m_Summary = value;
				if (this.m_SummaryOperator == WhereQueryOperator.None)
				{
					this.m_SummaryOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 検索条件  摘要文字列コレクション
		/// </summary>
		public List<String> SummaryCollection
		{
			get { return this.m_SummaryCollection; }
			set
			{
				this.m_SummaryCollection = value;
				if (this.m_SummaryOperator == WhereQueryOperator.None)
				{
					this.m_SummaryOperator = WhereQueryOperator.Collection;
				}
			}
		}

		/// <summary>
		/// 検索条件  摘要文字列オペレータプロパティ
		/// </summary>
		public WhereQueryOperator SummaryOperator
		{
			get { return this.m_SummaryOperator; }
			set { this.m_SummaryOperator = value; }
		}
		#endregion
		#endregion

		#region "メソッド"

		#region コレクションプロパティ検査メソッド

		/// <summary>
		/// プロパティStateの検査メソッド
		/// </summary>
		private string ValidateState()
		{
			// State is checked by BEJournalAllocation.ValidateState, not by a
			// BEInputSlipAllocation method as the other items are.
			Action<JournalState> valid = (JournalState state) =>
			{
				BEJournalAllocation.ValidateState(state, true);
			};

			// Stateのバリデート
			try
			{
				// No "unset" test here: the single State is always checked, since the constructor
				// gives it Registered.
				valid(State);
			}
			catch (TormetoBEException be)
			{
				return MessageTool.CreateConditionErrorMessageSingle(be);
			}

			// StateCollection
			return ConditionValidator.ValidateCollection(StateCollection, valid);
		}
		#endregion

		#region "共有メソッド"
		#region Validate
		/// <summary>
		/// 条件の検査
		/// </summary>
		public bool Validate()
		{
			// Builds one message from every check. A check that passes contributes an empty
			// string.
			StringBuilder result = new StringBuilder();
			// Clears the previous result, so an earlier failure does not carry over into a call
			// that now passes.
			this.m_InvalidMessage = string.Empty;

			// The order of these calls sets the order of the texts in the message. For example, an
			// Id error "A" and a Date error "B" give "AB"; no separator is added here.
			result.Append(ValidateId());
			result.Append(ValidateInputProgramClass());
			result.Append(ValidateDate());
			result.Append(ValidateMgrId());
			result.Append(ValidateBuId());
			result.Append(ValidateKmkId());
			result.Append(ValidateHojoId());
			result.Append(ValidateShoId());
			result.Append(ValidateTaxClassId());
			result.Append(ValidateAllocationBasisId());
			result.Append(ValidateSummary());
			// State is checked last, after all the single-value and list checks above.
			result.Append(ValidateState());

			// Any non-empty text means at least one check failed. The joined text is kept for
			// GetInvalidMessage and the method returns false.
			if (0 < result.Length)
			{
				this.m_InvalidMessage = result.ToString();
				return false;
			}

			return true;
		}
		#endregion
		#region GetInvalidMessage
		/// <summary>
		/// 不正理由の取得
		/// </summary>
		/// <returns>不正理由</returns>
		public string GetInvalidMessage()
		{
			// Valid only after Validate has run; it returns whatever the latest call stored.
			return this.m_InvalidMessage;
		}
		#endregion
		#region CopyTo
		/// <summary>
		/// 複製
		/// </summary>
		/// <param name="copy">複製先</param>
		public void CopyTo(BEInputSlipAllocationCondition copy)
		{
			// All copying is left to BusinessEntityBase.CopyTo; this overload only narrows the
			// parameter type.
			base.CopyTo(copy);
		}
		#endregion
		#region Clone
		/// <summary>
		/// 複製
		/// </summary>
		/// <returns>複製結果</returns>
		public new BEInputSlipAllocationCondition Clone()
		{
			// Hides the base Clone with a typed result. The cast throws InvalidCastException if
			// base.Clone returns something that is not this class. A call made through a
			// base-class reference runs the base method instead.
			return (BEInputSlipAllocationCondition)base.Clone();
		}
		#endregion
		#endregion

		#endregion
	}
	#endregion
}
