/*
 * Holds one cash-flow header record (ID, name, layout pattern, data pattern, version and update
 * time) and checks it. Each field has a static Validate method that runs EntityValidator checks
 * inside BusinessEntityBase.ValidateItemHelper, and it can be called on a value before that value
 * is assigned. The instance Validate runs all six field checks with throwOnError set to true. It
 * catches each TormetoBEException and gathers the messages. The gathered text stays in
 * m_InvalidMessage for GetInvalidMessage until the next Validate call. Copying and cloning are
 * handed to the base class.
 */
#region using
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
#endregion

namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// キャッシュ・フローヘッダーBE
	/// </summary>
	[Serializable]
	public class BECashFlowHeader : BusinessEntityBase, IMasterName, ICloneable {
		#region 定数

		// 物理テーブル名
		public const string PhysicalTableName = "CashFlowHeader";

		// マスタ名称
		public const string MasterName = "キャッシュ・フローヘッダー";

		// @項目:キャッシュ・フローヘッダーID
		public const string IdCaption = "キャッシュ・フローヘッダーID";

		// @項目:キャッシュ・フローヘッダー名
		public const string NameCaption = "キャッシュ・フローヘッダー名称";
		/// <summary>
		/// Upper limit passed to CheckLength in ValidateName. The Name setter trims trailing
		/// whitespace first, so a name validated through the property is measured without its
		/// trailing spaces.
		/// </summary>
		public const int NameLength = 40;

		// @項目:財務諸表レイアウトパターン
		public const string LayoutPatternCaption = "財務諸表レイアウトパターン";

		// @項目:データパターン
		public const string PatternCaption = "データパターン";

		// @項目:データバージョン
		public const string VersionCaption = "データバージョン";

		// @項目:更新日付時間
		public const string UpdateTimeCaption = "更新日付時間";
		
		#endregion
		
		#region フィールド
		
		// エラーメッセージ
		private string m_InvalidMessage = string.Empty;

		// @項目:キャッシュ・フローヘッダーID
		private int m_Id;
		/// <summary>
		/// キャッシュ・フローヘッダーID
		/// </summary>
		[ToStringParameter]
		public int Id {
			get { return m_Id; }
			set { m_Id = value; }
		}

		// @項目:キャッシュ・フローヘッダー名
		private string m_Name = string.Empty;
		/// <summary>
		/// キャッシュ・フローヘッダー名
		/// </summary>
		[ToStringParameter]
		public string Name {
			get { return m_Name; }
			// Null is stored as an empty string and trailing whitespace is dropped, so "Operating
			// " becomes "Operating". As a result, Validate's CheckNull on Name never sees null,
			// and a name made only of spaces reaches CheckEmpty as an empty string.
			set { m_Name = (value ?? string.Empty).TrimEnd(); }
		}

		// @項目:財務諸表レイアウトパターン
		private AccLayoutPatternType m_LayoutPattern;
		/// <summary>
		/// 財務諸表レイアウトパターン
		/// </summary>
		public AccLayoutPatternType LayoutPattern {
			get { return m_LayoutPattern; }
			set { m_LayoutPattern = value; }
		}

		// @項目:データパターン
		private int m_Pattern;
		/// <summary>
		/// データパターン
		/// </summary>
		public int Pattern {
			get { return m_Pattern; }
			set { m_Pattern = value; }
		}

		// @項目:データバージョン
		private int m_Version;
		/// <summary>
		/// データバージョン
		/// </summary>
		public int Version {
			get { return m_Version; }
			set { m_Version = value; }
		}

		// @項目:更新日付時間
		private DateTime m_UpdateTime;
		/// <summary>
		/// 更新日付時間
		/// </summary>
		public DateTime UpdateTime {
			get { return m_UpdateTime; }
			set { m_UpdateTime = value; }
		}

		#endregion
		
		#region メソッド

		// @メソッド:検証：キャッシュ・フローヘッダーID：static
		/// <summary>
		/// キャッシュ・フローヘッダーID検証
		/// </summary>
		/// <param name="id">キャッシュ・フローヘッダーID</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報bool:正常,false:エラー)</returns>
		public static bool ValidateId(int id, bool throwOnError, object tag) {
			// The header ID is checked against a bound of 1, while Pattern and Version use 0. The
			// tag is passed unchanged to each check.
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(id, IdCaption, tag);
				EntityValidator.CheckGreater(id, 1, IdCaption, tag);

			});
		}

		// @メソッド:検証：キャッシュ・フローヘッダー名：static
		/// <summary>
		/// キャッシュ・フローヘッダー名検証
		/// </summary>
		/// <param name="name">キャッシュ・フローヘッダー名</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報bool:正常,false:エラー)</returns>
		public static bool ValidateName(string name, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(name, NameCaption, tag);
				// When called directly, the name is not trimmed. Trailing spaces therefore count
				// toward NameLength here, but they do not count once the value has gone through
				// the Name setter.
				EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
				EntityValidator.CheckEmpty(name, NameCaption, tag);

			});
		}

		// @メソッド:検証：財務諸表レイアウトパターン：static
		/// <summary>
		/// 財務諸表レイアウトパターン検証
		/// </summary>
		/// <param name="layoutPattern">財務諸表レイアウトパターン</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報bool:正常,false:エラー)</returns>
		public static bool ValidateLayoutPattern(AccLayoutPatternType layoutPattern, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(layoutPattern, LayoutPatternCaption, tag);
				EntityValidator.CheckEnum(layoutPattern, typeof(AccLayoutPatternType), LayoutPatternCaption, tag);
				// After the enum check, only 基本 and 税効果会計適用 are accepted. Any other
				// AccLayoutPatternType value throws TormetoBEException with this fixed message,
				// which uses neither the caption nor the tag.
				if (layoutPattern != AccLayoutPatternType.基本
					&& layoutPattern != AccLayoutPatternType.税効果会計適用 ) { 
					throw new TormetoBEException("予期しない財務諸表レイアウトパターンが指定されました。");
				}
			});
		}

		// @メソッド:検証：データパターン：static
		/// <summary>
		/// データパターン検証
		/// </summary>
		/// <param name="pattern">データパターン</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報bool:正常,false:エラー)</returns>
		public static bool ValidatePattern(int pattern, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				// Pattern and Version share the same bound of 0 and have no upper limit in this
				// class.
				EntityValidator.CheckNull(pattern, PatternCaption, tag);
				EntityValidator.CheckGreater(pattern, 0, PatternCaption, tag);

			});
		}

		// @メソッド:検証：データバージョン：static
		/// <summary>
		/// データバージョン検証
		/// </summary>
		/// <param name="version">データバージョン</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報bool:正常,false:エラー)</returns>
		public static bool ValidateVersion(int version, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(version, VersionCaption, tag);
				EntityValidator.CheckGreater(version, 0, VersionCaption, tag);

			});
		}

		// @メソッド:検証：更新日付時間：static
		/// <summary>
		/// 更新日付時間検証
		/// </summary>
		/// <param name="updateTime">更新日付時間</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報bool:正常,false:エラー)</returns>
		public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				// Only a null check is applied to the update time. No range or ordering of dates
				// is enforced.
				EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);

			});
		}

		// @メソッド:検証：総合
		/// <summary>
		/// キャッシュ・フローヘッダーBEの検証
		/// </summary>
		/// <returns>検証結果情報bool:正常,false:エラー</returns>
		public bool Validate() {
			// Holds one line per failed field check and stays empty when every check passes.
			StringBuilder errorHistory = new StringBuilder();

			// Cleared first, so a message from an earlier failed run does not survive a later
			// successful one.
			m_InvalidMessage = string.Empty;

			// @検証：キャッシュ・フローヘッダーID
			try { ValidateId(this.Id, true, this.Id); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }
			// @検証：キャッシュ・フローヘッダー名
			try { ValidateName(this.Name, true, this.Name); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }
			// @検証：財務諸表レイアウトパターン
			try { ValidateLayoutPattern(this.LayoutPattern, true, this.LayoutPattern); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }
			// @検証：データパターン
			try { ValidatePattern(this.Pattern, true, this.Pattern); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }
			// @検証：データバージョン
			try { ValidateVersion(this.Version, true, this.Version); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }
			// @検証：更新日付時間
			try { ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }

			// Each check sits in its own try block, so one failure does not stop the checks after
			// it. For example, if the ID and name checks both throw, errorHistory holds two lines,
			// each ended by AppendLine, and false is returned.
			if (errorHistory.Length > 0) {
				m_InvalidMessage = errorHistory.ToString();
				return false;
			}

			return true;
		}

		// @メソッド:エラーメッセージ取得
		/// <summary>
		/// エラーメッセージを取得する。
		/// </summary>
		/// <returns>エラーメッセージを文字列で取得する。</returns>
		public string GetInvalidMessage() {
			// Returns the text from the most recent Validate call. It is empty before the first
			// call or after a successful one; otherwise it has one line per failed check.
			return m_InvalidMessage;
		}

		// @メソッド:BECashFlowHeaderの複製
		/// <summary>
		/// BECashFlowHeaderの複製を行う。
		/// </summary>
		/// <param name="obj">コピー先のBECashFlowHeader変数</param>
		public void CopyTo(BECashFlowHeader obj) {
			// All copying is left to the base class; no field of this class is copied here
			// directly.
			base.CopyTo(obj);
		}

		/// <summary>
		/// ディープコピーしたオブジェクトを返す。<br/>
		/// BECashFlowHeader.cs総プロパティのディープコピー
		/// </summary>
		/// <returns>ディープコピーしたBECashFlowHeaderオブジェクト</returns>
		public BECashFlowHeader Clone() {
			// Casts the base result. If the base Clone returned an object of another type, this
			// cast would throw InvalidCastException.
			return (BECashFlowHeader)base.Clone();
		}

		// @プロパティ:表示名
		/// <summary>
		/// 表示用の名称を取得する
		/// </summary>
		/// <returns>マスタ名称</returns>
		public string DisplayEntity {
			get {
				// The result is always MasterName. No instance data such as Name is included,
				// unlike BECashFlowPattern's display name, which adds the header name.
				StringBuilder message = new StringBuilder();
				message.Append(MasterName);
				return message.ToString();
			}
		}

		#endregion
	}

}
