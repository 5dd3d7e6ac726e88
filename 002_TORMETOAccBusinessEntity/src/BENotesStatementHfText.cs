/*
 * Holds the caption, header and footer text for one division of a notes or supplementary-schedule
 * report, stored in the NotesStatementHfText table. It extends BENotesStatementBase: Validate runs
 * the base checks first and folds their message into its own. It then runs the static rule for
 * each of this class's four fields, each in its own try block, so all failures are reported
 * together. The text setters turn null into an empty string and trim trailing whitespace, so the
 * stored strings are never null.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 注記・附属明細書のヘッダー・フッター文字列情報エンティティ
	/// </summary>
	[Serializable]
	public class BENotesStatementHfText : BENotesStatementBase {
		#region 定数・フィールド
		/// <summary>物理テーブル名</summary>
		public const string PhysicalTableName = "NotesStatementHfText";

		/// <summary>マスタ名</summary>
		public const string MasterName = "注記・附属明細書のヘッダー・フッター文字列";

		/// <summary>帳票内区切り区分表示名称</summary>
		public const string PaperDivTypeCaption = "帳票内区切り区分";
		private int m_PaperDivType;

		/// <summary>見出し表示名称</summary>
		public const string CaptionTextCaption = "見出し";

		/// <summary>見出し最大サイズ</summary>
		public const int CaptionTextLength = 4000;
		private string m_CaptionText = string.Empty;

		/// <summary>ヘッダー文字列表示名称</summary>
		public const string HeaderTextCaption = "ヘッダー文字列";

		/// <summary>ヘッダー文字列最大サイズ</summary>
		public const int HeaderTextLength = 4000;
		private string m_HeaderText = string.Empty;

		/// <summary>フッター文字列表示名称</summary>
		public const string FooterTextCaption = "フッター文字列";

		/// <summary>フッター文字列最大サイズ</summary>
		public const int FooterTextLength = 4000;
		private string m_FooterText = string.Empty;

		/// <summary>無効メッセージ</summary>
		private string m_InvalidMessage = string.Empty;
		#endregion

		#region 入力規則
		#region ValidProperty
		/// <summary>
		/// 帳票内区切り区分入力規則
		/// </summary>
		/// <param name="paperDivType">帳票内区切り区分</param>
		/// <param name="throwOnError">エラー例外可否</param>
		/// <param name="tag">タグ</param>
		/// <returns>チェック結果</returns>
		public static bool ValidatePaperDivType(Int32 paperDivType, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(paperDivType, PaperDivTypeCaption, tag);
				EntityValidator.CheckGreater(paperDivType, 0, PaperDivTypeCaption, tag);
			}
			);
		}
		/// <summary>
		/// 見出し入力規則
		/// </summary>
		/// <param name="captionText">見出し</param>
		/// <param name="throwOnError">エラー例外可否</param>
		/// <param name="tag">タグ</param>
		/// <returns>チェック結果</returns>
		public static bool ValidateCaptionText(String captionText, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(captionText, CaptionTextCaption, tag);
				// When reached through Validate, the value has already been trimmed by the setter,
				// so trailing whitespace does not count toward the 4000 limit. A direct call with
				// untrimmed text is measured as given.
				EntityValidator.CheckLength(captionText, CaptionTextLength, CaptionTextCaption, tag);
			}
			);
		}
		/// <summary>
		/// ヘッダー文字列入力規則
		/// </summary>
		/// <param name="headerText">ヘッダー文字列</param>
		/// <param name="throwOnError">エラー例外可否</param>
		/// <param name="tag">タグ</param>
		/// <returns>チェック結果</returns>
		public static bool ValidateHeaderText(String headerText, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(headerText, HeaderTextCaption, tag);
				EntityValidator.CheckLength(headerText, HeaderTextLength, HeaderTextCaption, tag);
			}
			);
		}
		/// <summary>
		/// フッター文字列入力規則
		/// </summary>
		/// <param name="footerText">フッター文字列</param>
		/// <param name="throwOnError">エラー例外可否</param>
		/// <param name="tag">タグ</param>
		/// <returns>チェック結果</returns>
		public static bool ValidateFooterText(String footerText, bool throwOnError, object tag) {
			return ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(footerText, FooterTextCaption, tag);
				EntityValidator.CheckLength(footerText, FooterTextLength, FooterTextCaption, tag);
			}
			);
		}
		#endregion

		#region ValidPropertyFormat
		#endregion

		/// <summary>
		/// 無効なプロパティの一覧を取得
		/// </summary>
		/// <returns>無効データ</returns>
		public override string GetInvalidMessage() {
			// Returns this class's combined message, which includes the base entity's message
			// copied in by Validate.
			return m_InvalidMessage;
		}
		/// <summary>
		/// 入力検査
		/// </summary>
		/// <returns>検査結果</returns>
		public override bool Validate() {
			var msg = new StringBuilder();
			// Reset before the base check so that a message from an earlier run does not linger in
			// GetInvalidMessage.
			m_InvalidMessage = string.Empty;

			// base.GetInvalidMessage is a non-virtual call, so it yields the base class's stored
			// text rather than this override's. That text is added as one block ahead of this
			// class's field messages.
			if (!base.Validate()) {
				msg.AppendLine(base.GetInvalidMessage());
			}

			try {
				// Each rule runs in its own try, so a failure here does not stop the text-length
				// checks below.
				BENotesStatementHfText.ValidatePaperDivType(this.PaperDivType, true, this.PaperDivType);
			}
			catch (TormetoBEException e) {
				msg.AppendLine(e.Message);
			}
			try {
				BENotesStatementHfText.ValidateCaptionText(this.CaptionText, true, this.CaptionText);
			}
			catch (TormetoBEException e) {
				msg.AppendLine(e.Message);
			}
			try {
				BENotesStatementHfText.ValidateHeaderText(this.HeaderText, true, this.HeaderText);
			}
			catch (TormetoBEException e) {
				msg.AppendLine(e.Message);
			}
			try {
				BENotesStatementHfText.ValidateFooterText(this.FooterText, true, this.FooterText);
			}
			catch (TormetoBEException e) {
				msg.AppendLine(e.Message);
			}

			// Any collected line, from the base or from here, marks the entity invalid and is
			// stored for GetInvalidMessage.
			if (0 < msg.Length) {
				m_InvalidMessage = msg.ToString();
				return false;
			}

			return true;

		}
		#endregion

		#region プロパティ
		/// <summary>
		/// 帳票内区切り区分プロパティ
		/// </summary>		
		[ToStringParameter]
		public Int32 PaperDivType {
			get { return m_PaperDivType; }
			set { m_PaperDivType = value; }
		}
		/// <summary>
		/// 見出しプロパティ
		/// </summary>
		public String CaptionText {
			get { return m_CaptionText; }
			// An empty char array makes TrimEnd remove trailing whitespace, the same as TrimEnd()
			// with no arguments. Null is stored as an empty string, and "Note 1  " is kept as
			// "Note 1".
			set { this.m_CaptionText = (null == value) ? String.Empty : value.TrimEnd(new char[0]); }
		}
		/// <summary>
		/// ヘッダー文字列プロパティ
		/// </summary>
		public String HeaderText {
			get { return m_HeaderText; }
			set { this.m_HeaderText = (null == value) ? String.Empty : value.TrimEnd(new char[0]); }
		}
		/// <summary>
		/// フッター文字列プロパティ
		/// </summary>
		public String FooterText {
			get { return m_FooterText; }
			set { this.m_FooterText = (null == value) ? String.Empty : value.TrimEnd(new char[0]); }
		}
		#endregion

		#region メソッド
		/// <summary>
		/// 指定したオブジェクトにコピー
		/// </summary>
		/// <param name="obj">コピー先オブジェクト</param>
		public void CopyTo(BENotesStatementHfText obj) {
			// All copying is done by the base class CopyTo.
			base.CopyTo(obj);
		}
		/// <summary>
		/// クローン
		/// </summary>
		/// <returns>クローン</returns>
		public new BENotesStatementHfText Clone() {
			// Hides, rather than overrides, the base Clone, and casts the base clone to this type.
			return (BENotesStatementHfText)base.Clone();
		}
		#endregion

		#region IMasterEntity メンバ
		/// <summary>
		/// 表示用文字列
		/// </summary>
		public override string DisplayEntity {
			get {
				var entity = new StringBuilder();
				return entity.ToString();
			}
		}
		#endregion
	}
}
