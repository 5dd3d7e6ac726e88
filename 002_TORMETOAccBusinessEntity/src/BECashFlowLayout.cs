/*
 * Holds one cash-flow layout row, with fields grouped as follows. The row has its own ID and the
 * CashFlowHeaderId of the header it belongs to. It also holds output order, attribute, paper type,
 * aggregation group category and group, debit/credit mode, display type, item name, indent, layout
 * pattern and follow-account mode, plus data pattern, version and update time. Every field has a
 * static Validate method that wraps EntityValidator checks in
 * BusinessEntityBase.ValidateItemHelper, and several enum checks add an explicit whitelist after
 * CheckEnum. The instance Validate runs all sixteen field checks with throwOnError true and
 * collects each TormetoBEException message. It then applies one cross-field rule tying DrCrMode to
 * DisplayItemType, and stores the result for GetInvalidMessage.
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
	/// キャッシュ・フローレイアウトBE
	/// </summary>
	[Serializable]
	public class BECashFlowLayout : BusinessEntityBase, ICloneable {
		#region 定数

		// 物理テーブル名
		public const string PhysicalTableName = "CashFlowLayout";

		// マスタ名称
		public const string MasterName = "キャッシュ・フローレイアウト";

		// @項目:ID
		public const string IdCaption = "ID";
		
		// @項目:キャッシュ・フローヘッダーID
		public const string CashFlowHeaderIdCaption = "キャッシュ・フローヘッダーID";

		// @項目:出力順位
		public const string OrderNumberCaption = "出力順位";

		// @項目:属性区分
		public const string AttributeTypeCaption = "属性区分";

		// @項目:帳票区分 
		public const string PaperTypeCaption = "帳票区分";

		// @項目:集計グループの種類
		public const string GroupCategoryCaption = "集計グループの種類";

		// @項目:集計グループ
		public const string GroupTypeCaption = "集計グループ";

		// @項目:集計項目貸借区分
		public const string DrCrModeCaption = "集計項目貸借区分";

		// @項目:出力区分
		public const string DisplayItemTypeCaption = "出力区分";

		// @項目:項目名
		public const string ItemNameCaption = "項目名";
		/// <summary>
		/// Maximum passed to CheckLength in ValidateItemName. That method has no CheckEmpty, so the
		/// length is the only limit on content.
		/// </summary>
		public const int ItemNameLength = 40;

		// @項目:出力開始位置
		public const string IndentCaption = "出力開始位置";

		// @項目:財務諸表レイアウトパターン
		public const string LayoutPatternCaption = "財務諸表レイアウトパターン";

		// @項目:科目の貸借区分に従う
		public const string FollowKmkDrCrModeCaption = "科目の貸借区分に従う";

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

		// @項目:ID
		private int m_Id;
		/// <summary>
		/// ID
		/// </summary>
		[ToStringParameter]
		public int Id {
			get { return m_Id; }
			set { m_Id = value; }
		}

		// @項目:キャッシュ・フローヘッダーID
		private int m_CashFlowHeaderId;
		/// <summary>
		/// キャッシュ・フローヘッダーID
		/// </summary>
		[ToStringParameter]
		public int CashFlowHeaderId {
			// Links this row to a BECashFlowHeader through that header's Id. Only the value itself
			// is validated; the row does not hold the header object.
			get { return m_CashFlowHeaderId; }
			set { m_CashFlowHeaderId = value; }
		}

		// @項目:出力順位
		private int m_OrderNumber;
		/// <summary>
		/// 出力順位
		/// </summary>
		public int OrderNumber {
			// Output order is validated against a bound of 1, while this row's own Id uses 0.
			get { return m_OrderNumber; }
			set { m_OrderNumber = value; }
		}

		// @項目:属性区分
		private CfAttributeType m_AttributeType;
		/// <summary>
		/// 属性区分
		/// </summary>
		[ToStringParameter]
		public CfAttributeType AttributeType {
			get { return m_AttributeType; }
			set { m_AttributeType = value; }
		}

		// @項目:帳票区分
		private CfPaperType m_PaperType = CfPaperType.Common;
		/// <summary>
		/// 帳票区分
		/// </summary>
		[ToStringParameter]
		public CfPaperType PaperType {
			// Starts as CfPaperType.Common through its field initializer, while the other enum
			// fields start at their default value.
			get { return m_PaperType; }
			set { m_PaperType = value; }
		}

		// @項目:集計グループの種類
		private GroupCategory m_GroupCategory;
		/// <summary>
		/// 集計グループの種類
		/// </summary>
		public GroupCategory GroupCategory {
			get { return m_GroupCategory; }
			set { m_GroupCategory = value; }
		}

		// @項目:集計グループ
		private long m_GroupType;
		/// <summary>
		/// 集計グループ
		/// </summary>
		[ToStringParameter]
		public long GroupType {
			// Stored as a long, which is why ValidateGroupType compares it with 0L instead of 0.
			get { return m_GroupType; }
			set { m_GroupType = value; }
		}

		// @項目:集計項目貸借区分
		private DrCrMode m_DrCrMode;
		/// <summary>
		/// 集計項目貸借区分
		/// </summary>
		public DrCrMode DrCrMode {
			get { return m_DrCrMode; }
			// This value is restricted by the cross-field rule in Validate. Unless DisplayItemType
			// is Kmk or Total, it must be DrCrMode.None, or Validate fails.
			set { m_DrCrMode = value; }
		}

		// @項目:出力区分
		private FundsDisplayItemType m_DisplayItemType;
		/// <summary>
		/// 出力区分
		/// </summary>
		[ToStringParameter]
		public FundsDisplayItemType DisplayItemType {
			get { return m_DisplayItemType; }
			set { m_DisplayItemType = value; }
		}
		
		// @項目:項目名
		private string m_ItemName = string.Empty;
		/// <summary>
		/// 項目名
		/// </summary>
		[ToStringParameter]
		public string ItemName {
			get { return m_ItemName; }
			// Null becomes an empty string and trailing whitespace is removed, so a value made
			// only of spaces is stored as an empty string.
			set { m_ItemName = (value ?? string.Empty).TrimEnd(); }
		}

		// @項目:出力開始位置
		private IndentCount m_Indent;
		/// <summary>
		/// 出力開始位置
		/// </summary>
		public IndentCount Indent {
			get { return m_Indent; }
			// ValidateIndent limits the accepted values to None and Indent1 through Indent8.
			set { m_Indent = value; }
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

		// @項目:科目の貸借区分に従う
		private CfCalcDrCrMode m_FollowKmkDrCrMode;
		/// <summary>
		/// 科目の貸借区分に従う
		/// </summary>
		public CfCalcDrCrMode FollowKmkDrCrMode {
			get { return m_FollowKmkDrCrMode; }
			set { m_FollowKmkDrCrMode = value; }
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

		// @メソッド:検証：ID：static
		/// <summary>
		/// ID検証
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報bool:正常,false:エラー)</returns>
		public static bool ValidateId(int id, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(id, IdCaption, tag);
				// The row ID uses a bound of 0, unlike BECashFlowHeader.ValidateId, which uses 1.
				EntityValidator.CheckGreater(id, 0, IdCaption, tag);

			});
		}

		// @メソッド:検証：キャッシュ・フローヘッダーID：static
		/// <summary>
		/// キャッシュ・フローヘッダーID検証
		/// </summary>
		/// <param name="cashFlowHeaderId">キャッシュ・フローヘッダーID</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報bool:正常,false:エラー)</returns>
		public static bool ValidateCashFlowHeaderId(int cashFlowHeaderId, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(cashFlowHeaderId, CashFlowHeaderIdCaption, tag);
				// Only the number is checked. Whether a header with this ID exists is not tested
				// here.
				EntityValidator.CheckGreater(cashFlowHeaderId, 0, CashFlowHeaderIdCaption, tag);

			});
		}

		// @メソッド:検証：出力順位：static
		/// <summary>
		/// 出力順位検証
		/// </summary>
		/// <param name="orderNumber">出力順位</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報bool:正常,false:エラー)</returns>
		public static bool ValidateOrderNumber(int orderNumber, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(orderNumber, OrderNumberCaption, tag);
				// Output order uses a bound of 1, unlike the 0 used for this row's Id and for
				// CashFlowHeaderId.
				EntityValidator.CheckGreater(orderNumber, 1, OrderNumberCaption, tag);

			});
		}

		// @メソッド:検証：属性区分：static
		/// <summary>
		/// 属性区分検証
		/// </summary>
		/// <param name="attributeType">属性区分</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報bool:正常,false:エラー)</returns>
		public static bool ValidateAttributeType(CfAttributeType attributeType, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(attributeType, AttributeTypeCaption, tag);
				// Only CheckEnum restricts the attribute. No whitelist follows, unlike the layout
				// pattern, group category and indent checks.
				EntityValidator.CheckEnum(attributeType, typeof(CfAttributeType), AttributeTypeCaption, tag);

			});
		}

		// @メソッド:検証：帳票区分：static
		/// <summary>
		/// 帳票区分検証
		/// </summary>
		/// <param name="paperType">帳票区分</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報bool:正常,false:エラー)</returns>
		public static bool ValidatePaperType(CfPaperType paperType, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(paperType, PaperTypeCaption, tag);
				EntityValidator.CheckEnum(paperType, typeof(CfPaperType), PaperTypeCaption, tag);
			});
		}

		// @メソッド:検証：集計グループの種類：static
		/// <summary>
		/// 集計グループの種類検証
		/// </summary>
		/// <param name="groupCategory">集計グループの種類</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報bool:正常,false:エラー)</returns>
		public static bool ValidateGroupCategory(GroupCategory groupCategory, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(groupCategory, GroupCategoryCaption, tag);
				EntityValidator.CheckEnum(groupCategory, typeof(GroupCategory), GroupCategoryCaption, tag);
				// Only GroupCategory.GroupType is accepted; other defined categories pass CheckEnum and
				// then fail here.
				if (groupCategory != GroupCategory.GroupType ) { 
					throw new TormetoBEException("予期しない集計グループの種類が指定されました。");
				}
			});
		}

		// @メソッド:検証：集計グループ：static
		/// <summary>
		/// 集計グループ検証
		/// </summary>
		/// <param name="groupType">集計グループ</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報bool:正常,false:エラー)</returns>
		public static bool ValidateGroupType(long groupType, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(groupType, GroupTypeCaption, tag);
				// The long bound 0L matches the long type of GroupType.
				EntityValidator.CheckGreater(groupType, 0L, GroupTypeCaption, tag);

			});
		}

		// @メソッド:検証：集計項目貸借区分：static
		/// <summary>
		/// 集計項目貸借区分検証
		/// </summary>
		/// <param name="drCrMode">集計項目貸借区分</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報bool:正常,false:エラー)</returns>
		public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(drCrMode, DrCrModeCaption, tag);
				EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), DrCrModeCaption, tag);

			});
		}

		// @メソッド:検証：出力区分：static
		/// <summary>
		/// 出力区分検証
		/// </summary>
		/// <param name="displayItemType">出力区分</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報bool:正常,false:エラー)</returns>
		public static bool ValidateDisplayItemType(FundsDisplayItemType displayItemType, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(displayItemType, DisplayItemTypeCaption, tag);
				EntityValidator.CheckEnum(displayItemType, typeof(FundsDisplayItemType), DisplayItemTypeCaption, tag);

			});
		}

		// @メソッド:検証：項目名：static
		/// <summary>
		/// 項目名検証
		/// </summary>
		/// <param name="itemName">項目名</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報bool:正常,false:エラー)</returns>
		public static bool ValidateItemName(string itemName, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(itemName, ItemNameCaption, tag);
				// Unlike BECashFlowHeader.ValidateName, there is no CheckEmpty, so this method
				// does not reject an empty item name. The ItemNameLength limit of 40 still
				// applies.
				EntityValidator.CheckLength(itemName, ItemNameLength, ItemNameCaption, tag);

			});
		}

		// @メソッド:検証：出力開始位置：static
		public static bool ValidateIndent(IndentCount indent, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(indent, IndentCaption, tag);
				EntityValidator.CheckEnum(indent, typeof(IndentCount), IndentCaption, tag);
				// A second explicit test follows CheckEnum and admits only None and Indent1
				// through Indent8. Any other IndentCount value reaching this line throws
				// TormetoBEException with this fixed message, so a new indent level added to the
				// enum also needs a clause here.
				if (indent != IndentCount.None
					&& indent != IndentCount.Indent1
					&& indent != IndentCount.Indent2
					&& indent != IndentCount.Indent3
					&& indent != IndentCount.Indent4
					&& indent != IndentCount.Indent5
					&& indent != IndentCount.Indent6
					&& indent != IndentCount.Indent7
					&& indent != IndentCount.Indent8) {
					throw new TormetoBEException("予期しない出力開始位置が指定されました。");
				}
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
				// This is the same two-value whitelist as BECashFlowHeader.ValidateLayoutPattern.
				// Changing one without the other would let a row and its header accept different
				// layout patterns.
				if (layoutPattern != AccLayoutPatternType.基本
					&& layoutPattern != AccLayoutPatternType.税効果会計適用 ) { 
					throw new TormetoBEException("予期しない財務諸表レイアウトパターンが指定されました。");
				}
			});
		}

		// @メソッド:検証：科目の貸借区分に従う：static
		/// <summary>
		/// 科目の貸借区分に従う検証
		/// </summary>
		/// <param name="followKmkDrCrMode">科目の貸借区分に従う</param>
		/// <param name="throwOnError">true:エラー時に例外を投げる</param>
		/// <param name="tag">例外に付けるタグ</param>
		/// <returns>検証結果情報bool:正常,false:エラー)</returns>
		public static bool ValidateFollowKmkDrCrMode(CfCalcDrCrMode followKmkDrCrMode, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, () => {
				EntityValidator.CheckNull(followKmkDrCrMode, FollowKmkDrCrModeCaption, tag);
				EntityValidator.CheckEnum(followKmkDrCrMode, typeof(CfCalcDrCrMode), FollowKmkDrCrModeCaption, tag);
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
				EntityValidator.CheckNull(pattern, PatternCaption, tag);
				// Pattern and Version both use a bound of 0, matching the header's checks for the
				// same fields.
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
				// Only a null check applies; no date range is enforced.
				EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);

			});
		}

		// @メソッド:検証：総合
		/// <summary>
		/// キャッシュ・フローレイアウトBEの検証
		/// </summary>
		/// <returns>検証結果情報bool:正常,false:エラー</returns>
		public bool Validate() {
			// Collects one line per failed check, plus the cross-field message when it applies.
			StringBuilder errorHistory = new StringBuilder();

			// Reset first, so a successful run leaves no message from an earlier failed run.
			m_InvalidMessage = string.Empty;

			// @検証：ID
			try { ValidateId(this.Id, true, this.Id); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }
			// @検証：キャッシュ・フローヘッダーID
			try { ValidateCashFlowHeaderId(this.CashFlowHeaderId, true, this.CashFlowHeaderId); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }
			// @検証：出力順位
			try { ValidateOrderNumber(this.OrderNumber, true, this.OrderNumber); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }
			// @検証：属性区分
			try { ValidateAttributeType(this.AttributeType, true, this.AttributeType); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }
			// @検証：帳票区分
			try { ValidatePaperType(this.PaperType, true, this.PaperType); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }
			// @検証：集計グループの種類
			try { ValidateGroupCategory(this.GroupCategory, true, this.GroupCategory); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }
			// @検証：集計グループ
			try { ValidateGroupType(this.GroupType, true, this.GroupType); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }
			// @検証：集計項目貸借区分
			try { ValidateDrCrMode(this.DrCrMode, true, this.DrCrMode); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }
			// @検証：出力区分
			try { ValidateDisplayItemType(this.DisplayItemType, true, this.DisplayItemType); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }
			// @検証：項目名
			try { ValidateItemName(this.ItemName, true, this.ItemName); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }
			// @検証：出力開始位置
			try { ValidateIndent(this.Indent, true, this.Indent); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }
			// @検証：財務諸表レイアウトパターン
			try { ValidateLayoutPattern(this.LayoutPattern, true, this.LayoutPattern); }
			catch (TormetoBEException ex) { errorHistory.AppendLine(ex.Message); }
			// @検証：科目の貸借区分に従う
			try { ValidateFollowKmkDrCrMode(this.FollowKmkDrCrMode, true, this.FollowKmkDrCrMode); }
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

			// @出力区分が「科目」「合計項目」以外の場合、集計項目貸借区分は「指定なし」以外は設定不可
			if ((this.DisplayItemType != FundsDisplayItemType.Kmk)
				&& (this.DisplayItemType != FundsDisplayItemType.Total)
				&& (this.DrCrMode != DrCrMode.None)) {
				// This cross-field rule runs after all field checks, whatever their outcome. With
				// DisplayItemType Kmk or Total, any DrCrMode is allowed. Any other display type
				// with a DrCrMode other than None adds this line. The line is appended directly
				// rather than thrown, so it always comes after the field messages.
				errorHistory.AppendLine("出力区分が「科目」「合計項目」以外の場合、集計項目貸借区分は「指定なし」以外設定できません。");
			}

			// Any appended line, from a field check or from the cross-field rule, makes Validate
			// store the text and return false. For example, a rejected Indent together with a
			// broken DrCrMode rule gives two lines.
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
			// Returns the text from the most recent Validate call. It is empty before any call or
			// after a pass.
			return m_InvalidMessage;
		}

		// @メソッド:BECashFlowLayoutの複製
		/// <summary>
		/// BECashFlowLayoutの複製を行う。
		/// </summary>
		/// <param name="obj">コピー先のBECashFlowLayout変数</param>
		public void CopyTo(BECashFlowLayout obj) {
			// Copying is left entirely to the base class.
			base.CopyTo(obj);
		}

		/// <summary>
		/// ディープコピーしたオブジェクトを返す。<br/>
		/// BECashFlowLayout.cs総プロパティのディープコピー
		/// </summary>
		/// <returns>ディープコピーしたBECashFlowLayoutオブジェクト</returns>
		public BECashFlowLayout Clone() {
			// Casts the base result. An object of another type from the base Clone would make this
			// cast throw InvalidCastException.
			return (BECashFlowLayout)base.Clone();
		}

		// @プロパティ:表示名
		/// <summary>
		/// 表示用の名称を取得する
		/// </summary>
		/// <returns>マスタ名称</returns>
		public string DisplayEntity {
			get {
				// Always returns MasterName, with no row-specific details.
				StringBuilder message = new StringBuilder();
				message.Append(MasterName);
				return message.ToString();
			}
		}
		
		#endregion
	}

}
