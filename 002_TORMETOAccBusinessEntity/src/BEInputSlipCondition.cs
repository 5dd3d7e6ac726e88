/*
 * Holds the search conditions for finding slip-input records, which a caller fills in before a
 * query is built. Each filterable column has a single value, in most cases a list of values, and a
 * WhereQueryOperator. Assigning the value or the whole list through its property picks a default
 * operator, but only while none is set yet. The constructor preloads the state list with Temporary
 * and Registered under IN and orders by Id. Validate runs a private check for most columns: each
 * check passes values to static validators on the journal entity classes, turns a thrown
 * TormetoBEException into a message, and keeps the joined messages for GetInvalidMessage.
 * AdjastFromTo sorts the number and money lists when their operator is BWT.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Marked Serializable so instances can go through .NET serialization; each private field below
    /// is part of that serialized state.
    /// </summary>
    [Serializable]
    public class BEInputSlipCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// Table name tied to this condition entity, kept as a compile-time constant.
        /// </summary>
        public const string PhysicalTableName = "InputSlipCondition";

        /// <summary>
        /// `new` marks this as hiding an inherited member of the same name. Code reading MasterName
        /// through a base-typed reference resolves to the base member, while DisplayEntity below
        /// reads this one.
        /// </summary>
        public new const string MasterName = "伝票入力検索";

        /// <summary>
        /// Declared static readonly rather than const because the value comes from TermTool. It is
        /// read once when the type is initialized, so later changes to the TermTool value are not
        /// seen here.
        /// </summary>
        public static readonly string MgrIdCaption = TermTool.会計区分;
        /// <summary>
        /// Display captions for the condition columns, roughly one per property group below; they
        /// are plain strings with no link in code to the properties they label.
        /// </summary>
        public const string HeaderIdCaption = "ヘッダーID";
        public const string DateCaption = "伝票日付";
        public const string NumberCaption = "伝票番号";
        public const string JournalClassCaption = "仕訳区分";
        public const string StateCaption = "状態区分";
        public const string InputDateTimeCaption = "入力日付";
        public const string InputAreaUserIdCaption = "入力担当者";
        public const string InputProgramClassCaption = "入力プログラム区分";
        public const string JournalAllocationIdCaption = "仕訳配賦ID";
        public const string AuxiliaryInputModeCaption = "入力補助区分";
        public const string InputModuleNameCaption = "入力モジュール名";
        public const string KmkIdCaption = "主科目";
        public const string HojoIdCaption = "補助・中科目";
        public const string ShoIdCaption = "小科目";
        /// <summary>
        /// Static readonly for the same reason as MgrIdCaption: the text comes from TermTool at
        /// type initialization.
        /// </summary>
        public static readonly string BuIdCaption = TermTool.事業;
        /// <summary>
        /// Caption for IncludeNoLabel, the one flag below that carries no operator.
        /// </summary>
        public const string IncludeNoLabelCaption = "フセンなし";
        public const string LabelIdCaption = "フセン";
        public const string LabelStringCaption = "フセン文字列";
        public const string InTranTypeCaption = "内部取引区分";
        public const string MoneyCaption = "金額";
        public const string Number1Caption = "数字1";
        public const string Number2Caption = "数字2";
        /// <summary>
        /// Caption for CheckShikinMasterLock, a boolean condition that has only a value and a
        /// private operator field.
        /// </summary>
        public const string CheckShikinMasterLockCaption = "資金仕訳のマスターロック確認";
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Adding items to StateCollection through its getter does not run the collection setter,
        /// so no operator is chosen automatically; that is why StateOperator is set to IN
        /// explicitly. OrderBy already starts at Id from its field initializer, so the first
        /// assignment only repeats it. A fresh condition therefore filters to the Temporary and
        /// Registered states unless the caller replaces the list or the operator.
        /// </summary>
        public BEInputSlipCondition()
        {
            this.OrderBy = OrderByType.Id;
            this.StateCollection.Add(JournalState.Temporary);
            this.StateCollection.Add(JournalState.Registered);
            this.StateOperator = WhereQueryOperator.IN;
        }

        /// <summary>
        /// Sorts the number and money lists in ascending order when their operator is BWT, so the
        /// smallest value comes first and the largest last. For example, NumberCollection {120, 30,
        /// 75} becomes {30, 75, 120}. It is internal, so code in this assembly must call it before
        /// reading the lists if it relies on that order. All other lists are left in the order they
        /// were entered.
        /// </summary>
        internal void AdjastFromTo()
        {
            // NumberCollection can be replaced with null through its setter; the null test makes
            // that case skip the sort.
            if (this.NumberOperator == WhereQueryOperator.BWT && null != this.NumberCollection)
            {
                this.NumberCollection.Sort();
            }
            // decimal values sort numerically, so MoneyCollection {1000.5, -20} becomes {-20,
            // 1000.5}.
            if (this.MoneyOperator == WhereQueryOperator.BWT)
            {
                this.MoneyCollection.Sort();
            }
        }

        /// <summary>
        /// Every filter column below repeats this pattern: a scalar, a list and an operator.
        /// Assigning the scalar sets the operator to EqualTo, and assigning a whole list sets it to
        /// BWT, in both cases only while the operator is still None. The first assignment therefore
        /// decides the operator. For example, HeaderId = 5 followed by HeaderIdCollection = {1, 9}
        /// leaves HeaderIdOperator at EqualTo. An explicit HeaderIdOperator assignment always
        /// replaces whatever was chosen.
        /// </summary>
        private int m_HeaderId;
        public int HeaderId
        {
            get { return this.m_HeaderId; }
            set
            {
                this.m_HeaderId = value;
                // Only an unset operator is replaced; an operator set by the caller or by an
                // earlier assignment is kept.
                if (this.m_HeaderIdOperator == WhereQueryOperator.None)
                {
                    this.m_HeaderIdOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        /// <summary>
        /// Starts as an empty list so Add works on a new instance. Add, Remove or Clear through the
        /// getter change the list in place without touching HeaderIdOperator; only replacing the
        /// whole list can set it.
        /// </summary>
        private List<int> m_HeaderIdCollection = new List<int>();
        public List<int> HeaderIdCollection
        {
            get { return this.m_HeaderIdCollection; }
            set
            {
                this.m_HeaderIdCollection = value;
                if (this.m_HeaderIdOperator == WhereQueryOperator.None)
                {
                    this.m_HeaderIdOperator = WhereQueryOperator.BWT;
                }
            }
        }

        /// <summary>
        /// The public setter lets a caller choose any operator, whether or not it suits the scalar
        /// or list form that holds the values; nothing in this class checks that pairing.
        /// </summary>
        private WhereQueryOperator m_HeaderIdOperator;
        public WhereQueryOperator HeaderIdOperator
        {
            get { return m_HeaderIdOperator; }
            set { m_HeaderIdOperator = value; }
        }

        /// <summary>
        /// Same value/list/operator pattern; ValidateMgrId treats 0 as not set and checks values
        /// through BEJournalHeader.ValidateMgrId.
        /// </summary>
        private int m_MgrId;
        public int MgrId
        {
            get { return this.m_MgrId; }
            set
            {
                this.m_MgrId = value;
                if (this.m_MgrIdOperator == WhereQueryOperator.None)
                {
                    this.m_MgrIdOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private List<int> m_MgrIdCollection = new List<int>();
        public List<int> MgrIdCollection
        {
            get { return this.m_MgrIdCollection; }
            set
            {
                this.m_MgrIdCollection = value;
                if (this.m_MgrIdOperator == WhereQueryOperator.None)
                {
                    this.m_MgrIdOperator = WhereQueryOperator.BWT;
                }
            }
        }

        private WhereQueryOperator m_MgrIdOperator;
        public WhereQueryOperator MgrIdOperator
        {
            get { return m_MgrIdOperator; }
            set { m_MgrIdOperator = value; }
        }

        /// <summary>
        /// IntDate.Empty, not zero, is the not-set marker that ValidateDate tests for this scalar.
        /// </summary>
        private IntDate m_Date;
        public IntDate Date
        {
            get { return this.m_Date; }
            set
            {
                this.m_Date = value;
                if (this.m_DateOperator == WhereQueryOperator.None)
                {
                    this.m_DateOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private List<IntDate> m_DateCollection = new List<IntDate>();
        public List<IntDate> DateCollection
        {
            get { return this.m_DateCollection; }
            set
            {
                this.m_DateCollection = value;
                if (this.m_DateOperator == WhereQueryOperator.None)
                {
                    this.m_DateOperator = WhereQueryOperator.BWT;
                }
            }
        }

        private WhereQueryOperator m_DateOperator;
        public WhereQueryOperator DateOperator
        {
            get { return m_DateOperator; }
            set { m_DateOperator = value; }
        }

        /// <summary>
        /// Number and NumberCollection are the values AdjastFromTo sorts when NumberOperator is
        /// BWT; ValidateJournalNumber skips a Number of 0.
        /// </summary>
        private int m_Number;
        public int Number
        {
            get { return this.m_Number; }
            set
            {
                this.m_Number = value;
                if (this.m_NumberOperator == WhereQueryOperator.None)
                {
                    this.m_NumberOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private List<int> m_NumberCollection = new List<int>();
        public List<int> NumberCollection
        {
            get { return this.m_NumberCollection; }
            set
            {
                this.m_NumberCollection = value;
                if (this.m_NumberOperator == WhereQueryOperator.None)
                {
                    this.m_NumberOperator = WhereQueryOperator.BWT;
                }
            }
        }

        private WhereQueryOperator m_NumberOperator;
        public WhereQueryOperator NumberOperator
        {
            get { return m_NumberOperator; }
            set { m_NumberOperator = value; }
        }

        /// <summary>
        /// Unlike the id fields, this scalar is validated even if it was never assigned, so the
        /// enum's default value also goes through BEJournalHeader.ValidateJournalClass.
        /// </summary>
        private JournalClass m_JournalClass;
        public JournalClass JournalClass
        {
            get { return this.m_JournalClass; }
            set
            {
                this.m_JournalClass = value;
                if (this.m_JournalClassOperator == WhereQueryOperator.None)
                {
                    this.m_JournalClassOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private List<JournalClass> m_JournalClassCollection = new List<JournalClass>();
        public List<JournalClass> JournalClassCollection
        {
            get { return this.m_JournalClassCollection; }
            set
            {
                this.m_JournalClassCollection = value;
                if (this.m_JournalClassOperator == WhereQueryOperator.None)
                {
                    this.m_JournalClassOperator = WhereQueryOperator.BWT;
                }
            }
        }

        private WhereQueryOperator m_JournalClassOperator;
        public WhereQueryOperator JournalClassOperator
        {
            get { return m_JournalClassOperator; }
            set { m_JournalClassOperator = value; }
        }

        /// <summary>
        /// The constructor has already set StateOperator to IN, so assigning State afterwards keeps
        /// IN because the operator is no longer None. ValidateState checks this scalar on every
        /// call through BEJournalData.ValidateState.
        /// </summary>
        private JournalState m_State;
        public JournalState State
        {
            get { return this.m_State; }
            set
            {
                this.m_State = value;
                if (this.m_StateOperator == WhereQueryOperator.None)
                {
                    this.m_StateOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        /// <summary>
        /// Preloaded by the constructor with two states. Replacing the list drops those two entries
        /// but leaves StateOperator at IN.
        /// </summary>
        private List<JournalState> m_StateCollection = new List<JournalState>();
        public List<JournalState> StateCollection
        {
            get { return this.m_StateCollection; }
            set
            {
                this.m_StateCollection = value;
                if (this.m_StateOperator == WhereQueryOperator.None)
                {
                    this.m_StateOperator = WhereQueryOperator.BWT;
                }
            }
        }

        private WhereQueryOperator m_StateOperator;
        public WhereQueryOperator StateOperator
        {
            get { return m_StateOperator; }
            set { m_StateOperator = value; }
        }

        /// <summary>
        /// Validate has no step for InputDateTime or its list, so any DateTime value is accepted;
        /// only the operator defaulting applies.
        /// </summary>
        private DateTime m_InputDateTime;
        public DateTime InputDateTime
        {
            get { return this.m_InputDateTime; }
            set
            {
                this.m_InputDateTime = value;
                if (this.m_InputDateTimeOperator == WhereQueryOperator.None)
                {
                    this.m_InputDateTimeOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private List<DateTime> m_InputDateTimeCollection = new List<DateTime>();
        public List<DateTime> InputDateTimeCollection
        {
            get { return this.m_InputDateTimeCollection; }
            set
            {
                this.m_InputDateTimeCollection = value;
                if (this.m_InputDateTimeOperator == WhereQueryOperator.None)
                {
                    this.m_InputDateTimeOperator = WhereQueryOperator.BWT;
                }
            }
        }

        private WhereQueryOperator m_InputDateTimeOperator;
        public WhereQueryOperator InputDateTimeOperator
        {
            get { return m_InputDateTimeOperator; }
            set { m_InputDateTimeOperator = value; }
        }

        /// <summary>
        /// ValidateInputAreaUserId treats 0 as not set for this scalar but still checks every list
        /// element.
        /// </summary>
        private int m_InputAreaUserId;
        public int InputAreaUserId
        {
            get { return this.m_InputAreaUserId; }
            set
            {
                this.m_InputAreaUserId = value;
                if (this.m_InputAreaUserIdOperator == WhereQueryOperator.None)
                {
                    this.m_InputAreaUserIdOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private List<int> m_InputAreaUserIdCollection = new List<int>();
        public List<int> InputAreaUserIdCollection
        {
            get { return this.m_InputAreaUserIdCollection; }
            set
            {
                this.m_InputAreaUserIdCollection = value;
                if (this.m_InputAreaUserIdOperator == WhereQueryOperator.None)
                {
                    this.m_InputAreaUserIdOperator = WhereQueryOperator.BWT;
                }
            }
        }

        private WhereQueryOperator m_InputAreaUserIdOperator;
        public WhereQueryOperator InputAreaUserIdOperator
        {
            get { return m_InputAreaUserIdOperator; }
            set { m_InputAreaUserIdOperator = value; }
        }

        /// <summary>
        /// Like JournalClass, this scalar is validated on every call, whether or not it was
        /// assigned.
        /// </summary>
        private InputProgramClass m_InputProgramClass;
        public InputProgramClass InputProgramClass
        {
            get { return this.m_InputProgramClass; }
            set
            {
                this.m_InputProgramClass = value;
                if (this.m_InputProgramClassOperator == WhereQueryOperator.None)
                {
                    this.m_InputProgramClassOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private List<InputProgramClass> m_InputProgramClassCollection = new List<InputProgramClass>();
        public List<InputProgramClass> InputProgramClassCollection
        {
            get { return this.m_InputProgramClassCollection; }
            set
            {
                this.m_InputProgramClassCollection = value;
                if (this.m_InputProgramClassOperator == WhereQueryOperator.None)
                {
                    this.m_InputProgramClassOperator = WhereQueryOperator.BWT;
                }
            }
        }

        private WhereQueryOperator m_InputProgramClassOperator;
        public WhereQueryOperator InputProgramClassOperator
        {
            get { return m_InputProgramClassOperator; }
            set { m_InputProgramClassOperator = value; }
        }

        /// <summary>
        /// 0 means not set; ValidateJournalAllocationId hands the list to
        /// ConditionValidator.ValidateCollection instead of walking it here.
        /// </summary>
        private int m_JournalAllocationId;
        public int JournalAllocationId
        {
            get { return this.m_JournalAllocationId; }
            set
            {
                this.m_JournalAllocationId = value;
                if (this.m_JournalAllocationIdOperator == WhereQueryOperator.None)
                {
                    this.m_JournalAllocationIdOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private List<int> m_JournalAllocationIdCollection = new List<int>();
        public List<int> JournalAllocationIdCollection
        {
            get { return this.m_JournalAllocationIdCollection; }
            set
            {
                this.m_JournalAllocationIdCollection = value;
                if (this.m_JournalAllocationIdOperator == WhereQueryOperator.None)
                {
                    this.m_JournalAllocationIdOperator = WhereQueryOperator.BWT;
                }
            }
        }

        private WhereQueryOperator m_JournalAllocationIdOperator;
        public WhereQueryOperator JournalAllocationIdOperator
        {
            get { return m_JournalAllocationIdOperator; }
            set { m_JournalAllocationIdOperator = value; }
        }

        /// <summary>
        /// Validated on every call through BEJournalHeader.ValidateAuxiliaryInputMode, including
        /// the enum's default value.
        /// </summary>
        private AuxiliaryInputMode m_AuxiliaryInputMode;
        public AuxiliaryInputMode AuxiliaryInputMode
        {
            get { return this.m_AuxiliaryInputMode; }
            set
            {
                this.m_AuxiliaryInputMode = value;
                if (this.m_AuxiliaryInputModeOperator == WhereQueryOperator.None)
                {
                    this.m_AuxiliaryInputModeOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private List<AuxiliaryInputMode> m_AuxiliaryInputModeCollection = new List<AuxiliaryInputMode>();
        public List<AuxiliaryInputMode> AuxiliaryInputModeCollection
        {
            get { return this.m_AuxiliaryInputModeCollection; }
            set
            {
                this.m_AuxiliaryInputModeCollection = value;
                if (this.m_AuxiliaryInputModeOperator == WhereQueryOperator.None)
                {
                    this.m_AuxiliaryInputModeOperator = WhereQueryOperator.BWT;
                }
            }
        }

        private WhereQueryOperator m_AuxiliaryInputModeOperator;
        public WhereQueryOperator AuxiliaryInputModeOperator
        {
            get { return m_AuxiliaryInputModeOperator; }
            set { m_AuxiliaryInputModeOperator = value; }
        }

        private string m_InputModuleName;
        public string InputModuleName
        {
            // A null backing field is read as string.Empty, so callers and ValidateInputModuleName
            // never see null from this getter.
            get { return (this.m_InputModuleName != null) ? this.m_InputModuleName : string.Empty; }
            set
            {
                this.m_InputModuleName = value;
                if (this.m_InputModuleNameOperator == WhereQueryOperator.None)
                {
                    this.m_InputModuleNameOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        /// <summary>
        /// List elements reach the validator exactly as stored; the null-to-empty mapping applies
        /// only to the scalar getter.
        /// </summary>
        private List<string> m_InputModuleNameCollection = new List<string>();
        public List<string> InputModuleNameCollection
        {
            get { return this.m_InputModuleNameCollection; }
            set
            {
                this.m_InputModuleNameCollection = value;
                if (this.m_InputModuleNameOperator == WhereQueryOperator.None)
                {
                    this.m_InputModuleNameOperator = WhereQueryOperator.BWT;
                }
            }
        }

        private WhereQueryOperator m_InputModuleNameOperator;
        public WhereQueryOperator InputModuleNameOperator
        {
            get { return m_InputModuleNameOperator; }
            set { m_InputModuleNameOperator = value; }
        }

        /// <summary>
        /// 0 means not set; values are checked through BEJournalData.ValidateKmkId in
        /// ValidateKmkId.
        /// </summary>
        private int m_KmkId;
        public int KmkId
        {
            get { return this.m_KmkId; }
            set
            {
                this.m_KmkId = value;
                if (this.m_KmkIdOperator == WhereQueryOperator.None)
                {
                    this.m_KmkIdOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private List<int> m_KmkIdCollection = new List<int>();
        public List<int> KmkIdCollection
        {
            get { return this.m_KmkIdCollection; }
            set
            {
                this.m_KmkIdCollection = value;
                if (this.m_KmkIdOperator == WhereQueryOperator.None)
                {
                    this.m_KmkIdOperator = WhereQueryOperator.BWT;
                }
            }
        }

        private WhereQueryOperator m_KmkIdOperator;
        public WhereQueryOperator KmkIdOperator
        {
            get { return m_KmkIdOperator; }
            set { m_KmkIdOperator = value; }
        }

        /// <summary>
        /// 0 means not set; values are checked through BEJournalData.ValidateHojoId.
        /// </summary>
        private int m_HojoId;
        public int HojoId
        {
            get { return this.m_HojoId; }
            set
            {
                this.m_HojoId = value;
                if (this.m_HojoIdOperator == WhereQueryOperator.None)
                {
                    this.m_HojoIdOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private List<int> m_HojoIdCollection = new List<int>();
        public List<int> HojoIdCollection
        {
            get { return this.m_HojoIdCollection; }
            set
            {
                this.m_HojoIdCollection = value;
                if (this.m_HojoIdOperator == WhereQueryOperator.None)
                {
                    this.m_HojoIdOperator = WhereQueryOperator.BWT;
                }
            }
        }

        private WhereQueryOperator m_HojoIdOperator;
        public WhereQueryOperator HojoIdOperator
        {
            get { return m_HojoIdOperator; }
            set { m_HojoIdOperator = value; }
        }

        /// <summary>
        /// 0 means not set; ValidateShoId passes the list to ConditionValidator.ValidateCollection.
        /// </summary>
        private int m_ShoId;
        public int ShoId
        {
            get { return this.m_ShoId; }
            set
            {
                this.m_ShoId = value;
                if (this.m_ShoIdOperator == WhereQueryOperator.None)
                {
                    this.m_ShoIdOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private List<int> m_ShoIdCollection = new List<int>();
        public List<int> ShoIdCollection
        {
            get { return this.m_ShoIdCollection; }
            set
            {
                this.m_ShoIdCollection = value;
                if (this.m_ShoIdOperator == WhereQueryOperator.None)
                {
                    this.m_ShoIdOperator = WhereQueryOperator.BWT;
                }
            }
        }

        private WhereQueryOperator m_ShoIdOperator;
        public WhereQueryOperator ShoIdOperator
        {
            get { return m_ShoIdOperator; }
            set { m_ShoIdOperator = value; }
        }

        /// <summary>
        /// 0 means not set; values are checked through BEJournalData.ValidateBuId.
        /// </summary>
        private int m_BuId;
        public int BuId
        {
            get { return this.m_BuId; }
            set
            {
                this.m_BuId = value;
                if (this.m_BuIdOperator == WhereQueryOperator.None)
                {
                    this.m_BuIdOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private List<int> m_BuIdCollection = new List<int>();
        public List<int> BuIdCollection
        {
            get { return this.m_BuIdCollection; }
            set
            {
                this.m_BuIdCollection = value;
                if (this.m_BuIdOperator == WhereQueryOperator.None)
                {
                    this.m_BuIdOperator = WhereQueryOperator.BWT;
                }
            }
        }

        private WhereQueryOperator m_BuIdOperator;
        public WhereQueryOperator BuIdOperator
        {
            get { return m_BuIdOperator; }
            set { m_BuIdOperator = value; }
        }

        /// <summary>
        /// Plain flag with no operator: the setter has no side effect and Validate does not read
        /// it.
        /// </summary>
        private bool m_IncludeNoLabel;
        public bool IncludeNoLabel
        {
            get { return this.m_IncludeNoLabel; }
            set { this.m_IncludeNoLabel = value; }
        }

        /// <summary>
        /// 0 means not set; ValidateLabelId checks values through BEJournalRem.ValidateLabelId and
        /// the list through ConditionValidator.
        /// </summary>
        private int m_LabelId;
        public int LabelId
        {
            get { return this.m_LabelId; }
            set
            {
                this.m_LabelId = value;
                if (this.m_LabelIdOperator == WhereQueryOperator.None)
                {
                    this.m_LabelIdOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private List<int> m_LabelIdCollection = new List<int>();
        public List<int> LabelIdCollection
        {
            get { return this.m_LabelIdCollection; }
            set
            {
                this.m_LabelIdCollection = value;
                if (this.m_LabelIdOperator == WhereQueryOperator.None)
                {
                    this.m_LabelIdOperator = WhereQueryOperator.BWT;
                }
            }
        }

        private WhereQueryOperator m_LabelIdOperator;
        public WhereQueryOperator LabelIdOperator
        {
            get { return m_LabelIdOperator; }
            set { m_LabelIdOperator = value; }
        }

        /// <summary>
        /// This string column has a scalar and an operator but no list. The getter maps null to
        /// empty, and ValidateLabelString checks only a non-empty value.
        /// </summary>
        private string m_LabelString;
        public string LabelString
        {
            get { return (this.m_LabelString != null) ? this.m_LabelString : string.Empty; }
            set
            {
                this.m_LabelString = value;
                if (this.m_LabelStringOperator == WhereQueryOperator.None)
                {
                    this.m_LabelStringOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private WhereQueryOperator m_LabelStringOperator;
        public WhereQueryOperator LabelStringOperator
        {
            get { return m_LabelStringOperator; }
            set { m_LabelStringOperator = value; }
        }

        /// <summary>
        /// Validated on every call, default value included, through
        /// BEJournalRem.ValidateInTranType.
        /// </summary>
        private InTranType m_InTranType;
        public InTranType InTranType
        {
            get { return this.m_InTranType; }
            set
            {
                this.m_InTranType = value;
                if (this.m_InTranTypeOperator == WhereQueryOperator.None)
                {
                    this.m_InTranTypeOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private List<InTranType> m_InTranTypeCollection = new List<InTranType>();
        public List<InTranType> InTranTypeCollection
        {
            get { return this.m_InTranTypeCollection; }
            set
            {
                this.m_InTranTypeCollection = value;
                if (this.m_InTranTypeOperator == WhereQueryOperator.None)
                {
                    this.m_InTranTypeOperator = WhereQueryOperator.BWT;
                }
            }
        }

        private WhereQueryOperator m_InTranTypeOperator;
        public WhereQueryOperator InTranTypeOperator
        {
            get { return m_InTranTypeOperator; }
            set { m_InTranTypeOperator = value; }
        }

        /// <summary>
        /// ValidateMoney checks this scalar even if it was never assigned, so 0m is passed to
        /// BEJournalData.ValidateMoney on each Validate call.
        /// </summary>
        private decimal m_Money;
        public decimal Money
        {
            get { return this.m_Money; }
            set
            {
                this.m_Money = value;
                if (this.m_MoneyOperator == WhereQueryOperator.None)
                {
                    this.m_MoneyOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        /// <summary>
        /// AdjastFromTo sorts this list in place when MoneyOperator is BWT.
        /// </summary>
        private List<decimal> m_MoneyCollection = new List<decimal>();
        public List<decimal> MoneyCollection
        {
            get { return this.m_MoneyCollection; }
            set
            {
                this.m_MoneyCollection = value;
                if (this.m_MoneyOperator == WhereQueryOperator.None)
                {
                    this.m_MoneyOperator = WhereQueryOperator.BWT;
                }
            }
        }

        private WhereQueryOperator m_MoneyOperator;
        public WhereQueryOperator MoneyOperator
        {
            get { return m_MoneyOperator; }
            set { m_MoneyOperator = value; }
        }

        /// <summary>
        /// Same string pattern as InputModuleName: null reads as empty, and assigning sets EqualTo
        /// while the operator is None.
        /// </summary>
        private string m_Summary;
        public string Summary
        {
            get { return (this.m_Summary != null) ? this.m_Summary : string.Empty; }
            set
            {
                this.m_Summary = value;
                if (this.m_SummaryOperator == WhereQueryOperator.None)
                {
                    this.m_SummaryOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private List<string> m_SummaryCollection = new List<string>();
        public List<string> SummaryCollection
        {
            get { return this.m_SummaryCollection; }
            set
            {
                this.m_SummaryCollection = value;
                if (this.m_SummaryOperator == WhereQueryOperator.None)
                {
                    this.m_SummaryOperator = WhereQueryOperator.BWT;
                }
            }
        }

        private WhereQueryOperator m_SummaryOperator;
        public WhereQueryOperator SummaryOperator
        {
            get { return m_SummaryOperator; }
            set { m_SummaryOperator = value; }
        }

        /// <summary>
        /// Scalar only, with no list. The getter maps null to empty, and ValidateNumber1 runs only
        /// for a non-empty value.
        /// </summary>
        private string m_Number1;
        public string Number1
        {
            get { return (this.m_Number1 != null) ? this.m_Number1 : string.Empty; }
            set
            {
                this.m_Number1 = value;
                if (this.m_Number1Operator == WhereQueryOperator.None)
                {
                    this.m_Number1Operator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private WhereQueryOperator m_Number1Operator;
        public WhereQueryOperator Number1Operator
        {
            get { return m_Number1Operator; }
            set { m_Number1Operator = value; }
        }

        /// <summary>
        /// Scalar only, handled the same way as Number1 but validated through
        /// BEJournalRem.ValidateNumber2.
        /// </summary>
        private string m_Number2;
        public string Number2
        {
            get { return (this.m_Number2 != null) ? this.m_Number2 : string.Empty; }
            set
            {
                this.m_Number2 = value;
                if (this.m_Number2Operator == WhereQueryOperator.None)
                {
                    this.m_Number2Operator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private WhereQueryOperator m_Number2Operator;
        public WhereQueryOperator Number2Operator
        {
            get { return m_Number2Operator; }
            set { m_Number2Operator = value; }
        }

        /// <summary>
        /// The first assignment sets the private operator field to EqualTo whatever the value, so
        /// assigning false also marks the condition as set.
        /// </summary>
        private bool m_CheckShikinMasterLock;
        public bool CheckShikinMasterLock
        {
            get { return this.m_CheckShikinMasterLock; }
            set
            {
                this.m_CheckShikinMasterLock = value;
                if (this.m_CheckShikinMasterLockOperator == WhereQueryOperator.None)
                {
                    this.m_CheckShikinMasterLockOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private WhereQueryOperator m_CheckShikinMasterLockOperator;

        private DateTime m_UpdateTime;
        /// <summary>
        /// Scalar only, with no list. Assigning it sets UpdateTimeOperator to EqualTo while that
        /// operator is None, and Validate does not check the value.
        /// </summary>
        public DateTime UpdateTime
        {
            get { return this.m_UpdateTime; }
            set
            {
                this.m_UpdateTime = value;
                if (this.m_UpdateTimeOperator == WhereQueryOperator.None)
                {
                    this.m_UpdateTimeOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        private WhereQueryOperator m_UpdateTimeOperator;
        public WhereQueryOperator UpdateTimeOperator
        {
            get { return m_UpdateTimeOperator; }
            set { m_UpdateTimeOperator = value; }
        }

        /// <summary>
        /// Several names share values: ById, UpdateTime and IdSort equal Id, and ByDateAndNumber
        /// equals Date, so only three distinct values exist. For example, OrderByType.IdSort ==
        /// OrderByType.Id is true, a switch cannot tell the aliases apart, and ToString may print
        /// any name that carries that value. None is the first member and is the enum's default.
        /// </summary>
        public enum OrderByType
        {
            None,
            Id,
            Date,
            ById = Id,
            ByDateAndNumber = Date,
        // 別の版の名前（A210 の登録順）
        UpdateTime = Id,
        // A250 の名前（別名・別の版の値）
        IdSort = Id,
        }

        /// <summary>
        /// Starts at Id, and the constructor assigns the same value again.
        /// </summary>
        private OrderByType m_OrderBy = OrderByType.Id;
        public OrderByType OrderBy
        {
            get { return this.m_OrderBy; }
            set { this.m_OrderBy = value; }
        }

        /// <summary>
        /// Defaults to true; only the flag is stored here, and its meaning for the sort lies with
        /// the code that reads it.
        /// </summary>
        private bool m_OrderByDirection = true;
        public bool OrderByDirection
        {
            get { return this.m_OrderByDirection; }
            set { this.m_OrderByDirection = value; }
        }

        /// <summary>
        /// Auto-property with no operator; 0 means not set. ValidatePreJournalHeaderId checks it
        /// with the same BEJournalHeader.ValidateId used for HeaderId.
        /// </summary>
        public int PreJournalHeaderId { get; set; }

        /// <summary>
        /// Empty before the first Validate call and after a passing one; after a failing call it
        /// holds the joined messages.
        /// </summary>
        private string m_InvalidMessage = string.Empty; //# for Validate
        #region validate
        // HeaderId
        private string ValidateHeaderId()
        {
            // First checks the scalar, skipping 0. If BEJournalHeader.ValidateId throws, the
            // Single message is returned at once and the list is not examined. Otherwise the list
            // is walked and the first failing id stops the walk with its Individual message. For
            // example, {10, -1, -2} with -1 rejected reports only -1. A valid or empty list gives
            // string.Empty.
            string retMessage = string.Empty;

            if (this.HeaderId != 0)
            {
                try
                {
                    BEJournalHeader.ValidateId(this.HeaderId, true);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    // The Single form of the message is used for the scalar, while list elements
                    // below use the Individual form.
                    retMessage = MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                    return retMessage;
                }
            }

            // A list replaced with null counts as no list condition and passes.
            if (this.HeaderIdCollection == null)
            {
                return string.Empty;
            }
            // FindIndex returns the index of the first element for which the delegate returns
            // true, or -1 if there is none. The delegate returns true exactly when validation
            // threw, and it stores the message in the captured retMessage, which is read after
            // FindIndex returns.
            if (this.HeaderIdCollection.FindIndex(delegate(int item)
            {// 条件指定されている場合のみ検査する
                try
                {
                    BEJournalHeader.ValidateId(item, true);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    retMessage = MessageTool.CreateConditionErrorMessageIndividual(tormetoExcep);
                    return true;
                }
                return false;
            }) != -1)
            {
                return retMessage;
            }
            return string.Empty;
        }

        // MgrId
        private string ValidateMgrId()
        {
            // Wraps the validator in an Action so the same check serves the scalar and
            // ConditionValidator.ValidateCollection. Only a TormetoBEException from the scalar
            // check is caught here; the list result is returned exactly as ConditionValidator
            // produces it.
            Action<int> validate = delegate(int mgrId)
            {
                BEJournalHeader.ValidateMgrId(mgrId, true);
            };

            if (this.MgrId != 0)
            {
                try
                {
                    validate(this.MgrId);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                }
            }

            // Reached only when MgrId is 0 or passed; the list is handed over as is, including
            // when it is null.
            return ConditionValidator.ValidateCollection(this.MgrIdCollection, validate);
        }

        // Date
        private string ValidateDate()
        {
            // Same shape as ValidateHeaderId, except that the scalar counts as not set when it
            // equals IntDate.Empty rather than 0.
            string retMessage = string.Empty;

            if (this.Date != IntDate.Empty)
            {
                try
                {
                    BEJournalHeader.ValidateDate(this.Date, true);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    retMessage = MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                    return retMessage;
                }
            }

            if (this.DateCollection == null)
            {
                return string.Empty;
            }
            if (this.DateCollection.FindIndex(delegate(IntDate item)
            {// 条件指定されている場合のみ検査する
                try
                {
                    BEJournalHeader.ValidateDate(item, true);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    retMessage = MessageTool.CreateConditionErrorMessageIndividual(tormetoExcep);
                    return true;
                }
                return false;
            }) != -1)
            {
                return retMessage;
            }
            return string.Empty;
        }

        // Number
        private string ValidateJournalNumber()
        {
            // Checks Number, skipping 0, and then NumberCollection through ConditionValidator. The
            // list is checked in its current order, which is sorted only if AdjastFromTo has run.
            Action<int> validate = delegate(int number)
            {
                BEJournalHeader.ValidateNumber(number, true);
            };

            if (this.Number != 0)
            {
                try
                {
                    validate(this.Number);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                }
            }

            return ConditionValidator.ValidateCollection(this.NumberCollection, validate);
        }

        // JournalClass
        private string ValidateJournalClass()
        {
            // There is no not-set test, so the scalar is always validated. If
            // BEJournalHeader.ValidateJournalClass rejects the enum's default value, every
            // condition with an unassigned JournalClass fails here. A scalar failure returns
            // before the list is read.
            string retMessage = string.Empty;
            try
            {
                BEJournalHeader.ValidateJournalClass(this.JournalClass, true);
            }
            catch (TormetoBEException tormetoExcep)
            {
                retMessage = MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                return retMessage;
            }

            if (this.JournalClassCollection == null)
            {
                return string.Empty;
            }
            if (this.JournalClassCollection.FindIndex(delegate(JournalClass item)
            {// 条件指定されている場合のみ検査する
                try
                {
                    BEJournalHeader.ValidateJournalClass(item, true);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    retMessage = MessageTool.CreateConditionErrorMessageIndividual(tormetoExcep);
                    return true;
                }
                return false;
            }) != -1)
            {
                return retMessage;
            }
            return string.Empty;
        }

        // State
        private string ValidateState()
        {
            // Uses BEJournalData rather than BEJournalHeader and always checks the scalar. On a
            // fresh instance the list still holds the two constructor states, so both are
            // validated unless the caller replaced the list.
            string retMessage = string.Empty;

            try
            {
                BEJournalData.ValidateState(this.State, true);
            }
            catch (TormetoBEException tormetoExcep)
            {
                retMessage = MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                return retMessage;
            }

            if (this.StateCollection == null)
            {
                return string.Empty;
            }
            if (this.StateCollection.FindIndex(delegate(JournalState item)
            {// 条件指定されている場合のみ検査する
                try
                {
                    BEJournalData.ValidateState(item, true);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    retMessage = MessageTool.CreateConditionErrorMessageIndividual(tormetoExcep);
                    return true;
                }
                return false;
            }) != -1)
            {
                return retMessage;
            }
            return string.Empty;
        }

        // InputAreaUserId
        private string ValidateInputAreaUserId()
        {
            // 0 skips the scalar check; the list is then walked with the first failure reported,
            // the same as in ValidateHeaderId.
            string retMessage = string.Empty;

            if (this.InputAreaUserId != 0)
            {
                try
                {
                    BEJournalHeader.ValidateInputAreaUserId(this.InputAreaUserId, true);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    retMessage = MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                    return retMessage;
                }
            }

            if (this.InputAreaUserIdCollection == null)
            {
                return string.Empty;
            }
            if (this.InputAreaUserIdCollection.FindIndex(delegate(int item)
            {// 条件指定されている場合のみ検査する
                try
                {
                    BEJournalHeader.ValidateInputAreaUserId(item, true);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    retMessage = MessageTool.CreateConditionErrorMessageIndividual(tormetoExcep);
                    return true;
                }
                return false;
            }) != -1)
            {
                return retMessage;
            }
            return string.Empty;
        }

        // InputProgramClass
        private string ValidateInputProgramClass()
        {
            // Always checks the scalar, default included, and then walks the list until the first
            // failing element.
            string retMessage = string.Empty;
            try
            {
                BEJournalHeader.ValidateInputProgramClass(this.InputProgramClass, true);
            }
            catch (TormetoBEException tormetoExcep)
            {
                retMessage = MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                return retMessage;
            }

            if (this.InputProgramClassCollection == null)
            {
                return string.Empty;
            }
            if (this.InputProgramClassCollection.FindIndex(delegate(InputProgramClass item)
            {// 条件指定されている場合のみ検査する
                try
                {
                    BEJournalHeader.ValidateInputProgramClass(item, true);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    retMessage = MessageTool.CreateConditionErrorMessageIndividual(tormetoExcep);
                    return true;
                }
                return false;
            }) != -1)
            {
                return retMessage;
            }
            return string.Empty;
        }

        // JournalAllocationId
        private string ValidateJournalAllocationId()
        {
            // Same shape as ValidateMgrId: the scalar is skipped at 0 and the list result comes
            // from ConditionValidator.ValidateCollection.
            Action<int> validate = delegate(int journalAllocationId)
            {
                BEJournalHeader.ValidateJournalAllocationId(journalAllocationId, true);
            };

            if (this.JournalAllocationId != 0)
            {
                try
                {
                    validate(this.JournalAllocationId);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                }
            }

            return ConditionValidator.ValidateCollection(this.JournalAllocationIdCollection, validate);
        }

        // AuxiliaryInputMode
        private string ValidateAuxiliaryInputMode()
        {
            // Always checks the scalar, default included, and stops the list walk at the first
            // element that BEJournalHeader.ValidateAuxiliaryInputMode rejects.
            string retMessage = string.Empty;
            try
            {
                BEJournalHeader.ValidateAuxiliaryInputMode(this.AuxiliaryInputMode, true);
            }
            catch (TormetoBEException tormetoExcep)
            {
                retMessage = MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                return retMessage;
            }

            if (this.AuxiliaryInputModeCollection == null)
            {
                return string.Empty;
            }
            if (this.AuxiliaryInputModeCollection.FindIndex(delegate(AuxiliaryInputMode item)
            {// 条件指定されている場合のみ検査する
                try
                {
                    BEJournalHeader.ValidateAuxiliaryInputMode(item, true);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    retMessage = MessageTool.CreateConditionErrorMessageIndividual(tormetoExcep);
                    return true;
                }
                return false;
            }) != -1)
            {
                return retMessage;
            }
            return string.Empty;
        }

        // InputModuleName
        private string ValidateInputModuleName()
        {
            // Validates through BEInputSlipHeader rather than the journal classes. An empty scalar
            // is skipped, and the list walk stops at the first name that fails.
            string retMessage = string.Empty;

            // The getter never returns null, so this test in effect skips only an empty name.
            if (!string.IsNullOrEmpty(this.InputModuleName))
            {
                try
                {
                    BEInputSlipHeader.ValidateInputModuleName(this.InputModuleName, true);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    retMessage = MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                    return retMessage;
                }
            }

            if (this.InputModuleNameCollection == null)
            {
                return string.Empty;
            }
            if (this.InputModuleNameCollection.FindIndex(delegate(string inputModuleName)
            {// 条件指定されている場合のみ検査する
                try
                {
                    BEInputSlipHeader.ValidateInputModuleName(inputModuleName, true);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    retMessage = MessageTool.CreateConditionErrorMessageIndividual(tormetoExcep);
                    return true;
                }
                return false;
            }) != -1)
            {
                return retMessage;
            }
            return string.Empty;
        }

        // KmkId
        private string ValidateKmkId()
        {
            // 0 skips the scalar check; list elements go through BEJournalData.ValidateKmkId until
            // the first failure.
            string retMessage = string.Empty;

            if (this.KmkId != 0)
            {
                try
                {
                    BEJournalData.ValidateKmkId(this.KmkId, true);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    retMessage = MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                    return retMessage;
                }
            }

            if (this.KmkIdCollection == null)
            {
                return string.Empty;
            }
            if (this.KmkIdCollection.FindIndex(delegate(int item)
            {// 条件指定されている場合のみ検査する
                try
                {
                    BEJournalData.ValidateKmkId(item, true);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    retMessage = MessageTool.CreateConditionErrorMessageIndividual(tormetoExcep);
                    return true;
                }
                return false;
            }) != -1)
            {
                return retMessage;
            }
            return string.Empty;
        }

        // HojoId
        private string ValidateHojoId()
        {
            // 0 skips the scalar check; list elements go through BEJournalData.ValidateHojoId
            // until the first failure.
            string retMessage = string.Empty;

            if (this.HojoId != 0)
            {
                try
                {
                    BEJournalData.ValidateHojoId(this.HojoId, true);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    retMessage = MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                    return retMessage;
                }
            }

            if (this.HojoIdCollection == null)
            {
                return string.Empty;
            }
            if (this.HojoIdCollection.FindIndex(delegate(int item)
            {// 条件指定されている場合のみ検査する
                try
                {
                    BEJournalData.ValidateHojoId(item, true);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    retMessage = MessageTool.CreateConditionErrorMessageIndividual(tormetoExcep);
                    return true;
                }
                return false;
            }) != -1)
            {
                return retMessage;
            }
            return string.Empty;
        }

        // ShoId
        private string ValidateShoId()
        {
            // Same Action-based shape as ValidateMgrId, using BEJournalData.ValidateShoId for both
            // the scalar and ConditionValidator.
            Action<int> validate = delegate(int shoId)
            {
                BEJournalData.ValidateShoId(shoId, true);
            };

            if (this.ShoId != 0)
            {
                try
                {
                    validate(this.ShoId);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                }
            }

            return ConditionValidator.ValidateCollection(this.ShoIdCollection, validate);
        }

        // BuId
        private string ValidateBuId()
        {
            // 0 skips the scalar check; list elements go through BEJournalData.ValidateBuId until
            // the first failure.
            string retMessage = string.Empty;

            if (this.BuId != 0)
            {
                try
                {
                    BEJournalData.ValidateBuId(this.BuId, true);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    retMessage = MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                    return retMessage;
                }
            }

            if (this.BuIdCollection == null)
            {
                return string.Empty;
            }
            if (this.BuIdCollection.FindIndex(delegate(int item)
            {// 条件指定されている場合のみ検査する
                try
                {
                    BEJournalData.ValidateBuId(item, true);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    retMessage = MessageTool.CreateConditionErrorMessageIndividual(tormetoExcep);
                    return true;
                }
                return false;
            }) != -1)
            {
                return retMessage;
            }
            return string.Empty;
        }

        // LebelId
        private string ValidateLabelId()
        {
            // Validates through BEJournalRem, skips the scalar at 0 and leaves the list to
            // ConditionValidator.ValidateCollection.
            Action<int> validate = delegate(int label)
            {
                BEJournalRem.ValidateLabelId(label, true);
            };

            if (this.LabelId != 0)
            {
                try
                {
                    validate(this.LabelId);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                }
            }

            return ConditionValidator.ValidateCollection(this.LabelIdCollection, validate);
        }

        // LabelString
        private string ValidateLabelString()
        {
            // Checks only the scalar, since this column has no list; a null or empty LabelString
            // returns string.Empty without calling the validator.
            Action<string> validate = delegate(string labelString)
            {
                BEJournalRem.ValidateLabelString(labelString, true);
            };

            if (!string.IsNullOrEmpty(this.LabelString))
            {
                try
                {
                    validate(this.LabelString);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                }
            }

            return string.Empty;
        }

        // InTranType
        private string ValidateInTranType()
        {
            // No not-set test: the scalar is always validated, default value included, and only
            // after it passes is the list passed to ConditionValidator.
            Action<InTranType> validate = delegate(InTranType inTranType)
            {
                BEJournalRem.ValidateInTranType(inTranType, true);
            };

            try
            {
                validate(this.InTranType);
            }
            catch (TormetoBEException tormetoExcep)
            {
                return MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
            }

            return ConditionValidator.ValidateCollection(this.InTranTypeCollection, validate);
        }

        // Money
        private string ValidateMoney()
        {
            // Money is always validated, 0m included. The list is then checked through
            // ConditionValidator in its current order, whether or not AdjastFromTo has sorted it.
            Action<decimal> validate = delegate(decimal money)
            {
                BEJournalData.ValidateMoney(money, true);
            };

            try
            {
                validate(this.Money);
            }
            catch (TormetoBEException tormetoExcep)
            {
                return MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
            }

            return ConditionValidator.ValidateCollection(this.MoneyCollection, validate);
        }

        // Number1
        private string ValidateNumber1()
        {
            // Scalar-only check through BEJournalRem.ValidateNumber1, skipped when the value reads
            // as empty.
            Action<string> validate = delegate(string number1)
            {
                BEJournalRem.ValidateNumber1(number1, true);
            };

            if (!string.IsNullOrEmpty(this.Number1))
            {
                try
                {
                    validate(this.Number1);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                }
            }

            return string.Empty;
        }

        // Number2
        private string ValidateNumber2()
        {
            // Scalar-only check through BEJournalRem.ValidateNumber2, skipped when the value reads
            // as empty.
            Action<string> validate = delegate(string number2)
            {
                BEJournalRem.ValidateNumber2(number2, true);
            };

            if (!string.IsNullOrEmpty(this.Number2))
            {
                try
                {
                    validate(this.Number2);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                }
            }

            return string.Empty;
        }

        // PreJournalHeaderId
        private string ValidatePreJournalHeaderId()
        {
            // 0 skips the check; a nonzero id is validated as a journal header id and returns the
            // Single message if that check throws.
            if (this.PreJournalHeaderId != 0)
            {
                try
                {
                    BEJournalHeader.ValidateId(this.PreJournalHeaderId, true);
                }
                catch (TormetoBEException tormetoExcep)
                {
                    return MessageTool.CreateConditionErrorMessageSingle(tormetoExcep);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the text stored by the most recent Validate call, or string.Empty if Validate
        /// has not run or last passed.
        /// </summary>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }
        public bool Validate()
        {
            // Runs the checks in the fixed order below and appends whatever each returns, with no
            // separator added here. Each check returns at most one message, so the result holds at
            // most one message per column, in this order. Any text makes the call return false and
            // stores that text; if every check returns empty, the call returns true.
            StringBuilder retMassage = new StringBuilder();

            // Cleared first so a message from an earlier failing call cannot survive a later
            // passing one.
            this.m_InvalidMessage = string.Empty;

            // Not every condition is checked here: Summary has fields but no call in this list,
            // so invalid values in it never make Validate return false.
            retMassage.Append(this.ValidateHeaderId());
            retMassage.Append(this.ValidateMgrId());
            retMassage.Append(this.ValidateDate());
            retMassage.Append(this.ValidateJournalClass());
            retMassage.Append(this.ValidateState());
            // InputModuleName is checked before InputAreaUserId, and JournalNumber after
            // AuxiliaryInputMode, so messages follow this list rather than the order the
            // properties are declared in.
            retMassage.Append(this.ValidateInputModuleName());
            retMassage.Append(this.ValidateInputAreaUserId());
            retMassage.Append(this.ValidateInputProgramClass());
            retMassage.Append(this.ValidateJournalAllocationId());
            retMassage.Append(this.ValidateAuxiliaryInputMode());
            retMassage.Append(this.ValidateJournalNumber());
            retMassage.Append(this.ValidateMoney());
            retMassage.Append(this.ValidateKmkId());
            retMassage.Append(this.ValidateHojoId());
            retMassage.Append(this.ValidateShoId());
            retMassage.Append(this.ValidateBuId());
            retMassage.Append(this.ValidateLabelId());
            retMassage.Append(this.ValidateLabelString());
            retMassage.Append(this.ValidateInTranType());
            retMassage.Append(this.ValidateNumber1());
            retMassage.Append(this.ValidateNumber2());
            retMassage.Append(this.ValidatePreJournalHeaderId());

            // Any appended text fails the condition. For example, if only ValidateMoney returned a
            // message, the stored text is exactly that message.
            if (0 < retMassage.Length)
            {
                this.m_InvalidMessage = retMassage.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Inserts collectionName at {0} of a fixed message stating that the named list holds
        /// duplicate values.
        /// </summary>
        private string GetNotUniqueMessage(string collectionName)
        {
            return string.Format("{0} に重複した値が設定されています。", collectionName);
        }
        #endregion

        #region Optional
        /// <summary>
        /// Appends only MasterName to a StringBuilder, so the result always equals this class's
        /// MasterName and does not reflect the current condition values.
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                StringBuilder properties = new StringBuilder();
                properties.Append(MasterName);  // 伝票入力検索
                return properties.ToString();
            }
        }
        #endregion

        #region implement of IBusinessEntityBase
        /// <summary>
        /// Adds no step of its own: the result depends entirely on BusinessEntityBase.CopyTo.
        /// </summary>
        public void CopyTo(BEInputSlipCondition obj)
        {
            base.CopyTo(obj);
        }
        /// <summary>
        /// `new` hides the base Clone so callers get a typed result. The explicit cast throws
        /// InvalidCastException if base.Clone returns anything other than a BEInputSlipCondition. A
        /// call through a BusinessEntityBase reference runs the base method, not this one.
        /// </summary>
        new public BEInputSlipCondition Clone()
        {
            return (BEInputSlipCondition)base.Clone();
        }
        #endregion implement of IBusinessEntityBase
    }
}
