/*
 * Carries the input for setting a journal number: a number type, the management, department-group
 * and area-user ids, a month and a value, where a value of 0 marks sequential numbering. Static
 * validators check each field through ValidateItemHelper, and the instance Validate runs all of
 * them, joining every failure message for GetInvalidMessage. CreateModifyCondition builds an
 * instance from the area user and chooses whose management id to use from the numbering modes.
 * Month and Number are left at 0 for the caller to set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 仕訳番号設定の入力条件を表すビジネスエンティティです。
	/// </summary>
	/// <remarks></remarks>
	public class BEJournalNumberModifyCondition : BusinessEntityBase, IBusinessEntityBase {
		/// <summary>MgrIdフィールドのキャプションです。</summary>
		public static readonly string MgrIdCaption = BEMgr.IdCaption;
		/// <summary>BuGroupIdフィールドのキャプションです。</summary>
		public static readonly string BuGroupIdCaption = BEBuGroup.IdCaption;
		/// <summary>AreaUserIdフィールドのキャプションです。</summary>
		public static readonly string AreaUserIdCaption = string.Format("領域ユーザーID");

		/// <summary>入力エラー情報の詳細。</summary>
		private string m_InvalidMessage = string.Empty;
		/// <summary>種別フィールドのキャプションです。。</summary>
		public const string NumberTypeCaption = "種別";
		/// <summary> 種別フィールドの値です。</summary>
		public MonthNumberType NumberType { get; set; }
		/// <summary>月度フィールドのキャプションです。</summary>
		public const string MonthCaption = "月度";
		/// <summary>設定値フィールドのキャプションです。</summary>
		public const string NumberCaption = "設定値";

		/// <summary> 管理IDフィールドの値です。</summary>
		[ToStringParameter()]
		public int MgrId { get; set; }

		/// <summary> 部門グループIDフィールドの値です。</summary>
		[ToStringParameter()]
		public int BuGroupId { get; set; }

		/// <summary> 領域ユーザーIDフィールドの値です。</summary>
		[ToStringParameter()]
		public int AreaUserId { get; set; }

		/// <summary> 月度フィールドの値です。</summary>
		[ToStringParameter()]
		public int Month { get; set; }

		/// <summary> 設定値フィールドの値です。</summary>
		[ToStringParameter()]
		public int Number { get; set; }

		/// <summary> 連番指定かどうかと返します。</summary>
		public bool ModifyingNextNumber {
			// True only when Number is 0; any other value returns false.
			get { return (0 == this.Number); }
		}

		#region IBusinessEntityBase メンバ
		/// <summary>
		/// Returns the text set by the last Validate call; it is empty before the first call.
		/// </summary>
		public string GetInvalidMessage() {
			return m_InvalidMessage;
		}

		/// <summary> 入力チェックを行います。</summary>
		public bool Validate() {
			// Each validator is called with throwOnError true and caught separately, so all six
			// fields are checked and every failure adds one line.
			StringBuilder error = new StringBuilder();

			#region 各プロパティについてチェック
			try {
				ValidateNumberType(this.NumberType, true, this.NumberType);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateMgrId(this.MgrId, true, this.MgrId);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateBuGroupId(this.BuGroupId, true, this.BuGroupId);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateAreaUserId(this.AreaUserId, true, this.AreaUserId);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateMonth(this.Month, true, this.Month);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateNumber(this.Number, true, this.Number);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			#endregion

			// Overwritten on every call rather than cleared first, so a passing run leaves it
			// empty. Example: MgrId -1 and Month 13 give two lines, and the method returns false.
			m_InvalidMessage = error.ToString();
			return string.IsNullOrEmpty(m_InvalidMessage);
		}
		#endregion

		#region 入力チェック
		/// <summary>
		/// 種別の値が正しいかをチェックし、正しくない場合は例外を発生させます。
		/// </summary>
		/// <param name="numberType">種別の値。</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうかを示す値。</param>
		/// <param name="tag">エラーが発生した場合に例外のProcessedItem値としてアプリケーションに返される値。</param>
		/// <returns>正常な場合はtrue、エラーが発生した場合はfalseを返します。</returns>
		/// <remarks></remarks>
		public static bool ValidateNumberType(MonthNumberType numberType, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate() {
				// Checks the value against the MonthNumberType enum type given with typeof.
				EntityValidator.CheckEnum(numberType, typeof(MonthNumberType), NumberTypeCaption, tag);
			}));
		}

		/// <summary>
		/// 管理IDの値が正しいかをチェックし、正しくない場合は例外を発生させます。
		/// </summary>
		/// <param name="mgrId">管理IDの値。</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうかを示す値。</param>
		/// <param name="tag">エラーが発生した場合に例外のProcessedItem値としてアプリケーションに返される値。</param>
		/// <returns>正常な場合はtrue、エラーが発生した場合はfalseを返します。</returns>
		public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate() {
				// The same CheckGreater rule against 0 is used for BuGroupId and AreaUserId.
				EntityValidator.CheckGreater(mgrId, 0, MgrIdCaption, tag);
			}));
		}

		/// <summary>
		/// 部門グループIDの値が正しいかをチェックし、正しくない場合は例外を発生させます。
		/// </summary>
		/// <param name="buGroupId">部門グループIDの値。</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうかを示す値。</param>
		/// <param name="tag">エラーが発生した場合に例外のProcessedItem値としてアプリケーションに返される値。</param>
		/// <returns>正常な場合はtrue、エラーが発生した場合はfalseを返します。</returns>
		public static bool ValidateBuGroupId(int buGroupId, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate() {
				EntityValidator.CheckGreater(buGroupId, 0, BuGroupIdCaption, tag);
			}));
		}

		/// <summary>
		/// 領域ユーザーIDの値が正しいかをチェックし、正しくない場合は例外を発生させます。
		/// </summary>
		/// <param name="areaUserId">領域ユーザーIDの値。</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうかを示す値。</param>
		/// <param name="tag">エラーが発生した場合に例外のProcessedItem値としてアプリケーションに返される値。</param>
		/// <returns>正常な場合はtrue、エラーが発生した場合はfalseを返します。</returns>
		public static bool ValidateAreaUserId(int areaUserId, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate() {
				EntityValidator.CheckGreater(areaUserId, 0, AreaUserIdCaption, tag);
			}));
		}

		/// <summary>
		/// 月度の値が正しいかをチェックし、正しくない場合は例外を発生させます。
		/// </summary>
		/// <param name="month">月度の値。</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうかを示す値。</param>
		/// <param name="tag">エラーが発生した場合に例外のProcessedItem値としてアプリケーションに返される値。</param>
		/// <returns>正常な場合はtrue、エラーが発生した場合はfalseを返します。</returns>
		public static bool ValidateMonth(int month, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate() {
				// The lower bound 1 and the upper bound 12 are checked by separate calls, each
				// reporting under MonthCaption.
				EntityValidator.CheckGreater(month, 1, MonthCaption, tag);
				EntityValidator.CheckLessThan(month, 12, MonthCaption, tag);
			}));
		}

		/// <summary>
		/// 設定値の値が正しいかをチェックし、正しくない場合は例外を発生させます。
		/// </summary>
		/// <param name="number">設定値の値。</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうかを示す値。</param>
		/// <param name="tag">エラーが発生した場合に例外のProcessedItem値としてアプリケーションに返される値。</param>
		/// <returns>正常な場合はtrue、エラーが発生した場合はfalseを返します。</returns>
		public static bool ValidateNumber(int number, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate() {
				// Bounded below by 0 and above by 99999 through two separate checks.
				EntityValidator.CheckGreater(number, 0, NumberCaption, tag);
				EntityValidator.CheckLessThan(number, 99999, NumberCaption, tag);
			}));
		}
		#endregion

		public static BEJournalNumberModifyCondition CreateModifyCondition(JournalNumberMode journalNumberMode, JournalNumberAutoMode journalNumberAutoMode,
									BEAreaUser beAreaUser, int mgrId, MonthNumberType numberType) {
			// NumberType and the ids from the area user are set first; MgrId is chosen below.
			BEJournalNumberModifyCondition condition = new BEJournalNumberModifyCondition() {
				NumberType = numberType,
				BuGroupId = beAreaUser.BuGroupId,
				AreaUserId = beAreaUser.Id
			};
			// Example: with Yearly or Monthly and BelongingBase, passing mgrId 5 for a user whose
			// MgrId is 2 gives 2. Any other combination of modes takes the argument.
			if ((journalNumberMode == JournalNumberMode.Yearly || journalNumberMode == JournalNumberMode.Monthly) && journalNumberAutoMode == JournalNumberAutoMode.BelongingBase) {
				// 年ごと・月ごと、ログイン会社基準の場合は常にログイン帰属会社で設定する
				condition.MgrId = beAreaUser.MgrId;
			} else {
				// Every other combination of modes uses the mgrId argument as given.
				condition.MgrId = mgrId;
			}
			// Month and Number are not set here and remain 0.
			return condition;
		}

		/// <summary>
		/// デフォルトのコンストラクタ。
		/// </summary>
		public BEJournalNumberModifyCondition() {
		}

		#region ICloneable メンバ
		/// <summary>
		/// Copies through BusinessEntityBase.CopyTo; no field is handled here.
		/// </summary>
		public void CopyTo(BEJournalNumberModifyCondition obj) {
			base.CopyTo(obj);
		}

		/// <summary>
		/// Hides the base Clone to return the typed entity. The cast succeeds only if the base
		/// clone is this type.
		/// </summary>
		new public BEJournalNumberModifyCondition Clone() {
			return (BEJournalNumberModifyCondition)base.Clone();
		}
		#endregion
	}
}
