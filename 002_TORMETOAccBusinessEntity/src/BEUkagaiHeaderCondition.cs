/*
 * Holds search conditions for ukagai header records. Each searchable column has a single value, a
 * list of values and a WhereQueryOperator, and the class also carries a sort column and a sort
 * direction. Assigning a single value or a whole list fills in that column's operator (Equal or
 * In) only while it is still None, so an operator that is already set is kept. Validate runs
 * twelve per-column checks in a fixed order. Each check applies the static validators of
 * BEUkagaiHeader or BEUkagaiData first to the single value and then to the list, and stores the
 * combined error text for GetInvalidMessage. Copying and cloning are delegated to
 * BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 伺いヘッダービジネスクラスコンディション (BEUkagaiHeaderCondition.cs)
	/// </summary>
	/// <remarks>
	/// モデルからの指定によるコード自動生成
	/// 2007/01/30 ModelPackage          作成
	/// 2013/05/22 ST 伝送
	/// </remarks>
	[Serializable]
	internal class BEUkagaiHeaderCondition : BusinessEntityBase, IBusinessEntityBase
	{
		#region ◆列挙定数◆

		/// <summary>読込順</summary>
		public enum OrderByType : int
		{
			/// <summary>未設定</summary>
			None,
			/// <summary>伺いID</summary>
			Id,
			/// <summary>作成年月日</summary>
			CreateDate,
			/// <summary>承認年月日</summary>
			ApprovalDate,
			/// <summary>履行年月日</summary>
			EnforceDate,
			/// <summary>転送日</summary>
			TransDate,
			/// <summary>伺い番号</summary>
			UkagaiNumber,
			/// <summary>転送先フォルダ</summary>
			TransDestination,
			/// <summary>
			/// TransDestination already takes 7 implicitly, so the explicit 8 continues the
			/// sequence without a gap. If a member is inserted anywhere above TransDestination,
			/// TransDestination becomes 8 and two names share the same value.
			/// </summary>
			SumMoney = 8,
		};
		#endregion

		#region ◆メンバー変数◆
		// 2013/05/22 ST 伝送.Start

		#region ◆1：入力候補IDリスト等◆
		#endregion

		#region ◆2：演算子毎のプロパティ用個別変数◆
		#region 伺いID
		/// <summary>伺いID</summary>
		private int m_Id;
		/// <summary>伺いID 演算子</summary>
		private WhereQueryOperator m_IdOperator;
		#endregion
		#region パターンＩＤ
		/// <summary>パターンＩＤ</summary>
		private int m_PatternId;
		/// <summary>パターンＩＤ 演算子</summary>
		private WhereQueryOperator m_PatternIdOperator;
		#endregion
		#region 管理区分
		/// <summary>管理区分</summary>
		private int m_MgrId;
		/// <summary>管理区分 演算子</summary>
		private WhereQueryOperator m_MgrIdOperator;
		#endregion
		#region 番号
		/// <summary>番号</summary>
		private int m_Number;
		/// <summary>番号 演算子</summary>
		private WhereQueryOperator m_NumberOperator;
		#endregion
		#region 伺い番号
		/// <summary>伺い番号</summary>
		private string m_UkagaiNumber;
		/// <summary>伺い番号 演算子</summary>
		private WhereQueryOperator m_UkagaiNumberOperator;
		#endregion
		#region 伺い枝番号
		/// <summary>伺い枝番号</summary>
		private int m_UkagaiSerialNumber;
		/// <summary>伺い枝番号 演算子</summary>
		private WhereQueryOperator m_UkagaiSerialNumberOperator;
		#endregion
		#region 作成年月日
		/// <summary>作成年月日</summary>
		private IntDate m_CreateDate;
		/// <summary>作成年月日 演算子</summary>
		private WhereQueryOperator m_CreateDateOperator;
		#endregion
		#region 承認年月日
		/// <summary>承認年月日</summary>
		private IntDate m_ApprovalDate;
		/// <summary>承認年月日 演算子</summary>
		private WhereQueryOperator m_ApprovalDateOperator;
		#endregion
		#region 履行年月日
		/// <summary>履行年月日</summary>
		private IntDate m_EnforceDate;
		/// <summary>履行年月日 演算子</summary>
		private WhereQueryOperator m_EnforceDateOperator;
		#endregion
		#region 科目ＩＤ
		/// <summary>科目ＩＤ</summary>
		private int m_KmkId;
		/// <summary>科目ＩＤ 演算子</summary>
		private WhereQueryOperator m_KmkIdOperator;
		#endregion
		#region 金額
		/// <summary>金額</summary>
		private decimal m_SumMoney;
		/// <summary>金額 演算子</summary>
		private WhereQueryOperator m_SumMoneyOperator;
		#endregion
		#region 入力日時
		/// <summary>入力日時</summary>
		private DateTime m_InputDateTime;
		/// <summary>入力日時 演算子</summary>
		private WhereQueryOperator m_InputDateTimeOperator;
		#endregion
		#region 入力ユーザーID
		/// <summary>入力ユーザーID</summary>
		private int m_InputAreaUserId;
		/// <summary>入力ユーザーID 演算子</summary>
		private WhereQueryOperator m_InputAreaUserIdOperator;
		#endregion
		#region 入力ユーザー権限所属ID
		/// <summary>入力ユーザー権限所属ID</summary>
		private int m_InputUserMgrId;
		/// <summary>入力ユーザー権限所属ID 演算子</summary>
		private WhereQueryOperator m_InputUserMgrIdOperator;
		#endregion
		#region 入力ユーザー部署グループID
		/// <summary>入力ユーザー部署グループID</summary>
		private int m_InputUserBuGroupId;
		/// <summary>入力ユーザー部署グループID 演算子</summary>
		private WhereQueryOperator m_InputUserBuGroupIdOperator;
		#endregion
		#region 更新日時
		/// <summary>更新日時</summary>
		private DateTime m_UpdateTime;
		/// <summary>更新日時 演算子</summary>
		private WhereQueryOperator m_UpdateTimeOperator;
		#endregion
		#endregion

		#region ◆3：抽出・並び順用コレクション変数◆
		/// <summary>伺いID</summary>
		private System.Collections.Generic.List<int> m_IdCollection = new System.Collections.Generic.List<int>();
		/// <summary>パターンＩＤ</summary>
		private System.Collections.Generic.List<int> m_PatternIdCollection = new System.Collections.Generic.List<int>();
		/// <summary>管理区分</summary>
		private System.Collections.Generic.List<int> m_MgrIdCollection = new System.Collections.Generic.List<int>();
		/// <summary>番号</summary>
		private System.Collections.Generic.List<int> m_NumberCollection = new System.Collections.Generic.List<int>();
		/// <summary>伺い番号</summary>
		private System.Collections.Generic.List<string> m_UkagaiNumberCollection = new System.Collections.Generic.List<string>();
		/// <summary>伺い枝番号</summary>
		private System.Collections.Generic.List<int> m_UkagaiSerialNumberCollection = new System.Collections.Generic.List<int>();
		/// <summary>作成年月日</summary>
		private System.Collections.Generic.List<IntDate> m_CreateDateCollection = new System.Collections.Generic.List<IntDate>();
		/// <summary>承認年月日</summary>
		private System.Collections.Generic.List<IntDate> m_ApprovalDateCollection = new System.Collections.Generic.List<IntDate>();
		/// <summary>履行年月日</summary>
		private System.Collections.Generic.List<IntDate> m_EnforceDateCollection = new System.Collections.Generic.List<IntDate>();
		/// <summary>科目ＩＤ</summary>
		private System.Collections.Generic.List<int> m_KmkIdCollection = new System.Collections.Generic.List<int>();
		/// <summary>金額</summary>
		private System.Collections.Generic.List<decimal> m_SumMoneyCollection = new System.Collections.Generic.List<decimal>();
		/// <summary>入力日時</summary>
		private System.Collections.Generic.List<DateTime> m_InputDateTimeCollection = new System.Collections.Generic.List<DateTime>();
		/// <summary>入力ユーザーID</summary>
		private System.Collections.Generic.List<int> m_InputAreaUserIdCollection = new System.Collections.Generic.List<int>();
		/// <summary>入力ユーザー権限所属ID</summary>
		private System.Collections.Generic.List<int> m_InputUserMgrIdCollection = new System.Collections.Generic.List<int>();
		/// <summary>入力ユーザー部署グループID</summary>
		private System.Collections.Generic.List<int> m_InputUserBuGroupIdCollection = new System.Collections.Generic.List<int>();
		/// <summary>更新日時</summary>
		private System.Collections.Generic.List<DateTime> m_UpdateTimeCollection = new System.Collections.Generic.List<DateTime>();
		#endregion

		#region ◆4：抽出・並び順用プロパティ変数◆
		/// <summary>読込順</summary>
		private BEUkagaiHeaderCondition.OrderByType m_OrderBy = BEUkagaiHeaderCondition.OrderByType.Id;
		/// <summary>昇順・降順指定</summary>
		private bool m_OrderByDirection = true;
		#endregion

		#region ◆5：その他メンバー変数◆
		/// <summary>入力値不正メッセージ</summary>
		private string m_InvalidMessage = string.Empty;
		#endregion

		// 2013/05/22 ST 伝送.End
		#endregion

		#region ◆入力値検証メソッド◆
		/// <summary>
		/// 伺いIDの入力値の検証
		/// </summary>
		/// <returns></returns>
		private string ValidateId()
		{
			// The same delegate checks the single Id below and is passed to ConditionValidator for
			// the list, so both paths apply the same BEUkagaiHeader.ValidateId rule.
			Action<System.Int32> validation =
						delegate(System.Int32 id)
						{
							// Any TormetoBEException thrown here is caught below for the single
							// value and handled by ConditionValidator for list elements.
							BEUkagaiHeader.ValidateId(id, true, null);
						};
 
			// 空でない場合に詳細検証
			if (Id != 0)
			{
				// Only a TormetoBEException is turned into a message here; an exception of any
				// other type propagates out of Validate.
				try
				{
					// Reached only when Id is nonzero. Zero counts as not set, so Id = 0 is never
					// checked here, even though assigning 0 through the setter has already
					// switched a None operator to Equal.
					validation(Id);
				}
				catch (TormetoBEException ex)
				{
					// Returning early skips the IdCollection check, so an invalid single Id
					// reports only its own message and not any errors in the list as well.
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}

			// 該当プロパティに格納されているコレクションの検証
			string result = ConditionValidator.ValidateCollection(IdCollection, validation);
			// The list result is returned unchanged, and Validate counts any non-empty string from
			// here as a failure.
			return result;
		}

		/// <summary>
		/// パターンＩＤの入力値の検証
		/// </summary>
		/// <returns></returns>
		private string ValidatePatternId()
		{
			// Same shape as ValidateId: a nonzero PatternId is checked on its own and a failure
			// there returns at once; otherwise PatternIdCollection is checked.
			Action<System.Int32> validation =
						delegate(System.Int32 patternId)
						{
							// The rule for each value comes from BEUkagaiHeader.ValidatePatternId.
							BEUkagaiHeader.ValidatePatternId(patternId, true, null);
						};
 
			// 空でない場合に詳細検証
			if (PatternId != 0)
			{
				try
				{
					// A PatternId of 0 never reaches this call, so zero is accepted without any
					// check.
					validation(PatternId);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}

			// 該当プロパティに格納されているコレクションの検証
			return ConditionValidator.ValidateCollection(PatternIdCollection, validation);
		}

		/// <summary>
		/// 管理区分の入力値の検証
		/// </summary>
		/// <returns></returns>
		private string ValidateMgrId()
		{
			// The zero skip applies only to the single value. With MgrId = 3 and MgrIdCollection =
			// {1, 0}, 3 is checked first, and if it passes, both list elements, including the 0,
			// are handed to ValidateCollection.
			Action<System.Int32> validation =
						delegate(System.Int32 mgrId)
						{
							BEUkagaiHeader.ValidateMgrId(mgrId, true, null);
						};
 
			// 空でない場合に詳細検証
			if (MgrId != 0)
			{
				try
				{
					validation(MgrId);
				}
				catch (TormetoBEException ex)
				{
					// A failure of the single MgrId hides any errors in MgrIdCollection for this
					// run.
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}

			// 該当プロパティに格納されているコレクションの検証
			return ConditionValidator.ValidateCollection(MgrIdCollection, validation);
		}

		/// <summary>
		/// 番号の入力値の検証
		/// </summary>
		/// <returns></returns>
		private string ValidateNumber()
		{
			// Number follows the same flow: a nonzero single value is checked first, then
			// NumberCollection is checked.
			Action<System.Int32> validation =
						delegate(System.Int32 number)
						{
							BEUkagaiHeader.ValidateNumber(number, true, null);
						};
 
			// 空でない場合に詳細検証
			if (Number != 0)
			{
				try
				{
					validation(Number);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}

			// 該当プロパティに格納されているコレクションの検証
			return ConditionValidator.ValidateCollection(NumberCollection, validation);
		}

		/// <summary>
		/// 伺い番号の入力値の検証
		/// </summary>
		/// <returns></returns>
		private string ValidateUkagaiNumber()
		{
			// The UkagaiNumber getter turns a stored null into an empty string, so the
			// IsNullOrEmpty test below treats null and empty alike as not set.
			Action<System.String> validation =
						delegate(System.String ukagaiNumber)
						{
							BEUkagaiHeader.ValidateUkagaiNumber(ukagaiNumber, true, null);
						};
 
			// 空でない場合に詳細検証
			if (!String.IsNullOrEmpty(UkagaiNumber))
			{
				try
				{
					// Only a non-empty UkagaiNumber reaches BEUkagaiHeader.ValidateUkagaiNumber;
					// whitespace-only text is not treated as empty by this test and is passed on.
					validation(UkagaiNumber);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}

			// 該当プロパティに格納されているコレクションの検証
			return ConditionValidator.ValidateCollection(UkagaiNumberCollection, validation);
		}

		/// <summary>
		/// 伺い枝番号の入力値の検証
		/// </summary>
		/// <returns></returns>
		private string ValidateUkagaiSerialNumber()
		{
			// The branch number is checked by BEUkagaiHeader.ValidateUkagaiSerialNumber, with 0
			// treated as not set.
			Action<System.Int32> validation =
						delegate(System.Int32 ukagaiSerialNumber)
						{
							BEUkagaiHeader.ValidateUkagaiSerialNumber(ukagaiSerialNumber, true, null);
						};
 
			// 空でない場合に詳細検証
			if (UkagaiSerialNumber != 0)
			{
				try
				{
					validation(UkagaiSerialNumber);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}

			// 該当プロパティに格納されているコレクションの検証
			return ConditionValidator.ValidateCollection(UkagaiSerialNumberCollection, validation);
		}

		/// <summary>
		/// 承認年月日の入力値の検証
		/// </summary>
		/// <returns></returns>
		private string ValidateApprovalDate()
		{
			// Approval dates are checked with BEUkagaiData's rule rather than BEUkagaiHeader's,
			// and IntDate.IsEmpty, not a zero test, decides whether the single date is checked.
			Action<IntDate> validation =
						delegate(IntDate approvalDate)
						{
							BEUkagaiData.ValidateApprovalDate(approvalDate, true, null);
						};
 
			// 空でない場合に詳細検証
			if (!ApprovalDate.IsEmpty())
			{
				try
				{
					// A date is checked individually only when IsEmpty returns false.
					validation(ApprovalDate);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}

			// 該当プロパティに格納されているコレクションの検証
			return ConditionValidator.ValidateCollection(ApprovalDateCollection, validation);
		}

		/// <summary>
		/// 履行年月日の入力値の検証
		/// </summary>
		/// <returns></returns>
		private string ValidateEnforceDate()
		{
			// Enforce dates also use the BEUkagaiData rule, and IsEmpty decides whether the single
			// date is checked.
			Action<IntDate> validation =
						delegate(IntDate enforceDate)
						{
							BEUkagaiData.ValidateEnforceDate(enforceDate, true, null);
						};
 
			// 空でない場合に詳細検証
			if (!EnforceDate.IsEmpty())
			{
				try
				{
					validation(EnforceDate);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}

			// 該当プロパティに格納されているコレクションの検証
			return ConditionValidator.ValidateCollection(EnforceDateCollection, validation);
		}

		/// <summary>
		/// 科目ＩＤの入力値の検証
		/// </summary>
		/// <returns></returns>
		private string ValidateKmkId()
		{
			// The account ID is checked by BEUkagaiHeader.ValidateKmkId, with 0 treated as not
			// set.
			Action<System.Int32> validation =
						delegate(System.Int32 kmkId)
						{
							BEUkagaiHeader.ValidateKmkId(kmkId, true, null);
						};
 
			// 空でない場合に詳細検証
			if (KmkId != 0)
			{
				try
				{
					validation(KmkId);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}

			// 該当プロパティに格納されているコレクションの検証
			return ConditionValidator.ValidateCollection(KmkIdCollection, validation);
		}

		/// <summary>
		/// 入力ユーザーIDの入力値の検証
		/// </summary>
		/// <returns></returns>
		private string ValidateInputAreaUserId()
		{
			// The input user ID follows the same single-then-list flow, with 0 treated as not set.
			Action<System.Int32> validation =
						delegate(System.Int32 inputAreaUserId)
						{
							BEUkagaiHeader.ValidateInputAreaUserId(inputAreaUserId, true, null);
						};
 
			// 空でない場合に詳細検証
			if (InputAreaUserId != 0)
			{
				try
				{
					validation(InputAreaUserId);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}

			// 該当プロパティに格納されているコレクションの検証
			return ConditionValidator.ValidateCollection(InputAreaUserIdCollection, validation);
		}

		/// <summary>
		/// 入力ユーザー権限所属IDの入力値の検証
		/// </summary>
		/// <returns></returns>
		private string ValidateInputUserMgrId()
		{
			// The input user's authority affiliation ID is checked by
			// BEUkagaiHeader.ValidateInputUserMgrId, with 0 treated as not set.
			Action<System.Int32> validation =
						delegate(System.Int32 inputUserMgrId)
						{
							BEUkagaiHeader.ValidateInputUserMgrId(inputUserMgrId, true, null);
						};
 
			// 空でない場合に詳細検証
			if (InputUserMgrId != 0)
			{
				try
				{
					validation(InputUserMgrId);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}

			// 該当プロパティに格納されているコレクションの検証
			return ConditionValidator.ValidateCollection(InputUserMgrIdCollection, validation);
		}

		/// <summary>
		/// 入力ユーザー部署グループIDの入力値の検証
		/// </summary>
		/// <returns></returns>
		private string ValidateInputUserBuGroupId()
		{
			// This is the last validator Validate calls; BEUkagaiHeader.ValidateInputUserBuGroupId
			// is applied to a nonzero single value and then to the list.
			Action<System.Int32> validation =
						delegate(System.Int32 inputUserBuGroupId)
						{
							BEUkagaiHeader.ValidateInputUserBuGroupId(inputUserBuGroupId, true, null);
						};
 
			// 空でない場合に詳細検証
			if (InputUserBuGroupId != 0)
			{
				try
				{
					validation(InputUserBuGroupId);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}

			// 該当プロパティに格納されているコレクションの検証
			return ConditionValidator.ValidateCollection(InputUserBuGroupIdCollection, validation);
		}
		#endregion

		#region コンストラクタ(2)
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <remarks>
		/// 入力値はチェックされず、初期化時にチェックは働かない
		/// </remarks>
		public BEUkagaiHeaderCondition()
		{
		}
		#endregion

		#region BEクラス→BECコピーコンストラクタ(2)
		
		/// <summary>
		/// BEクラス→BECクラスコピーコンストラクタ
		/// </summary>
		/// <param name="entityValue">コピー元</param>
		/// <remarks>
		/// コピー元のIDを抽出条件に設定する。
		/// </remarks>
		public BEUkagaiHeaderCondition(BEUkagaiHeader entityValue)
		{
			// Only Id is copied, so the condition targets that one header. Assigning through the
			// property also sets IdOperator to Equal if it was None. A null entityValue throws
			// NullReferenceException here.
			Id = entityValue.Id;
		}
		#endregion
		
		#region プロパティ(48)
		/// <summary>
		/// 伺いID プロパティ / 演算子 / 比較項目
		/// </summary>
		public int Id
		{
				get { return m_Id; }
				// The operator is defaulted to Equal only when it is still None, so a later
				// assignment never overwrites an operator already chosen.
				set
				{
					m_Id = value;
					if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.Equal;
				}
		}

		/// <summary>
		/// The list form of the Id condition, used with the In operator.
		/// </summary>
		public System.Collections.Generic.List<int> IdCollection
		{
			// Returns the live list, so adding items through this getter does not change
			// IdOperator; only assigning a whole list can switch None to In.
			get { return m_IdCollection; }
			set { m_IdCollection = value;
					// Order matters: after Id = 5 followed by IdCollection = {1, 2}, IdOperator
					// stays Equal, because the Id setter already replaced None.
					if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.In;
				}
		}

		/// <summary>
		/// Setting the operator directly always wins. Set it before or after the value; the value
		/// setters only fill it in while it is None.
		/// </summary>
		public WhereQueryOperator IdOperator
		{
			get { return m_IdOperator; }
			set { m_IdOperator = value; }
		}
		
		/// <summary>
		/// パターンＩＤ プロパティ / 演算子 / 比較項目
		/// </summary>
		public int PatternId
		{
				get { return m_PatternId; }
				set
				{
					m_PatternId = value;
					// As with Id, assigning any PatternId, including 0, switches a None operator
					// to Equal.
					if (m_PatternIdOperator == WhereQueryOperator.None) m_PatternIdOperator = WhereQueryOperator.Equal;
				}
		}

		public System.Collections.Generic.List<int> PatternIdCollection
		{
			get { return m_PatternIdCollection; }
			set { m_PatternIdCollection = value;
					// Assigning a list switches the operator to In only when it is still None.
					if (m_PatternIdOperator == WhereQueryOperator.None) m_PatternIdOperator = WhereQueryOperator.In;
				}
		}

		public WhereQueryOperator PatternIdOperator
		{
			get { return m_PatternIdOperator; }
			set { m_PatternIdOperator = value; }
		}
		
		/// <summary>
		/// 管理区分 プロパティ / 演算子 / 比較項目
		/// </summary>
		public int MgrId
		{
				get { return m_MgrId; }
				set
				{
					m_MgrId = value;
					// Same defaulting rule: the first assignment of either the value or the list
					// fixes the operator unless it was set explicitly.
					if (m_MgrIdOperator == WhereQueryOperator.None) m_MgrIdOperator = WhereQueryOperator.Equal;
				}
		}

		public System.Collections.Generic.List<int> MgrIdCollection
		{
			get { return m_MgrIdCollection; }
			set { m_MgrIdCollection = value;
					if (m_MgrIdOperator == WhereQueryOperator.None) m_MgrIdOperator = WhereQueryOperator.In;
				}
		}

		public WhereQueryOperator MgrIdOperator
		{
			get { return m_MgrIdOperator; }
			set { m_MgrIdOperator = value; }
		}
		
		/// <summary>
		/// 番号 プロパティ / 演算子 / 比較項目
		/// </summary>
		public int Number
		{
				get { return m_Number; }
				set
				{
					m_Number = value;
					// Same defaulting rule as Id: the first assignment switches a None operator to
					// Equal.
					if (m_NumberOperator == WhereQueryOperator.None) m_NumberOperator = WhereQueryOperator.Equal;
				}
		}

		public System.Collections.Generic.List<int> NumberCollection
		{
			get { return m_NumberCollection; }
			set { m_NumberCollection = value;
					if (m_NumberOperator == WhereQueryOperator.None) m_NumberOperator = WhereQueryOperator.In;
				}
		}

		public WhereQueryOperator NumberOperator
		{
			get { return m_NumberOperator; }
			set { m_NumberOperator = value; }
		}
		
		/// <summary>
		/// 伺い番号 プロパティ / 演算子 / 比較項目
		/// </summary>
		public string UkagaiNumber
		{
				// A stored null is returned as an empty string, so callers never receive null from
				// this getter.
				get { return m_UkagaiNumber ?? string.Empty; }
				set
				{
					m_UkagaiNumber = value;
					// Assigning null still switches a None operator to Equal, even though the
					// getter then returns an empty string.
					if (m_UkagaiNumberOperator == WhereQueryOperator.None) m_UkagaiNumberOperator = WhereQueryOperator.Equal;
				}
		}

		public System.Collections.Generic.List<string> UkagaiNumberCollection
		{
			get { return m_UkagaiNumberCollection; }
			set { m_UkagaiNumberCollection = value;
					if (m_UkagaiNumberOperator == WhereQueryOperator.None) m_UkagaiNumberOperator = WhereQueryOperator.In;
				}
		}

		public WhereQueryOperator UkagaiNumberOperator
		{
			get { return m_UkagaiNumberOperator; }
			set { m_UkagaiNumberOperator = value; }
		}
		
		/// <summary>
		/// 伺い枝番号 プロパティ / 演算子 / 比較項目
		/// </summary>
		public int UkagaiSerialNumber
		{
				get { return m_UkagaiSerialNumber; }
				set
				{
					m_UkagaiSerialNumber = value;
					// Same defaulting rule as the other value setters.
					if (m_UkagaiSerialNumberOperator == WhereQueryOperator.None) m_UkagaiSerialNumberOperator = WhereQueryOperator.Equal;
				}
		}

		public System.Collections.Generic.List<int> UkagaiSerialNumberCollection
		{
			get { return m_UkagaiSerialNumberCollection; }
			set { m_UkagaiSerialNumberCollection = value;
					if (m_UkagaiSerialNumberOperator == WhereQueryOperator.None) m_UkagaiSerialNumberOperator = WhereQueryOperator.In;
				}
		}

		public WhereQueryOperator UkagaiSerialNumberOperator
		{
			get { return m_UkagaiSerialNumberOperator; }
			set { m_UkagaiSerialNumberOperator = value; }
		}
		
		/// <summary>
		/// 作成年月日 プロパティ / 演算子 / 比較項目
		/// </summary>
		public IntDate CreateDate
		{
				// CreateDate has a value, a list and an operator, but Validate has no check for
				// it, so any date is accepted.
				get { return m_CreateDate; }
				set
				{
					m_CreateDate = value;
					// The first assignment of CreateDate switches a None operator to Equal.
					if (m_CreateDateOperator == WhereQueryOperator.None) m_CreateDateOperator = WhereQueryOperator.Equal;
				}
		}

		public System.Collections.Generic.List<IntDate> CreateDateCollection
		{
			get { return m_CreateDateCollection; }
			set { m_CreateDateCollection = value;
					if (m_CreateDateOperator == WhereQueryOperator.None) m_CreateDateOperator = WhereQueryOperator.In;
				}
		}

		public WhereQueryOperator CreateDateOperator
		{
			get { return m_CreateDateOperator; }
			set { m_CreateDateOperator = value; }
		}
		
		/// <summary>
		/// 承認年月日 プロパティ / 演算子 / 比較項目
		/// </summary>
		public IntDate ApprovalDate
		{
				get { return m_ApprovalDate; }
				set
				{
					m_ApprovalDate = value;
					// The first assignment switches a None operator to Equal; the value itself is
					// checked later by ValidateApprovalDate.
					if (m_ApprovalDateOperator == WhereQueryOperator.None) m_ApprovalDateOperator = WhereQueryOperator.Equal;
				}
		}

		public System.Collections.Generic.List<IntDate> ApprovalDateCollection
		{
			get { return m_ApprovalDateCollection; }
			set { m_ApprovalDateCollection = value;
					if (m_ApprovalDateOperator == WhereQueryOperator.None) m_ApprovalDateOperator = WhereQueryOperator.In;
				}
		}

		public WhereQueryOperator ApprovalDateOperator
		{
			get { return m_ApprovalDateOperator; }
			set { m_ApprovalDateOperator = value; }
		}
		
		/// <summary>
		/// 履行年月日 プロパティ / 演算子 / 比較項目
		/// </summary>
		public IntDate EnforceDate
		{
				get { return m_EnforceDate; }
				set
				{
					m_EnforceDate = value;
					// The first assignment switches a None operator to Equal; the value itself is
					// checked later by ValidateEnforceDate.
					if (m_EnforceDateOperator == WhereQueryOperator.None) m_EnforceDateOperator = WhereQueryOperator.Equal;
				}
		}

		public System.Collections.Generic.List<IntDate> EnforceDateCollection
		{
			get { return m_EnforceDateCollection; }
			set { m_EnforceDateCollection = value;
					if (m_EnforceDateOperator == WhereQueryOperator.None) m_EnforceDateOperator = WhereQueryOperator.In;
				}
		}

		public WhereQueryOperator EnforceDateOperator
		{
			get { return m_EnforceDateOperator; }
			set { m_EnforceDateOperator = value; }
		}
		
		/// <summary>
		/// 科目ＩＤ プロパティ / 演算子 / 比較項目
		/// </summary>
		public int KmkId
		{
				get { return m_KmkId; }
				set
				{
					m_KmkId = value;
					// Same defaulting rule as Id: a None operator becomes Equal.
					if (m_KmkIdOperator == WhereQueryOperator.None) m_KmkIdOperator = WhereQueryOperator.Equal;
				}
		}

		public System.Collections.Generic.List<int> KmkIdCollection
		{
			get { return m_KmkIdCollection; }
			set { m_KmkIdCollection = value;
					if (m_KmkIdOperator == WhereQueryOperator.None) m_KmkIdOperator = WhereQueryOperator.In;
				}
		}

		public WhereQueryOperator KmkIdOperator
		{
			get { return m_KmkIdOperator; }
			set { m_KmkIdOperator = value; }
		}
		
		/// <summary>
		/// 金額 プロパティ / 演算子 / 比較項目
		/// </summary>
		public decimal SumMoney
		{
				// SumMoney has no validator in Validate, so any decimal, including a negative one,
				// passes.
				get { return m_SumMoney; }
				set
				{
					m_SumMoney = value;
					// Assigning any SumMoney, including 0, switches a None operator to Equal.
					if (m_SumMoneyOperator == WhereQueryOperator.None) m_SumMoneyOperator = WhereQueryOperator.Equal;
				}
		}

		public System.Collections.Generic.List<decimal> SumMoneyCollection
		{
			get { return m_SumMoneyCollection; }
			set { m_SumMoneyCollection = value;
					if (m_SumMoneyOperator == WhereQueryOperator.None) m_SumMoneyOperator = WhereQueryOperator.In;
				}
		}

		public WhereQueryOperator SumMoneyOperator
		{
			get { return m_SumMoneyOperator; }
			set { m_SumMoneyOperator = value; }
		}
		
		/// <summary>
		/// 入力日時 プロパティ / 演算子 / 比較項目
		/// </summary>
		public DateTime InputDateTime
		{
				// InputDateTime is not checked by Validate.
				get { return m_InputDateTime; }
				set
				{
					m_InputDateTime = value;
					// Even assigning DateTime.MinValue switches a None operator to Equal.
					if (m_InputDateTimeOperator == WhereQueryOperator.None) m_InputDateTimeOperator = WhereQueryOperator.Equal;
				}
		}

		public System.Collections.Generic.List<DateTime> InputDateTimeCollection
		{
			get { return m_InputDateTimeCollection; }
			set { m_InputDateTimeCollection = value;
					if (m_InputDateTimeOperator == WhereQueryOperator.None) m_InputDateTimeOperator = WhereQueryOperator.In;
				}
		}

		public WhereQueryOperator InputDateTimeOperator
		{
			get { return m_InputDateTimeOperator; }
			set { m_InputDateTimeOperator = value; }
		}
		
		/// <summary>
		/// 入力ユーザーID プロパティ / 演算子 / 比較項目
		/// </summary>
		public int InputAreaUserId
		{
				get { return m_InputAreaUserId; }
				set
				{
					m_InputAreaUserId = value;
					// Same defaulting rule as Id: a None operator becomes Equal.
					if (m_InputAreaUserIdOperator == WhereQueryOperator.None) m_InputAreaUserIdOperator = WhereQueryOperator.Equal;
				}
		}

		public System.Collections.Generic.List<int> InputAreaUserIdCollection
		{
			get { return m_InputAreaUserIdCollection; }
			set { m_InputAreaUserIdCollection = value;
					if (m_InputAreaUserIdOperator == WhereQueryOperator.None) m_InputAreaUserIdOperator = WhereQueryOperator.In;
				}
		}

		public WhereQueryOperator InputAreaUserIdOperator
		{
			get { return m_InputAreaUserIdOperator; }
			set { m_InputAreaUserIdOperator = value; }
		}
		
		/// <summary>
		/// 入力ユーザー権限所属ID プロパティ / 演算子 / 比較項目
		/// </summary>
		public int InputUserMgrId
		{
				get { return m_InputUserMgrId; }
				set
				{
					m_InputUserMgrId = value;
					// Same defaulting rule as Id: a None operator becomes Equal.
					if (m_InputUserMgrIdOperator == WhereQueryOperator.None) m_InputUserMgrIdOperator = WhereQueryOperator.Equal;
				}
		}

		public System.Collections.Generic.List<int> InputUserMgrIdCollection
		{
			get { return m_InputUserMgrIdCollection; }
			set { m_InputUserMgrIdCollection = value;
					if (m_InputUserMgrIdOperator == WhereQueryOperator.None) m_InputUserMgrIdOperator = WhereQueryOperator.In;
				}
		}

		public WhereQueryOperator InputUserMgrIdOperator
		{
			get { return m_InputUserMgrIdOperator; }
			set { m_InputUserMgrIdOperator = value; }
		}
		
		/// <summary>
		/// 入力ユーザー部署グループID プロパティ / 演算子 / 比較項目
		/// </summary>
		public int InputUserBuGroupId
		{
				get { return m_InputUserBuGroupId; }
				set
				{
					m_InputUserBuGroupId = value;
					// Same defaulting rule as Id: a None operator becomes Equal.
					if (m_InputUserBuGroupIdOperator == WhereQueryOperator.None) m_InputUserBuGroupIdOperator = WhereQueryOperator.Equal;
				}
		}

		public System.Collections.Generic.List<int> InputUserBuGroupIdCollection
		{
			get { return m_InputUserBuGroupIdCollection; }
			set { m_InputUserBuGroupIdCollection = value;
					if (m_InputUserBuGroupIdOperator == WhereQueryOperator.None) m_InputUserBuGroupIdOperator = WhereQueryOperator.In;
				}
		}

		public WhereQueryOperator InputUserBuGroupIdOperator
		{
			get { return m_InputUserBuGroupIdOperator; }
			set { m_InputUserBuGroupIdOperator = value; }
		}
		
		/// <summary>
		/// 更新日時 プロパティ / 演算子 / 比較項目
		/// </summary>
		public DateTime UpdateTime
		{
				// UpdateTime is not checked by Validate.
				get { return m_UpdateTime; }
				set
				{
					m_UpdateTime = value;
					// The first assignment switches a None operator to Equal.
					if (m_UpdateTimeOperator == WhereQueryOperator.None) m_UpdateTimeOperator = WhereQueryOperator.Equal;
				}
		}

		public System.Collections.Generic.List<DateTime> UpdateTimeCollection
		{
			get { return m_UpdateTimeCollection; }
			set { m_UpdateTimeCollection = value;
					// Assigning a list switches a None operator to In; as with every column here,
					// assigning null is not rejected.
					if (m_UpdateTimeOperator == WhereQueryOperator.None) m_UpdateTimeOperator = WhereQueryOperator.In;
				}
		}

		public WhereQueryOperator UpdateTimeOperator
		{
			get { return m_UpdateTimeOperator; }
			set { m_UpdateTimeOperator = value; }
		}
		#endregion

		#region プロパティ(2)
		/// <summary>
		/// 伺いヘッダー 読込順 プロパティ
		/// </summary>
		/// <remarks>
		/// 伺いヘッダー を指定の順序で読み込む
		/// </remarks>
		public BEUkagaiHeaderCondition.OrderByType OrderBy
		{
				// Defaults to OrderByType.Id rather than None, so a new condition already names a
				// sort column.
				get { return m_OrderBy; }
				set { m_OrderBy = value; }
		}

		/// <summary>
		/// 昇順・降順指定
		/// <see cref="BEUkagaiHeaderCondition.OrderBy"/>の昇順・降順指定
		/// </summary>
		public bool OrderByDirection
		{
			// Defaults to true; which sort direction true and false stand for is decided by the
			// code that reads this condition.
			get { return m_OrderByDirection; }
			set { m_OrderByDirection = value; }
		}
		#endregion

		#region メソッド(3)
		#region GetInvalidMessage()メソッド

		/// <summary>
		/// 入力値不正メッセージ取得
		/// </summary>
		/// <remarks>
		/// <see cref="BEUkagaiHeaderCondition.Validate()"/>メソッドで 不正となった場合の入力値不正メッセージを取得する。
		/// </remarks>
		/// <returns>
		/// 入力値不正メッセージ
		/// <newpara>
		/// <see cref="BEUkagaiHeaderCondition.Validate()"/>メソッドを実行していない又は正しい値がセットされていた場合
		/// 空文字が返る。
		/// </newpara>
		/// </returns>
		public string GetInvalidMessage()
		{
			// Returns the text built by the most recent Validate call. Validate resets it at the
			// start of each run, so a passing run leaves it empty.
			return m_InvalidMessage;
		}

		#endregion

		#region CopyTo()メソッド

		/// <summary>
		/// 複製メソッドコピー先
		/// </summary>
		/// <param name="obj">コピー先</param>
		public void CopyTo(BEUkagaiHeaderCondition obj)
		{
			// Delegates to BusinessEntityBase; which fields reach obj is decided there, and this
			// class adds no copying of its own.
			base.CopyTo(obj);
		}
		#endregion
		
		#region Clone()メソッド

		/// <summary>
		/// 複製メソッド
		/// </summary>
		/// <returns>複製したオブジェクト</returns>
		public new BEUkagaiHeaderCondition Clone()
		{
			// The new modifier hides the base Clone, so a call through a BusinessEntityBase
			// reference reaches the base method. The cast expects base.Clone to return an instance
			// of this type.
			return (BEUkagaiHeaderCondition)base.Clone();
		}
		#endregion
		
		#endregion

		#region ◇入力値検証メソッド◇
		#region Validate()メソッド

		/// <summary>
		/// 入力値検証
		/// </summary>
		/// <returns>
		/// <c>True</c>:正常な入力値　<c>False</c>:不正な入力値
		/// </returns>
		public bool Validate()
		{
			// Collects every failing column's message, so one run reports all invalid columns
			// rather than stopping at the first.
			System.Text.StringBuilder buf = new System.Text.StringBuilder();

			// Cleared first so that a passing run does not leave text from an earlier failure for
			// GetInvalidMessage to return.
			m_InvalidMessage = String.Empty;
			// The append order sets the order of messages in the result, and no separator is added
			// between them here.
			buf.Append(ValidateId());		// 伺いID
			buf.Append(ValidatePatternId());		// パターンＩＤ
			buf.Append(ValidateMgrId());		// 管理区分
			buf.Append(ValidateNumber());		// 番号
			buf.Append(ValidateUkagaiNumber());		// 伺い番号
			buf.Append(ValidateUkagaiSerialNumber());		// 伺い枝番号
			// The two date checks use BEUkagaiData rules. CreateDate, SumMoney, InputDateTime and
			// UpdateTime have no entry in this sequence.
			buf.Append(ValidateApprovalDate());		// 承認年月日
			buf.Append(ValidateEnforceDate());		// 履行年月日
			buf.Append(ValidateKmkId());        // 科目ＩＤ
			buf.Append(ValidateInputAreaUserId());		// 入力ユーザーID
			buf.Append(ValidateInputUserMgrId());		// 入力ユーザー権限所属ID
			// Twelve checks in all; a column is covered only if its validator is appended here.
			buf.Append(ValidateInputUserBuGroupId());		// 入力ユーザー部署グループID

			// For example, if only ValidateKmkId returns text, the buffer is non-empty, so that
			// text is stored and the method returns false.
			if (0 < buf.Length)
			{
				m_InvalidMessage = buf.ToString();
				return false;
			}
			// Every check returned an empty string, so m_InvalidMessage stays empty and the
			// condition is accepted.
			return true;
		}

		#endregion
		#endregion
	}
}
