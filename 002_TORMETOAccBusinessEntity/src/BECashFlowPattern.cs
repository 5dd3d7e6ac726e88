/*
 * Groups one cash-flow header with its lists of BECashFlowBase and BECashFlowEdit entries into a
 * single object. The constructor fills all three with new, empty instances. Validate checks only
 * that each of the three references is non-null and gathers any TormetoBEException messages for
 * GetInvalidMessage. It does not call the header's own Validate or validate the list entries.
 * DisplayEntity builds a label from the header's Name.
 */
#region using
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using TORMETO.BaseFramework;
#endregion

namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// キャッシュ・フローパターンBE
	/// </summary>
	[Serializable]
	public class BECashFlowPattern : BusinessEntityBase, ICloneable {
		#region 定数

		// 物理テーブル名
		public const string PhysicalTableName = "CashFlowPattern";

		// マスタ名称
		public const string MasterName = "キャッシュ・フローパターン";

		// @項目名:キャッシュ・フローヘッダー
		public const string HeaderCaption = "キャッシュ・フローヘッダー";

		// @項目名:試算表集計軸
		public const string BaseCaption = "試算表集計軸";

		// @項目名:キャッシュ・フロー編集情報
		public const string EditCaption = "キャッシュ・フロー編集情報";

		#endregion
		
		#region フィールド

		// @項目:キャッシュ・フローヘッダー
		private BECashFlowHeader m_Header;
		/// <summary>
		/// キャッシュ・フローヘッダー情報
		/// </summary>
		public BECashFlowHeader Header {
			get { return m_Header; }
			set { m_Header = value; }
		}

		// @項目:試算表集計軸
		private List<BECashFlowBase> m_Base;
		/// <summary>
		/// 試算表集計軸情報
		/// </summary>
		public List<BECashFlowBase> Base {
			// The setter accepts null. Validate then reports it through ValidateBase.
			get { return m_Base; }
			set { m_Base = value; }
		}

		// @項目:キャッシュ・フロー編集情報
		private List<BECashFlowEdit> m_Edit;
		/// <summary>
		/// キャッシュ・フロー編集情報
		/// </summary>
		public List<BECashFlowEdit> Edit {
			// The setter accepts null. Validate then reports it through ValidateEdit.
			get { return m_Edit; }
			set { m_Edit = value; }
		}

		// エラーメッセージ
		private string m_InvalidMessage = string.Empty;

		#endregion

		#region コンストラクタ
		/// <summary>
		/// Because the header and both lists are created here, a fresh pattern passes Validate and
		/// DisplayEntity can read Header.Name. Validate fails only once a caller assigns null to
		/// one of them.
		/// </summary>
		public BECashFlowPattern() {
			m_Header = new BECashFlowHeader();
			m_Base = new List<BECashFlowBase>();
			m_Edit = new List<BECashFlowEdit>();
		}
		#endregion
		#region メソッド
		
		// @メソッド:エラーメッセージ取得
		/// <summary>
		/// エラーメッセージを取得する。
		/// </summary>
		/// <returns>エラーメッセージを文字列で取得する。</returns>
		public string GetInvalidMessage() {
			return m_InvalidMessage;
		}

		// @メソッド:検証：総合
		/// <summary>
		/// 総合検証
		/// </summary>
		/// <returns>検証結果情報bool:正常,false:エラー</returns>
		public bool Validate() {
			StringBuilder errorHistory = new StringBuilder();

			// Reset first, so an earlier failure message does not outlive a later pass.
			m_InvalidMessage = string.Empty;

			// @検証：キャッシュ・フローヘッダー
			try { ValidateHeader(this.Header, true, this.Header); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }
			// @検証：試算表集計軸
			try { ValidateBase(this.Base, true, this.Base); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }
			// @検証：キャッシュ・フロー編集情報
			try { ValidateEdit(this.Edit, true, this.Edit); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }

			// With three checks, at most three messages can accumulate. For example, setting
			// Header and Edit to null gives two lines and a return value of false.
			if (errorHistory.Length > 0) {
				m_InvalidMessage = errorHistory.ToString();
				return false;
			}

			return true;
		}

		// @メソッド:BECashFlowPatternの複製
		/// <summary>
		/// BECashFlowPatternの複製を行う。
		/// </summary>
		/// <param name="obj">コピー先のBECashFlowPattern変数</param>
		public void CopyTo(BECashFlowPattern obj) {
			// Copying is left to the base class, including how the header and lists are handled.
			base.CopyTo(obj);
		}

		/// <summary>
		/// ディープコピーしたオブジェクトを返す。<br/>
		/// BECashFlowPattern.cs総プロパティのディープコピー
		/// </summary>
		/// <returns>ディープコピーしたBECashFlowPatternオブジェクト</returns>
		public BECashFlowPattern Clone() {
			// Casts the base result. A result of another type would make this cast throw
			// InvalidCastException.
			return (BECashFlowPattern)base.Clone();
		}

		// @プロパティ:表示名
		/// <summary>
		/// キャッシュ・フローヘッダー名を含む表示用の名称を取得する
		/// </summary>
		/// <returns>表示用の名称</returns>
		public string DisplayEntity {
			get {
				StringBuilder message = new StringBuilder();
				message.Append("キャッシュ・フローパターン [");
				// Header must not be null here, or this line throws NullReferenceException. For
				// example, a Header.Name of "Standard" gives "キャッシュ・フローパターン [Standard]".
				message.Append(this.Header.Name);
				message.Append("]");
				return message.ToString();
			}
		}

		// @メソッド:検証：キャッシュ・フローヘッダー
		/// <summary>
		/// キャッシュ・フローヘッダー情報検証
		/// </summary>
		/// <param name="header">キャッシュ・フローヘッダー情報BE</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報(true:正常,false:エラー)</returns>
		public static bool ValidateHeader(BECashFlowHeader header, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				// Only the reference is checked; the header's own fields are not.
				EntityValidator.CheckNull(header, HeaderCaption, tag);

			});
		}

		// @メソッド:検証：試算表集計軸
		/// <summary>
		/// 試算表集計軸情報検証
		/// </summary>
		/// <param name="baseList">試算表集計軸情報BE</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報(true:正常,false:エラー)</returns>
		public static bool ValidateBase(List<BECashFlowBase> baseList, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				// Only nullness is checked here. The list's count and its entries are not
				// examined.
				EntityValidator.CheckNull(baseList, BaseCaption, tag);

			});
		}

		// @メソッド:検証：キャッシュ・フロー編集情報
		/// <summary>
		/// キャッシュ・フロー編集情報検証
		/// </summary>
		/// <param name="editList">キャッシュ・フロー編集情報BE</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報(true:正常,false:エラー)</returns>
		public static bool ValidateEdit(List<BECashFlowEdit> editList, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				// As with the base list, only nullness is checked, not the entries.
				EntityValidator.CheckNull(editList, EditCaption, tag);

			});
		}
		#endregion
	}

}
