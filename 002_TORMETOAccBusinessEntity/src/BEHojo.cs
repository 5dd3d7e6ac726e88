/*
 * Holds the business entity for one auxiliary-subject master row, where HojoType picks 補助, 中科目 or
 * 小科目. It adds address, phone, closing and payment day, corporate number, invoice and
 * related-subject ID fields on top of BEHojoSimple. Caption and length constants feed a family of
 * static Validate* methods, and each one wraps EntityValidator checks in ValidateItemHelper, so
 * callers choose between an exception and a bool result. The instance Validate runs those checks
 * against the entity's current values with throwing turned on, catches each TormetoBEException and
 * gathers the messages that GetInvalidMessage later returns. Static helpers map a HojoType to
 * display names and to the FormalName length limit.
 */
using System;
using System.Xml.Serialization;

using TORMETO.BaseFramework;
using TORMETO.EITool;

namespace TORMETO.Acc.BusinessEntity
{
#pragma warning disable 1591

	#region BEHojo - 社内補助テーブル
	/// <summary>
	/// 社内補助テーブル
	/// </summary>
	[Serializable]
	public class BEHojo : BEHojoSimple,
		TORMETO.Acc.BusinessEntity.IRelationalKmkId,
		TORMETO.Acc.BusinessEntity.IAccIntId
	{
		#region 定数

		#region テーブル名、エンティティ名
		/// <summary>
		/// Storage table name and display name for this entity; the union table has its own pair,
		/// PhysicalTableNameUnion and MasterNameUnion, further down.
		/// </summary>
		public const string PhysicalTableName = "Hojo";
		public const string MasterName = "補助中小科目";
		#endregion

		#region ID
		/// <summary>
		/// Caption strings like this one are passed to EntityValidator as the field label, so their
		/// text appears inside validation messages; IdCaption labels failures from ValidateId.
		/// </summary>
		public const string IdCaption = "補助科目ID";
		#endregion

		#region 補助種類
		/// <summary>
		/// Label passed to CheckEnum in ValidateHojoType, so an out-of-range HojoType is reported
		/// under this name.
		/// </summary>
		public const string HojoTypeCaption = "補助種類";
		#endregion

		#region 中科目ID
		/// <summary>
		/// Used both by ValidateCyuId and by the range exception that ValidateHojoTypeAndCyuId
		/// raises when a non-小科目 row carries a CyuId other than 0.
		/// </summary>
		public const string CyuIdCaption = "中科目ID";
		#endregion

		#region 補助結合ID
		/// <summary>
		/// Label for ValidateHojoUnionId failures.
		/// </summary>
		public const string HojoUnionIdCaption = "補助結合ID";
		#endregion

		#region 科目ID
		/// <summary>
		/// Label for ValidateKmkId failures; its text says 主科目ID while the member is KmkId.
		/// </summary>
		public const string KmkIdCaption = "主科目ID";
		#endregion

		#region 貸借区分
		/// <summary>
		/// Label for both DrCrMode failures: the enum range check and the separate rejection of
		/// DrCrMode.None.
		/// </summary>
		public const string DrCrModeCaption = "貸借区分";
		#endregion

		#region 借方税区分ID
		/// <summary>
		/// Label for ValidateDrTaxClassId, which uses a lower bound of 1 rather than the 0 used by
		/// most ID checks here.
		/// </summary>
		public const string DrTaxClassIdCaption = "借方税区分ID";
		#endregion

		#region 貸方税区分ID
		/// <summary>
		/// Label for ValidateCrTaxClassId, which also uses a lower bound of 1.
		/// </summary>
		public const string CrTaxClassIdCaption = "貸方税区分ID";
		#endregion

		#region 消費税自動計算
		/// <summary>
		/// Label for the TaxCalcMode enum check.
		/// </summary>
		public const string TaxCalcModeCaption = "消費税自動計算";
		#endregion

		#region 消費税端数処理
		/// <summary>
		/// Label for the TaxRoundMode enum check, although that validator takes a TaxRoundType
		/// value.
		/// </summary>
		public const string TaxRoundModeCaption = "消費税端数処理";
		#endregion

		#region 振込先使用フラグ
		/// <summary>
		/// m_BankTransferMode backs the BankTransferMode property, whose setter stores any value;
		/// it is range-checked only when ValidateBankTransferMode runs.
		/// </summary>
		public const string BankTransferModeCaption = "振込先使用フラグ";
		private BankTransferMode m_BankTransferMode;
		#endregion

        #region 更新元補助科目ID
        /// <summary>
        /// m_OrgId backs OrgId, a property marked XmlIgnore, so XmlSerializer output leaves this
        /// value out.
        /// </summary>
        public const string OrgIdCaption = "更新元補助科目ID";
        private int m_OrgId;
        #endregion

        #region 予備
        public const string Reserve1Caption = "予備1";
        #endregion

        #region 予備
        public const string Reserve2Caption = "予備2";
        #endregion

        #region 予備
        public const string Reserve3Caption = "予備3";
        #endregion

        #region 更新日付時間
        public const string UpdateTimeCaption = "更新日付時間";
		#endregion

		#endregion

		#region 結合テーブル名、エンティティ名
		/// <summary>
		/// Names for the union table; nothing in this class uses them in logic.
		/// </summary>
		public const string PhysicalTableNameUnion = "HojoUnion";
		public const string MasterNameUnion = "補助科目結合";
		#endregion

		#region エンティティ名
		/// <summary>
		/// GetMasterName returns these three for HojoType.Hojo, Cyu and Sho, and GetNameCaption and
		/// GetFormalNameCaption append suffixes to that result.
		/// </summary>
		public const string MasterNameHojo = "補助科目";
		public const string MasterNameCyu = "中科目";
		public const string MasterNameSho = "小科目";
		/// <summary>
		/// Combined entity labels for screens that handle two kinds together; nothing in this class
		/// uses them in logic.
		/// </summary>
		public const string MasterNameHojoCyu = "補助・中科目";
		public const string MasterNameCyuSho = "中小科目";
		#endregion

		#region キャプション
		#region 補助科目コード
		/// <summary>
		/// Code is the only code field whose validator also calls CheckEmpty, so a blank Code fails
		/// while a blank ExtendedCode does not.
		/// </summary>
		public const string CodeCaption = "補助科目コード";
		/// <summary>
		/// Maximum length passed to CheckLength in ValidateCode.
		/// </summary>
		public const int CodeLength = 10;
		#endregion

		#region 拡張補助科目コード
		public const string ExtendedCodeCaption = "拡張補助科目コード";
		/// <summary>
		/// Maximum length passed to CheckLength in ValidateExtendedCode.
		/// </summary>
		public const int ExtendedCodeLength = 16;
		#endregion

		#region ｶﾅ索引
		public const string KanaCaption = "ｶﾅ索引";
		/// <summary>
		/// Maximum length for Kana; ValidateKana never calls CheckEmpty, so an empty Kana is not
		/// rejected for being empty.
		/// </summary>
		public const int KanaLength = 5;
		#endregion

		#region 補助科目名
		public const string NameCaption = "補助科目名";
		/// <summary>
		/// Maximum length for Name in ValidateName; ValidateName also calls CheckEmpty on it.
		/// </summary>
		public const int NameLength = 14;
		#endregion

		#region 補助科目正式名ﾌﾘｶﾞﾅ
		public const string FormalKanaCaption = "補助科目正式名ﾌﾘｶﾞﾅ";
		/// <summary>
		/// Limit for FormalKana; m_FormalKana starts as an empty string, and the setter turns null
		/// into an empty string, so the getter never yields null through normal use.
		/// </summary>
		public const int FormalKanaLength = 30;
		private string m_FormalKana = string.Empty;
		#endregion

		#region 補助科目正式名
		public const string FormalNameCaption = "補助科目正式名";
		/// <summary>
		/// Fixed FormalName limit for HojoType.Hojo rows; GetFormalNameLength(true) returns it,
		/// while other types get the configurable FormalNameLength.
		/// </summary>
		private const int HojoFormalNameLength = 40;
		#endregion

		#region 郵便番号
		public const string ZipCodeCaption = "郵便番号";
		/// <summary>
		/// Limit for ZipCode; ValidateZipCode also runs CheckZip for the format.
		/// </summary>
		public const int ZipCodeLength = 8;
		private string m_ZipCode = string.Empty;
		#endregion

		#region 住所上段
		public const string Address1Caption = "住所上段";
		/// <summary>
		/// Both address lines share a limit of 40, and AddressLength is an alias of Address1Length
		/// for code that treats the two lines alike.
		/// </summary>
		public const int Address1Length = 40;
		private string m_Address1 = string.Empty;
		#endregion

		#region 住所下段
		public const string Address2Caption = "住所下段";
		public const int Address2Length = 40;
		/// <summary>住所（1・2 共通）の長さ</summary>
		public const int AddressLength = Address1Length;
		/// <summary>適格請求書発行事業者の登録番号の長さ</summary>
		public const int InvoiceRegistrationNumberLength = 14;
		/// <summary>
		/// Backing field for Address2; it starts as an empty string, so it is never null unless set
		/// through another path.
		/// </summary>
		private string m_Address2 = string.Empty;
		#endregion

		#region TEL
		public const string TelCaption = "TEL";
		/// <summary>
		/// Tel and Fax share the same limit of 26 and the same CheckTel format check.
		/// </summary>
		public const int TelLength = 26;
		private string m_Tel = string.Empty;
		#endregion

		#region FAX
		public const string FaxCaption = "FAX";
		public const int FaxLength = 26;
		private string m_Fax = string.Empty;
		#endregion

		#region 締日
		public const string CloseDayCaption = "締日";
		/// <summary>
		/// The setter stores any int; the range is enforced only when ValidateCloseDay runs, with a
		/// lower bound of 0 and an upper bound of 99 passed to the EntityValidator checks.
		/// </summary>
		private int m_CloseDay;
		#endregion

		#region 支払日
		public const string PayDayCaption = "支払日";
		/// <summary>
		/// Same storage rule as m_CloseDay; ValidatePayDay applies the same bounds of 0 and 99.
		/// </summary>
		private int m_PayDay;
		#endregion

		#region 法人番号
		public const string CorporateMyNumberCaption = "法人番号";
		/// <summary>
		/// ValidateCorporateMyNumber does not receive this length; it delegates to
		/// EntityValidator.CheckCorporateMyNumber.
		/// </summary>
		public const int CorporateMyNumberLength = 13;
		private string m_CorporateMyNumber = string.Empty;
		#endregion

		#region 主科目
		/// <summary>
		/// Display captions for the parent subject and the middle subject.
		/// </summary>
		public const string KmkCaption = "主科目";
		#endregion

		#region 中科目
		public const string CyuCaption = "中科目";
		#endregion

		#region 資金収支借方中科目
		/// <summary>
		/// Captions for the funding-statement debit and credit subjects; the matching *IdCaption
		/// constants label the ID validators further down.
		/// </summary>
		public const string DrShikinCyuCaption = "資金収支借方中科目";
		#endregion

		#region 資金収支借方中科目ID
		public const string DrShikinCyuIdCaption = "資金収支借方中科目ID";
		#endregion

		#region 資金収支借方小科目
		public const string DrShikinShoCaption = "資金収支借方小科目";
		#endregion

		#region 資金収支借方小科目ID
		public const string DrShikinShoIdCaption = "資金収支借方小科目ID";
		#endregion

		#region 資金収支貸方中科目
		public const string CrShikinCyuCaption = "資金収支貸方中科目";
		#endregion

		#region 資金収支貸方中科目ID
		public const string CrShikinCyuIdCaption = "資金収支貸方中科目ID";
		#endregion

		#region 資金収支貸方小科目
		public const string CrShikinShoCaption = "資金収支貸方小科目";
		#endregion

		#region 資金収支貸方小科目ID
		public const string CrShikinShoIdCaption = "資金収支貸方小科目ID";
		#endregion

		#region ＣＦ（直接法）借方科目ID
		public const string DrCfDirectKmkIdCaption = "ＣＦ（直接法）借方科目ID";
		#endregion

		#region ＣＦ（直接法）借方中科目ID
		public const string DrCfDirectCyuIdCaption = "ＣＦ（直接法）借方中科目ID";
		#endregion

		#region キャッシュ・フロー (直接法) 借方中科目
		public const string DrCfDirectCyuCaption = "キャッシュ・フロー (直接法) 借方中科目";
		#endregion

		#region ＣＦ（直接法）借方小科目ID
		public const string DrCfDirectShoIdCaption = "ＣＦ（直接法）借方小科目ID";
		#endregion

		#region キャッシュ・フロー (直接法) 借方小科目
		public const string DrCfDirectShoCaption = "キャッシュ・フロー (直接法) 借方小科目";
		#endregion

		#region ＣＦ（直接法）貸方科目ID
		public const string CrCfDirectKmkIdCaption = "ＣＦ（直接法）貸方科目ID";
		#endregion

		#region ＣＦ（直接法）貸方中科目ID
		public const string CrCfDirectCyuIdCaption = "ＣＦ（直接法）貸方中科目ID";
		#endregion

		#region キャッシュ・フロー (直接法) 貸方中科目
		public const string CrCfDirectCyuCaption = "キャッシュ・フロー (直接法) 貸方中科目";
		#endregion

		#region ＣＦ（直接法）貸方小科目ID
		public const string CrCfDirectShoIdCaption = "ＣＦ（直接法）貸方小科目ID";
		#endregion

		#region キャッシュ・フロー (直接法) 貸方小科目
		public const string CrCfDirectShoCaption = "キャッシュ・フロー (直接法) 貸方小科目";
		#endregion

		#region ＣＦ（間接法）借方科目ID
		/// <summary>
		/// Captions for the indirect-method cash-flow subjects, used the same way as the
		/// direct-method set.
		/// </summary>
		public const string DrCfIndirectKmkIdCaption = "ＣＦ（間接法）借方科目ID";
		#endregion

		#region ＣＦ（間接法）借方中科目ID
		public const string DrCfIndirectCyuIdCaption = "ＣＦ（間接法）借方中科目ID";
		#endregion

		#region キャッシュ・フロー (間接法) 借方中科目
		public const string DrCfIndirectCyuCaption = "キャッシュ・フロー (間接法) 借方中科目";
		#endregion

		#region ＣＦ（間接法）借方小科目ID
		public const string DrCfIndirectShoIdCaption = "ＣＦ（間接法）借方小科目ID";
		#endregion

		#region キャッシュ・フロー (間接法) 借方小科目
		public const string DrCfIndirectShoCaption = "キャッシュ・フロー (間接法) 借方小科目";
		#endregion

		#region ＣＦ（間接法）貸方科目ID
		public const string CrCfIndirectKmkIdCaption = "ＣＦ（間接法）貸方科目ID";
		#endregion

		#region ＣＦ（間接法）貸方中科目ID
		public const string CrCfIndirectCyuIdCaption = "ＣＦ（間接法）貸方中科目ID";
		#endregion

		#region キャッシュ・フロー (間接法) 貸方中科目
		public const string CrCfIndirectCyuCaption = "キャッシュ・フロー (間接法) 貸方中科目";
		#endregion

		#region ＣＦ（間接法）貸方小科目ID
		public const string CrCfIndirectShoIdCaption = "ＣＦ（間接法）貸方小科目ID";
		#endregion

		#region キャッシュ・フロー (間接法) 貸方小科目
		public const string CrCfIndirectShoCaption = "キャッシュ・フロー (間接法) 貸方小科目";
		#endregion


		#region ＣＦ（間接法）調整科目ID
		/// <summary>
		/// Captions for the indirect-method adjustment subjects, which label the
		/// ValidateCfAdjustment* checks.
		/// </summary>
		public const string CfAdjustmentKmkIdCaption = "ＣＦ（間接法）調整科目ID";
		#endregion

		#region ＣＦ（間接法）調整中科目ID
		public const string CfAdjustmentCyuIdCaption = "ＣＦ（間接法）調整中科目ID";
		#endregion

		#region キャッシュ・フロー (間接法) 調整中科目
		public const string CfAdjustmentCyuCaption = "キャッシュ・フロー (間接法) 調整中科目";
		#endregion

		#region ＣＦ（間接法）調整小科目ID
		public const string CfAdjustmentShoIdCaption = "ＣＦ（間接法）調整小科目ID";
		#endregion

		#region キャッシュ・フロー (間接法) 調整小科目
		public const string CfAdjustmentShoCaption = "キャッシュ・フロー (間接法) 調整小科目";
		#endregion

		#region 控除対象補助科目
		/// <summary>
		/// Caption for the deduction-target auxiliary subject; ConnectionHojoIdCaption below spells
		/// out this same text with "ID" on the end.
		/// </summary>
		public const string ConnectionHojoCaption = "控除対象補助科目";
		#endregion

		#region 小科目件数
		/// <summary>
		/// Label for a count of 小科目; nothing in this class uses it in logic.
		/// </summary>
		public const string ShoCountCaption = "小科目件数";
		#endregion

		#region 説明文
		/// <summary>
		/// Caption used when ValidateMemo wraps a failed memo check in a TormetoBEException.
		/// </summary>
		public const string MemoCaption = "説明文";
		#endregion

		#region 関連科目
		/// <summary>
		/// These are static readonly, not const, because they come from TermTool.GetEnumFieldText
		/// at type initialization; so they cannot appear in attribute arguments or switch case
		/// labels.
		/// </summary>
		public static readonly string DrShikinKmkCaption = TermTool.GetEnumFieldText(RelationalKmkType.DrShikinKmk);
		/// <summary>
		/// Derived captions just append "ID" to the enum text, so a change in the enum's field text
		/// also changes every matching ID caption and the validation messages that use it.
		/// </summary>
		public static readonly string DrShikinKmkIdCaption = DrShikinKmkCaption + "ID";
		public static readonly string CrShikinKmkCaption = TermTool.GetEnumFieldText(RelationalKmkType.CrShikinKmk);
		public static readonly string CrShikinKmkIdCaption = CrShikinKmkCaption + "ID";
		public static readonly string DrCfDirectKmkCaption = TermTool.GetEnumFieldText(RelationalKmkType.DrCfDirectKmk);
		public static readonly string CrCfDirectKmkCaption = TermTool.GetEnumFieldText(RelationalKmkType.CrCfDirectKmk);
		public static readonly string DrCfIndirectKmkCaption = TermTool.GetEnumFieldText(RelationalKmkType.DrCfIndirectKmk);
		public static readonly string CrCfIndirectKmkCaption = TermTool.GetEnumFieldText(RelationalKmkType.CrCfIndirectKmk);
		public static readonly string CfAdjustmentKmkCaption = TermTool.GetEnumFieldText(RelationalKmkType.CfAdjustmentKmk);
		public static readonly string ConnectionKmkCaption = TermTool.GetEnumFieldText(RelationalKmkType.ConnectionKmk);
		public static readonly string ConnectionKmkIdCaption = ConnectionKmkCaption + "ID";
		/// <summary>
		/// Unlike its neighbours this one is a literal; it equals ConnectionHojoCaption plus "ID",
		/// that is "控除対象補助科目" + "ID".
		/// </summary>
		public static readonly string ConnectionHojoIdCaption = "控除対象補助科目ID";
		/// <summary>
		/// Captions for the remaining related-subject kinds, each paired with an "ID" variant that
		/// labels its validator.
		/// </summary>
		public static readonly string ShomiCaption = TermTool.GetEnumFieldText(RelationalKmkType.Shomi);
		public static readonly string ShomiIdCaption = ShomiCaption + "ID";
		public static readonly string KikinCaption = TermTool.GetEnumFieldText(RelationalKmkType.Kikin);
		public static readonly string KikinIdCaption = KikinCaption + "ID";
		public static readonly string SubKikinCaption = TermTool.GetEnumFieldText(RelationalKmkType.SubKikin);
		public static readonly string SubKikinIdCaption = SubKikinCaption + "ID";
		#endregion
		#endregion

		#region コンストラクタ
        /// <summary>
        /// Shared sentinel instance that IsNullOrEmpty compares against; static initializers run in
        /// textual order, so this instance is built before FormalNameLength below is assigned.
        /// </summary>
        internal static BEHojo Empty = new BEHojo();

        /// <summary>
        /// Chosen once at type initialization: 40 when ApplicationConfig.AppId equals "Psc20",
        /// otherwise 60; a later change to AppId does not change it.
        /// </summary>
        internal static readonly int FormalNameLength = ApplicationConfig.AppId == "Psc20" ? 40 : 60;
        #endregion

        #region メソッド
        /// <summary>
        /// Delegates entirely to base.CopyTo and adds no copying of its own for the members
        /// declared in this class.
        /// </summary>
        public void CopyTo(BEHojo obj)
		{
			// スーパークラスの内容をコピー
			base.CopyTo(obj);
		}

		/// <summary>
		/// Hides the base Clone with a typed return; the cast throws InvalidCastException if the
		/// base result is not a BEHojo.
		/// </summary>
		public new BEHojo Clone()
		{
			return (BEHojo)base.Clone();
		}


		#region 追加メソッド
		/// <summary>
		/// BEHojoが空かどうかを判定する。
		/// </summary>
		/// <param name="beHojo">判定する社内補助</param>
		/// <returns>BEHojoが空ならtrue、そうでないならfalse</returns>
		public static bool IsNullOrEmpty(BEHojo beHojo)
		{
			// True for null or for the shared Empty instance as compared by ==; a separately
			// constructed blank BEHojo is treated as empty only if == says it equals Empty.
			return beHojo == null || beHojo == Empty;
		}

		/// <summary>
		/// 補助内容より、エンティティ名を取得する
		/// </summary>
		/// <param name="hojoType">補助種類</param>
		/// <returns>エンティティ名</returns>
		public static string GetMasterName(HojoType hojoType)
		{
			// Maps each of the three HojoType members to its entity name; any other value, such as
			// an unchecked cast of an int, falls through to the throw.
			switch (hojoType)
			{
				case HojoType.Hojo : return MasterNameHojo;
				case HojoType.Cyu : return MasterNameCyu;
				case HojoType.Sho : return MasterNameSho;
			}

			// A value outside Hojo, Cyu and Sho raises TormetoArgumentException; GetNameCaption
			// and GetFormalNameCaption propagate this exception unchanged.
			throw new TormetoArgumentException("補助種類が不正です。");
		}

		/// <summary>
		/// 項目名を取得する
		/// </summary>
		public static string GetNameCaption(HojoType hojoType)
		{
			// Example: HojoType.Cyu gives "中科目" + "名" = "中科目名".
			return GetMasterName(hojoType) + "名";
		}

		/// <summary>
		/// 正式名項目名を取得する
		/// </summary>
		public static string GetFormalNameCaption(HojoType hojoType)
		{
            // Example: HojoType.Hojo gives "補助科目" + "正式名" = "補助科目正式名".
            return GetMasterName(hojoType) + "正式名";
        }

		/// <summary>
		/// セクションに出すキャプションを取得する。
		/// </summary>
		/// <param name="commonSection">true：場所設定、false：科目別</param>
		/// <param name="hojoType">補助種類</param>
		/// <returns>セクションに出すキャプション</returns>
		public static string GetSectionCaption(bool commonSection, HojoType hojoType)
		{
			// The prefix depends only on commonSection; the switch below appends the type part to
			// it.
			string caption = commonSection ? "共通" : "科目別";

			// Builds the suffix here instead of using GetMasterName, so Hojo gives "補助" rather
			// than "補助科目"; for example, true with Hojo gives "共通補助" and false with Sho gives
			// "科目別小科目".
			switch (hojoType)
			{
				case HojoType.Hojo :
					caption += "補助"; break;

				case HojoType.Cyu:
					caption += "中科目"; break;

				case HojoType.Sho :
					// Only the 小科目 branch reuses a constant; the other two suffixes are literals.
					caption += MasterNameSho; break;

				// Invalid types raise InvalidOperationException here, which differs from the
				// TormetoArgumentException that GetMasterName raises.
				default : throw new InvalidOperationException("不正な補助種類です。");
			}

			return caption;
		}

		/// <summary>
		/// FormalName の 「予備」含めた Length を返します。
		/// </summary>
		/// <param name="isHojo">補助科目かどうか。</param>
		/// <returns></returns>
		public static int GetFormalNameLength(bool isHojo)
		{
			// Example: isHojo true gives 40; isHojo false gives FormalNameLength, which is 60
			// unless AppId is "Psc20", in which case it is 40.
			return isHojo ? HojoFormalNameLength : FormalNameLength;
		}
		#endregion
		#endregion

		#region プロパティ
		/// <summary>
		/// 補助科目正式名ﾌﾘｶﾞﾅ
		/// </summary>
		public string FormalKana
		{
            // Backing value for FormalKana; it starts as an empty string, and the setter only ever
            // stores trimmed, non-null text.
            get { return m_FormalKana; }

            // Normalizes on write: null becomes an empty string and trailing whitespace is
            // removed, so "ｶﾅ  " is stored as "ｶﾅ"; leading spaces are kept.
            set { m_FormalKana = (value ?? string.Empty).TrimEnd(); }
        }

		/// <summary>
		/// BankTransferMode
		/// </summary>
		public BankTransferMode BankTransferMode
		{
            get { return m_BankTransferMode; }

            // Stores the value without any range check; ValidateBankTransferMode is what rejects
            // values outside the enum.
            set { m_BankTransferMode = value; }
        }

		/// <summary>
		/// 郵便番号
		/// </summary>
		[ToStringParameter]
		public string ZipCode
		{
            get { return m_ZipCode; }

            // Same null-to-empty and TrimEnd rule as the other string setters, so an input of
            // "123-4567 " is stored as "123-4567" before CheckZip ever sees it.
            set { m_ZipCode = (value ?? string.Empty).TrimEnd(); }
        }

		/// <summary>
		/// 住所上段
		/// </summary>
		public string Address1
		{
            get { return m_Address1; }

            // Trimming happens before validation, so the 40-character limit applies to the trimmed
            // text.
            set { m_Address1 = (value ?? string.Empty).TrimEnd(); }
        }

		/// <summary>
		/// 住所下段
		/// </summary>
		public string Address2
		{
            get { return m_Address2; }

            // Same normalization and limit as Address1.
            set { m_Address2 = (value ?? string.Empty).TrimEnd(); }
        }

		/// <summary>
		/// TEL
		/// </summary>
		public string Tel
		{
            get { return m_Tel; }

            // Trailing blanks are removed before the length-26 and CheckTel checks in ValidateTel
            // see the value.
            set { m_Tel = (value ?? string.Empty).TrimEnd(); }
        }

		/// <summary>
		/// FAX
		/// </summary>
		public string Fax
		{
            get { return m_Fax; }

            // Stored under the same rules as Tel and checked by the same CheckTel call.
            set { m_Fax = (value ?? string.Empty).TrimEnd(); }
        }

		/// <summary>
		/// 締日
		/// </summary>
		public int CloseDay
		{
            get { return m_CloseDay; }

            // Any int is accepted here; the range 0 to 99 is enforced only when ValidateCloseDay
            // runs.
            set { m_CloseDay = value; }
        }

		/// <summary>
		/// 支払日
		/// </summary>
		public int PayDay
		{
            get { return m_PayDay; }

            // Same as CloseDay: no check on assignment, with the bounds applied only in
            // ValidatePayDay.
            set { m_PayDay = value; }
        }

		/// <summary>
		/// 更新元補助科目ID
		/// </summary>
		[ToStringParameter]
		[XmlIgnore]
		public int OrgId
		{
            // Defaults to 0; Validate still applies ValidateOrgId to it.
            get { return m_OrgId; }

            // Plain assignment, with no validation on set.
            set { m_OrgId = value; }
        }

		/// <summary>
		/// 法人番号
		/// </summary>
		public string CorporateMyNumber
		{
            get { return m_CorporateMyNumber; }

            // Normalized like the other string properties before CheckCorporateMyNumber inspects
            // it.
            set { m_CorporateMyNumber = (value ?? string.Empty).TrimEnd(); }
        }

		/// <summary>
		/// 科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int KmkReferenceId
		{
            // This and the related-subject IDs below are auto-properties that default to 0 and are
            // marked XmlIgnore, so XmlSerializer output leaves them out.
            get;
			set;
        }

		/// <summary>
		/// 資金収支借方科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int DrShikinKmkId
		{
            // Checked in Validate through ValidateDrShikinKmkId with a lower bound of 0.
            get;
			set;
        }

		/// <summary>
		/// 資金収支借方中科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int DrShikinCyuId
		{
            get;
			set;
        }

		/// <summary>
		/// 資金収支借方小科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int DrShikinShoId
		{
            get;
			set;
        }

		/// <summary>
		/// 資金収支貸方科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int CrShikinKmkId
		{
            get;
			set;
        }

		/// <summary>
		/// 資金収支貸方中科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int CrShikinCyuId
		{
            get;
			set;
        }

		/// <summary>
		/// 資金収支貸方小科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int CrShikinShoId
		{
            get;
			set;
        }

		/// <summary>
		/// ＣＦ（直接法）借方科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int DrCfDirectKmkId
		{
            // The direct-method cash-flow IDs come in debit and credit sets of subject, middle and
            // small IDs, and each has its own validator.
            get;
			set;
        }

		/// <summary>
		/// ＣＦ（直接法）借方中科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int DrCfDirectCyuId
		{
            get;
			set;
        }

		/// <summary>
		/// ＣＦ（直接法）借方小科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int DrCfDirectShoId
		{
            get;
			set;
        }

		/// <summary>
		/// ＣＦ（直接法）貸方科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int CrCfDirectKmkId
		{
            get;
			set;
        }

		/// <summary>
		/// ＣＦ（直接法）貸方中科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int CrCfDirectCyuId
		{
            get;
			set;
        }

		/// <summary>
		/// ＣＦ（直接法）貸方小科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int CrCfDirectShoId
		{
            get;
			set;
        }

		/// <summary>
		/// ＣＦ（間接法）借方科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int DrCfIndirectKmkId
		{
            // The indirect-method IDs mirror the direct-method set.
            get;
			set;
        }

		/// <summary>
		/// ＣＦ（間接法）借方中科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int DrCfIndirectCyuId
		{
            get;
			set;
        }

		/// <summary>
		/// ＣＦ（間接法）借方小科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int DrCfIndirectShoId
		{
            get;
			set;
        }

		/// <summary>
		/// ＣＦ（間接法）貸方科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int CrCfIndirectKmkId
		{
            get;
			set;
        }

		/// <summary>
		/// ＣＦ（間接法）貸方中科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int CrCfIndirectCyuId
		{
            get;
			set;
        }

		/// <summary>
		/// ＣＦ（間接法）貸方小科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int CrCfIndirectShoId
		{
            get;
			set;
        }

		/// <summary>
		/// ＣＦ（間接法）調整科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int CfAdjustmentKmkId
		{
            // The adjustment IDs form a third triple that CF checks use, validated by the
            // ValidateCfAdjustment* methods.
            get;
			set;
        }

		/// <summary>
		/// ＣＦ（間接法）調整中科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int CfAdjustmentCyuId
		{
            get;
			set;
        }

		/// <summary>
		/// ＣＦ（間接法）調整小科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int CfAdjustmentShoId
		{
            get;
			set;
        }

		/// <summary>
		/// 控除対象科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int ConnectionKmkId
		{
            // Paired with ConnectionHojoId below; each is validated on its own, and nothing here
            // checks them against each other.
            get;
			set;
        }

		/// <summary>
		/// 控除対象補助科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int ConnectionHojoId
		{
            get;
			set;
        }

		/// <summary>
		/// 諸見科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int ShomiId
		{
            // These last three IDs are also validated one by one with a lower bound of 0.
            get;
			set;
        }

		/// <summary>
		/// 基金科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int KikinId
		{
            get;
			set;
        }

		/// <summary>
		/// 積立預金科目ID(登録・収納科目ロード受渡用)
		/// </summary>
		[XmlIgnore]
		public int SubKikinId
		{
            get;
			set;
        }
		#endregion

		#region メソッド
		#region Idの検査メソッド
		/// <summary>
		/// Id の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateId(int id, bool throwOnError, object tag)
		{
			// Every static validator follows this shape: the checks run inside a lambda, and
			// ValidateItemHelper receives throwOnError and produces the bool result.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(id, 0, IdCaption, tag);
			});
		}
		#endregion

		#region HojoTypeの検査メソッド
		/// <summary>
		/// HojoType の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateHojoType(HojoType hojoType, bool throwOnError, object tag)
		{
			// CheckEnum checks membership in HojoType and labels any failure with HojoTypeCaption.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(hojoType, typeof(HojoType), HojoTypeCaption, tag);
			});
		}
		#endregion

		#region HojoTypeと中科目IDの組合せの検査メソッド
		/// <summary>
		/// HojoType及びCyuIdの値を検査し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateHojoTypeAndCyuId(HojoType hojoType, int cyuId, bool throwOnError, object tag)
		{
			// The inner ValidateHojoType and ValidateCyuId calls pass true for throwOnError
			// whatever the caller asked, so their exceptions reach the outer ValidateItemHelper,
			// which applies the caller's choice.
			return ValidateItemHelper(throwOnError, () =>
			{
				// HojoType の検査
				ValidateHojoType(hojoType, true, tag);

				// CyuId の検査
				ValidateCyuId(cyuId, true, tag);

				// HojoType と CyuId の整合性
				switch (hojoType)
				{
					// For 小科目 the lower bound is 1 instead of the 0 used in ValidateCyuId, so the
					// two checks on this branch apply different bounds.
					case HojoType.Sho:
						// 小科目の場合は中科目IDは 0 であってはならない
						EntityValidator.CheckGreater(cyuId, 1, CyuIdCaption, tag);
						break;

					// Covers both Hojo and Cyu; for example, HojoType.Cyu with cyuId 5 throws, and
					// HojoType.Cyu with cyuId 0 passes.
					default:
						// 中科目／補助科目の場合、中科目IDは0でなければならない
						if (cyuId != 0)
						{
							// The message embeds CyuIdCaption through string.Format.
							throw new TormetoBERangeException<int>(CyuIdCaption, string.Format("小科目以外の場合、{0}に 0 以外を設定することはできません。", CyuIdCaption), tag, 0, 0);
						}
						break;
				}
			});
		}
		#endregion

		#region Codeの検査メソッド
		/// <summary>
		/// Code の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateCode(string code, bool throwOnError, object tag)
		{
			// Order matters: the null check runs first so the later length, emptiness, half-width
			// and space checks all receive a string.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(code, CodeCaption, tag);
				EntityValidator.CheckLength(code, CodeLength, CodeCaption, tag);
				EntityValidator.CheckEmpty(code, CodeCaption, tag);
				EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
				AccEntityValidator.CheckSpace(code, CodeCaption, tag);
			});
		}
		#endregion

		#region ExtendedCodeの検査メソッド
		/// <summary>
		/// ExtendedCode の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateExtendedCode(string extendedCode, bool throwOnError, object tag)
		{
			// Same sequence as ValidateCode without CheckEmpty, and with limit 16 instead of 10.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(extendedCode, ExtendedCodeCaption, tag);
				EntityValidator.CheckLength(extendedCode, ExtendedCodeLength, ExtendedCodeCaption, tag);
				EntityValidator.CheckHarfCharacters(extendedCode, ExtendedCodeCaption, tag);
				AccEntityValidator.CheckSpace(extendedCode, ExtendedCodeCaption, tag);
			});
		}
		#endregion

		#region HojoUnionIdの検査メソッド
		/// <summary>
		/// HojoUnionId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateHojoUnionId(int hojoUnionId, bool throwOnError, object tag)
		{
			// Single lower-bound check with bound 0.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(hojoUnionId, 0, HojoUnionIdCaption, tag);
			});
		}
		#endregion

		#region KmkIdの検査メソッド
		/// <summary>
		/// KmkId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
		{
			// Uses bound 1, while ValidateHojoUnionId and ValidateCyuId use 0.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(kmkId, 1, KmkIdCaption, tag);
			});
		}
		#endregion

		#region CyuIdの検査メソッド
		/// <summary>
		/// CyuId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateCyuId(int cyuId, bool throwOnError, object tag)
		{
			// ValidateHojoTypeAndCyuId reuses this check before its own type-specific rule.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(cyuId, 0, CyuIdCaption, tag);
			});
		}
		#endregion

		#region DrCrModeの検査メソッド
		/// <summary>
		/// DrCrModeの値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, object tag)
		{
			// Two steps: first range membership in DrCrMode, then rejection of None even though
			// None is a member of the enum.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), DrCrModeCaption, tag);

				// DrCrMode.None passes CheckEnum, so this explicit test is what keeps it out.
				if (drCrMode == DrCrMode.None)
				{
					throw new TormetoBEEnumException(DrCrModeCaption, string.Format("{0}にDrCrMode.None(指定なし)を設定することはできません。", DrCrModeCaption), tag);
				}
			});
		}
		#endregion

		#region Kanaの検査メソッド
		/// <summary>
		/// Kana の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateKana(string kana, bool throwOnError, object tag)
		{
			// Null, then length 5, then half-width characters; there is no emptiness check.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(kana, KanaCaption, tag);
				EntityValidator.CheckLength(kana, KanaLength, KanaCaption, tag);
				EntityValidator.CheckHarfCharacters(kana, KanaCaption, tag);
			});
		}
		#endregion

		#region Nameの検査メソッド
		/// <summary>
		/// Name の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateName(string name, bool throwOnError, object tag)
		{
			// Name must be non-null, within 14 characters and non-empty.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(name, NameCaption, tag);
				EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
				EntityValidator.CheckEmpty(name, NameCaption, tag);
			});
		}
		#endregion

		#region FormalKanaの検査メソッド
		/// <summary>
		/// FormalKana の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateFormalKana(string formalKana, bool throwOnError, object tag)
		{
			// Same pattern as Kana, with a limit of 30.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(formalKana, FormalKanaCaption, tag);
				EntityValidator.CheckLength(formalKana, FormalKanaLength, FormalKanaCaption, tag);
				EntityValidator.CheckHarfCharacters(formalKana, FormalKanaCaption, tag);
			});
		}
		#endregion

		#region FormalNameの検査メソッド
		/// <summary>
		/// isHojo の値を元に、FormalName の長さを検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateFormalName(string formalName, bool isHojo, bool throwOnError, object tag)
		{
			// The caller decides isHojo; Validate derives it from HojoType.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(formalName, FormalNameCaption, tag);
				// The limit comes from GetFormalNameLength, so the same text can pass for a 中科目
				// and fail for a 補助: a 50-character name exceeds 40 but fits within 60.
				EntityValidator.CheckLength(formalName, GetFormalNameLength(isHojo), FormalNameCaption, tag);
				EntityValidator.CheckEmpty(formalName, FormalNameCaption, tag);
			});
		}
		#endregion

		#region DrTaxClassIdの検査メソッド
		/// <summary>
		/// DrTaxClassId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateDrTaxClassId(int drTaxClassId, bool throwOnError, object tag)
		{
			// Bound 1.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(drTaxClassId, 1, DrTaxClassIdCaption, tag);
			});
		}
		#endregion

		#region CrTaxClassIdの検査メソッド
		/// <summary>
		/// CrTaxClassId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateCrTaxClassId(int crTaxClassId, bool throwOnError, object tag)
		{
			// Bound 1, matching the debit tax class check.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(crTaxClassId, 1, CrTaxClassIdCaption, tag);
			});
		}
		#endregion

		#region TaxCalcModeの検査メソッド
		/// <summary>
		/// TaxCalcMode の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateTaxCalcMode(TaxCalcMode taxCalcMode, bool throwOnError, object tag)
		{
			// Enum membership check only.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(taxCalcMode, typeof(TaxCalcMode), TaxCalcModeCaption, tag);
			});
		}
		#endregion

		#region TaxRoundModeの検査メソッド
		/// <summary>
		/// TaxRoundMode の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateTaxRoundMode(TaxRoundType taxRoundMode, bool throwOnError, object tag)
		{
			// The parameter type is TaxRoundType even though the field and caption say
			// TaxRoundMode.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(taxRoundMode, typeof(TaxRoundType), TaxRoundModeCaption, tag);
			});
		}
		#endregion

		#region BankTransferModeの検査メソッド
		/// <summary>
		/// BankTransferMode の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateBankTransferMode(BankTransferMode bankTransferMode, bool throwOnError, object tag)
		{
			// Enum membership check only.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckEnum(bankTransferMode, typeof(BankTransferMode), BankTransferModeCaption, tag);
			});
		}
		#endregion

		#region ZipCodeの検査メソッド
		/// <summary>
		/// ZipCode の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateZipCode(string zipCode, bool throwOnError, object tag)
		{
			// Null and length checks run before CheckZip, so format checking sees only non-null
			// input.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(zipCode, ZipCodeCaption, tag);
				EntityValidator.CheckLength(zipCode, ZipCodeLength, ZipCodeCaption, tag);
				EntityValidator.CheckZip(zipCode, ZipCodeCaption, tag);
			});
		}
		#endregion

		#region Address1の検査メソッド
		/// <summary>
		/// Address1 の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateAddress1(string address1, bool throwOnError, object tag)
		{
			// No emptiness or format check, so an empty address passes.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(address1, Address1Caption, tag);
				EntityValidator.CheckLength(address1, Address1Length, Address1Caption, tag);
			});
		}
		#endregion

		#region Address2の検査メソッド
		/// <summary>
		/// Address2 の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateAddress2(string address2, bool throwOnError, object tag)
		{
			// Same rules as Address1.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(address2, Address2Caption, tag);
				EntityValidator.CheckLength(address2, Address2Length, Address2Caption, tag);
			});
		}
		#endregion

		#region Telの検査メソッド
		/// <summary>
		/// Tel の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateTel(string tel, bool throwOnError, object tag)
		{
			// CheckTel adds a format check after null and length.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(tel, TelCaption, tag);
				EntityValidator.CheckLength(tel, TelLength, TelCaption, tag);
				EntityValidator.CheckTel(tel, TelCaption, tag);
			});
		}
		#endregion

		#region Faxの検査メソッド
		/// <summary>
		/// Fax の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateFax(string fax, bool throwOnError, object tag)
		{
			// Reuses CheckTel with the Fax caption, so fax numbers follow the same format rule as
			// phone numbers.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(fax, FaxCaption, tag);
				EntityValidator.CheckLength(fax, FaxLength, FaxCaption, tag);
				EntityValidator.CheckTel(fax, FaxCaption, tag);
			});
		}
		#endregion

		#region CloseDayの検査メソッド
		/// <summary>
		/// CloseDay の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateCloseDay(int closeDay, bool throwOnError, object tag)
		{
			// Two bounds are applied in order, 0 and then 99; the first failing check stops the
			// lambda.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(closeDay, 0, CloseDayCaption, tag);
				EntityValidator.CheckLessThan(closeDay, 99, CloseDayCaption, tag);
			});
		}
		#endregion

		#region PayDayの検査メソッド
		/// <summary>
		/// PayDay の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidatePayDay(int payDay, bool throwOnError, object tag)
		{
			// Same bounds and order as ValidateCloseDay.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(payDay, 0, PayDayCaption, tag);
				EntityValidator.CheckLessThan(payDay, 99, PayDayCaption, tag);
			});
		}
		#endregion

		#region OrgIdの検査メソッド
		/// <summary>
		/// OrgId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateOrgId(int orgId, bool throwOnError, object tag)
		{
			// Lower bound 0.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(orgId, 0, OrgIdCaption, tag);
			});
		}
		#endregion

		#region CorporateMyNumberの検査メソッド
		/// <summary>
		/// CorporateMyNumber の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateCorporateMyNumber(string corporateMyNumber, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// The whole check is delegated; its second argument is the literal true, and
				// nothing here calls CheckLength with CorporateMyNumberLength.
				EntityValidator.CheckCorporateMyNumber(corporateMyNumber, true, CorporateMyNumberCaption, tag);
			});
		}
		#endregion

		#region InvoiceIssuerTypeの検査メソッド
		/// <summary>
		/// InvoiceIssuerType の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateInvoiceIssuerType(InvoiceIssuerType invoiceIssuerType, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				// InvoiceIssuerTypeCaption is inherited rather than declared in this class.
				EntityValidator.CheckEnum(invoiceIssuerType, typeof(InvoiceIssuerType), InvoiceIssuerTypeCaption, tag);
			});
		}
		#endregion

		#region RegistrationNumberの検査メソッド
		/// <summary>
		/// RegistrationNumber の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateRegistrationNumber(string registrationNumber, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckNull(registrationNumber, RegistrationNumberCaption, tag);
				// The literal 14 equals InvoiceRegistrationNumberLength.
				EntityValidator.CheckLength(registrationNumber, 14, RegistrationNumberCaption, tag);

				// An empty number skips the check-digit test, so a blank registration number
				// passes when CheckNull and CheckLength allow it.
				if (!string.IsNullOrEmpty(registrationNumber))
				{
					// InvoiceIssuerTool does the check-digit validation, and a false result
					// becomes a TormetoBEException.
					if (!InvoiceIssuerTool.ValidateRegistrationNumber(registrationNumber))
					{
						// Here the first argument is the number itself, whereas the other checks
						// pass a caption.
						throw new TormetoBEException(registrationNumber,
							"適格請求書発行事業者の登録番号の検査用数字が正しく設定されていません。", tag);
					}
				}
			});
		}
		#endregion

		#region DrShikinKmkIdの検査メソッド
		/// <summary>
		/// DrShikinKmkId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateDrShikinKmkId(int drShikinKmkId, bool throwOnError, object tag)
		{
			// The funding-statement ID validators from here on are identical apart from field and
			// caption: each applies CheckGreater with bound 0.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(drShikinKmkId, 0, DrShikinKmkIdCaption, tag);
			});
		}
		#endregion

		#region DrShikinCyuIdの検査メソッド
		/// <summary>
		/// DrShikinCyuId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateDrShikinCyuId(int drShikinCyuId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(drShikinCyuId, 0, DrShikinCyuIdCaption, tag);
			});
		}
		#endregion

		#region DrShikinShoIdの検査メソッド
		/// <summary>
		/// DrShikinShoId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateDrShikinShoId(int drShikinShoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(drShikinShoId, 0, DrShikinShoIdCaption, tag);
			});
		}
		#endregion

		#region CrShikinKmkIdの検査メソッド
		/// <summary>
		/// CrShikinKmkId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateCrShikinKmkId(int crShikinKmkId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(crShikinKmkId, 0, CrShikinKmkIdCaption, tag);
			});
		}
		#endregion

		#region CrShikinCyuIdの検査メソッド
		/// <summary>
		/// CrShikinCyuId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateCrShikinCyuId(int crShikinCyuId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(crShikinCyuId, 0, CrShikinCyuIdCaption, tag);
			});
		}
		#endregion

		#region CrShikinShoIdの検査メソッド
		/// <summary>
		/// CrShikinShoId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateCrShikinShoId(int crShikinShoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(crShikinShoId, 0, CrShikinShoIdCaption, tag);
			});
		}
		#endregion

		#region DrCfDirectKmkIdの検査メソッド
		/// <summary>
		/// DrCfDirectKmkId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateDrCfDirectKmkId(int drCfDirectKmkId, bool throwOnError, object tag)
		{
			// The direct-method cash-flow ID validators follow the same single-check pattern.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(drCfDirectKmkId, 0, DrCfDirectKmkIdCaption, tag);
			});
		}
		#endregion

		#region DrCfDirectCyuIdの検査メソッド
		/// <summary>
		/// DrCfDirectCyuId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateDrCfDirectCyuId(int drCfDirectCyuId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(drCfDirectCyuId, 0, DrCfDirectCyuIdCaption, tag);
			});
		}
		#endregion

		#region DrCfDirectShoIdの検査メソッド
		/// <summary>
		/// DrCfDirectShoId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateDrCfDirectShoId(int drCfDirectShoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(drCfDirectShoId, 0, DrCfDirectShoIdCaption, tag);
			});
		}
		#endregion

		#region CrCfDirectKmkIdの検査メソッド
		/// <summary>
		/// CrCfDirectKmkId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateCrCfDirectKmkId(int crCfDirectKmkId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(crCfDirectKmkId, 0, CrCfDirectKmkIdCaption, tag);
			});
		}
		#endregion

		#region CrCfDirectCyuIdの検査メソッド
		/// <summary>
		/// CrCfDirectCyuId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateCrCfDirectCyuId(int crCfDirectCyuId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(crCfDirectCyuId, 0, CrCfDirectCyuIdCaption, tag);
			});
		}
		#endregion

		#region CrCfDirectShoIdの検査メソッド
		/// <summary>
		/// CrCfDirectShoId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateCrCfDirectShoId(int crCfDirectShoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(crCfDirectShoId, 0, CrCfDirectShoIdCaption, tag);
			});
		}
		#endregion

		#region DrCfIndirectKmkIdの検査メソッド
		/// <summary>
		/// DrCfIndirectKmkId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateDrCfIndirectKmkId(int drCfIndirectKmkId, bool throwOnError, object tag)
		{
			// The indirect-method validators follow the same pattern.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(drCfIndirectKmkId, 0, DrCfIndirectKmkIdCaption, tag);
			});
		}
		#endregion

		#region DrCfIndirectCyuIdの検査メソッド
		/// <summary>
		/// DrCfIndirectCyuId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateDrCfIndirectCyuId(int drCfIndirectCyuId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(drCfIndirectCyuId, 0, DrCfIndirectCyuIdCaption, tag);
			});
		}
		#endregion

		#region DrCfIndirectShoIdの検査メソッド
		/// <summary>
		/// DrCfIndirectShoId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateDrCfIndirectShoId(int drCfIndirectShoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(drCfIndirectShoId, 0, DrCfIndirectShoIdCaption, tag);
			});
		}
		#endregion

		#region CrCfIndirectKmkIdの検査メソッド
		/// <summary>
		/// CrCfIndirectKmkId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateCrCfIndirectKmkId(int crCfIndirectKmkId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(crCfIndirectKmkId, 0, CrCfIndirectKmkIdCaption, tag);
			});
		}
		#endregion

		#region CrCfIndirectCyuIdの検査メソッド
		/// <summary>
		/// CrCfIndirectCyuId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateCrCfIndirectCyuId(int crCfIndirectCyuId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(crCfIndirectCyuId, 0, CrCfIndirectCyuIdCaption, tag);
			});
		}
		#endregion

		#region CrCfIndirectShoIdの検査メソッド
		/// <summary>
		/// CrCfIndirectShoId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateCrCfIndirectShoId(int crCfIndirectShoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(crCfIndirectShoId, 0, CrCfIndirectShoIdCaption, tag);
			});
		}
		#endregion

		#region CfAdjustmentKmkIdの検査メソッド
		/// <summary>
		/// CfAdjustmentKmkId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateCfAdjustmentKmkId(int cfAdjustmentKmkId, bool throwOnError, object tag)
		{
			// The adjustment validators follow the same pattern.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(cfAdjustmentKmkId, 0, CfAdjustmentKmkIdCaption, tag);
			});
		}
		#endregion

		#region CfAdjustmentCyuIdの検査メソッド
		/// <summary>
		/// CfAdjustmentCyuId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateCfAdjustmentCyuId(int cfAdjustmentCyuId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(cfAdjustmentCyuId, 0, CfAdjustmentCyuIdCaption, tag);
			});
		}
		#endregion

		#region CfAdjustmentShoIdの検査メソッド
		/// <summary>
		/// CfAdjustmentShoId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateCfAdjustmentShoId(int cfAdjustmentShoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(cfAdjustmentShoId, 0, CfAdjustmentShoIdCaption, tag);
			});
		}
		#endregion

        #region ConnectionKmkIdの検査メソッド
        /// <summary>
        /// ConnectionKmkId の値を検証し、エラーがあれば例外を投げる
        /// </summary>
        public static bool ValidateConnectionKmkId(int connectionKmkId, bool throwOnError, object tag)
        {
            // Lower bound 0, labelled with the derived "ID" caption.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(connectionKmkId, 0, ConnectionKmkIdCaption, tag);
            });
        }
        #endregion

        #region ConnectionHojoIdの検査メソッド
        /// <summary>
        /// ConnectionHojoId の値を検証し、エラーがあれば例外を投げる
        /// </summary>
        public static bool ValidateConnectionHojoId(int connectionHojoId, bool throwOnError, object tag)
        {
            // Uses the literal ConnectionHojoIdCaption.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(connectionHojoId, 0, ConnectionHojoIdCaption, tag);
            });
        }
        #endregion

        #region ShomiIdの検査メソッド
        /// <summary>
        /// ShomiId の値を検証し、エラーがあれば例外を投げる
        /// </summary>
        public static bool ValidateShomiId(int shomiId, bool throwOnError, object tag)
		{
			// The last three related-subject validators use the same bound of 0.
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(shomiId, 0, ShomiIdCaption, tag);
			});
		}
		#endregion

		#region KikinIdの検査メソッド
		/// <summary>
		/// KikinId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateKikinId(int kikinId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(kikinId, 0, KikinIdCaption, tag);
			});
		}
		#endregion

		#region SubKikinIdの検査メソッド
		/// <summary>
		/// SubKikinId の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		public static bool ValidateSubKikinId(int subKikinId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, () =>
			{
				EntityValidator.CheckGreater(subKikinId, 0, SubKikinIdCaption, tag);
			});
		}
		#endregion

		#region Memo の検査メソッド
		/// <summary>
		/// Memo の値を検証し、エラーがあれば例外を投げる
		/// </summary>
		/// <param name="beKmkMemo">検査対象の Memo</param>
		/// <param name="throwOnError">検証エラーの場合に例外をスローするかどうか</param>
		/// <param name="tag">エラーメッセージの選択子</param>
		/// <returns>検査結果。エラーのない場合は <c>true</c>、検査エラーがある場合は <c>false</c>。</returns>
		public static bool ValidateMemo(BEKmkMemo beKmkMemo, bool throwOnError, object tag)
		{
			// Delegates to the memo's own Validate and surfaces its message under MemoCaption.
			return ValidateItemHelper(throwOnError, () =>
			{
				// A missing memo counts as valid, so the helper receives no exception.
				if (beKmkMemo == null)
				{
					return;
				}

				// Validate must run before GetInvalidMessage so that the message reflects this
				// check.
				if (!beKmkMemo.Validate())
				{
					// Wraps the memo's message so that it reaches callers as a TormetoBEException.
					throw new TormetoBEException(MemoCaption, beKmkMemo.GetInvalidMessage(), tag);
				}
			});
		}
		#endregion
		#endregion

		#region インスタンス Validateメソッド
		#region エラーメッセージ取得用メソッド
		/// <summary>
		/// Returns the text from the most recent Validate call; before any call it is empty.
		/// </summary>
		public override string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}

		/// <summary>
		/// Written only by Validate: reset at the start and filled only when a check fails.
		/// </summary>
		private string m_InvalidMessage = string.Empty;
		#endregion

		#region エラー判定メソッド
		public override bool Validate()
		{
			// Collects one line per failing check in the order the checks appear below.
			var invalidMessage = new System.Text.StringBuilder();
			// Reset first so that a passing run does not leave an earlier failure's message in
			// place.
			m_InvalidMessage = string.Empty;

			#region Id の検査
			try
			{
				// Every call passes throwOnError true and ignores the bool, since failures arrive
				// as exceptions; the tag is the checked value itself.
				ValidateId(this.Id, true, this.Id);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region HojoType の検査
			try
			{
				// The combined check gets a tuple of both values as its tag, because the failure
				// may concern either one.
				ValidateHojoTypeAndCyuId(this.HojoType, this.CyuId, true, PTuple.Create(this.HojoType, this.CyuId));
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region Code の検査
			try
			{
				// Code is required, so a blank code adds a line here.
				ValidateCode(this.Code, true, this.Code);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region ExtendedCode の検査
			try
			{
				ValidateExtendedCode(this.ExtendedCode, true, this.ExtendedCode);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region HojoUnionId の検査
			try
			{
				ValidateHojoUnionId(this.HojoUnionId, true, this.HojoUnionId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region KmkId の検査
			try
			{
				ValidateKmkId(this.KmkId, true, this.KmkId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region DrCrMode の検査
			try
			{
				ValidateDrCrMode(this.DrCrMode, true, this.DrCrMode);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region Kana の検査
			try
			{
				ValidateKana(this.Kana, true, this.Kana);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region Name の検査
			try
			{
				ValidateName(this.Name, true, this.Name);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region FormalKana の検査
			try
			{
				ValidateFormalKana(this.FormalKana, true, this.FormalKana);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region FormalName の検査
			try
			{
				// Only HojoType.Hojo selects the 40-character limit; Cyu, Sho and any other value
				// use FormalNameLength.
				var isHojo = this.HojoType == HojoType.Hojo;
				ValidateFormalName(this.FormalName, isHojo, true, this.FormalName);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region DrTaxClassId の検査
			try
			{
				ValidateDrTaxClassId(this.DrTaxClassId, true, this.DrTaxClassId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region CrTaxClassId の検査
			try
			{
				ValidateCrTaxClassId(this.CrTaxClassId, true, this.CrTaxClassId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region TaxCalcMode の検査
			try
			{
				ValidateTaxCalcMode(this.TaxCalcMode, true, this.TaxCalcMode);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region TaxRoundMode の検査
			try
			{
				ValidateTaxRoundMode(this.TaxRoundMode, true, this.TaxRoundMode);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region BankTransferMode の検査
			try
			{
				ValidateBankTransferMode(this.BankTransferMode, true, this.BankTransferMode);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region ZipCode の検査
			try
			{
				ValidateZipCode(this.ZipCode, true, this.ZipCode);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region Address1 の検査
			try
			{
				ValidateAddress1(this.Address1, true, this.Address1);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region Address2 の検査
			try
			{
				ValidateAddress2(this.Address2, true, this.Address2);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region Tel の検査
			try
			{
				ValidateTel(this.Tel, true, this.Tel);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region Fax の検査
			try
			{
				ValidateFax(this.Fax, true, this.Fax);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region CloseDay の検査
			try
			{
				ValidateCloseDay(this.CloseDay, true, this.CloseDay);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region PayDay の検査
			try
			{
				ValidatePayDay(this.PayDay, true, this.PayDay);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region OrgId の検査
			try
			{
				ValidateOrgId(this.OrgId, true, this.OrgId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region CorporateMyNumber の検査
			try
			{
				ValidateCorporateMyNumber(this.CorporateMyNumber, true, this.CorporateMyNumber);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region InvoiceIssuerType の検査
			try
			{
				ValidateInvoiceIssuerType(this.InvoiceIssuerType, true, this.InvoiceIssuerType);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region RegistrationNumber の検査
			try
			{
				// Passes RegistrationNumber as the tag without "this.", which names the same
				// property.
				ValidateRegistrationNumber(this.RegistrationNumber, true, RegistrationNumber);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region DrShikinKmkId の検査
			try
			{
				ValidateDrShikinKmkId(this.DrShikinKmkId, true, this.DrShikinKmkId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region DrShikinCyuId の検査
			try
			{
				ValidateDrShikinCyuId(this.DrShikinCyuId, true, this.DrShikinCyuId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region DrShikinShoId の検査
			try
			{
				ValidateDrShikinShoId(this.DrShikinShoId, true, this.DrShikinShoId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region CrShikinKmkId の検査
			try
			{
				ValidateCrShikinKmkId(this.CrShikinKmkId, true, this.CrShikinKmkId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region CrShikinCyuId の検査
			try
			{
				ValidateCrShikinCyuId(this.CrShikinCyuId, true, this.CrShikinCyuId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region CrShikinShoId の検査
			try
			{
				ValidateCrShikinShoId(this.CrShikinShoId, true, this.CrShikinShoId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region DrCfDirectKmkId の検査
			try
			{
				ValidateDrCfDirectKmkId(this.DrCfDirectKmkId, true, this.DrCfDirectKmkId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region DrCfDirectCyuId の検査
			try
			{
				ValidateDrCfDirectCyuId(this.DrCfDirectCyuId, true, this.DrCfDirectCyuId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region DrCfDirectShoId の検査
			try
			{
				ValidateDrCfDirectShoId(this.DrCfDirectShoId, true, this.DrCfDirectShoId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region CrCfDirectKmkId の検査
			try
			{
				ValidateCrCfDirectKmkId(this.CrCfDirectKmkId, true, this.CrCfDirectKmkId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region CrCfDirectCyuId の検査
			try
			{
				ValidateCrCfDirectCyuId(this.CrCfDirectCyuId, true, this.CrCfDirectCyuId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region CrCfDirectShoId の検査
			try
			{
				ValidateCrCfDirectShoId(this.CrCfDirectShoId, true, this.CrCfDirectShoId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region DrCfIndirectKmkId の検査
			try
			{
				ValidateDrCfIndirectKmkId(this.DrCfIndirectKmkId, true, this.DrCfIndirectKmkId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region DrCfIndirectCyuId の検査
			try
			{
				ValidateDrCfIndirectCyuId(this.DrCfIndirectCyuId, true, this.DrCfIndirectCyuId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region DrCfIndirectShoId の検査
			try
			{
				ValidateDrCfIndirectShoId(this.DrCfIndirectShoId, true, this.DrCfIndirectShoId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region CrCfIndirectKmkId の検査
			try
			{
				ValidateCrCfIndirectKmkId(this.CrCfIndirectKmkId, true, this.CrCfIndirectKmkId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region CrCfIndirectCyuId の検査
			try
			{
				ValidateCrCfIndirectCyuId(this.CrCfIndirectCyuId, true, this.CrCfIndirectCyuId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region CrCfIndirectShoId の検査
			try
			{
				ValidateCrCfIndirectShoId(this.CrCfIndirectShoId, true, this.CrCfIndirectShoId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region CfAdjustmentKmkId の検査
			try
			{
				ValidateCfAdjustmentKmkId(this.CfAdjustmentKmkId, true, this.CfAdjustmentKmkId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region CfAdjustmentCyuId の検査
			try
			{
				ValidateCfAdjustmentCyuId(this.CfAdjustmentCyuId, true, this.CfAdjustmentCyuId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region CfAdjustmentShoId の検査
			try
			{
				ValidateCfAdjustmentShoId(this.CfAdjustmentShoId, true, this.CfAdjustmentShoId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region ConnectionKmkId の検査
			try
			{
				ValidateConnectionKmkId(this.ConnectionKmkId, true, this.ConnectionKmkId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region ConnectionHojoId の検査
			try
			{
				ValidateConnectionHojoId(this.ConnectionHojoId, true, this.ConnectionHojoId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region ShomiId の検査
			try
			{
				ValidateShomiId(this.ShomiId, true, this.ShomiId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region KikinId の検査
			try
			{
				ValidateKikinId(this.KikinId, true, this.KikinId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region SubKikinId の検査
			try
			{
				ValidateSubKikinId(this.SubKikinId, true, this.SubKikinId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			#region Memo の検査
			try
			{
				// Memo goes through BEKmk.ValidateMemo, not the ValidateMemo declared in this
				// class, so changes to this class's version do not reach this check.
				BEKmk.ValidateMemo(this.Memo, true, this.Memo);
			}
			catch (TormetoBEException ex)
			{
				invalidMessage.AppendLine(ex.Message);
			}
			#endregion

			// Every check above runs even after an earlier one fails, so the message lists all
			// failing fields, one per line. Returns false only when at least one check threw a
			// TormetoBEException. Any other exception type is not caught and escapes Validate.
			if (0 < invalidMessage.Length)
			{
				// The joined lines, each ending in a newline from AppendLine, become what
				// GetInvalidMessage returns.
				m_InvalidMessage = invalidMessage.ToString();
				return false;
			}

			// Reached only when no check added a line, and m_InvalidMessage is still the empty
			// string set at the start.
			return true;
		}
		#endregion
		#endregion
	}
	#endregion
#pragma warning restore 1591
}
