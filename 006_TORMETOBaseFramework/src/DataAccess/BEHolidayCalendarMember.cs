/*
 * Holds one holiday-calendar membership row (a calendar ID, a rule ID and a member flag) and a
 * search-condition type used to filter such rows. The entity's static Validate* methods each wrap
 * one check in a delegate passed to ValidateItemHelper. The instance Validate calls all three with
 * throwOnError true, catches each TormetoBEException separately and joins the messages, so one
 * call reports every failing field. The condition type pairs each ID with a single value, a list
 * and a WhereQueryOperator; setting the value or the list picks Equal or In only while the
 * operator is still None. Both types take copying and cloning from BusinessEntityBase.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

using System.Runtime.ConstrainedExecution;

namespace TORMETO.BaseFramework.DataAccess
{
	#region BEHolidayCalendarMember クラス
	/// <summary>
	/// 休日カレンダー要素エンティティクラス
	/// </summary>
	[Serializable]
	internal class BEHolidayCalendarMember : BusinessEntityBase, IMasterEntity
	{
		/// <summary>
		/// 休日カレンダー要素エンティティクラス 物理テーブル名
		/// </summary>
		public const string PhysicalTableName = "Common_App_HolidayCalendarMember";

		/// <summary>
		/// 休日カレンダー要素エンティティクラス マスター名称
		/// </summary>
		public	const	string	MasterName					=	"休日カレンダー要素";


		#region 休日カレンダー要素 カレンダーIDフィールドデータ定義

		/// <summary>
		/// 休日カレンダー要素 カレンダーIDフィールド名称
		/// </summary>
		public	const	string	CalendarIdCaption				=	"カレンダーID";

		/// <summary>
		/// 休日カレンダー要素 カレンダーIDフィールド
		/// </summary>
		private	int	m_CalendarId;

		#endregion	//休日カレンダー要素 カレンダーIDフィールドデータ定義

		#region 休日カレンダー要素 休日規則IDフィールドデータ定義

		/// <summary>
		/// 休日カレンダー要素 休日規則IDフィールド名称
		/// </summary>
		public	const	string	RuleIdCaption				=	"休日規則ID";

		/// <summary>
		/// 休日カレンダー要素 休日規則IDフィールド
		/// </summary>
		private	int	m_RuleId;

		#endregion	//休日カレンダー要素 休日規則IDフィールドデータ定義

		#region 休日カレンダー要素 メンバー区分フィールドデータ定義

		/// <summary>
		/// 休日カレンダー要素 メンバー区分フィールド名称
		/// </summary>
		public	const	string	IsMemberCaption				=	"メンバー区分";

		/// <summary>
		/// 休日カレンダー要素 メンバー区分フィールド
		/// </summary>
		private	bool	m_IsMember;

		#endregion	//休日カレンダー要素 メンバー区分フィールドデータ定義


		#region 休日カレンダー要素 カレンダーIDプロパティ定義

		/// <summary>
		/// 休日カレンダー要素 カレンダーIDプロパティ
		/// </summary>
		[ToStringParameter]
		public	int	CalendarId
		{
			get
			{
				return m_CalendarId;
			}
			set
			{
				m_CalendarId	=	value;
			}
		}

		/// <summary>
		/// カレンダーIDの有効性をチェックします。
		/// </summary>
		/// <param name="calendarId">カレンダーID</param>
		/// <param name="throwOnError">例外スローフラグ</param>
		/// <param name="tag">タグ</param>
		/// <returns></returns>
        public static bool ValidateCalendarId(int calendarId, bool throwOnError, object tag)
        {
			// The delegate holds the actual rule: CheckGreater against 0, so 0 or -3 fail and 1
			// passes, with CalendarIdCaption naming the field. Whether a failure is thrown or
			// returned is decided by ValidateItemHelper from throwOnError.
			return ValidateItemHelper(throwOnError,
				delegate()
					{
						EntityValidator.CheckGreater(calendarId, 0, CalendarIdCaption, tag);
					}
				);
        }

		#endregion	//休日カレンダー要素 カレンダーIDプロパティ定義

		#region 休日カレンダー要素 休日規則IDプロパティ定義

		/// <summary>
		/// 休日カレンダー要素 休日規則IDプロパティ
		/// </summary>
		[ToStringParameter]
		public	int	RuleId
		{
			get
			{
				return m_RuleId;
			}
			set
			{
				m_RuleId	=	value;
			}
		}

		/// <summary>
		/// 休日規則IDの有効性をチェックします。
		/// </summary>
		/// <param name="ruleId">休日規則ID</param>
		/// <param name="throwOnError">例外スローフラグ</param>
		/// <param name="tag">タグ</param>
		/// <returns></returns>
        public static bool ValidateRuleId(int ruleId, bool throwOnError, object tag)
        {
			// The rule matches ValidateCalendarId: RuleId must exceed 0, and a failure is reported
			// under RuleIdCaption.
			return ValidateItemHelper(throwOnError,
				delegate()
					{
						EntityValidator.CheckGreater(ruleId, 0, RuleIdCaption, tag);
					}
				);
        }

		#endregion	//休日カレンダー要素 休日規則IDプロパティ定義

		#region 休日カレンダー要素 メンバー区分プロパティ定義

		/// <summary>
		/// 休日カレンダー要素 メンバー区分プロパティ
		/// </summary>
		public	bool	IsMember
		{
			get
			{
				return m_IsMember;
			}
			set
			{
				m_IsMember	=	value;
			}
		}

		/// <summary>
		/// メンバー区分の有効性をチェックします。
		/// </summary>
		/// <param name="isMember">メンバー区分</param>
		/// <param name="throwOnError">例外スローフラグ</param>
		/// <param name="tag">タグ</param>
		/// <returns></returns>
        public static bool ValidateIsMember(bool isMember, bool throwOnError, object tag)
        {
			// The delegate is empty, so no value of isMember is rejected here. Validate still
			// calls it in the same way as the other two validators.
			return ValidateItemHelper(throwOnError,
				delegate()
					{
					}
				);
        }

		#endregion	//休日カレンダー要素 メンバー区分プロパティ定義


		#region エンティティ共通メソッド

		/// <summary>
		/// エンティティデータの有効性をチェックします。
		/// </summary>
		/// <returns>チェック結果の有効性</returns>
		public bool Validate()
		{
			//エラーメッセージ表示制御
			StringBuilder buf						= new StringBuilder();
			// Cleared first so that a message left by an earlier failing call does not survive a
			// passing one.
			m_InvalidMessage		= string.Empty;

			//カレンダーIDの有効性チェック
            try
            {
				// With throwOnError true a failure arrives as TormetoBEException. Catching it in a
				// block of its own lets the later checks still run. The ID is also passed as the
				// tag.
				ValidateCalendarId(CalendarId, true, CalendarId);
            }
            catch (TormetoBEException bx)
            {
                buf.AppendLine(bx.Message);
            }

			//休日規則IDの有効性チェック
            try
            {
				ValidateRuleId(RuleId, true, RuleId);
            }
            catch (TormetoBEException bx)
            {
                buf.AppendLine(bx.Message);
            }

			//メンバー区分の有効性チェック
            try
            {
				ValidateIsMember(IsMember, true, IsMember);
            }
            catch (TormetoBEException bx)
            {
                buf.AppendLine(bx.Message);
            }

			// Any appended text means at least one check failed. For example, CalendarId 0 with
			// RuleId 5 stores one message line and returns false, while CalendarId 2 with RuleId 5
			// returns true with an empty message.
			if ( buf.Length > 0 )
			{
				m_InvalidMessage		=	buf.ToString();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Result text of the last Validate call on this instance; it is empty after a passing
		/// call.
		/// </summary>
		private string	m_InvalidMessage		= string.Empty;

        /// <summary>
        /// エラーメッセージ取得
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        /// <remarks>
        /// Update()メソッド、Delete()メソッド実行後、呼出し、
        /// エラーメッセージを取得してください。
        /// </remarks>
        public string GetInvalidMessage()
		{
			// Reflects only the most recent Validate call, since Validate overwrites the field
			// every time.
			return m_InvalidMessage;
		}

		/// <summary>
		/// 引数で指定したエンティティにコピーを行います。
		/// </summary>
		/// <param name="obj">コピー先オブジェクト</param>
		public void CopyTo(BEHolidayCalendarMember obj)
		{
			// Delegates entirely to BusinessEntityBase.CopyTo; this overload only narrows the
			// parameter type.
			base.CopyTo(obj);
		}

		/// <summary>
		/// 複製を作成します。
		/// </summary>
		/// <returns>複製されたBEHolidayCalendarMemberエンティティ</returns>
		public new	BEHolidayCalendarMember Clone()
		{
			// Hides the base Clone and returns a typed result. The cast throws
			// InvalidCastException if base.Clone returns anything other than a
			// BEHolidayCalendarMember.
			return (BEHolidayCalendarMember)base.Clone();
		}

		/// <summary>
		/// エンティティの内容をわかりやすい形式で表示する文字列を取得します。
		/// </summary>
		public string DisplayEntity
		{
			get
			{
				// The text is MasterName alone; no field values are added.
				StringBuilder buf = new StringBuilder();
				buf.Append(MasterName);
				return buf.ToString();
			}
		}

		#endregion	//エンティティ共通メソッド
	}
	#endregion

	#region BEHolidayCalendarMemberCondition クラス
	/// <summary>
	/// 休日カレンダー要素エンティティクラス
	/// </summary>
	[Serializable]
	internal class BEHolidayCalendarMemberCondition : BusinessEntityBase
	{
		#region 休日カレンダー要素 カレンダーID検索条件プロパティ定義

		/// <summary>
		/// 休日カレンダー要素 カレンダーIDフィールド
		/// </summary>
		private	int	m_CalendarId;

		/// <summary>
		/// 休日カレンダー要素 カレンダーID複数検索条件フィールド
		/// </summary>
		private	List<int>	m_CalendarIdCollection	= new List<int>();

		/// <summary>
		/// 休日カレンダー要素 カレンダーID比較演算子フィールド
		/// </summary>
		private	WhereQueryOperator	m_CalendarIdOperator;

		#endregion	//休日カレンダー要素 カレンダーID検索条件プロパティ定義

		#region 休日カレンダー要素 休日規則ID検索条件プロパティ定義

		/// <summary>
		/// 休日カレンダー要素 休日規則IDフィールド
		/// </summary>
		private	int	m_RuleId;

		/// <summary>
		/// 休日カレンダー要素 休日規則ID複数検索条件フィールド
		/// </summary>
		private	List<int>	m_RuleIdCollection	= new List<int>();

		/// <summary>
		/// 休日カレンダー要素 休日規則ID比較演算子フィールド
		/// </summary>
		private	WhereQueryOperator	m_RuleIdOperator;

		#endregion	//休日カレンダー要素 休日規則ID検索条件プロパティ定義


		#region 検索用カレンダーID

		/// <summary>
		/// 休日カレンダー要素 カレンダーIDプロパティ
		/// </summary>
		public	int	CalendarId
		{
			get
			{
				return m_CalendarId;
			}
			set
			{
				this.m_CalendarId	= value;
				// Only the first assignment chooses the operator. Setting CalendarIdCollection and
				// then CalendarId keeps In, because the operator is no longer None.
				if ( m_CalendarIdOperator == WhereQueryOperator.None )
				{
					m_CalendarIdOperator	=	WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 休日カレンダー要素 カレンダーIDプロパティ
		/// </summary>
		public	List<int>	CalendarIdCollection
		{
			get
			{
				return m_CalendarIdCollection;
			}
			set
			{
				this.m_CalendarIdCollection	= value;
				// Assigning a list picks In unless an operator is already set. Adding items to the
				// list returned by the getter bypasses this setter and leaves the operator
				// unchanged.
				if ( m_CalendarIdOperator == WhereQueryOperator.None )
				{
					m_CalendarIdOperator	=	WhereQueryOperator.In;
				}
			}
		}

		/// <summary>
		/// 休日カレンダー要素 カレンダーIDの比較演算子プロパティ
		/// </summary>
		public	WhereQueryOperator	CalendarIdOperator
		{
			get
			{
				return m_CalendarIdOperator;
			}
			set
			{
				// An explicit operator set here is kept, because the value setters only replace
				// None.
				this.m_CalendarIdOperator	=	value;
			}
		}

		#endregion	//検索用カレンダーID

		#region 検索用休日規則ID

		/// <summary>
		/// 休日カレンダー要素 休日規則IDプロパティ
		/// </summary>
		public	int	RuleId
		{
			get
			{
				return m_RuleId;
			}
			set
			{
				this.m_RuleId	= value;
				// The same first-assignment rule as CalendarId applies: Equal for a single value
				// while RuleIdOperator is None.
				if ( m_RuleIdOperator == WhereQueryOperator.None )
				{
					m_RuleIdOperator	=	WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 休日カレンダー要素 休日規則IDプロパティ
		/// </summary>
		public	List<int>	RuleIdCollection
		{
			get
			{
				return m_RuleIdCollection;
			}
			set
			{
				this.m_RuleIdCollection	= value;
				// In for an assigned list, only while RuleIdOperator is still None.
				if ( m_RuleIdOperator == WhereQueryOperator.None )
				{
					m_RuleIdOperator	=	WhereQueryOperator.In;
				}
			}
		}

		/// <summary>
		/// 休日カレンダー要素 休日規則IDの比較演算子プロパティ
		/// </summary>
		public	WhereQueryOperator	RuleIdOperator
		{
			get
			{
				return m_RuleIdOperator;
			}
			set
			{
				this.m_RuleIdOperator	=	value;
			}
		}

		#endregion	//検索用休日規則ID


		#region コンストラクタ

		/// <summary>
		/// エンティティの新しいインスタンスを初期化します。
		/// </summary>
		public BEHolidayCalendarMemberCondition()
		{
		}

		/// <summary>
		/// エンティティの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="entityValue">休日カレンダー要素の値が格納されたエンティティ</param>
		public BEHolidayCalendarMemberCondition(BEHolidayCalendarMember entityValue)
		{
			// Assigns through the setters, so both operators become Equal if they were None.
			// IsMember is not carried into the condition.
			CalendarId	= entityValue.CalendarId;
			RuleId	= entityValue.RuleId;
		}

		#endregion	//コンストラクタ


		#region エンティティ共通メソッド

		/// <summary>
		/// エンティティデータの有効性をチェックします。
		/// </summary>
		/// <returns>チェック結果の有効性</returns>
		public bool Validate()
		{
			//エラーメッセージ表示制御
			StringBuilder buf						= new StringBuilder();
			// Reset on each call so that GetInvalidMessage reflects this call only.
			m_InvalidMessage		= string.Empty;

			if ( buf.Length > 0 )
			{
				m_InvalidMessage		=	buf.ToString();
				return false;
			}
			return true;
		}

		private string	m_InvalidMessage		= string.Empty;

        /// <summary>
        /// エラーメッセージ取得
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        /// <remarks>
        /// Update()メソッド、Delete()メソッド実行後、呼出し、
        /// エラーメッセージを取得してください。
        /// </remarks>
        public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}

		/// <summary>
		/// 引数で指定したエンティティにコピーを行います。
		/// </summary>
		/// <param name="obj">コピー先オブジェクト</param>
		public void CopyTo(BEHolidayCalendarMemberCondition obj)
		{
			base.CopyTo(obj);
		}

		/// <summary>
		/// 複製を作成します。
		/// </summary>
		/// <returns>複製されたBEHolidayCalendarMemberConditionエンティティ</returns>
		public new	BEHolidayCalendarMemberCondition Clone()
		{
			// The cast throws InvalidCastException if base.Clone returns a different runtime type.
			return (BEHolidayCalendarMemberCondition)base.Clone();
		}

		#endregion	//エンティティ共通メソッド
	}
	#endregion
}
