/*
 * Holds one header record for the notes and supplementary schedules, stored in the
 * NotesStatementHeader table, and checks it before use. Each field has a static Validate rule that
 * can also be called on its own. The instance Validate runs every one of those rules, then applies
 * cross-field rules between MgrId, BuGroupId and BuId. All collected messages are kept in
 * m_InvalidMessage, which GetInvalidMessage returns, so Validate must run before that text means
 * anything. Field copying and cloning are done by BusinessEntityBase; this class only adds typed
 * wrappers.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 注記・附属明細書ヘッダー情報エンティティ
	/// </summary>
	[Serializable]
	public class BENotesStatementHeader : BusinessEntityBase, ICloneable, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime {
		#region 定数・フィールド
		/// <summary>物理テーブル名</summary>
		public const string PhysicalTableName = "NotesStatementHeader";

		/// <summary>マスタ名</summary>
		public const string MasterName = "注記・附属明細書ヘッダー";

		/// <summary>ID表示名称</summary>
		public const string IdCaption = "ID";
		private int m_Id;

		/// <summary>処理ID列名</summary>
		public const string ProgramIdCaption = "処理ID";

		/// <summary>処理ID最大サイズ</summary>
		public const int ProgramIdLength = 4;

		/// <summary>帳票番号表示名称</summary>
		public const string PaperNumberCaption = "帳票番号";
		/// <summary>
		/// Starts at the enum's zero value, which default() gives for any enum; whether zero passes
		/// ValidatePaperNumber depends on the members NotesStatementPaperNumber defines.
		/// </summary>
		private NotesStatementPaperNumber m_PaperNumber = default(NotesStatementPaperNumber);

		/// <summary>会計区分ID表示名称</summary>
		public const string MgrIdCaption = "会計区分ID";
		private int m_MgrId;

		/// <summary>管理グループID表示名称</summary>
		public const string MgrGroupIdCaption = "管理グループID";
		private int m_MgrGroupId;

		/// <summary>事業グループID表示名称</summary>
		public const string BuGroupIdCaption = "事業グループID";
		private int m_BuGroupId;

		/// <summary>事業ID表示名称</summary>
		public const string BuIdCaption = "事業ID";
		private int m_BuId;

		/// <summary>自動集計表示名称</summary>
		public const string AutoModeCaption = "自動集計";
		private bool m_AutoMode;

		/// <summary>更新日付時間表示名称</summary>
		public const string UpdateTimeCaption = "更新日付時間";
		/// <summary>
		/// default(DateTime) is DateTime.MinValue, so a new entity carries that value until
		/// UpdateTime is set.
		/// </summary>
		private DateTime m_UpdateTime = default(DateTime);

		/// <summary>拠点区分・サービスが設定されていれば諸口を出力しない表示名称</summary>
		public const string IsNotOutputSundryCaption = "拠点区分・サービスが設定されていれば諸口を出力しない";
		private bool m_IsNotOutputSundry = false;

		/// <summary>無効メッセージ</summary>
		string m_InvalidMessage = string.Empty;
		#endregion

		#region 入力規則
		#region ValidProperty
		/// <summary>
		/// ID入力規則
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="throwOnError">エラー例外可否</param>
		/// <param name="tag">タグ</param>
		/// <returns>チェック結果</returns>
		public static bool ValidateId(Int32 id, bool throwOnError, object tag) {
			// Validators run through ValidateItemHelper: with throwOnError true a failing check
			// throws TormetoBEException, which Validate catches and collects.
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(id, IdCaption, tag);
				EntityValidator.CheckGreater(id, 0, IdCaption, tag);
			}
			);
		}
		/// <summary>
		/// 処理ID入力規則
		/// </summary>
		/// <param name="programId">処理ID</param>
		/// <param name="throwOnError">エラー例外可否</param>
		/// <param name="tag">タグ</param>
		/// <returns>チェック結果</returns>
		public static bool ValidateProgramId(String programId, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(programId, ProgramIdCaption, tag);
				EntityValidator.CheckEmpty(programId, ProgramIdCaption, tag);

				// Uses ordinal == on strings, so the match is case-sensitive: "n710" is rejected.
				// Through Validate, "N710  " passes because the ProgramId setter has already
				// trimmed it, but the same string passed straight to this method fails. Each
				// accepted code is four characters, matching ProgramIdLength.
				if (programId != "N710"
				 && programId != "N720"
				 && programId != "N730"
				 && programId != "N740"
				 && programId != "N780") {
					// The message names the accepted codes itself, so a new code has to be added
					// both to the condition above and to this text.
					throw new TormetoBEException("不正な処理IDが指定されました。" + Environment.NewLine + @"N710・N720・N730・N740・N780以外の値を指定することはできません。");
				}
			}
			);
		}
		/// <summary>
		/// 帳票番号入力規則
		/// </summary>
		/// <param name="paperNumber">帳票番号</param>
		/// <param name="throwOnError">エラー例外可否</param>
		/// <param name="tag">タグ</param>
		/// <returns>チェック結果</returns>
		public static bool ValidatePaperNumber(NotesStatementPaperNumber paperNumber, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(paperNumber, PaperNumberCaption, tag);
				// The enum type is passed with the value, so the check is made against
				// NotesStatementPaperNumber itself rather than a fixed range.
				EntityValidator.CheckEnum(paperNumber, typeof(NotesStatementPaperNumber), PaperNumberCaption, tag);
			}
			);
		}
		/// <summary>
		/// 会計区分ID入力規則
		/// </summary>
		/// <param name="mgrId">会計区分ID</param>
		/// <param name="throwOnError">エラー例外可否</param>
		/// <param name="tag">タグ</param>
		/// <returns>チェック結果</returns>
		public static bool ValidateMgrId(Int32 mgrId, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(mgrId, MgrIdCaption, tag);
				EntityValidator.CheckGreater(mgrId, 0, MgrIdCaption, tag);
			}
			);
		}
		/// <summary>
		/// 管理グループID入力規則
		/// </summary>
		/// <param name="mgrGroupId">管理グループID</param>
		/// <param name="throwOnError">エラー例外可否</param>
		/// <param name="tag">タグ</param>
		/// <returns>チェック結果</returns>
		public static bool ValidateMgrGroupId(Int32 mgrGroupId, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(mgrGroupId, MgrGroupIdCaption, tag);
				EntityValidator.CheckGreater(mgrGroupId, 0, MgrGroupIdCaption, tag);
			}
			);
		}
		/// <summary>
		/// 事業グループID入力規則
		/// </summary>
		/// <param name="buGroupId">事業グループID</param>
		/// <param name="throwOnError">エラー例外可否</param>
		/// <param name="tag">タグ</param>
		/// <returns>チェック結果</returns>
		public static bool ValidateBuGroupId(Int32 buGroupId, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(buGroupId, BuGroupIdCaption, tag);
				EntityValidator.CheckGreater(buGroupId, 0, BuGroupIdCaption, tag);
			}
			);
		}
		/// <summary>
		/// 事業ID入力規則
		/// </summary>
		/// <param name="buId">事業ID</param>
		/// <param name="throwOnError">エラー例外可否</param>
		/// <param name="tag">タグ</param>
		/// <returns>チェック結果</returns>
		public static bool ValidateBuId(Int32 buId, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(buId, BuIdCaption, tag);
				EntityValidator.CheckGreater(buId, 0, BuIdCaption, tag);
			}
			);
		}
		/// <summary>
		/// 自動集計入力規則
		/// </summary>
		/// <param name="autoMode">自動集計</param>
		/// <param name="throwOnError">エラー例外可否</param>
		/// <param name="tag">タグ</param>
		/// <returns>チェック結果</returns>
		public static bool ValidateAutoMode(Boolean autoMode, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(autoMode, AutoModeCaption, tag);
			}
			);
		}
		/// <summary>
		/// 更新日付時間入力規則
		/// </summary>
		/// <param name="updateTime">更新日付時間</param>
		/// <param name="throwOnError">エラー例外可否</param>
		/// <param name="tag">タグ</param>
		/// <returns>チェック結果</returns>
		public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
			}
			);
		}
		/// <summary>
		/// 拠点区分・サービスが設定されていれば諸口を出力しない入力規則
		/// </summary>
		/// <param name="isNotOutputSundry">拠点区分・サービスが設定されていれば諸口を出力しない</param>
		/// <param name="throwOnError">エラー例外可否</param>
		/// <param name="tag">タグ</param>
		/// <returns>チェック結果</returns>
		public static bool ValidateIsNotOutputSundry(bool isNotOutputSundry, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(isNotOutputSundry, IsNotOutputSundryCaption, tag);
			}
			);
		}
		#endregion

		#region ValidPropertyFormat
		#endregion

		/// <summary>
		/// 入力検査
		/// </summary>
		/// <returns>検査結果</returns>
		public bool Validate() {
			// Holds one line per failing rule; its length alone decides the return value below.
			var msg = new StringBuilder();
			// Cleared first, so GetInvalidMessage reports only this run and stays empty when the
			// entity passes.
			m_InvalidMessage = String.Empty;

			// Every rule gets its own try, so one failure does not skip the rules after it. The
			// field's own value is passed as the tag.
			try {
				BENotesStatementHeader.ValidateId(this.Id, true, this.Id);
			}
			catch (TormetoBEException e) {
				msg.AppendLine(e.Message);
			}
			try {
				// The setter has already trimmed trailing whitespace from ProgramId, so padded
				// codes read from storage still match.
				BENotesStatementHeader.ValidateProgramId(this.ProgramId, true, this.ProgramId);
			}
			catch (TormetoBEException e) {
				msg.AppendLine(e.Message);
			}
			try {
				BENotesStatementHeader.ValidatePaperNumber(this.PaperNumber, true, this.PaperNumber);
			}
			catch (TormetoBEException e) {
				msg.AppendLine(e.Message);
			}
			try {
				BENotesStatementHeader.ValidateMgrId(this.MgrId, true, this.MgrId);
			}
			catch (TormetoBEException e) {
				msg.AppendLine(e.Message);
			}
			try {
				BENotesStatementHeader.ValidateMgrGroupId(this.MgrGroupId, true, this.MgrGroupId);
			}
			catch (TormetoBEException e) {
				msg.AppendLine(e.Message);
			}
			try {
				BENotesStatementHeader.ValidateBuGroupId(this.BuGroupId, true, this.BuGroupId);
			}
			catch (TormetoBEException e) {
				msg.AppendLine(e.Message);
			}
			try {
				BENotesStatementHeader.ValidateBuId(this.BuId, true, this.BuId);
			}
			catch (TormetoBEException e) {
				msg.AppendLine(e.Message);
			}
			try {
				BENotesStatementHeader.ValidateAutoMode(this.AutoMode, true, this.AutoMode);
			}
			catch (TormetoBEException e) {
				msg.AppendLine(e.Message);
			}
			try {
				BENotesStatementHeader.ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime);
			}
			catch (TormetoBEException e) {
				msg.AppendLine(e.Message);
			}
			try {
				BENotesStatementHeader.ValidateIsNotOutputSundry(this.IsNotOutputSundry, true, this.IsNotOutputSundry);
			}
			catch (TormetoBEException e) {
				msg.AppendLine(e.Message);
			}

			// 会計区分・事業グループ・事業の兼ね合い
			if (this.MgrId == 0) { // 未指定
				// A zero MgrId counts as no accounting section, and then any non-zero BuGroupId or
				// BuId is an error. Both lines can fire: BuGroupId 4 with BuId 7 adds two
				// messages.
				if (this.BuGroupId != 0) { msg.AppendLine("会計区分が未指定で事業グループを指定することはできません。"); }
				if (this.BuId != 0) { msg.AppendLine("会計区分が未指定で事業を指定することはできません。"); }
			}
			else {
				// Once MgrId is set, at most one of BuGroupId and BuId may be non-zero. For
				// example, MgrId 3 with BuGroupId 2 and BuId 0 passes, but BuGroupId 2 with BuId 5
				// adds this message. Both zero is allowed.
				if (this.BuGroupId != 0 && this.BuId != 0) { msg.AppendLine("事業グループと事業を同時に指定することはできません。"); }
			}

			// Any appended line, from a field rule or a cross-field rule, makes the entity
			// invalid. The whole multi-line text is stored for GetInvalidMessage.
			if (0 < msg.Length) {
				m_InvalidMessage = msg.ToString();
				return false;
			}

			return true;

		}
		#endregion

		#region プロパティ
		/// <summary>
		/// IDプロパティ
		/// </summary>		
		[ToStringParameter]
		public Int32 Id {
			get { return m_Id; }
			set { m_Id = value; }
		}
		/// <summary>
		/// 処理IDプロパティ
		/// </summary>
		[ToStringParameter]
		public String ProgramId {
			get { return m_ProgramId; }
			// Null is stored as an empty string and trailing whitespace is removed, so the field
			// is never null; for example, "N720 " is stored as "N720".
			set { this.m_ProgramId = (null == value) ? String.Empty : value.TrimEnd(); }
		}
		/// <summary>
		/// Declared after its property but initialised to empty, so a new entity's ProgramId is
		/// empty, not null, and is not one of the accepted codes.
		/// </summary>
		string m_ProgramId = string.Empty;
		/// <summary>
		/// 帳票番号プロパティ
		/// </summary>
		public NotesStatementPaperNumber PaperNumber {
			get { return m_PaperNumber; }
			set { m_PaperNumber = value; }
		}
		/// <summary>
		/// 会計区分IDプロパティ
		/// </summary>		
		[ToStringParameter]
		public Int32 MgrId {
			get { return m_MgrId; }
			set { m_MgrId = value; }
		}
		/// <summary>
		/// 管理グループIDプロパティ
		/// </summary>		
		[ToStringParameter]
		public Int32 MgrGroupId {
			get { return m_MgrGroupId; }
			set { m_MgrGroupId = value; }
		}
		/// <summary>
		/// 事業グループIDプロパティ
		/// </summary>		
		[ToStringParameter]
		public Int32 BuGroupId {
			get { return m_BuGroupId; }
			set { m_BuGroupId = value; }
		}
		/// <summary>
		/// 事業IDプロパティ
		/// </summary>		
		[ToStringParameter]
		public Int32 BuId {
			get { return m_BuId; }
			set { m_BuId = value; }
		}
		/// <summary>
		/// 自動集計プロパティ
		/// </summary>
		public Boolean AutoMode {
			get { return m_AutoMode; }
			set { m_AutoMode = value; }
		}
		/// <summary>
		/// 更新日付時間プロパティ
		/// </summary>
		public DateTime UpdateTime {
			get { return m_UpdateTime; }
			set { m_UpdateTime = value; }
		}
		/// <summary>
		/// 拠点区分・サービスが設定されていれば諸口を出力しないプロパティ
		/// </summary>
		public bool IsNotOutputSundry {
			get { return m_IsNotOutputSundry; }
			set { m_IsNotOutputSundry = value; }
		}
		#endregion

		#region メソッド
		/// <summary>
		/// 無効なプロパティの一覧を取得
		/// </summary>
		/// <returns>無効データ</returns>
		public string GetInvalidMessage() {
			// Returns the text left by the last Validate call; it is empty before Validate has run
			// or after a passing run.
			return this.m_InvalidMessage;
		}

		/// <summary>
		/// 指定したオブジェクトにコピー
		/// </summary>
		/// <param name="obj">コピー先オブジェクト</param>
		public void CopyTo(BENotesStatementHeader obj) {
			// All field copying is done by BusinessEntityBase.CopyTo; this overload only narrows
			// the parameter type.
			base.CopyTo(obj);
		}
		/// <summary>
		/// クローン
		/// </summary>
		/// <returns>クローン</returns>
		public new BENotesStatementHeader Clone() {
			// Hides the base Clone with a typed result by casting the object that
			// BusinessEntityBase.Clone returns.
			return (BENotesStatementHeader)base.Clone();
		}
		#endregion

		#region IMasterEntity メンバ
		/// <summary>
		/// 表示用文字列
		/// </summary>
		public string DisplayEntity {
			get {
				var entity = new StringBuilder();
				// The text is the fixed master name only, with no field values, so every header
				// shows the same string.
				entity.Append(BENotesStatementHeader.MasterName);
				return entity.ToString();
			}
		}
		#endregion
	}
}
