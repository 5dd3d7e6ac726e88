using System;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	// =====================================================
	/// <summary>キャッシュ・フロー調整仕訳伝票ヘッダーマスタ</summary>
	/// <remarks>伝票の管理情報を掲揚するテーブル</remarks>
	// =====================================================
	[Serializable]
	public class BECashFlowAdjustedSlipHeader : BusinessEntityBase, IReferenceMgrId, IInputSlipHeader
	{
		// ---------------------------------------------
		#region 物理テーブル名・エンティティ名
		/// <summary>物理テーブル名</summary>
		public const string PhysicalTableName = "CashFlowAdjustedSlipHeader";
		/// <summary>エンティティ名</summary>
		public const string MasterName = "キャッシュ・フロー調整仕訳伝票ヘッダー";
		#endregion

		// ---------------------------------------------
		#region 伝票ID

		/// <summary>伝票ID 項目</summary>
		public const string IdCaption = "伝票ID";

		private int m_Id;
		/// <summary>伝票ID プロパティ値取得／設定メソッド</summary>
		/// <value>整数型、主キー</value>
		[ToStringParameter]
		public int Id
		{
			get { return this.m_Id; }
			set { this.m_Id = value; }
		}
		/// <summary>伝票ID 入力チェック</summary>
		/// <param name="id">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateId(int id, bool throwOnError, object tag)
		{
			// ValidateItemHelper decides how a failure is reported: it throws when throwOnError is
			// true and returns false otherwise. Validate always calls it in throw mode.
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(id, 0, IdCaption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region ロック区分

		/// <summary>ロック区分 項目</summary>
		/// <remarks>ロック管理（他者が更新するのを防ぐために、見ていることを表す）に使用:
		/// １桁</remarks>
		public const string LockTypeCaption = "ロック区分";
		private MasterLockType m_LockType;
		/// <summary>ロック区分 プロパティ値取得／設定メソッド</summary>
		/// <value>LockType 型</value>
		[ToStringParameter]
		public MasterLockType LockType
		{
			get { return this.m_LockType; }
			set { this.m_LockType = value; }
		}
		/// <summary>ロック区分 入力チェック</summary>
		/// <param name="lockType">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateLockType(MasterLockType lockType, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// The value is checked against the members defined in MasterLockType. A value cast
				// in from an integer outside that set is rejected here.
				EntityValidator.CheckEnum(lockType, typeof(MasterLockType), LockTypeCaption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 会計区分ID

		/// <summary>会計区分ID 項目</summary>
		/// <remarks>データを区別する目的で使用:
		/// ４桁（≧１）</remarks>
		public const string MgrIdCaption = "会計区分ID";

		private int m_MgrId;
		/// <summary>会計区分ID プロパティ値取得／設定メソッド</summary>
		/// <value>整数型</value>
		[ToStringParameter]
		public int MgrId
		{
			get { return this.m_MgrId; }
			set { this.m_MgrId = value; }
		}
		/// <summary>会計区分ID 入力チェック</summary>
		/// <param name="mgrId">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// The lower bound here is 1, while the other id fields use 0. Keep it in step with
				// the four-digit, at-least-one rule in the caption remarks.
				EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 伝票日付

		/// <summary>伝票日付 項目</summary>
		/// <remarks>YYYYMMDD（西暦＋月＋日）:
		/// ８桁</remarks>
		public const string DateCaption = "伝票日付";

		private IntDate m_Date;
		/// <summary>伝票日付 プロパティ値取得／設定メソッド</summary>
		/// <value>TORMETO.BaseFramework.IntDate 型</value>
		public IntDate Date
		{
			get { return this.m_Date; }
			set { this.m_Date = value; }
		}
		/// <summary>伝票日付 入力チェック</summary>
		/// <param name="date">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateDate(IntDate date, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// The second argument is false. The date check itself lives in EntityValidator.
				EntityValidator.CheckDateEmpty(date, false, DateCaption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 伝票番号

		/// <summary>伝票番号 項目</summary>
		/// <remarks>追番として使用
		/// ５桁 限界 ９９９９９</remarks>
		public const string NumberCaption = "伝票番号";

		private int m_Number;

		public int Number
		{
			get { return this.m_Number; }
			set { this.m_Number = value; }
		}
		/// <summary>伝票番号 入力チェック</summary>
		/// <param name="number">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateNumber(int number, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// Both bounds run inside one delegate. When throwOnError is true, a failure on the
				// lower bound throws before the upper bound is checked, so only one message is
				// reported. Both messages carry the same caption.
				EntityValidator.CheckGreater(number, 0, NumberCaption, tag);
				EntityValidator.CheckLessThan(number, 99999, NumberCaption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 状態区分

		/// <summary>状態区分 項目</summary>
		/// <remarks>入力途中、保存中、保存確定、前年度保存確定を表す:
		/// １桁</remarks>
		public const string StateCaption = "状態区分";
		private JournalState m_State;
		/// <summary>状態区分 プロパティ値取得／設定メソッド</summary>
		/// <value>JournalState 型</value>
		[ToStringParameter]
		public JournalState State
		{
			get { return this.m_State; }
			set { this.m_State = value; }
		}
		/// <summary>状態区分 入力チェック</summary>
		/// <param name="state">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateState(JournalState state, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// The value is checked against the members defined in JournalState. Adding a state
				// to the enum widens what this accepts.
				EntityValidator.CheckEnum(state, typeof(JournalState), StateCaption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 入力ユーザーID

		/// <summary>入力ユーザーID 項目</summary>
		public const string InputAreaUserIdCaption = "入力ユーザーID";
		private int m_InputAreaUserId;
		[ToStringParameter]
		public int InputAreaUserId
		{
			get { return this.m_InputAreaUserId; }
			set { this.m_InputAreaUserId = value; }
		}
		/// <summary>入力ユーザーID 入力チェック</summary>
		/// <param name="inputAreaUserId">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateInputAreaUserId(int inputAreaUserId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(inputAreaUserId, 0, InputAreaUserIdCaption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 承認ユーザーID1

		/// <summary>承認ユーザーID① 項目</summary>
		public const string ApprovalAreaUserId1Caption = "承認ユーザーID①";
		private int m_ApprovalAreaUserId1;
		public int ApprovalAreaUserId1
		{
			get { return this.m_ApprovalAreaUserId1; }
			set { this.m_ApprovalAreaUserId1 = value; }
		}
		/// <summary>承認ユーザーID① 入力チェック</summary>
		/// <param name="approvalAreaUserId1">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateApprovalAreaUserId1(int approvalAreaUserId1, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(approvalAreaUserId1, 0, ApprovalAreaUserId1Caption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 承認ユーザーID2

		/// <summary>承認ユーザーID② 項目</summary>
		public const string ApprovalAreaUserId2Caption = "承認ユーザーID②";
		private int m_ApprovalAreaUserId2;
		public int ApprovalAreaUserId2
		{
			get { return this.m_ApprovalAreaUserId2; }
			set { this.m_ApprovalAreaUserId2 = value; }
		}
		/// <summary>承認ユーザーID② 入力チェック</summary>
		/// <param name="approvalAreaUserId2">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateApprovalAreaUserId2(int approvalAreaUserId2, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(approvalAreaUserId2, 0, ApprovalAreaUserId2Caption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 承認ユーザーID3

		/// <summary>承認ユーザーID③ 項目</summary>
		public const string ApprovalAreaUserId3Caption = "承認ユーザーID③";
		private int m_ApprovalAreaUserId3;
		public int ApprovalAreaUserId3
		{
			get { return this.m_ApprovalAreaUserId3; }
			set { this.m_ApprovalAreaUserId3 = value; }
		}
		/// <summary>承認ユーザーID③ 入力チェック</summary>
		/// <param name="approvalAreaUserId3">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateApprovalAreaUserId3(int approvalAreaUserId3, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(approvalAreaUserId3, 0, ApprovalAreaUserId3Caption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 承認ユーザーID4

		/// <summary>承認ユーザーID④ 項目</summary>
		public const string ApprovalAreaUserId4Caption = "承認ユーザーID④";
		private int m_ApprovalAreaUserId4;
		public int ApprovalAreaUserId4
		{
			get { return this.m_ApprovalAreaUserId4; }
			set { this.m_ApprovalAreaUserId4 = value; }
		}
		/// <summary>承認ユーザーID④ 入力チェック</summary>
		/// <param name="approvalAreaUserId4">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateApprovalAreaUserId4(int approvalAreaUserId4, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(approvalAreaUserId4, 0, ApprovalAreaUserId4Caption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 承認ユーザーID5

		/// <summary>承認ユーザーID⑤ 項目</summary>
		public const string ApprovalAreaUserId5Caption = "承認ユーザーID⑤";
		private int m_ApprovalAreaUserId5;
		public int ApprovalAreaUserId5
		{
			get { return this.m_ApprovalAreaUserId5; }
			set { this.m_ApprovalAreaUserId5 = value; }
		}
		/// <summary>承認ユーザーID⑤ 入力チェック</summary>
		/// <param name="approvalAreaUserId5">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateApprovalAreaUserId5(int approvalAreaUserId5, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(approvalAreaUserId5, 0, ApprovalAreaUserId5Caption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 修正前伝票ID

		/// <summary>修正前伝票ID 項目</summary>
		/// <remarks>修正前の伝票を参照して修正する時にその元の伝票を表記する</remarks>
		public const string OldIdCaption = "修正前伝票ID";
		private int m_OldId;
		/// <summary>修正前伝票ID プロパティ値取得／設定メソッド</summary>
		/// <value>整数型</value>
		[ToStringParameter]
		public int OldId
		{
			get { return this.m_OldId; }
			set { this.m_OldId = value; }
		}
		/// <summary>修正前伝票ID 入力チェック</summary>
		/// <param name="oldId">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateOldId(int oldId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(oldId, OldIdCaption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 初代伝票ID

		/// <summary>初代伝票ID 項目</summary>
		/// <remarks>仕訳修正時、修正前の伝票を参照して修正する際、その伝票の第１代目の伝票値を表記する</remarks>
		public const string OrgIdCaption = "初代伝票ID";
		private int m_OrgId;
		/// <summary>初代伝票ID プロパティ値取得／設定メソッド</summary>
		/// <value>整数型</value>
		[ToStringParameter]
		public int OrgId
		{
			get { return this.m_OrgId; }
			set { this.m_OrgId = value; }
		}
		/// <summary>初代伝票ID 入力チェック</summary>
		/// <param name="orgId">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateOrgId(int orgId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(orgId, OrgIdCaption, tag);
				// The checks run in order inside one delegate. In throw mode the first failing
				// check ends the delegate, and the later check does not run.
				EntityValidator.CheckGreater(orgId, 0, OrgIdCaption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 予備１

		/// <summary>予備１ 項目</summary>
		public const string Reserve1Caption = "予備１";
		private int m_Reserve1;
		public int Reserve1
		{
			get { return this.m_Reserve1; }
			set { this.m_Reserve1 = value; }
		}
		/// <summary>予備１ 入力チェック</summary>
		/// <param name="reserve1">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateReserve1(int reserve1, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(reserve1, Reserve1Caption, tag);
				// The checks run in order. In throw mode only the first failure is reported.
				EntityValidator.CheckGreater(reserve1, 0, Reserve1Caption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 予備２

		/// <summary>予備２ 項目</summary>
		public const string Reserve2Caption = "予備２";
		private int m_Reserve2;
		public int Reserve2
		{
			get { return this.m_Reserve2; }
			set { this.m_Reserve2 = value; }
		}
		/// <summary>予備２ 入力チェック</summary>
		/// <param name="reserve2">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateReserve2(int reserve2, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(reserve2, Reserve2Caption, tag);
				// The checks run in order. In throw mode only the first failure is reported.
				EntityValidator.CheckGreater(reserve2, 0, Reserve2Caption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 予備３

		/// <summary>予備３ 項目</summary>
		public const string Reserve3Caption = "予備３";
		private int m_Reserve3;
		public int Reserve3
		{
			get { return this.m_Reserve3; }
			set { this.m_Reserve3 = value; }
		}
		/// <summary>予備３ 入力チェック</summary>
		/// <param name="reserve3">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateReserve3(int reserve3, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(reserve3, Reserve3Caption, tag);
				// The checks run in order. In throw mode only the first failure is reported.
				EntityValidator.CheckGreater(reserve3, 0, Reserve3Caption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 予備金額1

		/// <summary>予備金額１ 項目</summary>
		public const string ReserveMoney1Caption = "予備金額１";
		private decimal m_ReserveMoney1;
		public decimal ReserveMoney1
		{
			get { return this.m_ReserveMoney1; }
			set { this.m_ReserveMoney1 = value; }
		}
		/// <summary>予備金額１ 入力チェック</summary>
		/// <param name="reserveMoney1">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateReserveMoney1(decimal reserveMoney1, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(reserveMoney1, ReserveMoney1Caption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 予備金額2

		/// <summary>予備金額２ 項目</summary>
		public const string ReserveMoney2Caption = "予備金額２";
		private decimal m_ReserveMoney2;
		public decimal ReserveMoney2
		{
			get { return this.m_ReserveMoney2; }
			set { this.m_ReserveMoney2 = value; }
		}
		/// <summary>予備金額２ 入力チェック</summary>
		/// <param name="reserveMoney2">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateReserveMoney2(decimal reserveMoney2, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(reserveMoney2, ReserveMoney2Caption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 予備金額3

		/// <summary>予備金額３ 項目</summary>
		public const string ReserveMoney3Caption = "予備金額３";
		private decimal m_ReserveMoney3;
		public decimal ReserveMoney3
		{
			get { return this.m_ReserveMoney3; }
			set { this.m_ReserveMoney3 = value; }
		}
		/// <summary>予備金額３ 入力チェック</summary>
		/// <param name="reserveMoney3">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateReserveMoney3(decimal reserveMoney3, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(reserveMoney3, ReserveMoney3Caption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 予備文字列１

		/// <summary>予備文字列１ 項目</summary>
		public const string ReserveString1Caption = "予備文字列１";
		/// <summary>予備文字列１ 項目長</summary>
		public const int ReserveString1Length = 64;

		/// <summary>
		/// This starts as an empty string, so an instance that is never assigned still returns
		/// non-null text.
		/// </summary>
		private string m_ReserveString1 = string.Empty;
		public string ReserveString1
		{
			get { return this.m_ReserveString1; }
			// Null is stored as an empty string and trailing whitespace is trimmed. So the getter
			// never returns null, and the length check in ValidateReserveString1 runs on the
			// trimmed text.
			set { this.m_ReserveString1 = (value ?? string.Empty).TrimEnd(); }
		}
		/// <summary>予備文字列１ 入力チェック</summary>
		/// <param name="reserveString1">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateReserveString1(string reserveString1, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(reserveString1, ReserveString1Caption, tag);
				// The null check runs before the length check. In throw mode a failing null check
				// means the length check is never reached.
				EntityValidator.CheckLength(reserveString1, ReserveString1Length, ReserveString1Caption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 予備文字列２

		/// <summary>予備文字列２ 項目</summary>
		public const string ReserveString2Caption = "予備文字列２";
		/// <summary>予備文字列２ 項目長</summary>
		public const int ReserveString2Length = 128;

		private string m_ReserveString2 = string.Empty;
		public string ReserveString2
		{
			get { return this.m_ReserveString2; }
			// Null becomes an empty string and trailing whitespace is trimmed. The getter never
			// yields null, and the length limit of 128 applies to the trimmed value.
			set { this.m_ReserveString2 = (value ?? string.Empty).TrimEnd(); }
		}
		/// <summary>予備文字列２ 入力チェック</summary>
		/// <param name="reserveString2">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateReserveString2(string reserveString2, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(reserveString2, ReserveString2Caption, tag);
				EntityValidator.CheckLength(reserveString2, ReserveString2Length, ReserveString2Caption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 予備文字列３

		/// <summary>予備文字列３ 項目</summary>
		public const string ReserveString3Caption = "予備文字列３";
		/// <summary>予備文字列３ 項目長</summary>
		public const int ReserveString3Length = 256;

		private string m_ReserveString3 = string.Empty;
		public string ReserveString3
		{
			get { return this.m_ReserveString3; }
			// Null becomes an empty string and trailing whitespace is trimmed. The getter never
			// yields null, and the length limit of 256 applies to the trimmed value.
			set { this.m_ReserveString3 = (value ?? string.Empty).TrimEnd(); }
		}
		/// <summary>予備文字列３ 入力チェック</summary>
		/// <param name="reserveString3">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateReserveString3(string reserveString3, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(reserveString3, ReserveString3Caption, tag);
				EntityValidator.CheckLength(reserveString3, ReserveString3Length, ReserveString3Caption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		#region 更新日付時間

		/// <summary>更新日付時間 項目</summary>
		public const string UpdateTimeCaption = "更新日付時間";
		private DateTime m_UpdateTime;
		public DateTime UpdateTime
		{
			get { return this.m_UpdateTime; }
			set { this.m_UpdateTime = value; }
		}
		/// <summary>更新日付時間 入力チェック</summary>
		/// <param name="updateTime">チェック対象</param>
		/// <param name="throwOnError">結果通知方法（true：例外エラー / false：戻り値）</param>
		/// <param name="tag">例外発生時のエラーデータ（単項目エラーの場合はnull、関連エラーの場合にパラメータとなるものをedittag で指定する）</param>
		/// <returns>throwOnError が false の場合は、入力チェックの結果通知 / throwOnError が true の場合は、常に true を通知</returns>
		public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
			});
		}

		#endregion

		// ---------------------------------------------
		private string m_InvalidMessage = string.Empty;
		/// <summary>入力チェック メソッド</summary>
		/// <returns>入力エラーがない場合はtrue</returns>
		public bool Validate()
		{
			// 入力チェック結果メッセージの定義
			StringBuilder resultMessage = new StringBuilder();
			// The message is reset first, so a message from an earlier failed run never survives a
			// later run that passes.
			m_InvalidMessage = string.Empty;
			// Each check sits in its own try block so one failure does not stop the rest, and
			// every field's message is collected in a single pass. Only TormetoBEException is
			// caught; any other exception leaves Validate at once. The field value itself is
			// passed as the tag.
			try { ValidateId(this.Id, true, this.Id); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateLockType(this.LockType, true, this.LockType); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateMgrId(this.MgrId, true, this.MgrId); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateDate(this.Date, true, this.Date); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateNumber(this.Number, true, this.Number); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateState(this.State, true, this.State); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateInputAreaUserId(this.InputAreaUserId, true, this.InputAreaUserId); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateApprovalAreaUserId1(this.ApprovalAreaUserId1, true, this.ApprovalAreaUserId1); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateApprovalAreaUserId2(this.ApprovalAreaUserId2, true, this.ApprovalAreaUserId2); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateApprovalAreaUserId3(this.ApprovalAreaUserId3, true, this.ApprovalAreaUserId3); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateApprovalAreaUserId4(this.ApprovalAreaUserId4, true, this.ApprovalAreaUserId4); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateApprovalAreaUserId5(this.ApprovalAreaUserId5, true, this.ApprovalAreaUserId5); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateOldId(this.OldId, true, this.OldId); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateOrgId(this.OrgId, true, this.OrgId); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateReserve1(this.Reserve1, true, this.Reserve1); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateReserve2(this.Reserve2, true, this.Reserve2); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateReserve3(this.Reserve3, true, this.Reserve3); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateReserveMoney1(this.ReserveMoney1, true, this.ReserveMoney1); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateReserveMoney2(this.ReserveMoney2, true, this.ReserveMoney2); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateReserveMoney3(this.ReserveMoney3, true, this.ReserveMoney3); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateReserveString1(this.ReserveString1, true, this.ReserveString1); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateReserveString2(this.ReserveString2, true, this.ReserveString2); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateReserveString3(this.ReserveString3, true, this.ReserveString3); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }
			try { ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime); }
			catch (TormetoBEException ex) { resultMessage.AppendLine( ex.Message ); }

			// A non-empty builder means at least one check threw. An empty builder means every
			// field passed, and the message stays empty.
			if (0 < resultMessage.Length) 
			{
				// The joined text keeps each message on its own line, since AppendLine ends every
				// entry with a newline. GetInvalidMessage returns this until the next Validate
				// call.
				m_InvalidMessage = resultMessage.ToString(); 
				return false; 
			}
			return true;
			
		}
		/// <summary>
		/// This is empty until Validate has failed at least once. It is reset at the start of every
		/// Validate run.
		/// </summary>
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}

		public void CopyTo(BECashFlowAdjustedSlipHeader obj)
		{
			// All copying is done by the base class, and this overload only narrows the parameter
			// type. New fields are copied only if the base copy mechanism reaches them.
			base.CopyTo(obj);
		}

		public new BECashFlowAdjustedSlipHeader Clone()
		{
			// This hides the base Clone with a typed result. The cast holds as long as the base
			// Clone returns an object of the runtime type.
			return (BECashFlowAdjustedSlipHeader)base.Clone();
		}
		/// <summary>エンティティ表示名プロパティ</summary>
		public string DisplayEntity
		{
			// The result is always MasterName, whatever the field values are.
			get
			{
				StringBuilder ret = new StringBuilder();
				ret.Append(MasterName);
				return ret.ToString();
			}
		}
	}

}
