/*
 * Holds one deal record as a serializable business entity: string, decimal, enum and date fields,
 * plus a list of tax breakdown entries, each with a caption constant and, for strings, a maximum
 * length. String setters turn null into an empty string and trim trailing whitespace, so the
 * stored values are what the length checks see. Each static ValidateXxx method checks one value
 * through ValidateItemHelper and EntityValidator. The instance Validate calls them with
 * throwOnError set to true, gathers every failure message, and stores the joined text for
 * GetInvalidMessage. Clone and CopyTo defer to BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.EITool;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 取引データを表すビジネスエンティティです。
	/// </summary>
	/// <remarks>
	/// 
	/// </remarks>
	[Serializable()]
	public class BEDealData : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IEntityId, IEntityUpdateTime {
		#region 取引データ税内訳情報リスト
		/// <summary>取引データ税内訳情報フィールドのキャプションです。</summary>
		public const string TaxBreakdownListCaption = "取引データ税内訳情報リスト";
		/// <summary>KaiwaDataTaxBreakdown("取引データ税内訳情報")のリスト</summary>
		public List<BEDealTaxBreakdown> TaxBreakdownList { get; set; } = new List<BEDealTaxBreakdown>();
		#endregion
		/// <summary>物理テーブル名</summary>
		public const string PhysicalTableName = "DealData";
		/// <summary>取引データマスタの名称。</summary>
		public const string MasterName = "取引データ";
		/// <summary>
		/// Text from the most recent Validate run. It is cleared at the start of that run and
		/// filled only when at least one check fails, so it stays empty after a passing run or
		/// before any run.
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		/// <summary>取引データIDフィールドのキャプションです。</summary>
		public const string IdCaption = "取引データID";
		private int m_Id;
		/// <summary>証憑番号フィールドのキャプションです。</summary>
		public const string NumberCaption = "証憑番号";
		/// <summary>証憑番号フィールドの最大文字数です。</summary>
		public const int NumberLength = 20;
		/// <summary>
		/// String backing fields start as string.Empty, so a new entity already passes the null
		/// checks in the string validators.
		/// </summary>
		private string m_Number = string.Empty;
		/// <summary>収支区分フィールドのキャプションです。</summary>
		public const string IncomeExpenditureTypeCaption = "収支区分";
		private IncomeExpenditureType m_IncomeExpenditureType;
		/// <summary>発生日フィールドのキャプションです。</summary>
		public const string DateCaption = "発生日";
		private IntDate m_Date;
		/// <summary>取込日フィールドのキャプションです。</summary>
		public const string ImportDateTimeCaption = "取込日";
		private DateTime m_ImportDateTime;
		/// <summary>取引先フィールドのキャプションです。</summary>
		public const string CustomerCaption = "取引先";
		/// <summary>取引先フィールドの最大文字数です。</summary>
		public const int CustomerLength = 40;
		private string m_Customer = string.Empty;
		/// <summary>金額フィールドのキャプションです。</summary>
		public const string MoneyCaption = "金額";
		/// <summary>
		/// Money has no validator, so Validate accepts any decimal value here, negative ones
		/// included.
		/// </summary>
		private decimal m_Money;
		/// <summary>部門フィールドのキャプションです。</summary>
		public const string BuCaption = "部門";
		/// <summary>部門フィールドの最大文字数です。</summary>
		public const int BuLength = 30;
		private string m_Bu = string.Empty;
		/// <summary>品目フィールドのキャプションです。</summary>
		public const string ItemCaption = "品目";
		/// <summary>品目フィールドの最大文字数です。</summary>
		public const int ItemLength = 40;
		private string m_Item = string.Empty;
		/// <summary>摘要フィールドのキャプションです。</summary>
		public const string SummaryCaption = "摘要";
		/// <summary>摘要フィールドの最大文字数です。</summary>
		public const int SummaryLength = 256;
		private string m_Summary = string.Empty;
		/// <summary>画像URLフィールドのキャプションです。</summary>
		public const string URLCaption = "画像URL";
		/// <summary>画像URLフィールドの最大文字数です。</summary>
		public const int URLLength = 4000;
		private string m_URL = string.Empty;
		/// <summary>任意文字列１フィールドのキャプションです。</summary>
		public const string Text1Caption = "任意文字列１";
		/// <summary>任意文字列１フィールドの最大文字数です。</summary>
		public const int Text1Length = 256;
		private string m_Text1 = string.Empty;
		/// <summary>任意文字列２フィールドのキャプションです。</summary>
		public const string Text2Caption = "任意文字列２";
		/// <summary>任意文字列２フィールドの最大文字数です。</summary>
		public const int Text2Length = 256;
		private string m_Text2 = string.Empty;
		/// <summary>任意文字列３フィールドのキャプションです。</summary>
		public const string Text3Caption = "任意文字列３";
		/// <summary>任意文字列３フィールドの最大文字数です。</summary>
		public const int Text3Length = 256;
		private string m_Text3 = string.Empty;
		/// <summary>任意文字列４フィールドのキャプションです。</summary>
		public const string Text4Caption = "任意文字列４";
		/// <summary>任意文字列４フィールドの最大文字数です。</summary>
		public const int Text4Length = 256;
		private string m_Text4 = string.Empty;
		/// <summary>任意文字列５フィールドのキャプションです。</summary>
		public const string Text5Caption = "任意文字列５";
		/// <summary>任意文字列５フィールドの最大文字数です。</summary>
		public const int Text5Length = 256;
		private string m_Text5 = string.Empty;
		/// <summary>任意数値１フィールドのキャプションです。</summary>
		public const string Number1Caption = "任意数値１";
		private decimal m_Number1;
		/// <summary>任意数値２フィールドのキャプションです。</summary>
		public const string Number2Caption = "任意数値２";
		private decimal m_Number2;
		/// <summary>任意数値３フィールドのキャプションです。</summary>
		public const string Number3Caption = "任意数値３";
		private decimal m_Number3;
		/// <summary>任意数値４フィールドのキャプションです。</summary>
		public const string Number4Caption = "任意数値４";
		private decimal m_Number4;
		/// <summary>任意数値５フィールドのキャプションです。</summary>
		public const string Number5Caption = "任意数値５";
		private decimal m_Number5;
		/// <summary>転送状態フィールドのキャプションです。</summary>
		public const string StateCaption = "転送状態";
		private TransferState m_State;
		/// <summary>更新日付時間フィールドのキャプションです。</summary>
		public const string UpdateTimeCaption = "更新日付時間";
		private DateTime m_UpdateTime;
		/// <summary>受入元フィールドのキャプションです。</summary>
		public const string SourceCaption = "受入元";
		private DealDataSource m_Source;
		/// <summary>適格請求書発行事業者の登録番号フィールドのキャプションです。</summary>
		public const string RegistrationNumberCaption = "適格請求書発行事業者の登録番号";
		/// <summary>適格請求書発行事業者の登録番号フィールドの最大文字数です。</summary>
		public const int RegistrationNumberLength = 14;
		private string m_RegistrationNumber = string.Empty;
		/// <summary>受信デジタルインボイスデータIDフィールドのキャプションです。</summary>
		public const string ReceivedEInvoiceIdCaption = "受信デジタルインボイスデータID";
		private int m_ReceivedEInvoiceId;

		/// <summary>
		/// Validate does not cover this value, and it has no caption or length constant.
		/// </summary>
		public int Duplicate {
			get;
			set;
		}

		#region IBusinessEntityBase メンバ
		/// <summary>
		/// Requires the id to pass CheckGreater against 0 under IdCaption. The tag goes to the
		/// validator so a failure can report which value was processed. The method is static so a
		/// single value can be checked before it is assigned.
		/// </summary>
		public static bool ValidateId(int id, bool throwOnError, object tag) {
			// ValidateItemHelper receives throwOnError together with the delegate holding the
			// checks, and its result is what this method returns.
			return (BusinessEntityBase.ValidateItemHelper(throwOnError, delegate () {
				EntityValidator.CheckGreater(id, 0, IdCaption, tag);
			}));
		}
		/// <summary>
		/// Checks null first and then length against NumberLength (20). The string validators below
		/// follow the same two-step pattern, each with its own length constant.
		/// </summary>
		public static bool ValidateNumber(string number, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate () {
				EntityValidator.CheckNull(number, NumberCaption, tag);
				// Length is checked on the value as passed. A value set through the Number
				// property has already lost its trailing whitespace.
				EntityValidator.CheckLength(number, NumberLength, NumberCaption, tag);
			}));
		}
		/// <summary>
		/// Checks the value against the IncomeExpenditureType enum type given with typeof.
		/// ValidateState and ValidateSource do the same for their own enums.
		/// </summary>
		public static bool ValidateIncomeExpenditureType(IncomeExpenditureType incomeExpenditureType, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate () {
				EntityValidator.CheckEnum(incomeExpenditureType, typeof(IncomeExpenditureType), IncomeExpenditureTypeCaption, tag);
			}));
		}
		/// <summary>
		/// Only the emptiness check applies; no range is tested for the date.
		/// </summary>
		public static bool ValidateDate(IntDate date, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate () {
				EntityValidator.CheckDateEmpty(date, false, DateCaption, tag);
			}));
		}

		public static bool ValidateCustomer(string customer, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate () {
				EntityValidator.CheckNull(customer, CustomerCaption, tag);
				EntityValidator.CheckLength(customer, CustomerLength, CustomerCaption, tag);
			}));
		}
		public static bool ValidateBu(string bu, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate () {
				EntityValidator.CheckNull(bu, BuCaption, tag);
				EntityValidator.CheckLength(bu, BuLength, BuCaption, tag);
			}));
		}
		public static bool ValidateItem(string item, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate () {
				EntityValidator.CheckNull(item, ItemCaption, tag);
				EntityValidator.CheckLength(item, ItemLength, ItemCaption, tag);
			}));
		}
		public static bool ValidateSummary(string summary, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate () {
				EntityValidator.CheckNull(summary, SummaryCaption, tag);
				EntityValidator.CheckLength(summary, SummaryLength, SummaryCaption, tag);
			}));
		}
		public static bool ValidateURL(string uRL, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate () {
				EntityValidator.CheckNull(uRL, URLCaption, tag);
				EntityValidator.CheckLength(uRL, URLLength, URLCaption, tag);
			}));
		}
		public static bool ValidateText1(string text1, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate () {
				EntityValidator.CheckNull(text1, Text1Caption, tag);
				EntityValidator.CheckLength(text1, Text1Length, Text1Caption, tag);
			}));
		}
		public static bool ValidateText2(string text2, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate () {
				EntityValidator.CheckNull(text2, Text2Caption, tag);
				EntityValidator.CheckLength(text2, Text2Length, Text2Caption, tag);
			}));
		}
		public static bool ValidateText3(string text3, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate () {
				EntityValidator.CheckNull(text3, Text3Caption, tag);
				EntityValidator.CheckLength(text3, Text3Length, Text3Caption, tag);
			}));
		}
		public static bool ValidateText4(string text4, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate () {
				EntityValidator.CheckNull(text4, Text4Caption, tag);
				EntityValidator.CheckLength(text4, Text4Length, Text4Caption, tag);
			}));
		}
		public static bool ValidateText5(string text5, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate () {
				EntityValidator.CheckNull(text5, Text5Caption, tag);
				EntityValidator.CheckLength(text5, Text5Length, Text5Caption, tag);
			}));
		}
		public static bool ValidateState(TransferState state, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate () {
				EntityValidator.CheckEnum(state, typeof(TransferState), StateCaption, tag);
			}));
		}
		public static bool ValidateSource(DealDataSource source, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate () {
				EntityValidator.CheckEnum(source, typeof(DealDataSource), SourceCaption, tag);
			}));
		}
		/// <summary>
		/// Runs three steps in order: the null check, the exact-length check against
		/// RegistrationNumberLength (14) with the extra true flag, and then the check-digit test.
		/// </summary>
		public static bool ValidateRegistrationNumber(string registrationNumber, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate () {

				EntityValidator.CheckNull(registrationNumber, RegistrationNumberCaption, tag);
				EntityValidator.CheckEqualLength(registrationNumber, RegistrationNumberLength, true, RegistrationNumberCaption, tag);
				// An empty value skips this block, so only a non-empty number is passed to
				// InvoiceIssuerTool for the check-digit test.
				if (!string.IsNullOrEmpty(registrationNumber)) {

					// 適格請求書発行事業者の登録番号の数値部分が、正規の検査用数字かどうかのチェック
					if (!InvoiceIssuerTool.ValidateRegistrationNumber(registrationNumber)) {
						// Throws with the offending number as the first argument and the tag, so
						// Validate collects this message like any other field error.
						throw new TormetoBEException(registrationNumber,
							$"{RegistrationNumberCaption}の検査用数字が正しく設定されていません。", tag);
					}
				}
			}));
		}
		/// <summary>
		/// 取引データ税内訳情報フィールドの入力チェック
		/// </summary>
		/// <param name="beDealTaxBreakdownList">取引データ税内訳一覧</param>
		/// <param name="throwOnError">エラー時に例外を発生させるかどうかを示す値。</param>
		/// <param name="tag">エラーが発生した場合に例外のProcessedItem値としてアプリケーションに返される値。</param>
		/// <returns>正常な場合はtrue、エラーが発生した場合はfalseを返します。</returns>
		/// <remarks></remarks>
		public static bool ValidateTaxBreakdownList(List<BEDealTaxBreakdown> beDealTaxBreakdownList, bool throwOnError, object tag) {
			return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate () {
				// The loop below reads Count and indexes the list, so the list itself is
				// null-checked first.
				EntityValidator.CheckNull(beDealTaxBreakdownList, TaxBreakdownListCaption, tag);
				// 先頭から順に処理
				for (int index = 0; index < beDealTaxBreakdownList.Count; index++) {
					var beDealTaxBreakdown = beDealTaxBreakdownList[index];
					// 入力チェック
					EntityValidator.CheckNull(beDealTaxBreakdown, "取引データ税内訳情報", tag);
					// Each entry uses its own Validate, and only the zero-based index goes into
					// the message, not the entry's own error text. The throw leaves the delegate,
					// so the first failing entry ends the loop. Example: with three entries where
					// the second is invalid, the message names index 1.
					if (!beDealTaxBreakdown.Validate()) {
						throw new TormetoBEException($"index {index} 番目の取引データ税内訳情報が不正です。");
					}
				}
			});
		}

		/// <summary>
		/// Same rule as ValidateId, applied to ReceivedEInvoiceId against 0.
		/// </summary>
		public static bool ValidateReceivedEInvoiceId(int receivedEInvoiceId, bool throwOnError, object tag) {
			return (ValidateItemHelper(throwOnError, delegate () {
				EntityValidator.CheckGreater(receivedEInvoiceId, 0, ReceivedEInvoiceIdCaption, tag);
			}));
		}

		/// <summary>
		/// Calls each field validator with throwOnError true and catches TormetoBEException per
		/// call, so one bad field does not hide the others. Money, ImportDateTime, UpdateTime,
		/// Number1 to Number5 and Duplicate have no validator here and are not checked.
		/// </summary>
		public bool Validate() {
			StringBuilder error = new StringBuilder();
			// Cleared first so that a message from an earlier failing run does not remain after
			// this run passes.
			m_InvalidMessage = string.Empty;
			#region 各プロパティについてチェック
			try {
				// The field value doubles as the tag, so a failure carries the offending value.
				ValidateId(this.Id, true, this.Id);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateNumber(this.Number, true, this.Number);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateIncomeExpenditureType(this.IncomeExpenditureType, true, this.IncomeExpenditureType);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateDate(this.Date, true, this.Date);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateCustomer(this.Customer, true, this.Customer);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateBu(this.Bu, true, this.Bu);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateItem(this.Item, true, this.Item);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateSummary(this.Summary, true, this.Summary);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateURL(this.URL, true, this.URL);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateText1(this.Text1, true, this.Text1);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateText2(this.Text2, true, this.Text2);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateText3(this.Text3, true, this.Text3);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateText4(this.Text4, true, this.Text4);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateText5(this.Text5, true, this.Text5);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateState(this.State, true, this.State);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				// The tax list is checked here, before Source, so its messages take this position
				// in the joined text. The list itself serves as the tag.
				ValidateTaxBreakdownList(this.TaxBreakdownList, true, this.TaxBreakdownList);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateSource(this.Source, true, this.Source);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				ValidateRegistrationNumber(this.RegistrationNumber, true, this.RegistrationNumber);
			} catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			try {
				// This is the last check, so its message, if any, ends the joined text.
				ValidateReceivedEInvoiceId(this.ReceivedEInvoiceId, true, this.ReceivedEInvoiceId);
			}
			catch (TormetoBEException e) {
				error.AppendLine(e.Message);
			}
			#endregion
			// Any appended line means a failure. Example: a 21-character Number and an undefined
			// State value give two lines, in call order. They are stored for GetInvalidMessage and
			// the method returns false.
			if (error.Length > 0) {
				m_InvalidMessage = error.ToString();
				return false;
			}
			// Reached only when every check passed, so m_InvalidMessage stays empty from the
			// reset.
			return true;
		}
		#endregion
		// END (IBusinessEntityBase メンバ)
		#region プロパティの実装
		/// <summary> 取引データIDフィールドの値です。</summary>
		[ToStringParameter()]
		public int Id {
			get { return m_Id; }
			// Assignment does no checking; Id is tested only when Validate or ValidateId runs.
			set { m_Id = value; }
		}
		/// <summary> 証憑番号フィールドの値です。</summary>
		public string Number {
			get { return m_Number; }
			// Null becomes empty and trailing whitespace is removed, while leading spaces are
			// kept. For example, "A001  " is stored as "A001" (4 characters). The other string
			// setters do the same.
			set { m_Number = (value ?? string.Empty).TrimEnd(); }
		}
		/// <summary> 収支区分フィールドの値です。</summary>
		[ToStringParameter()]
		public IncomeExpenditureType IncomeExpenditureType {
			get { return m_IncomeExpenditureType; }
			set { m_IncomeExpenditureType = value; }
		}
		/// <summary> 発生日フィールドの値です。</summary>
		public IntDate Date {
			get { return m_Date; }
			set { m_Date = value; }
		}
		/// <summary> 取込日フィールドの値です。</summary>
		public DateTime ImportDateTime {
			get { return m_ImportDateTime; }
			set { m_ImportDateTime = value; }
		}
		/// <summary> 取引先フィールドの値です。</summary>
		public string Customer {
			get { return m_Customer; }
			set { m_Customer = (value ?? string.Empty).TrimEnd(); }
		}
		/// <summary> 金額フィールドの値です。</summary>
		public decimal Money {
			get { return m_Money; }
			set { m_Money = value; }
		}
		/// <summary> 部門フィールドの値です。</summary>
		public string Bu {
			get { return m_Bu; }
			set { m_Bu = (value ?? string.Empty).TrimEnd(); }
		}
		/// <summary> 品目フィールドの値です。</summary>
		public string Item {
			get { return m_Item; }
			set { m_Item = (value ?? string.Empty).TrimEnd(); }
		}
		/// <summary> 摘要フィールドの値です。</summary>
		public string Summary {
			get { return m_Summary; }
			set { m_Summary = (value ?? string.Empty).TrimEnd(); }
		}
		/// <summary> 画像URLフィールドの値です。</summary>
		public string URL {
			get { return m_URL; }
			set { m_URL = (value ?? string.Empty).TrimEnd(); }
		}
		/// <summary> 任意文字列１フィールドの値です。</summary>
		public string Text1 {
			get { return m_Text1; }
			set { m_Text1 = (value ?? string.Empty).TrimEnd(); }
		}
		/// <summary> 任意文字列２フィールドの値です。</summary>
		public string Text2 {
			get { return m_Text2; }
			set { m_Text2 = (value ?? string.Empty).TrimEnd(); }
		}
		/// <summary> 任意文字列３フィールドの値です。</summary>
		public string Text3 {
			get { return m_Text3; }
			set { m_Text3 = (value ?? string.Empty).TrimEnd(); }
		}
		/// <summary> 任意文字列４フィールドの値です。</summary>
		public string Text4 {
			get { return m_Text4; }
			set { m_Text4 = (value ?? string.Empty).TrimEnd(); }
		}
		/// <summary> 任意文字列５フィールドの値です。</summary>
		public string Text5 {
			get { return m_Text5; }
			set { m_Text5 = (value ?? string.Empty).TrimEnd(); }
		}
		/// <summary> 任意数値１フィールドの値です。</summary>
		public decimal Number1 {
			get { return m_Number1; }
			set { m_Number1 = value; }
		}
		/// <summary> 任意数値２フィールドの値です。</summary>
		public decimal Number2 {
			get { return m_Number2; }
			set { m_Number2 = value; }
		}
		/// <summary> 任意数値３フィールドの値です。</summary>
		public decimal Number3 {
			get { return m_Number3; }
			set { m_Number3 = value; }
		}
		/// <summary> 任意数値４フィールドの値です。</summary>
		public decimal Number4 {
			get { return m_Number4; }
			set { m_Number4 = value; }
		}
		/// <summary> 任意数値５フィールドの値です。</summary>
		public decimal Number5 {
			get { return m_Number5; }
			set { m_Number5 = value; }
		}
		/// <summary> 転送状態フィールドの値です。</summary>
		[ToStringParameter()]
		public TransferState State {
			get { return m_State; }
			set { m_State = value; }
		}
		/// <summary> 更新日付時間フィールドの値です。</summary>
		public DateTime UpdateTime {
			get { return m_UpdateTime; }
			set { m_UpdateTime = value; }
		}
		/// <summary> 受入元フィールドの値です。</summary>
		public DealDataSource Source {
			get { return m_Source; }
			set { m_Source = value; }
		}
		/// <summary> 適格請求書発行事業者の登録番号フィールドの値です。</summary>
		public string RegistrationNumber {
			get { return m_RegistrationNumber; }
			// Trimmed like the other strings, so the 14-character equality check sees the value
			// without trailing blanks.
			set { m_RegistrationNumber = (value ?? string.Empty).TrimEnd(); }
		}
		/// <summary> 受信デジタルインボイスデータIDフィールドの値です。</summary>
		[ToStringParameter()]
		public int ReceivedEInvoiceId
		{
			get { return m_ReceivedEInvoiceId; }
			set { m_ReceivedEInvoiceId = value; }
		}
		#endregion
		#region プロパティの実装(IBusinessEntityBase メンバ)
		/// <summary>
		/// Returns the text stored by the last Validate call. It is empty if Validate has not run
		/// or if the last run passed.
		/// </summary>
		public string GetInvalidMessage() {
			return m_InvalidMessage;
		}
		#endregion
		#region ICloneable メンバ
		/// <summary>
		/// Copies through BusinessEntityBase.CopyTo; no field is handled here.
		/// </summary>
		public void CopyTo(BEDealData obj) {
			base.CopyTo(obj);
		}
		/// <summary>
		/// Hides the base Clone to return the typed entity. The cast succeeds only if the base
		/// clone is a BEDealData instance.
		/// </summary>
		new public BEDealData Clone() {
			return (BEDealData)base.Clone();
		}
		#endregion

		/// <summary>
		/// エンティティの表示名を取得する
		/// </summary>
		public string DisplayEntity {
			// Always returns MasterName; the builder holds nothing else.
			get {
				StringBuilder sb = new StringBuilder();
				sb.Append(BEDealData.MasterName);
				return sb.ToString();
			}
		}
	}
}
