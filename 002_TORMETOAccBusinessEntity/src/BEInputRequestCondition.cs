/*
 * Holds the search conditions for 伺書 input records. Each criterion has a single value, a
 * WhereQueryOperator and a list of values, and the condition also carries a sort key, a sort
 * direction and an IncludeNoLabel flag. Each value or list setter fills in Equal or
 * EqualCollection only while that criterion's operator is None, so whichever of the two setters
 * runs first decides the operator unless the operator property is set directly. Validate runs one
 * private check per criterion, turns TormetoBEException into message text, and stores the joined
 * text for GetInvalidMessage. Clone casts the BusinessEntityBase copy back to this type.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO;      // Environment
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 伺書入力検索規定クラス
	/// </summary>
	[Serializable()]
	public class BEInputRequestCondition : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IEntityUpdateTime
	{
		#region フィールド

		/// <summary>
		/// 伺書番号
		/// </summary>
		private int m_HeaderId;

		/// <summary>
		/// 伺書番号演算子
		/// </summary>
		private WhereQueryOperator m_HeaderIdOperator;

		/// <summary>
		/// 伺書番号+
		/// </summary>
		private List<Int32> m_HeaderIdCollection = new List<System.Int32>();

		/// <summary>
		/// パターンID
		/// </summary>
		private int m_PatternId;

		/// <summary>
		/// パターンID演算子
		/// </summary>
		private WhereQueryOperator m_PatternIdOperator;

		/// <summary>
		/// パターンID+
		/// </summary>
		private List<Int32> m_PatternIdCollection = new List<System.Int32>();

		/// <summary>
		/// 申請者ID
		/// </summary>
		private int m_MgrId;

		/// <summary>
		/// 申請者ID演算子
		/// </summary>
		private WhereQueryOperator m_MgrIdOperator;

		/// <summary>
		/// 申請者ID+
		/// </summary>
		private List<Int32> m_MgrIdCollection = new List<System.Int32>();

		/// <summary>
		/// 計上日付
		/// </summary>
		private IntDate m_CreateDate;

		/// <summary>
		/// 計上日付演算子
		/// </summary>
		private WhereQueryOperator m_CreateDateOperator;

		/// <summary>
		/// 計上日付+
		/// </summary>
		private List<IntDate> m_CreateDateCollection = new List<IntDate>();

		/// <summary>
		/// 承認日付
		/// </summary>
		private IntDate m_ApprovalDate;

		/// <summary>
		/// 承認日付演算子
		/// </summary>
		private WhereQueryOperator m_ApprovalDateOperator;

		/// <summary>
		/// 承認日付+
		/// </summary>
		private List<IntDate> m_ApprovalDateCollection = new List<IntDate>();

		/// <summary>
		/// 施行日付
		/// </summary>
		private IntDate m_EnforceDate;

		/// <summary>
		/// 施行日付演算子
		/// </summary>
		private WhereQueryOperator m_EnforceDateOperator;

		/// <summary>
		/// 施行日付+
		/// </summary>
		private List<IntDate> m_EnforceDateCollection = new List<IntDate>();

		/// <summary>
		/// 起票日付
		/// </summary>
		private IntDate m_TransDate;

		/// <summary>
		/// 起票日付演算子
		/// </summary>
		private WhereQueryOperator m_TransDateOperator;

		/// <summary>
		/// 起票日付+
		/// </summary>
		private List<IntDate> m_TransDateCollection = new List<IntDate>();

		/// <summary>
		/// 伺書番号
		/// </summary>
		private string m_UkagaiNumber;

		/// <summary>
		/// 伺書番号演算子
		/// </summary>
		private WhereQueryOperator m_UkagaiNumberOperator;

		/// <summary>
		/// 伺書番号+
		/// </summary>
		private List<String> m_UkagaiNumberCollection = new List<System.String>();

		/// <summary>
		/// 伺書番号（先頭文字列）
		/// </summary>
		private string m_UkagaiHeadString;

		/// <summary>
		/// 伺書番号（先頭文字列）演算子
		/// </summary>
		private WhereQueryOperator m_UkagaiHeadStringOperator;

		/// <summary>
		/// 伺書番号（先頭文字列）+
		/// </summary>
		private List<String> m_UkagaiHeadStringCollection = new List<System.String>();

		/// <summary>
		/// 伺書番号（シリアル部数値）
		/// </summary>
		private int m_UkagaiSerialNumber;

		/// <summary>
		/// 伺書番号（シリアル部数値）演算子
		/// </summary>
		private WhereQueryOperator m_UkagaiSerialNumberOperator;

		/// <summary>
		/// 伺書番号（シリアル部数値）+
		/// </summary>
		private List<Int32> m_UkagaiSerialNumberCollection = new List<System.Int32>();

		/// <summary>
		/// 状態区分
		/// </summary>
		private UkagaiState m_State;

		/// <summary>
		/// 状態区分演算子
		/// </summary>
		private WhereQueryOperator m_StateOperator;

		/// <summary>
		/// 状態区分+
		/// </summary>
		private List<UkagaiState> m_StateCollection = new List<UkagaiState>();

		/// <summary>
		/// 伺書のメモ
		/// </summary>
		private string m_RemString;

		/// <summary>
		/// 伺書のメモ演算子
		/// </summary>
		private WhereQueryOperator m_RemStringOperator;

		/// <summary>
		/// 伺書のメモ+
		/// </summary>
		private List<String> m_RemStringCollection = new List<System.String>();

		/// <summary>
		/// 登録日付
		/// </summary>
		private DateTime m_InputDateTime;

		/// <summary>
		/// 登録日付演算子
		/// </summary>
		private WhereQueryOperator m_InputDateTimeOperator;

		/// <summary>
		/// 登録日付+
		/// </summary>
		private List<DateTime> m_InputDateTimeCollection = new List<System.DateTime>();

		/// <summary>
		/// 伺合計金額
		/// </summary>
		private Decimal m_SumMoney;

		/// <summary>
		/// 伺合計金額演算子
		/// </summary>
		private WhereQueryOperator m_SumMoneyOperator;

		/// <summary>
		/// 伺合計金額+
		/// </summary>
		private List<Decimal> m_SumMoneyCollection = new List<System.Decimal>();

		/// <summary>
		/// 入力部門
		/// </summary>
		private int m_InputAreaUserId;

		/// <summary>
		/// 入力部門演算子
		/// </summary>
		private WhereQueryOperator m_InputAreaUserIdOperator;

		/// <summary>
		/// 入力部門+
		/// </summary>
		private List<Int32> m_InputAreaUserIdCollection = new List<System.Int32>();

		/// <summary>
		/// 科目ID
		/// </summary>
		private int m_KmkId;

		/// <summary>
		/// 科目ID演算子
		/// </summary>
		private WhereQueryOperator m_KmkIdOperator;

		/// <summary>
		/// 科目ID+
		/// </summary>
		private List<Int32> m_KmkIdCollection = new List<System.Int32>();

		/// <summary>
		/// 補助科目ID
		/// </summary>
		private int m_HojoId;

		/// <summary>
		/// 補助科目ID演算子
		/// </summary>
		private WhereQueryOperator m_HojoIdOperator;

		/// <summary>
		/// 補助科目ID+
		/// </summary>
		private List<Int32> m_HojoIdCollection = new List<System.Int32>();

		/// <summary>
		/// 相手科目ID
		/// </summary>
		private int m_ShoId;

		/// <summary>
		/// 相手科目ID演算子
		/// </summary>
		private WhereQueryOperator m_ShoIdOperator;

		/// <summary>
		/// 相手科目ID+
		/// </summary>
		private List<Int32> m_ShoIdCollection = new List<System.Int32>();

		/// <summary>
		/// 部門ID
		/// </summary>
		private int m_BuId;

		/// <summary>
		/// 部門ID演算子
		/// </summary>
		private WhereQueryOperator m_BuIdOperator;

		/// <summary>
		/// 部門ID+
		/// </summary>
		private List<Int32> m_BuIdCollection = new List<System.Int32>();

		/// <summary>
		/// 未使用識別IDを含める
		/// </summary>
		private bool m_IncludeNoLabel = false;

		/// <summary>
		/// 識別ID
		/// </summary>
		private int m_LabelId;

		/// <summary>
		/// 識別ID演算子
		/// </summary>
		private WhereQueryOperator m_LabelIdOperator;

		/// <summary>
		/// 識別ID+
		/// </summary>
		private List<Int32> m_LabelIdCollection = new List<System.Int32>();

		/// <summary>
		/// 伺書摘要識別文字列
		/// </summary>
		private string m_LabelString;

		/// <summary>
		/// 伺書摘要識別文字列演算子
		/// </summary>
		private WhereQueryOperator m_LabelStringOperator;

		/// <summary>
		/// 伺書摘要識別文字列+
		/// </summary>
		private List<String> m_LabelStringCollection = new List<System.String>();

		/// <summary>
		/// 伺書金額
		/// </summary>
		private Decimal m_Money;

		/// <summary>
		/// 伺書金額演算子
		/// </summary>
		private WhereQueryOperator m_MoneyOperator;

		/// <summary>
		/// 伺書金額+
		/// </summary>
		private List<Decimal> m_MoneyCollection = new List<System.Decimal>();

		/// <summary>
		/// 伺書摘要
		/// </summary>
		private string m_Summary;

		/// <summary>
		/// 伺書摘要演算子
		/// </summary>
		private WhereQueryOperator m_SummaryOperator;

		/// <summary>
		/// 伺書摘要+
		/// </summary>
		private List<String> m_SummaryCollection = new List<System.String>();

		/// <summary>
		/// 伺書摘要番号（1行目）
		/// </summary>
		private string m_Number1;

		/// <summary>
		/// 伺書摘要番号（1行目）演算子
		/// </summary>
		private WhereQueryOperator m_Number1Operator;

		/// <summary>
		/// 伺書摘要番号（1行目）+
		/// </summary>
		private List<String> m_Number1Collection = new List<System.String>();

		/// <summary>
		/// 伺書摘要番号（2行目）
		/// </summary>
		private string m_Number2;

		/// <summary>
		/// 伺書摘要番号（2行目）演算子
		/// </summary>
		private WhereQueryOperator m_Number2Operator;

		/// <summary>
		/// 伺書摘要番号（2行目）+
		/// </summary>
		private List<String> m_Number2Collection = new List<System.String>();

		/// <summary>
		/// 更新日時
		/// </summary>
		private DateTime m_UpdateTime;

		/// <summary>
		/// 更新日時演算子
		/// </summary>
		private WhereQueryOperator m_UpdateTimeOperator;

		/// <summary>
		/// 更新日時+
		/// </summary>
		private List<DateTime> m_UpdateTimeCollection = new List<System.DateTime>();

		/// <summary>
		/// 出力順の指定
		/// </summary>
		private OrderByType m_OrderBy = OrderByType.ID;

		/// <summary>
		/// 出力順方向フラグ
		/// </summary>
		private bool m_OrderByDirection = true;

		/// <summary>
		/// 出力順の指定
		/// </summary>
		public enum OrderByType
		{
			/// <summary>
			/// 出力順の指定なし
			/// </summary>
			None = 0,

			/// <summary>
			/// 出力順：伺番号
			/// </summary>
			ID = 1,

			/// <summary>
			/// 出力順：計上日
			/// </summary>
			CreateDate = 2,

			/// <summary>
			/// 出力順：承認日
			/// </summary>
			ApprovalDate = 3,

			/// <summary>
			/// 出力順：施行日
			/// </summary>
			EnforceDate = 4,

			/// <summary>
			/// 出力順：起票日
			/// </summary>
			TransDate = 5,

			/// <summary>
			/// 出力順：伺番号
			/// </summary>
			UkagaiNumber = 6,

			/// <summary>
			/// 出力順：起票先
			/// </summary>
			TransDestination = 7,
			/// <summary>
			/// HeaderId has the same value as ID (1), so OrderBy == OrderByType.HeaderId and
			/// OrderBy == OrderByType.ID are the same test. A switch over this enum cannot list
			/// both as separate case labels, and ToString on the value 1 may give either name.
			/// </summary>
			HeaderId = ID,
			/// <summary>
			/// SumMoney takes 8, the value after TransDestination (7). m_OrderBy starts as ID and
			/// m_OrderByDirection as true, so an untouched condition asks for ID order with the
			/// flag that OrderByDirection documents as ascending.
			/// </summary>
			SumMoney = 8,
		};

		/// <summary>
		/// 不正メッセージ
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BEInputRequestCondition()
		{

		}

		#endregion

		#region プロパティ

		#region 伺書番号

    /// <summary>
		/// 伺書番号
    /// </summary>
		public System.Int32 HeaderId
		{
			// Returns the stored number as is. 0 is the value ValidateHeaderId treats as "no
			// single id given".
			get
			{
				return m_HeaderId;
			}
			set
			{
				// The value is stored before the operator check, and the check looks only at the
				// operator, never at the value, so assigning 0 still turns a None operator into
				// Equal.
				m_HeaderId = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_HeaderIdOperator == WhereQueryOperator.None)
				{
		 			// Example: with the operator None, HeaderId = 5 makes it Equal, and a later
		 			// HeaderIdCollection assignment leaves Equal in place. Assigning the list
		 			// first would have produced EqualCollection instead, and HeaderId = 5
		 			// afterwards would keep it.
		 			m_HeaderIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 伺書番号+
		/// </summary>
    public List<System.Int32> HeaderIdCollection
		{
			get
			{
				// Returns the list held by this instance, not a copy. Add on it changes the
				// condition directly but bypasses the setter, so the operator is not filled in.
				// Callers that fill the list this way must set HeaderIdOperator themselves.
				return m_HeaderIdCollection;
			}
			set
			{
				// Replaces the list reference and keeps the caller's list object, so later changes
				// the caller makes to that list show up in this condition.
				m_HeaderIdCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_HeaderIdOperator == WhereQueryOperator.None)
				{
		 			// The list form gets EqualCollection rather than Equal, but only when no
		 			// operator has been chosen yet.
		 			m_HeaderIdOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 伺書番号演算子
		/// </summary>
		public WhereQueryOperator HeaderIdOperator
		{
			get
			{
				return m_HeaderIdOperator;
			}
			set
			{
				// An explicit operator stays in force, because the value and list setters write
				// the operator only while it is None. Setting it back to None lets the next value
				// or list assignment fill it in again.
				m_HeaderIdOperator = value;
			}
		}
		#endregion

		#region パターンID

    /// <summary>
		/// パターンID
    /// </summary>
		public System.Int32 PatternId
		{
			get
			{
				return m_PatternId;
			}
			set
			{
				// Same rule as every single-value setter: the operator is filled only while it is
				// None, whatever PatternId is set to.
				m_PatternId = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_PatternIdOperator == WhereQueryOperator.None)
				{
		 			m_PatternIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// パターンID+
		/// </summary>
    public List<System.Int32> PatternIdCollection
		{
			get
			{
				// Entries added through this getter are passed to ConditionValidator by
				// ValidatePatternId, but PatternIdOperator does not change.
				return m_PatternIdCollection;
			}
			set
			{
				m_PatternIdCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_PatternIdOperator == WhereQueryOperator.None)
				{
		 			// Runs after the list is stored. If PatternId was assigned earlier, the
		 			// operator is already Equal and stays so.
		 			m_PatternIdOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// パターンID演算子
		/// </summary>
		public WhereQueryOperator PatternIdOperator
		{
			get
			{
				return m_PatternIdOperator;
			}
			set
			{
				m_PatternIdOperator = value;
			}
		}
		#endregion

		#region 申請者ID

    /// <summary>
		/// 申請者ID
    /// </summary>
		public System.Int32 MgrId
		{
			get
			{
				// ValidateMgrId treats 0 as no single value and then checks only MgrIdCollection.
				return m_MgrId;
			}
			set
			{
				m_MgrId = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_MgrIdOperator == WhereQueryOperator.None)
				{
		 			m_MgrIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 申請者ID+
		/// </summary>
    public List<System.Int32> MgrIdCollection
		{
			get
			{
				return m_MgrIdCollection;
			}
			set
			{
				// Null is accepted here. The getter then returns null, and ValidateMgrId hands
				// that null on to ConditionValidator.ValidateCollection.
				m_MgrIdCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_MgrIdOperator == WhereQueryOperator.None)
				{
		 			m_MgrIdOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 申請者ID演算子
		/// </summary>
		public WhereQueryOperator MgrIdOperator
		{
			get
			{
				return m_MgrIdOperator;
			}
			set
			{
				// Writing the operator does not touch MgrId or MgrIdCollection; both keep their
				// values whichever operator is chosen.
				m_MgrIdOperator = value;
			}
		}
		#endregion

		#region 計上日付

    /// <summary>
		/// 計上日付
    /// </summary>
		public IntDate CreateDate
		{
			get
			{
				// Returned as stored. ValidateCreateDate compares it with (IntDate)0 to decide
				// whether a single date was given.
				return m_CreateDate;
			}
			set
			{
				m_CreateDate = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_CreateDateOperator == WhereQueryOperator.None)
				{
		 			// A date assigned after an operator was already chosen keeps that operator;
		 			// only a None operator is replaced here.
		 			m_CreateDateOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 計上日付+
		/// </summary>
    public List<IntDate> CreateDateCollection
		{
			get
			{
				return m_CreateDateCollection;
			}
			set
			{
				// The list holds IntDate values, and ValidateCreateDate hands each one to the same
				// BEUkagaiHeader.ValidateCreateDate delegate used for the single date.
				m_CreateDateCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_CreateDateOperator == WhereQueryOperator.None)
				{
		 			m_CreateDateOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 計上日付演算子
		/// </summary>
		public WhereQueryOperator CreateDateOperator
		{
			get
			{
				return m_CreateDateOperator;
			}
			set
			{
				m_CreateDateOperator = value;
			}
		}
		#endregion

		#region 承認日付

    /// <summary>
		/// 承認日付
    /// </summary>
		public IntDate ApprovalDate
		{
			get
			{
				return m_ApprovalDate;
			}
			set
			{
				m_ApprovalDate = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_ApprovalDateOperator == WhereQueryOperator.None)
				{
		 			// Once this has run, ApprovalDateOperator is no longer None, even if the date
		 			// assigned was (IntDate)0, which ValidateApprovalDate treats as not given.
		 			m_ApprovalDateOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 承認日付+
		/// </summary>
    public List<IntDate> ApprovalDateCollection
		{
			get
			{
				// Starts as the empty list from the field initializer, so on a new instance this
				// returns an empty list, not null, until null is assigned.
				return m_ApprovalDateCollection;
			}
			set
			{
				m_ApprovalDateCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_ApprovalDateOperator == WhereQueryOperator.None)
				{
		 			m_ApprovalDateOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 承認日付演算子
		/// </summary>
		public WhereQueryOperator ApprovalDateOperator
		{
			get
			{
				return m_ApprovalDateOperator;
			}
			set
			{
				m_ApprovalDateOperator = value;
			}
		}
		#endregion

		#region 施行日付

    /// <summary>
		/// 施行日付
    /// </summary>
		public IntDate EnforceDate
		{
			get
			{
				return m_EnforceDate;
			}
			set
			{
				// The value setter and the list setter share EnforceDateOperator. The first of the
				// two to run while it is None decides between Equal and EqualCollection.
				m_EnforceDate = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_EnforceDateOperator == WhereQueryOperator.None)
				{
		 			m_EnforceDateOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 施行日付+
		/// </summary>
    public List<IntDate> EnforceDateCollection
		{
			get
			{
				// Edits made through this reference reach ValidateEnforceDate's list check without
				// changing the operator.
				return m_EnforceDateCollection;
			}
			set
			{
				m_EnforceDateCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_EnforceDateOperator == WhereQueryOperator.None)
				{
		 			m_EnforceDateOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 施行日付演算子
		/// </summary>
		public WhereQueryOperator EnforceDateOperator
		{
			get
			{
				return m_EnforceDateOperator;
			}
			set
			{
				// Setting this before EnforceDate or EnforceDateCollection stops both setters from
				// replacing the chosen operator.
				m_EnforceDateOperator = value;
			}
		}
		#endregion

		#region 起票日付

    /// <summary>
		/// 起票日付
    /// </summary>
		public IntDate TransDate
		{
			get
			{
				// (IntDate)0 means no single date to ValidateTransDate, which then checks only
				// TransDateCollection.
				return m_TransDate;
			}
			set
			{
				m_TransDate = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_TransDateOperator == WhereQueryOperator.None)
				{
		 			m_TransDateOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 起票日付+
		/// </summary>
    public List<IntDate> TransDateCollection
		{
			get
			{
				return m_TransDateCollection;
			}
			set
			{
				// Example: with TransDateOperator None, assigning a list of two dates sets
				// EqualCollection. A later TransDate assignment leaves EqualCollection as is.
				m_TransDateCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_TransDateOperator == WhereQueryOperator.None)
				{
		 			m_TransDateOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 起票日付演算子
		/// </summary>
		public WhereQueryOperator TransDateOperator
		{
			get
			{
				return m_TransDateOperator;
			}
			set
			{
				m_TransDateOperator = value;
			}
		}
		#endregion

		#region 伺書番号

    /// <summary>
		/// 伺書番号
    /// </summary>
		public System.String UkagaiNumber
		{
			get
			{
				// A null field reads as string.Empty, so this getter never returns null.
				// ValidateUkagaiNumber's IsNullOrEmpty test then skips the empty string.
				return m_UkagaiNumber ?? string.Empty;
			}
			set
			{
				// Null and empty strings are stored as given and still switch a None operator to
				// Equal.
				m_UkagaiNumber = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_UkagaiNumberOperator == WhereQueryOperator.None)
				{
		 			m_UkagaiNumberOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 伺書番号+
		/// </summary>
    public List<System.String> UkagaiNumberCollection
		{
			get
			{
				// Unlike the single value, the list's entries are returned as stored, including
				// any null entry; no coalescing is applied to them.
				return m_UkagaiNumberCollection;
			}
			set
			{
				m_UkagaiNumberCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_UkagaiNumberOperator == WhereQueryOperator.None)
				{
		 			m_UkagaiNumberOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 伺書番号演算子
		/// </summary>
		public WhereQueryOperator UkagaiNumberOperator
		{
			get
			{
				return m_UkagaiNumberOperator;
			}
			set
			{
				m_UkagaiNumberOperator = value;
			}
		}
		#endregion

		#region 伺書番号（先頭文字列）

    /// <summary>
		/// 伺書番号（先頭文字列）
    /// </summary>
		public System.String UkagaiHeadString
		{
			get
			{
				// Null reads as string.Empty, the same way as UkagaiNumber's getter.
				return m_UkagaiHeadString ?? string.Empty;
			}
			set
			{
				// The head string has its own operator, separate from UkagaiNumber's, so the two
				// criteria can carry different operators.
				m_UkagaiHeadString = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_UkagaiHeadStringOperator == WhereQueryOperator.None)
				{
		 			m_UkagaiHeadStringOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 伺書番号（先頭文字列）+
		/// </summary>
    public List<System.String> UkagaiHeadStringCollection
		{
			get
			{
				return m_UkagaiHeadStringCollection;
			}
			set
			{
				m_UkagaiHeadStringCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_UkagaiHeadStringOperator == WhereQueryOperator.None)
				{
		 			m_UkagaiHeadStringOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 伺書番号（先頭文字列）演算子
		/// </summary>
		public WhereQueryOperator UkagaiHeadStringOperator
		{
			get
			{
				return m_UkagaiHeadStringOperator;
			}
			set
			{
				// Overrides the auto-filled operator for the head string only; the full number and
				// the serial number keep their own operators.
				m_UkagaiHeadStringOperator = value;
			}
		}
		#endregion

		#region 伺書番号（シリアル部数値）

    /// <summary>
		/// 伺書番号（シリアル部数値）
    /// </summary>
		public System.Int32 UkagaiSerialNumber
		{
			get
			{
				// An int kept apart from UkagaiHeadString. 0 means no serial number to
				// ValidateUkagaiSerialNumber.
				return m_UkagaiSerialNumber;
			}
			set
			{
				m_UkagaiSerialNumber = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_UkagaiSerialNumberOperator == WhereQueryOperator.None)
				{
		 			m_UkagaiSerialNumberOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 伺書番号（シリアル部数値）+
		/// </summary>
    public List<System.Int32> UkagaiSerialNumberCollection
		{
			get
			{
				return m_UkagaiSerialNumberCollection;
			}
			set
			{
				m_UkagaiSerialNumberCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_UkagaiSerialNumberOperator == WhereQueryOperator.None)
				{
		 			// EqualCollection is set only while the operator is None, as with the other
		 			// lists.
		 			m_UkagaiSerialNumberOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 伺書番号（シリアル部数値）演算子
		/// </summary>
		public WhereQueryOperator UkagaiSerialNumberOperator
		{
			get
			{
				return m_UkagaiSerialNumberOperator;
			}
			set
			{
				m_UkagaiSerialNumberOperator = value;
			}
		}
		#endregion

		#region 状態区分

    /// <summary>
		/// 状態区分
    /// </summary>
		public UkagaiState State
		{
			get
			{
				// Unlike most criteria, State has no value that skips validation. ValidateState
				// always checks it, so the field's default value also goes through the enum range
				// check.
				return m_State;
			}
			set
			{
				m_State = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_StateOperator == WhereQueryOperator.None)
				{
		 			// Equal is filled in only while StateOperator is None; the state value itself
		 			// is not inspected here.
		 			m_StateOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 状態区分+
		/// </summary>
    public List<UkagaiState> StateCollection
		{
			get
			{
				// Entries are UkagaiState values and meet the same ValidateStateCore check as
				// State.
				return m_StateCollection;
			}
			set
			{
				m_StateCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_StateOperator == WhereQueryOperator.None)
				{
		 			m_StateOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 状態区分演算子
		/// </summary>
		public WhereQueryOperator StateOperator
		{
			get
			{
				return m_StateOperator;
			}
			set
			{
				m_StateOperator = value;
			}
		}
		#endregion

		#region 伺書のメモ

    /// <summary>
		/// 伺書のメモ
    /// </summary>
		public System.String RemString
		{
			get
			{
				// Null reads as string.Empty, which ValidateRemString skips.
				return m_RemString ?? string.Empty;
			}
			set
			{
				m_RemString = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_RemStringOperator == WhereQueryOperator.None)
				{
		 			m_RemStringOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 伺書のメモ+
		/// </summary>
    public List<System.String> RemStringCollection
		{
			get
			{
				return m_RemStringCollection;
			}
			set
			{
				// The memo list is kept by reference like the other lists. A null list is passed
				// on as null to ConditionValidator.
				m_RemStringCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_RemStringOperator == WhereQueryOperator.None)
				{
		 			m_RemStringOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 伺書のメモ演算子
		/// </summary>
		public WhereQueryOperator RemStringOperator
		{
			get
			{
				return m_RemStringOperator;
			}
			set
			{
				m_RemStringOperator = value;
			}
		}
		#endregion

		#region 登録日付

    /// <summary>
		/// 登録日付
    /// </summary>
		public System.DateTime InputDateTime
		{
			get
			{
				// A DateTime rather than an IntDate. Validate calls no check for InputDateTime,
				// its list or its operator.
				return m_InputDateTime;
			}
			set
			{
				// Any value, DateTime.MinValue included, switches a None operator to Equal,
				// because the setter does not look at the value.
				m_InputDateTime = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_InputDateTimeOperator == WhereQueryOperator.None)
				{
		 			m_InputDateTimeOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 登録日付+
		/// </summary>
    public List<System.DateTime> InputDateTimeCollection
		{
			get
			{
				// The list is returned as held, not copied, and Validate does not pass it to any
				// check.
				return m_InputDateTimeCollection;
			}
			set
			{
				m_InputDateTimeCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_InputDateTimeOperator == WhereQueryOperator.None)
				{
		 			m_InputDateTimeOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 登録日付演算子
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
		#endregion

		#region 伺合計金額

    /// <summary>
		/// 伺合計金額
    /// </summary>
		public System.Decimal SumMoney
		{
			get
			{
				// Decimal total. Validate calls no check for SumMoney or SumMoneyCollection, so no
				// amount here adds text to the message.
				return m_SumMoney;
			}
			set
			{
				m_SumMoney = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_SumMoneyOperator == WhereQueryOperator.None)
				{
		 			m_SumMoneyOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 伺合計金額+
		/// </summary>
    public List<System.Decimal> SumMoneyCollection
		{
			get
			{
				return m_SumMoneyCollection;
			}
			set
			{
				// Replacing the list keeps the caller's object. EqualCollection is filled in only
				// while SumMoneyOperator is None.
				m_SumMoneyCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_SumMoneyOperator == WhereQueryOperator.None)
				{
		 			m_SumMoneyOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 伺合計金額演算子
		/// </summary>
		public WhereQueryOperator SumMoneyOperator
		{
			get
			{
				return m_SumMoneyOperator;
			}
			set
			{
				m_SumMoneyOperator = value;
			}
		}
		#endregion

		#region 入力部門

    /// <summary>
		/// 入力部門
    /// </summary>
		public System.Int32 InputAreaUserId
		{
			get
			{
				// 0 means unset to ValidateInputAreaUserId, which applies BEUkagaiHeader's rule to
				// the single value and to each list entry.
				return m_InputAreaUserId;
			}
			set
			{
				m_InputAreaUserId = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_InputAreaUserIdOperator == WhereQueryOperator.None)
				{
		 			// Same auto-fill rule as the other single values; assigning 0 still sets Equal
		 			// when the operator is None.
		 			m_InputAreaUserIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 入力部門+
		/// </summary>
    public List<System.Int32> InputAreaUserIdCollection
		{
			get
			{
				return m_InputAreaUserIdCollection;
			}
			set
			{
				m_InputAreaUserIdCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_InputAreaUserIdOperator == WhereQueryOperator.None)
				{
		 			m_InputAreaUserIdOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 入力部門演算子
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
		#endregion

		#region 科目ID

    /// <summary>
		/// 科目ID
    /// </summary>
		public System.Int32 KmkId
		{
			get
			{
				// Checked against BEUkagaiData's rule rather than BEUkagaiHeader's. BEUkagaiData
				// also supplies the checks for HojoId, ShoId, BuId and Money.
				return m_KmkId;
			}
			set
			{
				m_KmkId = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_KmkIdOperator == WhereQueryOperator.None)
				{
		 			m_KmkIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 科目ID+
		/// </summary>
    public List<System.Int32> KmkIdCollection
		{
			get
			{
				return m_KmkIdCollection;
			}
			set
			{
				// Adopts the given list by reference. Entries added later through the getter are
				// included in ValidateKmkId's list check.
				m_KmkIdCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_KmkIdOperator == WhereQueryOperator.None)
				{
		 			m_KmkIdOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 科目ID演算子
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
		#endregion

		#region 補助科目ID

    /// <summary>
		/// 補助科目ID
    /// </summary>
		public System.Int32 HojoId
		{
			get
			{
				// 0 is the unset value; ValidateHojoId then checks only HojoIdCollection.
				return m_HojoId;
			}
			set
			{
				m_HojoId = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_HojoIdOperator == WhereQueryOperator.None)
				{
		 			// The value is stored first, then Equal is filled in only if HojoIdOperator is
		 			// still None.
		 			m_HojoIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 補助科目ID+
		/// </summary>
    public List<System.Int32> HojoIdCollection
		{
			get
			{
				return m_HojoIdCollection;
			}
			set
			{
				m_HojoIdCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_HojoIdOperator == WhereQueryOperator.None)
				{
		 			m_HojoIdOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 補助科目ID演算子
		/// </summary>
		public WhereQueryOperator HojoIdOperator
		{
			get
			{
				return m_HojoIdOperator;
			}
			set
			{
				// Direct assignment is the only way to change an operator that was already filled
				// in.
				m_HojoIdOperator = value;
			}
		}
		#endregion

		#region 相手科目ID

    /// <summary>
		/// 相手科目ID
    /// </summary>
		public System.Int32 ShoId
		{
			get
			{
				// 0 is the unset value; ValidateShoId uses BEUkagaiData.ValidateShoId for the
				// single value and the list.
				return m_ShoId;
			}
			set
			{
				m_ShoId = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_ShoIdOperator == WhereQueryOperator.None)
				{
		 			m_ShoIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 相手科目ID+
		/// </summary>
    public List<System.Int32> ShoIdCollection
		{
			get
			{
				return m_ShoIdCollection;
			}
			set
			{
				// The list replaces the previous reference. If ShoId was set first, ShoIdOperator
				// stays Equal.
				m_ShoIdCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_ShoIdOperator == WhereQueryOperator.None)
				{
		 			m_ShoIdOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 相手科目ID演算子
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
		#endregion

		#region 部門ID

    /// <summary>
		/// 部門ID
    /// </summary>
		public System.Int32 BuId
		{
			get
			{
				// 0 is the unset value; ValidateBuId uses BEUkagaiData.ValidateBuId for the single
				// value and each list entry.
				return m_BuId;
			}
			set
			{
				m_BuId = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_BuIdOperator == WhereQueryOperator.None)
				{
		 			m_BuIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 部門ID+
		/// </summary>
    public List<System.Int32> BuIdCollection
		{
			get
			{
				return m_BuIdCollection;
			}
			set
			{
				m_BuIdCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_BuIdOperator == WhereQueryOperator.None)
				{
		 			// Filled in only when neither BuId nor an explicit operator has set
		 			// BuIdOperator before.
		 			m_BuIdOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 部門ID演算子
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
		#endregion

		#region 未使用識別IDを含める

    /// <summary>
		/// 未使用識別IDを含める
    /// </summary>
		public bool IncludeNoLabel
		{
			get
			{
				// A plain flag with no operator or list. Validate does not look at it, and setting
				// it changes no other member.
				return m_IncludeNoLabel;
			}
			set
			{
				m_IncludeNoLabel = value;
			}
		}
		#endregion

		#region 識別ID

    /// <summary>
		/// 識別ID
    /// </summary>
		public System.Int32 LabelId
		{
			get
			{
				// 0 is the unset value. ValidateLabelId checks the id with BEUkagaiRem's rule, not
				// BEUkagaiHeader's.
				return m_LabelId;
			}
			set
			{
				m_LabelId = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_LabelIdOperator == WhereQueryOperator.None)
				{
		 			m_LabelIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 識別ID+
		/// </summary>
    public List<System.Int32> LabelIdCollection
		{
			get
			{
				return m_LabelIdCollection;
			}
			set
			{
				// The list is stored by reference. A None operator becomes EqualCollection, while
				// IncludeNoLabel keeps its value.
				m_LabelIdCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_LabelIdOperator == WhereQueryOperator.None)
				{
		 			m_LabelIdOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 識別ID演算子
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
		#endregion

		#region 伺書摘要識別文字列

    /// <summary>
		/// 伺書摘要識別文字列
    /// </summary>
		public System.String LabelString
		{
			get
			{
				// Null reads as string.Empty, which ValidateLabelString skips.
				return m_LabelString ?? string.Empty;
			}
			set
			{
				m_LabelString = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_LabelStringOperator == WhereQueryOperator.None)
				{
		 			// Even an empty string assignment fills Equal when LabelStringOperator is
		 			// None.
		 			m_LabelStringOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 伺書摘要識別文字列+
		/// </summary>
    public List<System.String> LabelStringCollection
		{
			get
			{
				return m_LabelStringCollection;
			}
			set
			{
				m_LabelStringCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_LabelStringOperator == WhereQueryOperator.None)
				{
		 			m_LabelStringOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 伺書摘要識別文字列演算子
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
		#endregion

		#region 伺書金額

    /// <summary>
		/// 伺書金額
    /// </summary>
		public System.Decimal Money
		{
			get
			{
				// 0 is not treated as unset. ValidateMoney checks Money on every call, so the
				// default 0 goes through BEUkagaiData.ValidateMoney too.
				return m_Money;
			}
			set
			{
				m_Money = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_MoneyOperator == WhereQueryOperator.None)
				{
		 			m_MoneyOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 伺書金額+
		/// </summary>
    public List<System.Decimal> MoneyCollection
		{
			get
			{
				return m_MoneyCollection;
			}
			set
			{
				// Replacing the list keeps the caller's object. A Money assignment made earlier
				// has already fixed the operator at Equal.
				m_MoneyCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_MoneyOperator == WhereQueryOperator.None)
				{
		 			m_MoneyOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 伺書金額演算子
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
		#endregion

		#region 伺書摘要

    /// <summary>
		/// 伺書摘要
    /// </summary>
		public System.String Summary
		{
			get
			{
				// Null reads as string.Empty, which ValidateSummary skips before checking
				// SummaryCollection.
				return m_Summary ?? string.Empty;
			}
			set
			{
				m_Summary = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_SummaryOperator == WhereQueryOperator.None)
				{
		 			m_SummaryOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 伺書摘要+
		/// </summary>
    public List<System.String> SummaryCollection
		{
			get
			{
				return m_SummaryCollection;
			}
			set
			{
				// The summary list is adopted by reference; its entries are not coalesced from
				// null.
				m_SummaryCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_SummaryOperator == WhereQueryOperator.None)
				{
		 			m_SummaryOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 伺書摘要演算子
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
		#endregion

		#region 伺書摘要番号（1行目）

    /// <summary>
		/// 伺書摘要番号（1行目）
    /// </summary>
		public System.String Number1
		{
			get
			{
				// Null reads as string.Empty, which ValidateNumber1 skips.
				return m_Number1 ?? string.Empty;
			}
			set
			{
				m_Number1 = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_Number1Operator == WhereQueryOperator.None)
				{
		 			m_Number1Operator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 伺書摘要番号（1行目）+
		/// </summary>
    public List<System.String> Number1Collection
		{
			get
			{
				return m_Number1Collection;
			}
			set
			{
				// Number1 and Number2 have separate lists and operators, so a condition can set
				// either line without the other.
				m_Number1Collection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_Number1Operator == WhereQueryOperator.None)
				{
		 			m_Number1Operator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 伺書摘要番号（1行目）演算子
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
		#endregion

		#region 伺書摘要番号（2行目）

    /// <summary>
		/// 伺書摘要番号（2行目）
    /// </summary>
		public System.String Number2
		{
			get
			{
				// Null reads as string.Empty, which ValidateNumber2 skips.
				return m_Number2 ?? string.Empty;
			}
			set
			{
				m_Number2 = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_Number2Operator == WhereQueryOperator.None)
				{
		 			m_Number2Operator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 伺書摘要番号（2行目）+
		/// </summary>
    public List<System.String> Number2Collection
		{
			get
			{
				return m_Number2Collection;
			}
			set
			{
				// EqualCollection is filled in only while Number2Operator is None.
				m_Number2Collection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_Number2Operator == WhereQueryOperator.None)
				{
		 			m_Number2Operator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 伺書摘要番号（2行目）演算子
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
		#endregion

		#region 更新日時

    /// <summary>
		/// 更新日時
    /// </summary>
		public System.DateTime UpdateTime
		{
			get
			{
				// Validate calls no check for UpdateTime, its list or its operator.
				return m_UpdateTime;
			}
			set
			{
				// Any DateTime stored here switches a None operator to Equal.
				m_UpdateTime = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_UpdateTimeOperator == WhereQueryOperator.None)
				{
		 			m_UpdateTimeOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 更新日時+
		/// </summary>
    public List<System.DateTime> UpdateTimeCollection
		{
			get
			{
				// The list is returned as held, not copied, and no check in Validate reads it.
				return m_UpdateTimeCollection;
			}
			set
			{
				m_UpdateTimeCollection = value;
				//値が入っているのに演算子指定なしの場合は、”＝”で自動補完。
				if (m_UpdateTimeOperator == WhereQueryOperator.None)
				{
		 			m_UpdateTimeOperator = WhereQueryOperator.EqualCollection;
				}
			}
		}

		/// <summary>
		/// 更新日時演算子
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

		#region 出力順の指定

		/// <summary>
		/// 出力順の指定
		/// </summary>
		public OrderByType OrderBy
		{
			get
			{
				// Starts as OrderByType.ID from the field initializer.
				return m_OrderBy;
			}
			set
			{
				// Any OrderByType value is stored, None included. The setter leaves
				// OrderByDirection unchanged, and Validate does not check the sort settings.
				m_OrderBy = value;
			}
		}

		/// <summary>
		/// 出力順方向フラグ
		/// （true:昇順にソートする／false:降順にソートする）
		/// </summary>
		public bool OrderByDirection
		{
			get
			{
				return m_OrderByDirection;
			}
			set
			{
				// A plain flag; its meaning is the one given in the property's summary, and no
				// other member depends on it here.
				m_OrderByDirection = value;
			}
		}
		#endregion
		#endregion

		#region パブリックメソッド

		#region GetInvalidMessage
		/// <summary>
		/// GetInvalidMessage
		/// </summary>
		/// <returns>不正メッセージ</returns>
		public string GetInvalidMessage()
		{
			// Returns the text stored by the most recent Validate call. It is empty before any
			// call and after a call that found nothing. It is not recomputed, so later changes
			// show only after Validate runs again.
			return m_InvalidMessage;
		}

		#endregion
		#region CopyTo
		/// <summary>
		/// R4.0 CopyTo
		/// </summary>
		/// <param name="obj"></param>
		public void CopyTo( BEInputRequestCondition obj )
		{
			// 基本クラスのコピーを呼ぶ
			base.CopyTo( obj );
		}
		/// <summary>
		/// Clone
		/// </summary>
		/// <returns>コピーした伺書入力検索規定クラス</returns>
		public new BEInputRequestCondition Clone()
		{
			// Hides BusinessEntityBase.Clone with new so callers get this type. A call through a
			// BusinessEntityBase reference binds to the base method, and the cast throws
			// InvalidCastException if the base copy is some other type.
			return ( BEInputRequestCondition )base.Clone();
		}
		#endregion

		#endregion

		#region パブリック プロパティ

		/// <summary>
		/// 画面表示用のエンティティ名を返します。この情報はエラーメッセージなどに使われます。
		/// </summary>
		public string DisplayEntity
		{
			get
			{
                // The result is the same fixed entity name on every call, meant for use in
                // messages.
                var displayEntity = new StringBuilder();
                displayEntity.Append( "伺書入力検索" );
                return displayEntity.ToString();
			}
		}

		#endregion 

		#region プライベートメソッド
		#region バリデート関数

		#region ValidateHeaderId
		/// <summary>
		/// 伺書番号の妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateHeaderId()
		{
			// 内部関数
			Action<Int32> validate = delegate( Int32 headerId )
				{
					// Both the single-value try below and ConditionValidator.ValidateCollection
					// get this one delegate, so a failure must surface as TormetoBEException for
					// the catch to turn it into text.
					BEUkagaiHeader.ValidateId( headerId, true, null );
				};

			// 0 means no single id was given, so only the list is checked. Any nonzero id,
			// negatives included, is checked.
			if( HeaderId != 0 )
			{
				try
				{
					// Only TormetoBEException is caught. Any other exception leaves Validate with
					// m_InvalidMessage still reset to empty.
					validate( this.HeaderId );
				}
				catch( TormetoBEException ex )
				{
					// A bad single value returns at once, so HeaderIdCollection is not checked in
					// that call and this criterion gives one message.
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			// The list entries meet exactly the rule used above. Whatever ConditionValidator
			// returns becomes this criterion's share of the message, and StringBuilder.Append
			// ignores a null.
			return ConditionValidator.ValidateCollection<Int32>( this.HeaderIdCollection, validate );
		}
		#endregion

		#region ValidatePatternId
		/// <summary>
		/// パターンIDの妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidatePatternId()
		{
			// 内部関数
			Action<Int32> validate = delegate( Int32 patternId )
				{
					// The same delegate checks PatternId and every PatternIdCollection entry with
					// BEUkagaiHeader's rule.
					BEUkagaiHeader.ValidatePatternId( patternId, true, null );
				};

			if( PatternId != 0 )
			{
				try
				{
					validate( this.PatternId );
				}
				catch( TormetoBEException ex )
				{
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			// Reached only when PatternId was 0 or passed its check.
			return ConditionValidator.ValidateCollection<Int32>( this.PatternIdCollection, validate );
		}
		#endregion

		#region ValidateMgrId
		/// <summary>
		/// 申請者IDの妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateMgrId()
		{
			// 内部関数
			Action<Int32> validate = delegate( Int32 mgrId )
				{
					// Applies BEUkagaiHeader.ValidateMgrId to the single id and to each list
					// entry.
					BEUkagaiHeader.ValidateMgrId( mgrId, true, null );
				};

			if( MgrId != 0 )
			{
				try
				{
					validate( this.MgrId );
				}
				catch( TormetoBEException ex )
				{
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			// Runs only if MgrId was 0 or valid. A null MgrIdCollection is handed over as is.
			return ConditionValidator.ValidateCollection<Int32>( this.MgrIdCollection, validate );
		}
		#endregion

		#region ValidateCreateDate
		/// <summary>
		/// 計上日付の妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateCreateDate()
		{
			// 内部関数
			Action<IntDate> validate = delegate( IntDate createDate )
				{
					BEUkagaiHeader.ValidateCreateDate( createDate, true, null );
				};

			// (IntDate)0 is the unset date. The comparison uses IntDate's explicit conversion from
			// the int literal.
			if( CreateDate != ( IntDate )0 )
			{
				try
				{
					validate( this.CreateDate );
				}
				catch( TormetoBEException ex )
				{
					// An invalid single date skips the list check and returns this message alone.
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			return ConditionValidator.ValidateCollection<IntDate>( this.CreateDateCollection, validate );
		}
		#endregion

		#region ValidateApprovalDate
		/// <summary>
		/// 承認日付の妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateApprovalDate()
		{
			// 内部関数
			Action<IntDate> validate = delegate( IntDate approvalDate )
				{
					BEUkagaiHeader.ValidateApprovalDate( approvalDate, true, null );
				};

			// Same unset test as CreateDate; (IntDate)0 skips straight to ApprovalDateCollection.
			if( ApprovalDate != ( IntDate )0 )
			{
				try
				{
					validate( this.ApprovalDate );
				}
				catch( TormetoBEException ex )
				{
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			return ConditionValidator.ValidateCollection<IntDate>( this.ApprovalDateCollection, validate );
		}
		#endregion

		#region ValidateEnforceDate
		/// <summary>
		/// 施行日付の妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateEnforceDate()
		{
			// 内部関数
			Action<IntDate> validate = delegate( IntDate enforceDate )
				{
					BEUkagaiHeader.ValidateEnforceDate( enforceDate, true, null );
				};

			// Only a date other than (IntDate)0 is checked singly; the list is checked afterwards.
			if( EnforceDate != ( IntDate )0 )
			{
				try
				{
					validate( this.EnforceDate );
				}
				catch( TormetoBEException ex )
				{
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			return ConditionValidator.ValidateCollection<IntDate>( this.EnforceDateCollection, validate );
		}
		#endregion

		#region ValidateTransDate
		/// <summary>
		/// 起票日付の妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateTransDate()
		{
			// 内部関数
			Action<IntDate> validate = delegate( IntDate transDate )
				{
					BEUkagaiHeader.ValidateTransDate( transDate, true, null );
				};

			// Same pattern for TransDate: the single date is checked first, and the list only when
			// it passes or is unset.
			if( TransDate != ( IntDate )0 )
			{
				try
				{
					validate( this.TransDate );
				}
				catch( TormetoBEException ex )
				{
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			return ConditionValidator.ValidateCollection<IntDate>( this.TransDateCollection, validate );
		}
		#endregion

		#region ValidateUkagaiNumber
		/// <summary>
		/// 伺書番号の妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateUkagaiNumber()
		{
			// 内部関数
			Action<string> validate = delegate( string ukagaiNumber )
				{
					BEUkagaiHeader.ValidateUkagaiNumber( ukagaiNumber, true, null );
				};

			// IsNullOrEmpty sees string.Empty for a null field, because the getter coalesces it.
			if( !string.IsNullOrEmpty( this.UkagaiNumber ) )
			{
				try
				{
					validate( this.UkagaiNumber );
				}
				catch( TormetoBEException ex )
				{
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			// List entries are not coalesced, so a null entry reaches the delegate as null.
			return ConditionValidator.ValidateCollection<string>( this.UkagaiNumberCollection, validate );
		}
		#endregion

		#region ValidateUkagaiHeadString
		/// <summary>
		/// 伺書番号（先頭文字列）の妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateUkagaiHeadString()
		{
			// 内部関数
			Action<string> validate = delegate( string ukagaiHeadString )
				{
					BEUkagaiHeader.ValidateUkagaiHeadString( ukagaiHeadString, true, null );
				};

			// An empty head string skips the single check and leaves only
			// UkagaiHeadStringCollection.
			if( !string.IsNullOrEmpty( this.UkagaiHeadString ) )
			{
				try
				{
					validate( this.UkagaiHeadString );
				}
				catch( TormetoBEException ex )
				{
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			return ConditionValidator.ValidateCollection<string>( this.UkagaiHeadStringCollection, validate );
		}
		#endregion

		#region ValidateUkagaiSerialNumber
		/// <summary>
		/// 伺書番号（シリアル部数値）の妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateUkagaiSerialNumber()
		{
			// 内部関数
			Action<Int32> validate = delegate( Int32 ukagaiSerialNumber )
				{
					BEUkagaiHeader.ValidateUkagaiSerialNumber( ukagaiSerialNumber, true, null );
				};

			// 0 skips the single check; any other serial number, negatives included, is checked.
			if( UkagaiSerialNumber != 0 )
			{
				try
				{
					validate( this.UkagaiSerialNumber );
				}
				catch( TormetoBEException ex )
				{
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			return ConditionValidator.ValidateCollection<Int32>( this.UkagaiSerialNumberCollection, validate );
		}
		#endregion

		#region ValidateState
		/// <summary>
		/// 状態区分の妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateState()
		{
			// 内部関数
			Action<UkagaiState> validate = delegate( UkagaiState state )
				{
					// Passing true makes an invalid state throw TormetoBEException instead of
					// returning false; the catch below depends on that.
					ValidateStateCore( state, true );
				};

			// No unset test guards this call, so State is checked even when no state condition was
			// set, and a failure here skips StateCollection.
			try
			{
				validate( this.State );
			}
			catch( TormetoBEException ex )
			{
				return MessageTool.CreateConditionErrorMessageSingle( ex );
			}

			// List entries go through ValidateStateCore with throwOnError true, like State.
			return ConditionValidator.ValidateCollection<UkagaiState>( this.StateCollection, validate );
		}

		/// <summary>
		/// 状態区分の妥当性を検証します。
		/// </summary>
		/// <param name="state">状態区分</param>
		/// <param name="throwOnError">エラーのときに例外を発生させるかどうか</param>
		/// <returns>不正が検出されなかった場合は true、検出された場合は false</returns>
		/// <exception cref="TormetoBEException">不正が検出され、かつ throwOnError が true の場合</exception>
		private static bool ValidateStateCore(UkagaiState state, bool throwOnError)
		{
			// ValidateItemHelper gets the flag and the check as a delegate. The check is
			// EntityValidator.CheckEnum against the UkagaiState type, with 状態区分 as the item name.
			// The method is static and reads no instance state.
			return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate
			{
				// 範囲チェック
				EntityValidator.CheckEnum( state, typeof( UkagaiState ), "状態区分", null );
			});
		}
		#endregion

		#region ValidateRemString
		/// <summary>
		/// 伺書のメモの妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateRemString()
		{
			// 内部関数
			Action<string> validate = delegate( string remString )
				{
					BEUkagaiHeader.ValidateRemString( remString, true, null );
				};

			// An empty memo skips the single check; RemStringCollection is still checked.
			if( !string.IsNullOrEmpty( this.RemString ) )
			{
				try
				{
					validate( this.RemString );
				}
				catch( TormetoBEException ex )
				{
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			return ConditionValidator.ValidateCollection<string>( this.RemStringCollection, validate );
		}
		#endregion

		#region ValidateInputAreaUserId
		/// <summary>
		/// 入力部門の妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateInputAreaUserId()
		{
			// 内部関数
			Action<Int32> validate = delegate( Int32 inputAreaUserId )
				{
					BEUkagaiHeader.ValidateInputAreaUserId( inputAreaUserId, true, null );
				};

			// 0 skips the single check for the input area id.
			if( InputAreaUserId != 0 )
			{
				try
				{
					validate( this.InputAreaUserId );
				}
				catch( TormetoBEException ex )
				{
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			return ConditionValidator.ValidateCollection<Int32>( this.InputAreaUserIdCollection, validate );
		}
		#endregion

		#region ValidateKmkId
		/// <summary>
		/// 科目IDの妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateKmkId()
		{
			// 内部関数
			Action<Int32> validate = delegate( Int32 kmkId )
				{
					BEUkagaiData.ValidateKmkId( kmkId, true, null );
				};

			// 0 skips the single check; a nonzero KmkId goes through BEUkagaiData's rule.
			if( KmkId != 0 )
			{
				try
				{
					validate( this.KmkId );
				}
				catch( TormetoBEException ex )
				{
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			return ConditionValidator.ValidateCollection<Int32>( this.KmkIdCollection, validate );
		}
		#endregion

		#region ValidateHojoId
		/// <summary>
		/// 補助科目IDの妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateHojoId()
		{
			// 内部関数
			Action<Int32> validate = delegate( Int32 hojoId )
				{
					BEUkagaiData.ValidateHojoId( hojoId, true, null );
				};

			// 0 skips the single check for the sub-account id.
			if( HojoId != 0 )
			{
				try
				{
					validate( this.HojoId );
				}
				catch( TormetoBEException ex )
				{
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			return ConditionValidator.ValidateCollection<Int32>( this.HojoIdCollection, validate );
		}
		#endregion

		#region ValidateShoId
		/// <summary>
		/// 相手科目IDの妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateShoId()
		{
			// 内部関数
			Action<Int32> validate = delegate( Int32 shoId )
				{
					BEUkagaiData.ValidateShoId( shoId, true, null );
				};

			// 0 skips the single check for ShoId.
			if( ShoId != 0 )
			{
				try
				{
					validate( this.ShoId );
				}
				catch( TormetoBEException ex )
				{
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			return ConditionValidator.ValidateCollection<Int32>( this.ShoIdCollection, validate );
		}
		#endregion

		#region ValidateBuId
		/// <summary>
		/// 部門IDの妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateBuId()
		{
			// 内部関数
			Action<Int32> validate = delegate( Int32 buId )
				{
					BEUkagaiData.ValidateBuId( buId, true, null );
				};

			// 0 skips the single check for BuId.
			if( BuId != 0 )
			{
				try
				{
					validate( this.BuId );
				}
				catch( TormetoBEException ex )
				{
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			return ConditionValidator.ValidateCollection<Int32>( this.BuIdCollection, validate );
		}
		#endregion

		#region ValidateLabelId
		/// <summary>
		/// 識別IDの妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateLabelId()
		{
			// 内部関数
			Action<Int32> validate = delegate( Int32 labelId )
				{
					BEUkagaiRem.ValidateLabelId( labelId, true, null );
				};

			// 0 skips the single check; a nonzero id goes to BEUkagaiRem.ValidateLabelId.
			if( LabelId != 0 )
			{
				try
				{
					validate( this.LabelId );
				}
				catch( TormetoBEException ex )
				{
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			return ConditionValidator.ValidateCollection<Int32>( this.LabelIdCollection, validate );
		}
		#endregion

		#region ValidateLabelString
		/// <summary>
		/// 伺書摘要識別文字列の妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateLabelString()
		{
			// 内部関数
			Action<string> validate = delegate( string labelString )
				{
					BEUkagaiRem.ValidateLabelString( labelString, true, null );
				};

			// Empty or null (read as empty) skips the single check for LabelString.
			if( !string.IsNullOrEmpty( this.LabelString ) )
			{
				try
				{
					validate( this.LabelString );
				}
				catch( TormetoBEException ex )
				{
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			return ConditionValidator.ValidateCollection<string>( this.LabelStringCollection, validate );
		}
		#endregion

		#region ValidateMoney
		/// <summary>
		/// 伺書金額の妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateMoney()
		{
			// 内部関数
			Action<Decimal> validate = delegate( Decimal money )
				{
					BEUkagaiData.ValidateMoney( money, true, null );
				};

			// Money is checked on every call, so a default 0 is checked too, and a failure here
			// skips MoneyCollection.
			try
			{
				validate( this.Money );
			}
			catch( TormetoBEException ex )
			{
				return MessageTool.CreateConditionErrorMessageSingle( ex );
			}

			return ConditionValidator.ValidateCollection<Decimal>( this.MoneyCollection, validate );
		}
		#endregion

		#region ValidateSummary
		/// <summary>
		/// 伺書摘要の妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateSummary()
		{
			// 内部関数
			Action<string> validate = delegate( string summary )
				{
					BEUkagaiRem.ValidateSummary( summary, true, null );
				};

			// Empty summary text skips the single check; SummaryCollection is still checked.
			if( !string.IsNullOrEmpty( this.Summary ) )
			{
				try
				{
					validate( this.Summary );
				}
				catch( TormetoBEException ex )
				{
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			return ConditionValidator.ValidateCollection<string>( this.SummaryCollection, validate );
		}
		#endregion

		#region ValidateNumber1
		/// <summary>
		/// 伺書摘要番号（1行目）の妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateNumber1()
		{
			// 内部関数
			Action<string> validate = delegate( string number1 )
				{
					BEUkagaiRem.ValidateNumber1( number1, true, null );
				};

			// Empty Number1 skips the single check; its list is checked either way.
			if( !string.IsNullOrEmpty( this.Number1 ) )
			{
				try
				{
					validate( this.Number1 );
				}
				catch( TormetoBEException ex )
				{
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			return ConditionValidator.ValidateCollection<string>( this.Number1Collection, validate );
		}
		#endregion

		#region ValidateNumber2
		/// <summary>
		/// 伺書摘要番号（2行目）の妥当性を検証します。
		/// </summary>
		/// <returns>不正だった場合のエラーメッセージ</returns>
		private string ValidateNumber2()
		{
			// 内部関数
			Action<string> validate = delegate( string number2 )
				{
					BEUkagaiRem.ValidateNumber2( number2, true, null );
				};

			// Empty Number2 skips the single check; its list is checked either way.
			if( !string.IsNullOrEmpty( this.Number2 ) )
			{
				try
				{
					validate( this.Number2 );
				}
				catch( TormetoBEException ex )
				{
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			return ConditionValidator.ValidateCollection<string>( this.Number2Collection, validate );
		}
		#endregion

		#endregion

		#endregion

		#region IBusinessEntityBase メンバ

		/// <summary>
		/// エンティティの妥当性を検証します。
		/// </summary>
		/// <returns>不正が検出されなかった場合は true、検出された場合は false</returns>
		public bool Validate()
		{
			var sbErrorMessage = new StringBuilder();

			// Clearing the stored message first makes GetInvalidMessage reflect only this run,
			// even after an earlier run failed.
			m_InvalidMessage = string.Empty;

			// The checks run in this fixed order, and their texts are joined with no separator.
			// Example: if only the HeaderId and KmkId checks return text A and B, the stored
			// message is AB and Validate returns false.
			sbErrorMessage.Append( this.ValidateHeaderId() );
			sbErrorMessage.Append( this.ValidatePatternId() );
			sbErrorMessage.Append( this.ValidateMgrId() );
			sbErrorMessage.Append( this.ValidateCreateDate() );
			sbErrorMessage.Append( this.ValidateApprovalDate() );
			sbErrorMessage.Append( this.ValidateEnforceDate() );
			sbErrorMessage.Append( this.ValidateTransDate() );
			sbErrorMessage.Append( this.ValidateUkagaiNumber() );
			sbErrorMessage.Append( this.ValidateUkagaiHeadString() );
			sbErrorMessage.Append( this.ValidateUkagaiSerialNumber() );
			// The State and Money checks below always run their single check, because neither has
			// an unset value that skips it.
			sbErrorMessage.Append( this.ValidateState() );
			sbErrorMessage.Append( this.ValidateRemString() );
			sbErrorMessage.Append( this.ValidateInputAreaUserId() );
			sbErrorMessage.Append( this.ValidateKmkId() );
			sbErrorMessage.Append( this.ValidateHojoId() );
			sbErrorMessage.Append( this.ValidateShoId() );
			sbErrorMessage.Append( this.ValidateBuId() );
			sbErrorMessage.Append( this.ValidateLabelId() );
			sbErrorMessage.Append( this.ValidateLabelString() );
			sbErrorMessage.Append( this.ValidateMoney() );
			sbErrorMessage.Append( this.ValidateSummary() );
			sbErrorMessage.Append( this.ValidateNumber1() );
			sbErrorMessage.Append( this.ValidateNumber2() );

			// Any nonempty text counts as a failure. A check that returns empty or null adds
			// nothing.
			if( 0 < sbErrorMessage.Length )
			{
				m_InvalidMessage = sbErrorMessage.ToString();
				return false;
			}

			// On success m_InvalidMessage keeps the empty value set at the start.
			return true;
		}

		#endregion
	}
}
