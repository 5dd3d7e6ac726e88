/*
 * Holds the search conditions for cash-flow adjusted journal slips. Each searchable column has a
 * single value, a list of values and one WhereQueryOperator shared by both, which says how they
 * are compared. Assigning a single value fills in EQ and assigning a whole list fills in IN, but
 * only while that column's operator is still NoCondition, so whichever comes first, or an operator
 * set explicitly, wins. The constructor preselects two journal states with the AncestorId
 * operator. Validate runs per-column checks that call static validators on the journal header,
 * data and remark entity classes, and joins their messages for GetInvalidMessage. AdjastFromTo
 * sorts the IN lists for slip number and money.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	///  キャッシュ・フロー調整仕訳伝票検索条件
	/// </summary>
	/// <about>
	///  自動生成 : @PCAFW_Version @Today
	/// </about>
	[global::System.Serializable()]
	public class BECashFlowAdjustedSlipCondition : BusinessEntityBase, IBusinessEntityBase, IMasterEntity, IEntityUpdateTime
	{
		#region フィールド

		/// <summary>
		/// Each searchable column is stored as a value plus its own operator field. The same
		/// operator field is read and written by the matching collection property further down, so
		/// the single value and the list for one column always share one comparison operator.
		/// </summary>
		private int m_HeaderId;
		private WhereQueryOperator m_HeaderIdOperator;

		private int m_MgrId;
		private WhereQueryOperator m_MgrIdOperator;

		/// <summary>
		/// ValidateDate compares this against IntDate.Empty to decide whether a single date was
		/// given; any other value is sent to the header validator.
		/// </summary>
		private IntDate m_Date;
		private WhereQueryOperator m_DateOperator;

		private int m_Number;
		private WhereQueryOperator m_NumberOperator;

		/// <summary>
		/// ValidateState has no "not given" check, so whatever this field holds is validated on
		/// every call, even when only StateCollection is meant to be used.
		/// </summary>
		private JournalState m_State;
		private WhereQueryOperator m_StateOperator;

		/// <summary>
		/// Like the state, this is validated unconditionally, so an unset property is checked as
		/// default(DateTime).
		/// </summary>
		private DateTime m_InputDateTime;
		private WhereQueryOperator m_InputDateTimeOperator;

		private int m_InputAreaUserId;
		private WhereQueryOperator m_InputAreaUserIdOperator;

		private int m_KmkId;
		private WhereQueryOperator m_KmkIdOperator;

		private int m_HojoId;
		private WhereQueryOperator m_HojoIdOperator;

		private int m_ShoId;
		private WhereQueryOperator m_ShoIdOperator;

		private int m_BuId;
		private WhereQueryOperator m_BuIdOperator;

		/// <summary>
		/// IncludeNoLabel and UpdateTime are stored with operators like the other columns, but
		/// Validate runs no check on either value or on their collections.
		/// </summary>
		private bool m_IncludeNoLabel;
		private WhereQueryOperator m_IncludeNoLabelOperator;

		private int m_LabelId;
		private WhereQueryOperator m_LabelIdOperator;

		/// <summary>
		/// The four string conditions are kept exactly as assigned, null included; their getters
		/// turn null into String.Empty before anyone reads them.
		/// </summary>
		private String m_LabelString;
		private WhereQueryOperator m_LabelStringOperator;

		/// <summary>
		/// ValidateMoney checks this value on every call, including zero, because no "not given"
		/// test guards it.
		/// </summary>
		private decimal m_Money;
		private WhereQueryOperator m_MoneyOperator;

		private String m_Summary;
		private WhereQueryOperator m_SummaryOperator;

		private String m_Number1;
		private WhereQueryOperator m_Number1Operator;

		private String m_Number2;
		private WhereQueryOperator m_Number2Operator;

		private DateTime m_UpdateTime;
		private WhereQueryOperator m_UpdateTimeOperator;

		#endregion

		#region コレクションのフィールド

		/// <summary>
		/// Every collection starts as an empty list, so its getter returns a usable list until a
		/// caller assigns null through the setter. The Validate methods that walk a list with
		/// FindIndex themselves return String.Empty for a null list.
		/// </summary>
		private List<int> m_HeaderIdCollection = new List<int>();

		private List<int> m_MgrIdCollection = new List<int>();

		private List<IntDate> m_DateCollection = new List<IntDate>();

		private List<int> m_NumberCollection = new List<int>();

		/// <summary>
		/// This is the only collection the constructor fills, with Temporary and Registered.
		/// </summary>
		private List<JournalState> m_StateCollection = new List<JournalState>();

		private List<DateTime> m_InputDateTimeCollection = new List<DateTime>();

		private List<int> m_InputAreaUserIdCollection = new List<int>();

		private List<int> m_KmkIdCollection = new List<int>();

		private List<int> m_HojoIdCollection = new List<int>();

		private List<int> m_ShoIdCollection = new List<int>();

		private List<int> m_BuIdCollection = new List<int>();

		private List<bool> m_IncludeNoLabelCollection = new List<bool>();

		private List<int> m_LabelIdCollection = new List<int>();

		private List<String> m_LabelStringCollection = new List<String>();

		private List<decimal> m_MoneyCollection = new List<decimal>();

		private List<String> m_SummaryCollection = new List<String>();

		private List<String> m_Number1Collection = new List<String>();

		private List<String> m_Number2Collection = new List<String>();

		private List<DateTime> m_UpdateTimeCollection = new List<DateTime>();

		#endregion

		#region 定数

		/// <summary>
		/// 物理テーブル名
		/// </summary>
		public const String PhysicalTableName = "CashFlowAdjustedSlipCondition";

		/// <summary>
		/// マスタの名称
		/// </summary>
		public const string MasterName = "キャッシュ・フロー調整仕訳伝票検索";

		/// <summary>ヘッダーIDの項目名称</summary>
		public const String HeaderIdCaption = "ヘッダーID";
		/// <summary>会計区分の項目名称</summary>
		public const String MgrIdCaption = "会計区分";
		/// <summary>伝票日付の項目名称</summary>
		public const String DateCaption = "伝票日付";
		/// <summary>伝票番号の項目名称</summary>
		public const String NumberCaption = "伝票番号";
		/// <summary>状態の項目名称</summary>
		public const String StateCaption = "状態区分";
		/// <summary>入力日付の項目名称</summary>
		public const String InputDateTimeCaption = "入力日付";
		/// <summary>入力担当者の項目名称</summary>
		public const String InputAreaUserIdCaption = "入力担当者";
		/// <summary>主科目の項目名称</summary>
		public const String KmkIdCaption = "主科目";
		/// <summary>中科目の項目名称</summary>
		public const String HojoIdCaption = "中科目";
		/// <summary>小科目の項目名称</summary>
		public const String ShoIdCaption = "小科目";
		/// <summary>事業の項目名称</summary>
		public const String BuIdCaption = "事業";
		/// <summary>フセンなしの項目名称</summary>
		public const String IncludeNoLabelCaption = "フセンなし";
		/// <summary>フセンの項目名称</summary>
		public const String LabelIdCaption = "フセン";
		/// <summary>フセン文字列の項目名称</summary>
		public const String LabelStringCaption = "フセン文字列";
		/// <summary>金額の項目名称</summary>
		public const String MoneyCaption = "金額";
		/// <summary>仕訳摘要文字列の項目名称</summary>
		public const String SummaryCaption = "仕訳摘要文字列";
		/// <summary>数字1の項目名称</summary>
		public const String Number1Caption = "数字1";
		/// <summary>数字2の項目名称</summary>
		public const String Number2Caption = "数字2";
		/// <summary>更新日付時間の項目名称</summary>
		public const String UpdateTimeCaption = "更新日付時間";

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BECashFlowAdjustedSlipCondition()
		{
			// Results are ordered by Id unless the caller changes OrderBy; OrderByDirection
			// separately starts as true, which the field comment defines as ascending.
			this.OrderBy = OrderByType.Id;
			//初期のCollection値を設定
			this.StateCollection.Add(JournalState.Temporary);
			// Items are added through the getter, which does not touch StateOperator, so the
			// operator has to be set explicitly on the next line. The result is that a fresh
			// condition already carries a state list and a non-NoCondition operator before any
			// caller input.
			this.StateCollection.Add(JournalState.Registered);
			//初期の比較演算子を設定
			this.StateOperator = WhereQueryOperator.AncestorId;
		}

		#endregion

		#region Adjast

		// 複数指定された条件値を昇順に並べ替える
		internal void AdjastFromTo()
		{
			// 伝票番号
			if (WhereQueryOperator.IN == this.NumberOperator)
			{
				// Sorting happens only under IN; with any other operator the list keeps the order
				// it was entered in. Example: {30, 5, 12} becomes {5, 12, 30}. List.Sort reorders
				// in place, so the list object a caller passed in through NumberCollection is
				// reordered as well.
				NumberCollection.Sort();
			}
			// 金額
			if (WhereQueryOperator.IN == this.MoneyOperator)
			{
				// Money values sort by decimal comparison, for example {1000.5, -20, 3} becomes
				// {-20, 3, 1000.5}; nothing else about the condition changes.
				MoneyCollection.Sort();
			}
		}

		#endregion

		#region プロパティ

		#region 単項目検索

		/// <summary>
		/// ヘッダーIDに検索したい内容を設定してください
		/// </summary>
		public int HeaderId
		{
			get
			{
				return m_HeaderId;
			}
			// The operator is filled only while it is still NoCondition, so an operator chosen
			// earlier stays, whether it was set explicitly or set to IN by assigning
			// HeaderIdCollection. Example: assign HeaderIdCollection first (operator becomes IN),
			// then set HeaderId = 7, and the operator stays IN. Assigning 0 also switches the
			// operator to EQ, although ValidateHeaderId treats 0 as not given.
			set
			{
				m_HeaderId = value;
				if (WhereQueryOperator.NoCondition == m_HeaderIdOperator)
				{
					m_HeaderIdOperator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// 会計区分(取引先区分と分析区分)に検索したい内容を設定してください
		/// </summary>
		public int MgrId
		{
			get
			{
				return m_MgrId;
			}
			// Same fallback rule as HeaderId: EQ is chosen only if MgrIdOperator is still
			// NoCondition.
			set
			{
				m_MgrId = value;
				if (WhereQueryOperator.NoCondition == m_MgrIdOperator)
				{
					m_MgrIdOperator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// 伝票日付(帳簿日付と伝票から構成される連想技の一方)に検索したい内容を設定してください
		/// </summary>
		public IntDate Date
		{
			get
			{
				return m_Date;
			}
			// Assigning IntDate.Empty still switches the operator to EQ, even though ValidateDate
			// skips an empty date.
			set
			{
				m_Date = value;
				if (WhereQueryOperator.NoCondition == m_DateOperator)
				{
					m_DateOperator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// 伝票番号(帳簿日付と伝票から構成される連想技の一方)に検索したい内容を設定してください
		/// </summary>
		public int Number
		{
			get
			{
				return m_Number;
			}
			// Same fallback rule as HeaderId. If NumberOperator ends up as EQ, AdjastFromTo leaves
			// NumberCollection unsorted.
			set
			{
				m_Number = value;
				if (WhereQueryOperator.NoCondition == m_NumberOperator)
				{
					m_NumberOperator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// 状態に検索したい内容を設定してください
		/// </summary>
		public JournalState State
		{
			get
			{
				return m_State;
			}
			// The constructor has already set StateOperator to AncestorId, so this EQ fallback
			// applies only after a caller resets the operator to NoCondition; by default,
			// assigning State leaves AncestorId in place.
			set
			{
				m_State = value;
				if (WhereQueryOperator.NoCondition == m_StateOperator)
				{
					m_StateOperator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// 入力日付に検索したい内容を設定してください
		/// </summary>
		public DateTime InputDateTime
		{
			get
			{
				return m_InputDateTime;
			}
			// Same fallback rule as HeaderId; the assigned time is validated by
			// ValidateInputDateTime whether it was assigned or not.
			set
			{
				m_InputDateTime = value;
				if (WhereQueryOperator.NoCondition == m_InputDateTimeOperator)
				{
					m_InputDateTimeOperator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// 入力担当者に検索したい内容を設定してください
		/// </summary>
		public int InputAreaUserId
		{
			get
			{
				return m_InputAreaUserId;
			}
			// Same fallback rule as HeaderId; 0 is treated as not given by
			// ValidateInputAreaUserId.
			set
			{
				m_InputAreaUserId = value;
				if (WhereQueryOperator.NoCondition == m_InputAreaUserIdOperator)
				{
					m_InputAreaUserIdOperator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// 主科目に検索したい内容を設定してください
		/// </summary>
		public int KmkId
		{
			get
			{
				return m_KmkId;
			}
			// Same fallback rule as HeaderId, for the main account ID.
			set
			{
				m_KmkId = value;
				if (WhereQueryOperator.NoCondition == m_KmkIdOperator)
				{
					m_KmkIdOperator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// 中科目に検索したい内容を設定してください
		/// </summary>
		public int HojoId
		{
			get
			{
				return m_HojoId;
			}
			// Same fallback rule as HeaderId, for the middle account ID.
			set
			{
				m_HojoId = value;
				if (WhereQueryOperator.NoCondition == m_HojoIdOperator)
				{
					m_HojoIdOperator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// 小科目に検索したい内容を設定してください
		/// </summary>
		public int ShoId
		{
			get
			{
				return m_ShoId;
			}
			// Same fallback rule as HeaderId, for the sub account ID.
			set
			{
				m_ShoId = value;
				if (WhereQueryOperator.NoCondition == m_ShoIdOperator)
				{
					m_ShoIdOperator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// 事業に検索したい内容を設定してください
		/// </summary>
		public int BuId
		{
			get
			{
				return m_BuId;
			}
			// Same fallback rule as HeaderId, for the business ID.
			set
			{
				m_BuId = value;
				if (WhereQueryOperator.NoCondition == m_BuIdOperator)
				{
					m_BuIdOperator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// フセンなしに検索したい内容を設定してください
		/// </summary>
		public bool IncludeNoLabel
		{
			get
			{
				return m_IncludeNoLabel;
			}
			// Assigning either false or true switches the operator to EQ while it is NoCondition;
			// no validator reads this flag.
			set
			{
				m_IncludeNoLabel = value;
				if (WhereQueryOperator.NoCondition == m_IncludeNoLabelOperator)
				{
					m_IncludeNoLabelOperator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// フセンに検索したい内容を設定してください
		/// </summary>
		public int LabelId
		{
			get
			{
				return m_LabelId;
			}
			// Same fallback rule as HeaderId; ValidateLabelId checks nonzero values with the
			// remark entity's label validator.
			set
			{
				m_LabelId = value;
				if (WhereQueryOperator.NoCondition == m_LabelIdOperator)
				{
					m_LabelIdOperator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// フセン文字列に検索したい内容を設定してください
		/// </summary>
		public String LabelString
		{
			// A null backing field is reported as String.Empty, so callers and ValidateLabelString
			// never see null. Example: after LabelString = null, reading it gives "".
			get
			{
				if (null != m_LabelString)
				{
					return m_LabelString;
				}
				return String.Empty;
			}
			set
			{
				// Null is stored as given, yet the operator still becomes EQ when it was
				// NoCondition.
				m_LabelString = value;
				if (WhereQueryOperator.NoCondition == m_LabelStringOperator)
				{
					m_LabelStringOperator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// 金額に検索したい内容を設定してください
		/// </summary>
		public decimal Money
		{
			get
			{
				return m_Money;
			}
			// Assigning 0 still switches the operator to EQ; ValidateMoney checks the value
			// whether it was assigned or not.
			set
			{
				m_Money = value;
				if (WhereQueryOperator.NoCondition == m_MoneyOperator)
				{
					m_MoneyOperator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// 仕訳摘要文字列に検索したい内容を設定してください
		/// </summary>
		public String Summary
		{
			// Same null-to-empty rule as LabelString; ValidateSummary skips the empty result.
			get
			{
				if (null != m_Summary)
				{
					return m_Summary;
				}
				return String.Empty;
			}
			set
			{
				m_Summary = value;
				if (WhereQueryOperator.NoCondition == m_SummaryOperator)
				{
					m_SummaryOperator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// 数字1に検索したい内容を設定してください
		/// </summary>
		public String Number1
		{
			// Same null-to-empty rule as LabelString; ValidateNumber1 skips the empty result.
			get
			{
				if (null != m_Number1)
				{
					return m_Number1;
				}
				return String.Empty;
			}
			set
			{
				m_Number1 = value;
				if (WhereQueryOperator.NoCondition == m_Number1Operator)
				{
					m_Number1Operator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// 数字2に検索したい内容を設定してください
		/// </summary>
		public String Number2
		{
			// Same null-to-empty rule as LabelString; ValidateNumber2 skips the empty result.
			get
			{
				if (null != m_Number2)
				{
					return m_Number2;
				}
				return String.Empty;
			}
			set
			{
				m_Number2 = value;
				if (WhereQueryOperator.NoCondition == m_Number2Operator)
				{
					m_Number2Operator = WhereQueryOperator.EQ;
				}
			}
		}

		/// <summary>
		/// 更新日付時間に検索したい内容を設定してください
		/// </summary>
		public DateTime UpdateTime
		{
			get
			{
				return m_UpdateTime;
			}
			set
			{
				// Same fallback rule as HeaderId; this value is never validated.
				m_UpdateTime = value;
				if (WhereQueryOperator.NoCondition == m_UpdateTimeOperator)
				{
					m_UpdateTimeOperator = WhereQueryOperator.EQ;
				}
			}
		}

		#endregion

		#region 複数項目検索

		/// <summary>
		/// ヘッダーIDに検索したい内容が複数ある場合に設定してください
		///
		/// HeaderIdCollection.Add に条件値を追加すると自動で
		/// HeaderIdOperator に IN が入りますので、
		/// IN以外の検索を行う場合は適切に設定してください。
		/// </summary>
		public List<int> HeaderIdCollection
		{
			get
			{
				return m_HeaderIdCollection;
			}
			// Only replacing the whole list switches the operator to IN; calling Add on the list
			// returned by the getter leaves HeaderIdOperator unchanged. The list reference is
			// stored as given, so later edits through the caller's reference show up here, and a
			// null list is accepted.
			set
			{
				m_HeaderIdCollection = value;
				if( WhereQueryOperator.NoCondition == m_HeaderIdOperator )
				{
					m_HeaderIdOperator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// ヘッダーIDに検索したい複数の内容に対する処理を設定します
		/// </summary>
		public WhereQueryOperator HeaderIdOperator
		{
			get
			{
				return m_HeaderIdOperator;
			}
			// Overrides whatever EQ or IN the value and list setters picked. The same field
			// governs both the single HeaderId and HeaderIdCollection.
			set
			{
				m_HeaderIdOperator = value;
			}
		}

		/// <summary>
		/// 会計区分(取引先区分と分析区分)に検索したい内容が複数ある場合に設定してください
		///
		/// MgrIdCollection.Add に条件値を追加すると自動で
		/// MgrIdOperator に IN が入りますので、
		/// IN以外の検索を行う場合は適切に設定してください。
		/// </summary>
		public List<int> MgrIdCollection
		{
			get
			{
				return m_MgrIdCollection;
			}
			// Same rule as HeaderIdCollection: IN is chosen only if MgrIdOperator is still
			// NoCondition, and Add calls do not change it.
			set
			{
				m_MgrIdCollection = value;
				if( WhereQueryOperator.NoCondition == m_MgrIdOperator )
				{
					m_MgrIdOperator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// 会計区分(取引先区分と分析区分)に検索したい複数の内容に対する処理を設定します
		/// </summary>
		public WhereQueryOperator MgrIdOperator
		{
			get
			{
				return m_MgrIdOperator;
			}
			set
			{
				m_MgrIdOperator = value;
			}
		}

		/// <summary>
		/// 伝票日付(帳簿日付と伝票から構成される連想技の一方)に検索したい内容が複数ある場合に設定してください
		///
		/// DateCollection.Add に条件値を追加すると自動で
		/// DateOperator に IN が入りますので、
		/// IN以外の検索を行う場合は適切に設定してください。
		/// </summary>
		public List<IntDate> DateCollection
		{
			get
			{
				return m_DateCollection;
			}
			// Same rule as HeaderIdCollection, for the list of slip dates.
			set
			{
				m_DateCollection = value;
				if( WhereQueryOperator.NoCondition == m_DateOperator )
				{
					m_DateOperator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// 伝票日付(帳簿日付と伝票から構成される連想技の一方)に検索したい複数の内容に対する処理を設定します
		/// </summary>
		public WhereQueryOperator DateOperator
		{
			get
			{
				return m_DateOperator;
			}
			set
			{
				m_DateOperator = value;
			}
		}

		/// <summary>
		/// 伝票番号(帳簿日付と伝票から構成される連想技の一方)に検索したい内容が複数ある場合に設定してください
		///
		/// NumberCollection.Add に条件値を追加すると自動で
		/// NumberOperator に IN が入りますので、
		/// IN以外の検索を行う場合は適切に設定してください。
		/// </summary>
		public List<int> NumberCollection
		{
			get
			{
				return m_NumberCollection;
			}
			// Same rule as HeaderIdCollection. AdjastFromTo sorts whatever list is stored here,
			// but only when NumberOperator is IN.
			set
			{
				m_NumberCollection = value;
				if( WhereQueryOperator.NoCondition == m_NumberOperator )
				{
					m_NumberOperator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// 伝票番号(帳簿日付と伝票から構成される連想技の一方)に検索したい複数の内容に対する処理を設定します
		/// </summary>
		public WhereQueryOperator NumberOperator
		{
			get
			{
				return m_NumberOperator;
			}
			// Choosing anything other than IN here makes AdjastFromTo leave NumberCollection in
			// entry order.
			set
			{
				m_NumberOperator = value;
			}
		}

		/// <summary>
		/// 状態に検索したい内容が複数ある場合に設定してください
		///
		/// StateCollection.Add に条件値を追加すると自動で
		/// StateOperator に IN が入りますので、
		/// IN以外の検索を行う場合は適切に設定してください。
		/// </summary>
		public List<JournalState> StateCollection
		{
			get
			{
				return m_StateCollection;
			}
			// By default, replacing this list does not switch to IN, because StateOperator already
			// holds AncestorId from the constructor; the new list simply replaces Temporary and
			// Registered.
			set
			{
				m_StateCollection = value;
				if( WhereQueryOperator.NoCondition == m_StateOperator )
				{
					m_StateOperator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// 状態に検索したい複数の内容に対する処理を設定します
		/// </summary>
		public WhereQueryOperator StateOperator
		{
			get
			{
				return m_StateOperator;
			}
			// Setting this overrides the AncestorId the constructor chose.
			set
			{
				m_StateOperator = value;
			}
		}

		/// <summary>
		/// 入力日付に検索したい内容が複数ある場合に設定してください
		///
		/// InputDateTimeCollection.Add に条件値を追加すると自動で
		/// InputDateTimeOperator に IN が入りますので、
		/// IN以外の検索を行う場合は適切に設定してください。
		/// </summary>
		public List<DateTime> InputDateTimeCollection
		{
			get
			{
				return m_InputDateTimeCollection;
			}
			// Same rule as HeaderIdCollection; ValidateInputDateTime checks every item until the
			// first failure.
			set
			{
				m_InputDateTimeCollection = value;
				if( WhereQueryOperator.NoCondition == m_InputDateTimeOperator )
				{
					m_InputDateTimeOperator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// 入力日付に検索したい複数の内容に対する処理を設定します
		/// </summary>
		public WhereQueryOperator InputDateTimeOperator
		{
			get
			{
				return m_InputDateTimeOperator;
			}
			set
			{
				m_InputDateTimeOperator = value;
			}
		}

		/// <summary>
		/// 入力担当者に検索したい内容が複数ある場合に設定してください
		///
		/// InputAreaUserIdCollection.Add に条件値を追加すると自動で
		/// InputAreaUserIdOperator に IN が入りますので、
		/// IN以外の検索を行う場合は適切に設定してください。
		/// </summary>
		public List<int> InputAreaUserIdCollection
		{
			get
			{
				return m_InputAreaUserIdCollection;
			}
			// Same rule as HeaderIdCollection, for the list of input user IDs.
			set
			{
				m_InputAreaUserIdCollection = value;
				if( WhereQueryOperator.NoCondition == m_InputAreaUserIdOperator )
				{
					m_InputAreaUserIdOperator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// 入力担当者に検索したい複数の内容に対する処理を設定します
		/// </summary>
		public WhereQueryOperator InputAreaUserIdOperator
		{
			get
			{
				return m_InputAreaUserIdOperator;
			}
			set
			{
				m_InputAreaUserIdOperator = value;
			}
		}

		/// <summary>
		/// 主科目に検索したい内容が複数ある場合に設定してください
		///
		/// KmkIdCollection.Add に条件値を追加すると自動で
		/// KmkIdOperator に IN が入りますので、
		/// IN以外の検索を行う場合は適切に設定してください。
		/// </summary>
		public List<int> KmkIdCollection
		{
			get
			{
				return m_KmkIdCollection;
			}
			// Same rule as HeaderIdCollection, for the main account list.
			set
			{
				m_KmkIdCollection = value;
				if( WhereQueryOperator.NoCondition == m_KmkIdOperator )
				{
					m_KmkIdOperator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// 主科目に検索したい複数の内容に対する処理を設定します
		/// </summary>
		public WhereQueryOperator KmkIdOperator
		{
			get
			{
				return m_KmkIdOperator;
			}
			set
			{
				m_KmkIdOperator = value;
			}
		}

		/// <summary>
		/// 中科目に検索したい内容が複数ある場合に設定してください
		///
		/// HojoIdCollection.Add に条件値を追加すると自動で
		/// HojoIdOperator に IN が入りますので、
		/// IN以外の検索を行う場合は適切に設定してください。
		/// </summary>
		public List<int> HojoIdCollection
		{
			get
			{
				return m_HojoIdCollection;
			}
			// Same rule as HeaderIdCollection, for the middle account list.
			set
			{
				m_HojoIdCollection = value;
				if( WhereQueryOperator.NoCondition == m_HojoIdOperator )
				{
					m_HojoIdOperator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// 中科目に検索したい複数の内容に対する処理を設定します
		/// </summary>
		public WhereQueryOperator HojoIdOperator
		{
			get
			{
				return m_HojoIdOperator;
			}
			set
			{
				m_HojoIdOperator = value;
			}
		}

		/// <summary>
		/// 小科目に検索したい内容が複数ある場合に設定してください
		///
		/// ShoIdCollection.Add に条件値を追加すると自動で
		/// ShoIdOperator に IN が入りますので、
		/// IN以外の検索を行う場合は適切に設定してください。
		/// </summary>
		public List<int> ShoIdCollection
		{
			get
			{
				return m_ShoIdCollection;
			}
			// Same rule as HeaderIdCollection; items are checked through
			// ConditionValidator.ValidateCollection.
			set
			{
				m_ShoIdCollection = value;
				if( WhereQueryOperator.NoCondition == m_ShoIdOperator )
				{
					m_ShoIdOperator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// 小科目に検索したい複数の内容に対する処理を設定します
		/// </summary>
		public WhereQueryOperator ShoIdOperator
		{
			get
			{
				return m_ShoIdOperator;
			}
			set
			{
				m_ShoIdOperator = value;
			}
		}

		/// <summary>
		/// 事業に検索したい内容が複数ある場合に設定してください
		///
		/// BuIdCollection.Add に条件値を追加すると自動で
		/// BuIdOperator に IN が入りますので、
		/// IN以外の検索を行う場合は適切に設定してください。
		/// </summary>
		public List<int> BuIdCollection
		{
			get
			{
				return m_BuIdCollection;
			}
			// Same rule as HeaderIdCollection, for the business list.
			set
			{
				m_BuIdCollection = value;
				if( WhereQueryOperator.NoCondition == m_BuIdOperator )
				{
					m_BuIdOperator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// 事業に検索したい複数の内容に対する処理を設定します
		/// </summary>
		public WhereQueryOperator BuIdOperator
		{
			get
			{
				return m_BuIdOperator;
			}
			set
			{
				m_BuIdOperator = value;
			}
		}

		/// <summary>
		/// フセンなしに検索したい内容が複数ある場合に設定してください
		///
		/// IncludeNoLabelCollection.Add に条件値を追加すると自動で
		/// IncludeNoLabelOperator に IN が入りますので、
		/// IN以外の検索を行う場合は適切に設定してください。
		/// </summary>
		public List<bool> IncludeNoLabelCollection
		{
			get
			{
				return m_IncludeNoLabelCollection;
			}
			// Same rule as HeaderIdCollection; this bool list is never validated.
			set
			{
				m_IncludeNoLabelCollection = value;
				if( WhereQueryOperator.NoCondition == m_IncludeNoLabelOperator )
				{
					m_IncludeNoLabelOperator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// フセンなしに検索したい複数の内容に対する処理を設定します
		/// </summary>
		public WhereQueryOperator IncludeNoLabelOperator
		{
			get
			{
				return m_IncludeNoLabelOperator;
			}
			set
			{
				m_IncludeNoLabelOperator = value;
			}
		}

		/// <summary>
		/// フセンに検索したい内容が複数ある場合に設定してください
		///
		/// LabelIdCollection.Add に条件値を追加すると自動で
		/// LabelIdOperator に IN が入りますので、
		/// IN以外の検索を行う場合は適切に設定してください。
		/// </summary>
		public List<int> LabelIdCollection
		{
			get
			{
				return m_LabelIdCollection;
			}
			// Same rule as HeaderIdCollection; items are checked through
			// ConditionValidator.ValidateCollection.
			set
			{
				m_LabelIdCollection = value;
				if( WhereQueryOperator.NoCondition == m_LabelIdOperator )
				{
					m_LabelIdOperator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// フセンに検索したい複数の内容に対する処理を設定します
		/// </summary>
		public WhereQueryOperator LabelIdOperator
		{
			get
			{
				return m_LabelIdOperator;
			}
			set
			{
				m_LabelIdOperator = value;
			}
		}

		/// <summary>
		/// フセン文字列に検索したい内容が複数ある場合に設定してください
		///
		/// LabelStringCollection.Add に条件値を追加すると自動で
		/// LabelStringOperator に IN が入りますので、
		/// IN以外の検索を行う場合は適切に設定してください。
		/// </summary>
		public List<String> LabelStringCollection
		{
			get
			{
				return m_LabelStringCollection;
			}
			// Same rule as HeaderIdCollection. ValidateLabelString checks only the single string,
			// so items in this list are not validated.
			set
			{
				m_LabelStringCollection = value;
				if( WhereQueryOperator.NoCondition == m_LabelStringOperator )
				{
					m_LabelStringOperator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// フセン文字列に検索したい複数の内容に対する処理を設定します
		/// </summary>
		public WhereQueryOperator LabelStringOperator
		{
			get
			{
				return m_LabelStringOperator;
			}
			set
			{
				m_LabelStringOperator = value;
			}
		}

		/// <summary>
		/// 金額に検索したい内容が複数ある場合に設定してください
		///
		/// MoneyCollection.Add に条件値を追加すると自動で
		/// MoneyOperator に IN が入りますので、
		/// IN以外の検索を行う場合は適切に設定してください。
		/// </summary>
		public List<decimal> MoneyCollection
		{
			get
			{
				return m_MoneyCollection;
			}
			// Same rule as HeaderIdCollection. AdjastFromTo sorts this list only when
			// MoneyOperator is IN.
			set
			{
				m_MoneyCollection = value;
				if( WhereQueryOperator.NoCondition == m_MoneyOperator )
				{
					m_MoneyOperator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// 金額に検索したい複数の内容に対する処理を設定します
		/// </summary>
		public WhereQueryOperator MoneyOperator
		{
			get
			{
				return m_MoneyOperator;
			}
			set
			{
				m_MoneyOperator = value;
			}
		}

		/// <summary>
		/// 仕訳摘要文字列に検索したい内容が複数ある場合に設定してください
		///
		/// SummaryCollection.Add に条件値を追加すると自動で
		/// SummaryOperator に IN が入りますので、
		/// IN以外の検索を行う場合は適切に設定してください。
		/// </summary>
		public List<String> SummaryCollection
		{
			get
			{
				return m_SummaryCollection;
			}
			// Same rule as HeaderIdCollection; list items are not validated, only the single
			// Summary is.
			set
			{
				m_SummaryCollection = value;
				if( WhereQueryOperator.NoCondition == m_SummaryOperator )
				{
					m_SummaryOperator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// 仕訳摘要文字列に検索したい複数の内容に対する処理を設定します
		/// </summary>
		public WhereQueryOperator SummaryOperator
		{
			get
			{
				return m_SummaryOperator;
			}
			set
			{
				m_SummaryOperator = value;
			}
		}

		/// <summary>
		/// 数字1に検索したい内容が複数ある場合に設定してください
		///
		/// Number1Collection.Add に条件値を追加すると自動で
		/// Number1Operator に IN が入りますので、
		/// IN以外の検索を行う場合は適切に設定してください。
		/// </summary>
		public List<String> Number1Collection
		{
			get
			{
				return m_Number1Collection;
			}
			// Same rule as HeaderIdCollection; list items are not validated, only the single
			// Number1 is.
			set
			{
				m_Number1Collection = value;
				if( WhereQueryOperator.NoCondition == m_Number1Operator )
				{
					m_Number1Operator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// 数字1に検索したい複数の内容に対する処理を設定します
		/// </summary>
		public WhereQueryOperator Number1Operator
		{
			get
			{
				return m_Number1Operator;
			}
			set
			{
				m_Number1Operator = value;
			}
		}

		/// <summary>
		/// 数字2に検索したい内容が複数ある場合に設定してください
		///
		/// Number2Collection.Add に条件値を追加すると自動で
		/// Number2Operator に IN が入りますので、
		/// IN以外の検索を行う場合は適切に設定してください。
		/// </summary>
		public List<String> Number2Collection
		{
			get
			{
				return m_Number2Collection;
			}
			// Same rule as HeaderIdCollection; list items are not validated, only the single
			// Number2 is.
			set
			{
				m_Number2Collection = value;
				if( WhereQueryOperator.NoCondition == m_Number2Operator )
				{
					m_Number2Operator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// 数字2に検索したい複数の内容に対する処理を設定します
		/// </summary>
		public WhereQueryOperator Number2Operator
		{
			get
			{
				return m_Number2Operator;
			}
			set
			{
				m_Number2Operator = value;
			}
		}

		/// <summary>
		/// 更新日付時間に検索したい内容が複数ある場合に設定してください
		///
		/// UpdateTimeCollection.Add に条件値を追加すると自動で
		/// UpdateTimeOperator に IN が入りますので、
		/// IN以外の検索を行う場合は適切に設定してください。
		/// </summary>
		public List<DateTime> UpdateTimeCollection
		{
			get
			{
				return m_UpdateTimeCollection;
			}
			// Same rule as HeaderIdCollection; this list is never validated.
			set
			{
				m_UpdateTimeCollection = value;
				if( WhereQueryOperator.NoCondition == m_UpdateTimeOperator )
				{
					m_UpdateTimeOperator = WhereQueryOperator.IN;
				}
			}
		}

		/// <summary>
		/// 更新日付時間に検索したい複数の内容に対する処理を設定します
		/// </summary>
		public WhereQueryOperator UpdateTimeOperator
		{
			get
			{
				return m_UpdateTimeOperator;
			}
			set
			{
				m_UpdateTimeOperator = value;
			}
		}

		#endregion

		#region Where句の作成

		#endregion

		#region ORDER BY句の作成

		/// <summary>
		/// Starts as Id and is set to Id again by the constructor; Journal and DateAndNumber are
		/// the same enum value.
		/// </summary>
		private OrderByType m_OrderBy = OrderByType.Id;

		/// <summary>
		/// 並びのタイプ
		/// </summary>
		public OrderByType OrderBy
		{
			get
			{
				return m_OrderBy;
			}
			set
			{
				m_OrderBy = value;
			}
		}

		/// <summary>
		/// 並び順の指定
		///
		/// true  - 昇順
		/// false - 降順
		/// </summary>
		private bool m_OrderByDirection = true;

		/// <summary>
		/// 並び順の指定
		///
		/// true  - 昇順
		/// false - 降順
		/// </summary>
		public bool OrderByDirection
		{
			get
			{
				return m_OrderByDirection;
			}
			set
			{
				m_OrderByDirection = value;
			}
		}

		#endregion

		#endregion

		#region 入力検査

		/// <summary>
		/// Holds the joined messages of the last failing Validate call; it stays empty before the
		/// first call and after a call that passes.
		/// </summary>
		private String m_InvalidMessage = String.Empty;

		/// <summary>
		/// ヘッダーIDの入力検査
		/// </summary>
		/// <returns></returns>
		public String ValidateHeaderId()
		{
			String errMsg = string.Empty;
			// Zero means no single header ID was given, so it is skipped. A nonzero ID that fails
			// ValidateId returns its message at once, and the list is not checked.
			if (this.HeaderId != 0)
			{
				try
				{
					BECashFlowAdjustedJournalHeader.ValidateId(this.HeaderId);
				}
				catch (TormetoBEException e)
				{
					errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
					return errMsg;
				}
			}
			// A null list counts as no list condition and passes.
			if (this.HeaderIdCollection == null)
			{
				return String.Empty;
			}
			// FindIndex stops at the first item whose check throws. The lambda writes that
			// exception's message into errMsg through the closure and returns true. Example: for
			// {4, -1, -2}, if -1 were rejected, the index would be 1 and only -1's message would
			// come back; -2 would never be checked.
			int errIndex = this.HeaderIdCollection.FindIndex((item) =>
			{
				try
				{
					BECashFlowAdjustedJournalHeader.ValidateId(item);
				}
				catch (TormetoBEException e)
				{
					errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
					return true;
				}
				return false;
			});
			// -1 means every item passed, or the list was empty.
			if (errIndex != -1)
			{
				return errMsg;
			}
			return String.Empty;
		}

		/// <summary>
		/// 会計区分の入力検査
		/// </summary>
		/// <returns></returns>
		private String ValidateMgrId()
		{
			// One action checks both the single value and each list item, so both go through
			// BECashFlowAdjustedJournalHeader.ValidateMgrId.
			Action<int> itemValidate = (mgrId) =>
			{
				BECashFlowAdjustedJournalHeader.ValidateMgrId(mgrId);
			};

			if (this.MgrId != 0)
			{
				try
				{
					itemValidate(this.MgrId);
				}
				catch (TormetoBEException e)
				{
					return MessageTool.CreateConditionErrorMessageSingle(e);
				}
			}

			// The list is handed to ConditionValidator.ValidateCollection with the same action,
			// and its returned string goes straight back to Validate.
			return ConditionValidator.ValidateCollection<int>(this.MgrIdCollection, itemValidate);
		}

		/// <summary>
		/// 伝票日付の入力検査
		/// </summary>
		/// <returns></returns>
		private String ValidateDate()
		{
			String errMsg = string.Empty;
			// IntDate.Empty is the "not given" marker here, the role that zero plays for the ID
			// checks.
			if (this.Date != IntDate.Empty)
			{
				try
				{
					BECashFlowAdjustedJournalHeader.ValidateDate(this.Date);
				}
				catch (TormetoBEException e)
				{
					errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
					return errMsg;
				}
			}
			if (this.DateCollection == null)
			{
				return String.Empty;
			}
			// Same first-failure search as ValidateHeaderId, using the header's date validator on
			// each list item.
			int errIndex = this.DateCollection.FindIndex((item) =>
			{
				try
				{
					BECashFlowAdjustedJournalHeader.ValidateDate(item);
				}
				catch (TormetoBEException e)
				{
					errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
					return true;
				}
				return false;
			});
			if (errIndex != -1)
			{
				return errMsg;
			}
			return String.Empty;
		}

		/// <summary>
		/// 伝票番号の入力検査
		/// </summary>
		/// <returns></returns>
		private String ValidateNumber()
		{
			// Slip numbers, single or listed, go through
			// BECashFlowAdjustedJournalHeader.ValidateNumber.
			Action<int> itemValidate = (number) =>
			{
				BECashFlowAdjustedJournalHeader.ValidateNumber(number);
			};

			// Zero is skipped as not given; the list is then checked even if the single value was
			// skipped.
			if (this.Number != 0)
			{
				try
				{
					itemValidate(this.Number);
				}
				catch (TormetoBEException e)
				{
					return MessageTool.CreateConditionErrorMessageSingle(e);
				}
			}

			return ConditionValidator.ValidateCollection<int>(this.NumberCollection, itemValidate);
		}

		/// <summary>
		/// 状態の入力検査
		/// </summary>
		/// <returns></returns>
		private String ValidateState()
		{
			String errMsg = string.Empty;
			// No guard precedes this call, so State is validated even when a caller only filled
			// StateCollection.
			try
			{
				BECashFlowAdjustedJournalData.ValidateState(this.State);
			}
			catch (TormetoBEException e)
			{
				errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
				return errMsg;
			}
			if (this.StateCollection == null)
			{
				return String.Empty;
			}
			// Each state in the list, including the constructor's Temporary and Registered, is
			// checked by the journal data validator until the first failure.
			int errIndex = this.StateCollection.FindIndex((item) =>
			{
				try
				{
					BECashFlowAdjustedJournalData.ValidateState(item);
				}
				catch (TormetoBEException e)
				{
					errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
					return true;
				}
				return false;
			});
			if (errIndex != -1)
			{
				return errMsg;
			}
			return String.Empty;
		}

		/// <summary>
		/// 入力日付の入力検査
		/// </summary>
		/// <returns></returns>
		public String ValidateInputDateTime()
		{
			String errMsg = string.Empty;
			// No guard precedes this call, so an InputDateTime that was never assigned is
			// validated as default(DateTime).
			try
			{
				BECashFlowAdjustedJournalHeader.ValidateInputDateTime(this.InputDateTime);
			}
			catch (TormetoBEException e)
			{
				errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
				return errMsg;
			}
			if (this.InputDateTimeCollection == null)
			{
				return String.Empty;
			}
			int errIndex = this.InputDateTimeCollection.FindIndex((item) =>
			{
				try
				{
					BECashFlowAdjustedJournalHeader.ValidateInputDateTime(item);
				}
				catch (TormetoBEException e)
				{
					errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
					return true;
				}
				return false;
			});
			if (errIndex != -1)
			{
				return errMsg;
			}
			return String.Empty;
		}

		/// <summary>
		/// 入力担当者の入力検査
		/// </summary>
		/// <returns></returns>
		private String ValidateInputAreaUserId()
		{
			String errMsg = string.Empty;
			// Zero is skipped as not given; a failing nonzero user ID returns before the list is
			// examined.
			if (this.InputAreaUserId != 0)
			{
				try
				{
					BECashFlowAdjustedJournalHeader.ValidateInputAreaUserId(this.InputAreaUserId);
				}
				catch (TormetoBEException e)
				{
					errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
					return errMsg;
				}
			}
			if (this.InputAreaUserIdCollection == null)
			{
				return String.Empty;
			}
			int errIndex = this.InputAreaUserIdCollection.FindIndex((item) =>
			{
				try
				{
					BECashFlowAdjustedJournalHeader.ValidateInputAreaUserId(item);
				}
				catch (TormetoBEException e)
				{
					errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
					return true;
				}
				return false;
			});
			if (errIndex != -1)
			{
				return errMsg;
			}
			return String.Empty;
		}

		/// <summary>
		/// 主科目の入力検査
		/// </summary>
		/// <returns></returns>
		private String ValidateKmkId()
		{
			String errMsg = string.Empty;
			// Same pattern as ValidateHeaderId, but main account IDs are checked by the journal
			// data class rather than the header class.
			if (this.KmkId != 0)
			{
				try
				{
					BECashFlowAdjustedJournalData.ValidateKmkId(this.KmkId);
				}
				catch (TormetoBEException e)
				{
					errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
					return errMsg;
				}
			}
			if (this.KmkIdCollection == null)
			{
				return String.Empty;
			}
			int errIndex = this.KmkIdCollection.FindIndex((item) =>
			{
				try
				{
					BECashFlowAdjustedJournalData.ValidateKmkId(item);
				}
				catch (TormetoBEException e)
				{
					errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
					return true;
				}
				return false;
			});
			if (errIndex != -1)
			{
				return errMsg;
			}
			return String.Empty;
		}

		/// <summary>
		/// 中科目の入力検査
		/// </summary>
		/// <returns></returns>
		private String ValidateHojoId()
		{
			String errMsg = string.Empty;
			// Same pattern as ValidateKmkId, for middle account IDs.
			if (this.HojoId != 0)
			{
				try
				{
					BECashFlowAdjustedJournalData.ValidateHojoId(this.HojoId);
				}
				catch (TormetoBEException e)
				{
					errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
					return errMsg;
				}
			}
			if (this.HojoIdCollection == null)
			{
				return String.Empty;
			}
			int errIndex = this.HojoIdCollection.FindIndex((item) =>
			{
				try
				{
					BECashFlowAdjustedJournalData.ValidateHojoId(item);
				}
				catch (TormetoBEException e)
				{
					errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
					return true;
				}
				return false;
			});
			if (errIndex != -1)
			{
				return errMsg;
			}
			return String.Empty;
		}

		/// <summary>
		/// 小科目の入力検査
		/// </summary>
		/// <returns></returns>
		private String ValidateShoId()
		{
			// Same action-plus-ConditionValidator pattern as ValidateMgrId, for sub account IDs,
			// using the journal data validator.
			Action<int> itemValidate = (shoId) =>
			{
				BECashFlowAdjustedJournalData.ValidateShoId(shoId);
			};

			if (this.ShoId != 0)
			{
				try
				{
					itemValidate(this.ShoId);
				}
				catch (TormetoBEException e)
				{
					return MessageTool.CreateConditionErrorMessageSingle(e);
				}
			}

			return ConditionValidator.ValidateCollection<int>(this.ShoIdCollection, itemValidate);
		}

		/// <summary>
		/// 事業の入力検査
		/// </summary>
		/// <returns></returns>
		private String ValidateBuId()
		{
			String errMsg = string.Empty;
			// Same pattern as ValidateKmkId, for business IDs.
			if (this.BuId != 0)
			{
				try
				{
					BECashFlowAdjustedJournalData.ValidateBuId(this.BuId);
				}
				catch (TormetoBEException e)
				{
					errMsg = MessageTool.CreateConditionErrorMessageSingle(e);
					return errMsg;
				}
			}
			if (this.BuIdCollection == null)
			{
				return String.Empty;
			}
			int errIndex = this.BuIdCollection.FindIndex((item) =>
			{
				try
				{
					BECashFlowAdjustedJournalData.ValidateBuId(item);
				}
				catch (TormetoBEException e)
				{
					errMsg = MessageTool.CreateConditionErrorMessageIndividual(e);
					return true;
				}
				return false;
			});
			if (errIndex != -1)
			{
				return errMsg;
			}
			return String.Empty;
		}

		/// <summary>
		/// フセンの入力検査
		/// </summary>
		/// <returns></returns>
		private String ValidateLabelId()
		{
			// Label IDs are checked by the journal remark class; zero is skipped and the list goes
			// to ConditionValidator.ValidateCollection.
			Action<int> itemValidate = (label) =>
			{
				BECashFlowAdjustedJournalRem.ValidateLabelId(label);
			};

			if (this.LabelId != 0)
			{
				try
				{
					itemValidate(this.LabelId);
				}
				catch (TormetoBEException e)
				{
					return MessageTool.CreateConditionErrorMessageSingle(e);
				}
			}

			return ConditionValidator.ValidateCollection<int>(this.LabelIdCollection, itemValidate);
		}

		/// <summary>
		/// フセン文字列の入力検査
		/// </summary>
		/// <returns></returns>
		private String ValidateLabelString()
		{
			Action<String> itemValidate = (labelString) =>
			{
				BECashFlowAdjustedJournalRem.ValidateLabelString(labelString);
			};

			// The getter has already turned null into "", so only a non-empty string is checked.
			// LabelStringCollection is not examined, and the method returns String.Empty once the
			// single value passes.
			if (!String.IsNullOrEmpty(this.LabelString))
			{
				try
				{
					itemValidate(this.LabelString);
				}
				catch (TormetoBEException e)
				{
					return MessageTool.CreateConditionErrorMessageSingle(e);
				}
			}

			return String.Empty;
		}

		/// <summary>
		/// 金額の入力検査
		/// </summary>
		/// <returns></returns>
		private String ValidateMoney()
		{
			Action<decimal> itemValidate = (money) =>
			{
				BECashFlowAdjustedJournalData.ValidateMoney(money);
			};

			// Money has no "not given" test, so zero and negative values are always passed to
			// ValidateMoney before the list is checked.
			try
			{
				itemValidate(this.Money);
			}
			catch (TormetoBEException e)
			{
				return MessageTool.CreateConditionErrorMessageSingle(e);
			}

			return ConditionValidator.ValidateCollection<decimal>(this.MoneyCollection, itemValidate);
		}

		/// <summary>
		/// 仕訳摘要文字列の入力検査
		/// </summary>
		/// <returns></returns>
		private String ValidateSummary()
		{
			Action<String> itemValidate = (summary) =>
			{
				BECashFlowAdjustedJournalRem.ValidateSummary(summary);
			};

			// Same single-value-only check as ValidateLabelString, using the remark class's
			// summary validator.
			if (!String.IsNullOrEmpty(this.Summary))
			{
				try
				{
					itemValidate(this.Summary);
				}
				catch (TormetoBEException e)
				{
					return MessageTool.CreateConditionErrorMessageSingle(e);
				}
			}

			return String.Empty;
		}

		/// <summary>
		/// 数字1の入力検査
		/// </summary>
		/// <returns></returns>
		private String ValidateNumber1()
		{
			Action<String> itemValidate = (number1) =>
			{
				BECashFlowAdjustedJournalRem.ValidateNumber1(number1);
			};

			// Same single-value-only check as ValidateLabelString, for Number1.
			if (!String.IsNullOrEmpty(this.Number1))
			{
				try
				{
					itemValidate(this.Number1);
				}
				catch (TormetoBEException e)
				{
					return MessageTool.CreateConditionErrorMessageSingle(e);
				}
			}

			return String.Empty;
		}

		/// <summary>
		/// 数字2の入力検査
		/// </summary>
		/// <returns></returns>
		private String ValidateNumber2()
		{
			Action<String> itemValidate = (number2) =>
			{
				BECashFlowAdjustedJournalRem.ValidateNumber2(number2);
			};

			// Same single-value-only check as ValidateLabelString, for Number2.
			if (!String.IsNullOrEmpty(this.Number2))
			{
				try
				{
					itemValidate(this.Number2);
				}
				catch (TormetoBEException e)
				{
					return MessageTool.CreateConditionErrorMessageSingle(e);
				}
			}

			return String.Empty;
		}

		/// <summary>
		/// 検索条件の入力チェックを行います
		/// </summary>
		/// <returns>入力された検索条件に誤りがある場合は、falseを返します</returns>
		public bool Validate()
		{
			// Runs 17 column checks in a fixed order and joins their messages. Each check stops at
			// its own first failure, so a column contributes at most one message, but several
			// columns can fail at once.
			StringBuilder err = new StringBuilder();
			// Cleared first so that a message from an earlier failed call does not survive a call
			// that passes.
			m_InvalidMessage = String.Empty;

			// The order of these calls is the order of the messages in the joined text;
			// IncludeNoLabel and UpdateTime have no check in the list.
			err.Append(this.ValidateHeaderId());
			err.Append(this.ValidateMgrId());
			err.Append(this.ValidateDate());
			err.Append(this.ValidateNumber());
			err.Append(this.ValidateState());
			err.Append(this.ValidateInputDateTime());
			err.Append(this.ValidateInputAreaUserId());
			err.Append(this.ValidateKmkId());
			err.Append(this.ValidateHojoId());
			err.Append(this.ValidateShoId());
			err.Append(this.ValidateBuId());
			err.Append(this.ValidateLabelId());
			err.Append(this.ValidateLabelString());
			err.Append(this.ValidateMoney());
			err.Append(this.ValidateSummary());
			err.Append(this.ValidateNumber1());
			err.Append(this.ValidateNumber2());

			// Messages are joined with no separator. A check that returns "" or null adds nothing,
			// because StringBuilder.Append ignores a null string, so false is returned only when
			// at least one check produced text.
			if ( 0 < err.Length )
			{
				m_InvalidMessage = err.ToString();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Collection に 重複したデータを挿入した際のメッセージ作成処理
		/// </summary>
		/// <param name="collectionName"></param>
		/// <returns></returns>
		private string GetNotUniqueMessage(string collectionName)
		{
			// Inserts the given name before a fixed message, for example "NumberCollection"
			// becomes "NumberCollection に重複した値が設定されています。".
			return string.Format("{0} に重複した値が設定されています。", collectionName);
		}

		/// <summary>
		/// 作成されたエラーメッセージを返します
		/// </summary>
		/// <returns></returns>
		public String GetInvalidMessage()
		{
			// Returns whatever the last Validate call stored, so it must be read after Validate to
			// reflect the current conditions.
			return m_InvalidMessage;
		}

		#endregion

		#region オーバーライド

		/// <summary>
		/// 自身のデータをコピーします
		/// </summary>
		/// <param name="obj"></param>
		public void CopyTo(BECashFlowAdjustedSlipCondition obj)
		{
			// All copying is delegated to BusinessEntityBase.CopyTo; no field of this class is
			// handled here.
			base.CopyTo(obj);
		}

		/// <summary>
		/// 自身の複製を作成します
		/// </summary>
		/// <returns></returns>
		public new BECashFlowAdjustedSlipCondition Clone()
		{
			// The cast requires base.Clone to return an instance of this class, otherwise it
			// throws InvalidCastException; the new modifier hides the base Clone for callers typed
			// as this class.
			return (BECashFlowAdjustedSlipCondition)base.Clone();
		}

		#endregion

		#region IViewEntity<BECashFlowAdjustedSlipCondition> メンバ

		#region IMasterEntity メンバ

		/// <summary>
		/// 帳票印刷時に表示するデータ
		/// </summary>
		public string DisplayEntity
		{
			get
			{
				// The printed text is always MasterName alone; none of the condition values are
				// included.
				StringBuilder displayEntityString = new StringBuilder();

				displayEntityString.Append(MasterName);
				return displayEntityString.ToString();
			}
		}

		#endregion

		#region 列挙体

		/// <summary>
		/// 並びのタイプを指定するのに使用します
		/// </summary>
		public enum OrderByType
		{
			None = 0,
			Id = 1,
			Journal = 2,
			/// <summary>
			/// DateAndNumber is an alias with the same value as Journal (2), so the two compare
			/// equal and cannot appear as separate cases in one switch.
			/// </summary>
			DateAndNumber = Journal,
		}
		#endregion
		#endregion
	}
}
