/*
 * Holds one journal line of a deal's transfer log: a main side and a match side of account
 * elements, a summary, the numbered number, money, text and date slots, and a link to the deal
 * data. The class offers static per-field validators and editing methods that keep the tax figures
 * of each side consistent. Editing methods reach a side through CreateAccessor. When that side has
 * no account set, they update the accessor directly; otherwise they hand the write to BEInputSlip
 * helpers. Account, sub-account and small-account writes share m_NeedToSaveTax, so a cascade from
 * WriteKmk through WriteHojo to WriteSho can keep a tax class that is already chosen. Invoice
 * tax-class switching reads the opposite side of this row and of the rows above it in the caller's
 * list, and Validate gathers every failing check into one message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 取引仕訳転送ログを表すビジネスエンティティクラスです。
	/// </summary>
	/// <remarks>
	/// 
	///  機 能 説 明           財務会計システム 取引仕訳転送ログ業務データ
	/// 
	/// 【説明】
	/// 
	/// 取引仕訳転送ログを表すビジネスエンティティクラスです。
	/// </remarks>
	[Serializable]
	public class BEDealReceivedJournal : BusinessEntityBase, IBusinessEntityBase, IKmkMasterLock, IBuMasterLock, ICloneable, IReferenceMgrId, IMgrMasterLock, IEntityUpdateTime
	{
		internal const string EntityName = "取引仕訳転送ログ";
		/// <summary>
		/// Item name that WriteMoney passes to BEDealJournalElements.ValidateMoney for both sides,
		/// so a money error on the match side is reported under this same caption.
		/// </summary>
		private const string MoneyCaption = "税抜金額";

		#region Properties

		/// <summary>
		/// 取引データIDを取得または設定します。
		/// </summary>
		public int DealDataId { get; set; }

		/// <summary>
		/// 行番号を取得または設定します。
		/// </summary>
		public int LineNumber { get; set; }

		/// <summary>
		/// 区分IDを取得または設定します。
		/// </summary>
		public int MgrId { get; set; }

		/// <summary>
		/// 入力事業区分IDを取得または設定します。
		/// </summary>
		public int InputUserMgrId { get; set; }

		/// <summary>
		/// 入力拠点IDを取得または設定します。
		/// </summary>
		public int InputUserBuGroupId { get; set; }

		/// <summary>
		/// 主科目明細を取得または設定します。
		/// </summary>
		public BEDealJournalElements MainElements { get; set; }

		/// <summary>
		/// 反対科目明細を取得または設定します。
		/// </summary>
		public BEDealJournalElements MatchElements { get; set; }

		/// <summary>
		/// 摘要を取得または設定します。
		/// </summary>
		public BEDealJournalSummary JournalSummary { get; set; }

		/// <summary>
		/// 数字１を取得または設定します。
		/// </summary>
		public string Number1
		{
			// Number1 and Number2 have no storage of their own and go through JournalSummary. They
			// throw NullReferenceException if JournalSummary has been set to null; the constructor
			// creates it.
			get { return this.JournalSummary.Number1; }
			set { this.JournalSummary.Number1 = value; }
		}

		/// <summary>
		/// 数字２を取得または設定します。
		/// </summary>
		public string Number2
		{
			get { return this.JournalSummary.Number2; }
			set { this.JournalSummary.Number2 = value; }
		}

		/// <summary>
		/// 数字３を取得または設定します。
		/// </summary>
		public string Number3 { get; set; }

		/// <summary>
		/// 数字４を取得または設定します。
		/// </summary>
		public string Number4 { get; set; }

		/// <summary>
		/// 数字５を取得または設定します。
		/// </summary>
		public string Number5 { get; set; }

		/// <summary>
		/// 金額１を取得または設定します。
		/// </summary>
		public decimal Money1 { get; set; }

		/// <summary>
		/// 金額２を取得または設定します。
		/// </summary>
		public decimal Money2 { get; set; }

		/// <summary>
		/// 金額３を取得または設定します。
		/// </summary>
		public decimal Money3 { get; set; }

		/// <summary>
		/// 金額４を取得または設定します。
		/// </summary>
		public decimal Money4 { get; set; }

		/// <summary>
		/// 金額５を取得または設定します。
		/// </summary>
		public decimal Money5 { get; set; }

		/// <summary>
		/// 文字列１を取得または設定します。
		/// </summary>
		public string Text1 { get; set; }

		/// <summary>
		/// 文字列２を取得または設定します。
		/// </summary>
		public string Text2 { get; set; }

		/// <summary>
		/// 文字列３を取得または設定します。
		/// </summary>
		public string Text3 { get; set; }

		/// <summary>
		/// 文字列４を取得または設定します。
		/// </summary>
		public string Text4 { get; set; }

		/// <summary>
		/// 文字列５を取得または設定します。
		/// </summary>
		public string Text5 { get; set; }

		/// <summary>
		/// 日付１を取得または設定します。
		/// </summary>
		public IntDate Date1 { get; set; }

		/// <summary>
		/// 日付２を取得または設定します。
		/// </summary>
		public IntDate Date2 { get; set; }

		/// <summary>
		/// 日付３を取得または設定します。
		/// </summary>
		public IntDate Date3 { get; set; }

		/// <summary>
		/// 日付４を取得または設定します。
		/// </summary>
		public IntDate Date4 { get; set; }

		/// <summary>
		/// 日付５を取得または設定します。
		/// </summary>
		public IntDate Date5 { get; set; }

		/// <summary>
		/// 転送先仕訳日付を取得または設定します。
		/// </summary>
		public IntDate JournalDate { get; set; }

		/// <summary>
		/// 転送先仕訳伝票番号を取得または設定します。
		/// </summary>
		public int JournalNumber { get; set; }

		/// <summary>
		/// 更新時刻を取得または設定します。
		/// </summary>
		public DateTime UpdateTime { get; set; }

		/// <summary>
		/// ラベルIDを取得または設定します。
		/// </summary>
		public int LabelId { get; set; }

		/// <summary>
		/// ラベル文字列を取得または設定します。
		/// </summary>
		public string LabelString { get; set; }

		/// <summary>
		/// 内部取引区分を取得または設定します。
		/// </summary>
		public InTranType InTranType { get; set; }

		/// <summary>
		/// 仕訳作成済みフラグを取得または設定します。
		/// </summary>
		public bool IsJournalCreate { get; set; }

		/// <summary>
		/// 取引データを取得または設定します。
		/// </summary>
		public BEDealData BEDealData { get; set; }

		/// <summary>
		/// 伝票日付を取得します。
		/// </summary>
		public IntDate InputDate
		{
			// BEDealData is not created by the constructor. The caller must assign it before using
			// InputDate or any Input or Readjust method, since those pass BEDealData.Date into the
			// tax-class logic.
			get { return this.BEDealData.Date; }
		}

		/// <summary>
		/// KmkMasterLockTypeを取得するプロパティです。
		/// </summary>
		public MasterLockType KmkLockType { get; set; }

		/// <summary>
		/// MgrMasterLockTypeを取得するプロパティです。
		/// </summary>
		public MasterLockType MgrLockType { get; set; }

		/// <summary>
		/// BuMasterLockTypeを取得するプロパティです。
		/// </summary>
		public MasterLockType BuLockType { get; set; }

		/// <summary>
		/// DR合計金額を取得するプロパティです。
		/// </summary>
		public decimal DrTotalMoney { get; set; }

		/// <summary>
		/// CR合計金額を取得するプロパティです。
		/// </summary>
		public decimal CrTotalMoney { get; set; }

		#endregion

		#region Fields

		/// <summary>
		/// Carries a decision from WriteKmk into WriteHojo and WriteSho. WriteKmk assigns it, and
		/// the other two only AND more conditions into it. A direct call to WriteHojo or WriteSho
		/// therefore starts from whatever value the previous write left here.
		/// </summary>
		private bool m_NeedToSaveTax;

		/// <summary>
		/// Starts empty, so GetInvalidMessage returns an empty string until Validate finds an
		/// error.
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		#endregion

		#region Items Validation Methods

		#region Class Item Validation Methods

		/// <summary>
		/// Each static validator wraps its EntityValidator checks in a delegate and hands it to
		/// ValidateItemHelper along with throwOnError; tag is passed through to every check.
		/// Validate calls them with throwOnError true and catches TormetoBEException. DealDataId is
		/// checked against 1, while the other ID validators check against 0.
		/// </summary>
		public static bool ValidateDealDataId(int dealDataId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(dealDataId, 1, "取引データID", tag);
			});
		}

		public static bool ValidateLineNumber(int lineNumber, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// The line number is bounded below through CheckGreater with 1 and above through
				// CheckLessThan with 999.
				EntityValidator.CheckGreater(lineNumber, 1, "行番号", tag);
				EntityValidator.CheckLessThan(lineNumber, 999, "行番号", tag);
			});
		}

		public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// The caption for this check comes from BEDealReceivedJournalLog rather than a
				// literal, as do the Dr and Cr BU captions below.
				EntityValidator.CheckGreater(mgrId, 0, BEDealReceivedJournalLog.MgrIdCaption, tag);
			});
		}

		public static bool ValidateInputUserMgrId(int inputUserMgrId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(inputUserMgrId, 0, "入力事業区分ID", tag);
			});
		}

		public static bool ValidateInputUserBuGroupId(int inputUserBuGroupId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(inputUserBuGroupId, 0, "入力拠点ID", tag);
			});
		}

		/// <summary>
		/// The Dr and Cr ID validators all apply a single CheckGreater against 0 and differ only in
		/// their captions.
		/// </summary>
		public static bool ValidateDrBuId(int drBuId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(drBuId, 0, BEDealReceivedJournalLog.DrBuIdCaption, tag);
			});
		}

		public static bool ValidateDrKmkId(int drKmkId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(drKmkId, 0, "借方科目ID", tag);
			});
		}

		public static bool ValidateDrHojoId(int drHojoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(drHojoId, 0, "借方補助・中科目ID", tag);
			});
		}

		public static bool ValidateDrShoId(int drShoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(drShoId, 0, "借方小科目ID", tag);
			});
		}

		public static bool ValidateDrTaxClassId(int drTaxClassId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(drTaxClassId, 0, "借方税区分ID", tag);
			});
		}

		public static bool ValidateDrTaxCalcMode(TaxCalcMode drTaxCalcMode, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// Checks the value against the TaxCalcMode enum type. NeedsCalcTaxMoneyMode later
				// throws for any value other than its four listed members.
				EntityValidator.CheckEnum(drTaxCalcMode, typeof(TaxCalcMode), "借方税計算モード", tag);
			});
		}

		public static bool ValidateDrMoney(decimal drMoney, bool throwOnError, object tag)
		{
			return ValidateMoney(drMoney, throwOnError, "借方税抜金額", tag);
		}

		/// <summary>
		/// Shared by ValidateDrMoney and ValidateCrMoney, so both sides get the same bounds,
		/// -99999999999 and 999999999999, and the same CheckZeroEnd with 0. itemName changes only
		/// the caption in messages.
		/// </summary>
		public static bool ValidateMoney(decimal money, bool throwOnError, string itemName, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(money, -99999999999m, itemName, tag);
				EntityValidator.CheckLessThan(money, 999999999999m, itemName, tag);
				EntityValidator.CheckZeroEnd(money, 0, itemName, tag);
			});
		}

		public static bool ValidateDrTaxMoney(decimal drTaxMoney, bool throwOnError, object tag)
		{
			return ValidateTaxMoney(drTaxMoney, throwOnError, "借方消費税額", tag);
		}

		/// <summary>
		/// Tax bounds are one digit narrower on each side than ValidateMoney's: -9999999999 and
		/// 99999999999. AdjustDiffMoneyZeroCore uses this same pair to refuse a balancing figure.
		/// </summary>
		public static bool ValidateTaxMoney(decimal taxMoney, bool throwOnError, string itemName, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(taxMoney, -9999999999m, itemName, tag);
				EntityValidator.CheckLessThan(taxMoney, 99999999999m, itemName, tag);
				EntityValidator.CheckZeroEnd(taxMoney, 0, itemName, tag);
			});
		}

		public static bool ValidateCrBuId(int crBuId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(crBuId, 0, BEDealReceivedJournalLog.CrBuIdCaption, tag);
			});
		}

		public static bool ValidateCrKmkId(int crKmkId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(crKmkId, 0, "貸方科目ID", tag);
			});
		}

		public static bool ValidateCrHojoId(int crHojoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(crHojoId, 0, "貸方補助・中科目ID", tag);
			});
		}

		public static bool ValidateCrShoId(int crShoId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(crShoId, 0, "貸方小科目ID", tag);
			});
		}

		public static bool ValidateCrTaxClassId(int crTaxClassId, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(crTaxClassId, 0, "貸方税区分ID", tag);
			});
		}

		public static bool ValidateCrTaxCalcMode(TaxCalcMode crTaxCalcMode, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckEnum(crTaxCalcMode, typeof(TaxCalcMode), "貸方税計算モード", tag);
			});
		}

		public static bool ValidateCrMoney(decimal crMoney, bool throwOnError, object tag)
		{
			return ValidateMoney(crMoney, throwOnError, "貸方税抜金額", tag);
		}

		public static bool ValidateCrTaxMoney(decimal crTaxMoney, bool throwOnError, object tag)
		{
			return ValidateTaxMoney(crTaxMoney, throwOnError, "貸方消費税額", tag);
		}

		public static bool ValidateSummary(string summary, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// The summary is required (CheckNull) and limited to 256 by CheckLength.
				EntityValidator.CheckNull(summary, "摘要", tag);
				EntityValidator.CheckLength(summary, 256, "摘要", tag);
			});
		}

		public static bool ValidateNumber1(string number1, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// Number1 is required, limited to 6 and checked for half-width characters and
				// spaces. Number2 below applies the same checks with a limit of 23.
				EntityValidator.CheckNull(number1, "数字１", tag);
				EntityValidator.CheckLength(number1, 6, "数字１", tag);
				EntityValidator.CheckHarfCharacters(number1, "数字１", tag);
				AccEntityValidator.CheckSpace(number1, "数字１", tag);
			});
		}

		public static bool ValidateNumber2(string number2, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckNull(number2, "数字２", tag);
				EntityValidator.CheckLength(number2, 23, "数字２", tag);
				EntityValidator.CheckHarfCharacters(number2, "数字２", tag);
				AccEntityValidator.CheckSpace(number2, "数字２", tag);
			});
		}

		public static bool ValidateNumber3(string number3, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// Number3 to Number5 are optional: a null value skips every check, while an empty
				// or non-null string still goes through length, half-width and space checks with a
				// limit of 40.
				if (number3 != null)
				{
					EntityValidator.CheckLength(number3, 40, "数字３", tag);
					EntityValidator.CheckHarfCharacters(number3, "数字３", tag);
					AccEntityValidator.CheckSpace(number3, "数字３", tag);
				}
			});
		}

		public static bool ValidateNumber4(string number4, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				if (number4 != null)
				{
					EntityValidator.CheckLength(number4, 40, "数字４", tag);
					EntityValidator.CheckHarfCharacters(number4, "数字４", tag);
					AccEntityValidator.CheckSpace(number4, "数字４", tag);
				}
			});
		}

		public static bool ValidateNumber5(string number5, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				if (number5 != null)
				{
					EntityValidator.CheckLength(number5, 40, "数字５", tag);
					EntityValidator.CheckHarfCharacters(number5, "数字５", tag);
					AccEntityValidator.CheckSpace(number5, "数字５", tag);
				}
			});
		}

		public static bool ValidateMoney1(decimal money1, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// The 金額 fields pass 4 to CheckZeroEnd, where ValidateMoney passes 0. They also
				// limit the integer part with CheckIntegerDigits at 13, on top of the wider bounds
				// used here.
				EntityValidator.CheckGreater(money1, -999999999999.9999m, "金額１", tag);
				EntityValidator.CheckLessThan(money1, 9999999999999.9999m, "金額１", tag);
				EntityValidator.CheckZeroEnd(money1, 4, "金額１", tag);
				AccEntityValidator.CheckIntegerDigits(money1, 13, "金額１", tag);
			});
		}

		public static bool ValidateMoney2(decimal money2, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(money2, -999999999999.9999m, "金額２", tag);
				EntityValidator.CheckLessThan(money2, 9999999999999.9999m, "金額２", tag);
				EntityValidator.CheckZeroEnd(money2, 4, "金額２", tag);
				AccEntityValidator.CheckIntegerDigits(money2, 13, "金額２", tag);
			});
		}

		public static bool ValidateMoney3(decimal money3, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(money3, -999999999999.9999m, "金額３", tag);
				EntityValidator.CheckLessThan(money3, 9999999999999.9999m, "金額３", tag);
				EntityValidator.CheckZeroEnd(money3, 4, "金額３", tag);
				AccEntityValidator.CheckIntegerDigits(money3, 13, "金額３", tag);
			});
		}

		public static bool ValidateMoney4(decimal money4, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(money4, -999999999999.9999m, "金額４", tag);
				EntityValidator.CheckLessThan(money4, 9999999999999.9999m, "金額４", tag);
				EntityValidator.CheckZeroEnd(money4, 4, "金額４", tag);
				AccEntityValidator.CheckIntegerDigits(money4, 13, "金額４", tag);
			});
		}

		public static bool ValidateMoney5(decimal money5, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(money5, -999999999999.9999m, "金額５", tag);
				EntityValidator.CheckLessThan(money5, 9999999999999.9999m, "金額５", tag);
				EntityValidator.CheckZeroEnd(money5, 4, "金額５", tag);
				AccEntityValidator.CheckIntegerDigits(money5, 13, "金額５", tag);
			});
		}

		public static bool ValidateText1(string text1, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// Text1 to Text5 get only a length check at 256, with no null, half-width or space
				// check.
				EntityValidator.CheckLength(text1, 256, "文字列１", tag);
			});
		}

		public static bool ValidateText2(string text2, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckLength(text2, 256, "文字列２", tag);
			});
		}

		public static bool ValidateText3(string text3, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckLength(text3, 256, "文字列３", tag);
			});
		}

		public static bool ValidateText4(string text4, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckLength(text4, 256, "文字列４", tag);
			});
		}

		public static bool ValidateText5(string text5, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckLength(text5, 256, "文字列５", tag);
			});
		}

		public static bool ValidateDate1(IntDate date1, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// Date1 to Date5 accept the whole IntDate.MinDate to IntDate.MaxDate range, with
				// the same true flag passed to CheckDateRange.
				EntityValidator.CheckDateRange(date1, IntDate.MinDate, IntDate.MaxDate, true, "日付１", tag);
			});
		}

		public static bool ValidateDate2(IntDate date2, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckDateRange(date2, IntDate.MinDate, IntDate.MaxDate, true, "日付２", tag);
			});
		}

		public static bool ValidateDate3(IntDate date3, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckDateRange(date3, IntDate.MinDate, IntDate.MaxDate, true, "日付３", tag);
			});
		}

		public static bool ValidateDate4(IntDate date4, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckDateRange(date4, IntDate.MinDate, IntDate.MaxDate, true, "日付４", tag);
			});
		}

		public static bool ValidateDate5(IntDate date5, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckDateRange(date5, IntDate.MinDate, IntDate.MaxDate, true, "日付５", tag);
			});
		}

		public static bool ValidateJournalDate(IntDate journalDate, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				// The journal date goes through CheckDateEmpty with false rather than a range
				// check like the numbered dates.
				EntityValidator.CheckDateEmpty(journalDate, false, "転送先伝票日付", tag);
			});
		}

		public static bool ValidateJournalNumber(int journalNumber, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckGreater(journalNumber, 0, "転送先伝票番号", tag);
			});
		}

		public static bool ValidateInTranType(InTranType inTranType, bool throwOnError, object tag)
		{
			return ValidateItemHelper(throwOnError, delegate()
			{
				EntityValidator.CheckEnum(inTranType, typeof(InTranType), "内部取引区分", tag);
			});
		}

		#endregion

		#region Inter Item Validation Methods

		/// <summary>
		/// Dr maps to the main side and Cr to the match side. Both wrappers end in the same
		/// comparison of stored original tax against a recalculation.
		/// </summary>
		public bool ValidateDrTaxOrgMoney(IInputSlipRefMasterContainer masterContainer)
		{
			return ValidateTaxOrgMoney(BEDealJournalElements.JournalElementType.Main, masterContainer);
		}

		public bool ValidateCrTaxOrgMoney(IInputSlipRefMasterContainer masterContainer)
		{
			return ValidateTaxOrgMoney(BEDealJournalElements.JournalElementType.Match, masterContainer);
		}

		private bool ValidateTaxOrgMoney(BEDealJournalElements.JournalElementType journalElementType, IInputSlipRefMasterContainer masterContainer)
		{
			if (masterContainer == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("masterContainer");
			}
			// The container is checked before CreateAccessor runs, so a null container fails
			// without touching either side.
			return ValidateTaxOrgMoney(this.CreateAccessor(journalElementType), masterContainer);
		}

		private static bool ValidateTaxOrgMoney(IInputSlipDataAccessor accessor, IInputSlipRefMasterContainer masterContainer)
		{
			if (accessor == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("accessor");
			}
			if (masterContainer == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("masterContainer");
			}
			// Recomputes the tax with BEJournalTool.CalcTaxMoney, which also takes the account,
			// sub-account and small-account IDs, unlike this class's private CalcTaxMoney. Only
			// exact equality passes: a stored 100 against a recalculated 99 returns false.
			// WriteTaxMoney changes TaxMoney but not TaxOrgMoney, so a manual tax edit does not
			// affect this result.
			decimal taxOrgMoney = BEJournalTool.CalcTaxMoney(accessor.TaxClassId, accessor.Money, accessor.TaxCalcMode, accessor.KmkId, accessor.HojoId, accessor.ShoId, masterContainer);
			return accessor.TaxOrgMoney == taxOrgMoney;
		}

		#endregion

		#endregion

		#region Other Methods

		#region Data Modify Methods

		#region Class

		/// <summary>
		/// Returns whether MgrId changed. A null mgr throws before anything is written.
		/// </summary>
		public bool InputMgr(BEMgr mgr)
		{
			if (mgr == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("mgr");
			}
			// Re-entering the same mgr returns false and leaves both sides' Bu untouched.
			if (this.MgrId == mgr.Id)
			{
				return false;
			}
			this.MgrId = mgr.Id;
			// InputMainBu takes a mgrId together with the BEBu, so both sides drop any Bu chosen
			// under the previous MgrId.
			BEInputSlip.ClearBu(this.CreateAccessor(BEDealJournalElements.JournalElementType.Main));
			BEInputSlip.ClearBu(this.CreateAccessor(BEDealJournalElements.JournalElementType.Match));
			return true;
		}

		/// <summary>
		/// Mirrors InputMgr with 0 as the empty value. It returns false without clearing Bu when
		/// MgrId is already 0.
		/// </summary>
		public bool ClearMgr()
		{
			if (this.MgrId == 0)
			{
				return false;
			}
			this.MgrId = 0;
			BEInputSlip.ClearBu(this.CreateAccessor(BEDealJournalElements.JournalElementType.Main));
			BEInputSlip.ClearBu(this.CreateAccessor(BEDealJournalElements.JournalElementType.Match));
			return true;
		}

		#endregion


		#region Intra Item

		/// <summary>
		/// Rewrites the match side's money and tax so they balance the main side's gross figure. It
		/// returns false when the figure falls outside the tax-money range.
		/// </summary>
		public bool AdjustCrMoneyForMatchMoney(IInputSlipRefMasterContainer masterContainer)
		{
			if (masterContainer == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("masterContainer");
			}
			return AdjustMoneyForMatchMoney(DrCrMode.Cr, masterContainer);
		}

		private bool AdjustMoneyForMatchMoney(DrCrMode drCrMode, IInputSlipRefMasterContainer masterContainer)
		{
			if (masterContainer == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("masterContainer");
			}
			// Only Dr and Cr are accepted; any other DrCrMode throws before an accessor is built.
			if ((drCrMode != DrCrMode.Dr) && (drCrMode != DrCrMode.Cr))
			{
				throw AccExceptionFactory.CreateInvalidEnumException("drCrMode");
			}
			// In Cr mode the main side is the source and the match side is overwritten; Dr mode
			// swaps the two.
			var leftAccessor = ((drCrMode == DrCrMode.Cr) ? this.CreateAccessor(BEDealJournalElements.JournalElementType.Main) : this.CreateAccessor(BEDealJournalElements.JournalElementType.Match));
			var rightAccessor = (drCrMode == DrCrMode.Cr) ? this.CreateAccessor(BEDealJournalElements.JournalElementType.Match) : this.CreateAccessor(BEDealJournalElements.JournalElementType.Main);
			// The source's gross figure includes its tax only in TaxIncludedCalc mode. For
			// example, money 1000 with tax 100 gives 1100 there, but 1000 in any other mode.
			decimal diffMoney = (((leftAccessor.TaxCalcMode == TaxCalcMode.TaxIncludedCalc) ? (leftAccessor.Money + leftAccessor.TaxMoney) : leftAccessor.Money));
			return AdjustDiffMoneyZeroCore(rightAccessor, diffMoney, masterContainer);
		}

		/// <summary>
		/// Writes diffMoney into the given side, splitting out tax where that side's mode asks for
		/// it. TaxMoney and TaxOrgMoney are set to the same computed tax.
		/// </summary>
		private bool AdjustDiffMoneyZeroCore(IInputSlipDataAccessor accessor, decimal diffMoney, IInputSlipRefMasterContainer masterContainer)
		{
			decimal money = diffMoney;
			// Uses the ValidateTaxMoney bounds. An out-of-range figure returns false with the side
			// unchanged.
			if ((money > 99999999999) || (money < -9999999999))
			{
				return false;
			}
			// The balancing amount is the other side's gross figure, so a 外税 side (TaxIncludedCalc)
			// has its tax taken out of it (TaxOutCalc) and keeps the rest as its money; a 内税 side
			// keeps the gross figure with the tax inside it.
			TaxCalcMode taxCalcMode = (accessor.TaxCalcMode == TaxCalcMode.TaxIncludedCalc) ? TaxCalcMode.TaxOutCalc : accessor.TaxCalcMode;
			// The tax is computed on the full balancing figure, e.g. 1100, before any subtraction,
			// using the side's tax class and the mode chosen above.
			decimal taxMoney = BEJournalTool.CalcTaxMoney(accessor.TaxClassId, money, taxCalcMode, accessor.KmkId, accessor.HojoId, accessor.ShoId, masterContainer);
			var bekmk = masterContainer.GetKmk(accessor.KmkId);
			// With a TaxIncludedCalc side, an account found in the container and not a
			// consumption-tax account, the tax is removed from the money. For example, 1100 with a
			// computed tax of 100 leaves 1000. IsConsumptionTaxKmk runs only when the first two
			// tests pass, and it throws for an unsupported product type.
			if ((accessor.TaxCalcMode == TaxCalcMode.TaxIncludedCalc) && (bekmk != null) && !this.IsConsumptionTaxKmk(bekmk, masterContainer.Comp.ProductType))
			{
				money -= taxMoney;
			}
			accessor.Money = money;
			accessor.TaxMoney = taxMoney;
			accessor.TaxOrgMoney = taxMoney;
			return true;
		}

		/// <summary>
		/// The main side takes its invoice issuer type from match sides at or above rowIndex
		/// (FindCrInvoiceIssuerTypeAbove). The match accessor is passed as the opposite side so
		/// WriteHojo can switch its tax class.
		/// </summary>
		public bool InputMainKmk(BEKmk kmk, IInputSlipRefMasterContainer masterContainer, int rowIndex, List<BEDealReceivedJournal> beDealReceivedJournalList)
		{
			return this.WriteKmk(this.CreateAccessor(BEDealJournalElements.JournalElementType.Main),
				 kmk, 
				 this.BEDealData.Date,
				 this.FindCrInvoiceIssuerTypeAbove(rowIndex, masterContainer, beDealReceivedJournalList),
				 this.CreateAccessor(BEDealJournalElements.JournalElementType.Match), 
				 masterContainer);
		}

		/// <summary>
		/// Delegates straight to BEInputSlip.ClearKmk with no null check here on the container.
		/// </summary>
		public bool ClearMainKmk(IInputSlipRefMasterContainer masterContainer)
		{
			var mainAccessor = this.CreateAccessor(BEDealJournalElements.JournalElementType.Main);
			return BEInputSlip.ClearKmk(mainAccessor, masterContainer);
		}

		/// <summary>
		/// Mirror of InputMainKmk: the match side looks up the issuer type on main sides at or
		/// above rowIndex and treats the main accessor as its opposite side.
		/// </summary>
		public bool InputMatchKmk(BEKmk kmk, IInputSlipRefMasterContainer masterContainer, int rowIndex, List<BEDealReceivedJournal> beDealReceivedJournalList)
		{
			return this.WriteKmk(this.CreateAccessor(BEDealJournalElements.JournalElementType.Match),
				 kmk, 
				 this.BEDealData.Date,
				 this.FindDrInvoiceIssuerTypeAbove(rowIndex, masterContainer, beDealReceivedJournalList),
				 this.CreateAccessor(BEDealJournalElements.JournalElementType.Main),
				 masterContainer);
		}

		public bool ClearMatchKmk(IInputSlipRefMasterContainer masterContainer)
		{
			var matchAccessor = this.CreateAccessor(BEDealJournalElements.JournalElementType.Match);
			return BEInputSlip.ClearKmk(matchAccessor, masterContainer);
		}

		/// <summary>
		/// Returns whether the side changed. It takes either the path that keeps the existing tax
		/// class or the ordinary BEInputSlip.WriteKmk path.
		/// </summary>
		private bool WriteKmk(IInputSlipDataAccessor accessor, BEKmk kmk, IntDate date, InvoiceIssuerType? matchInvoiceIssuerType, IInputSlipDataAccessor matchAccessor, IInputSlipRefMasterContainer masterContainer)
		{
			// Validates the ID with throwOnError true, so a bad ID throws; a null kmk throws
			// NullReferenceException on kmk.Id before that.
			BEJournalData.ValidateKmkId(kmk.Id, true, kmk.Id);
			// The existing tax class is kept only when the side already has one, has no account
			// yet, and the new account carries the 税区分変更可 expansion flag.
			m_NeedToSaveTax = (accessor.TaxClassId != 0) && (accessor.KmkId == 0) && this.CanChangeTaxClass(kmk);
			if (m_NeedToSaveTax == true)
			{
				accessor.KmkId = kmk.Id;
				// When the account has exactly one sub-account or exactly one middle account, the
				// side is cleared and the first child is filled in automatically. The flag is
				// still true at that point, so WriteHojo can keep the tax class too.
				if ((kmk.HojoCount == 1) || (kmk.CyuCount == 1))
				{
					BEInputSlip.ClearHojo(accessor);
					var firstChildHojo = masterContainer.FindChildHojo(kmk.Id).FirstOrDefault();
					if (firstChildHojo != null)
					{
						this.WriteHojo(accessor, firstChildHojo, date, matchInvoiceIssuerType, matchAccessor, masterContainer);
					}
				}
				// Re-applies the side's current TaxClassId through WriteAdjustmentTaxClass instead
				// of taking the account's default.
				BEInputSlip.WriteAdjustmentTaxClass(accessor, accessor.TaxClassId, date, matchInvoiceIssuerType, masterContainer, false);
				return true;
			}
			// Ordinary path, used whenever the conditions above fail.
			return BEInputSlip.WriteKmk(accessor, kmk, date, matchInvoiceIssuerType, matchAccessor, masterContainer, false);
		}

		/// <summary>
		/// Same two paths as WriteKmk, one level down. The opposite side is also passed so its tax
		/// class can follow the chosen sub-account's invoice issuer type.
		/// </summary>
		private bool WriteHojo(IInputSlipDataAccessor accessor, BEHojoSimple hojo, IntDate date, InvoiceIssuerType? matchInvoiceIssuerType, IInputSlipDataAccessor matchAccessor, IInputSlipRefMasterContainer masterContainer)
		{
			BEJournalData.ValidateHojoId(hojo.Id, true, hojo.Id);
			// The flag survives only if the side has no sub-account yet. Called from WriteKmk
			// after ClearHojo, this continues the cascade; called directly, it uses the flag left
			// by the previous write.
			this.m_NeedToSaveTax &= (accessor.HojoId == 0);
			if (this.m_NeedToSaveTax == true)
			{
				accessor.HojoId = hojo.Id;
				// A sub-account with exactly one small account gets that child filled in
				// automatically, again through the shared flag.
				if (hojo.ShoCount == 1)
				{
					BEInputSlip.ClearSho(accessor);
					var firstChildSho = masterContainer.FindChildSho(hojo.Id).FirstOrDefault();
					if (firstChildSho != null)
					{
						this.WriteSho(accessor, firstChildSho, date, matchInvoiceIssuerType, masterContainer);
					}
				}
				BEInputSlip.WriteAdjustmentTaxClass(accessor, accessor.TaxClassId, date, matchInvoiceIssuerType, masterContainer, false);
				// Only a true HojoType.Hojo entry drives a switch of the opposite side's tax
				// class, and only when TaxClassSwitcherForInvoice says that side needs it.
				if ((hojo.HojoType == HojoType.Hojo) && TaxClassSwitcherForInvoice.NeedsSwitchMatchTaxClass(matchAccessor, masterContainer))
				{
					InvoiceIssuerType? invoiceIssuerType = hojo.InvoiceIssuerType;
					// An issuer type of Other is passed to SwitchForInvoice as null.
					if (hojo.InvoiceIssuerType == InvoiceIssuerType.Other)
					{
						invoiceIssuerType = null;
					}
					BEInputSlip.WriteDirectTaxClass(matchAccessor, matchAccessor.SwitchForInvoice(matchAccessor.TaxClassId, date, invoiceIssuerType, masterContainer), masterContainer);
				}
				return true;
			}
			return BEInputSlip.WriteHojo(accessor, hojo, date, matchInvoiceIssuerType, matchAccessor, masterContainer, false);
		}

		/// <summary>
		/// Last level of the cascade; it has no opposite side because it never switches the other
		/// side's tax class.
		/// </summary>
		private bool WriteSho(IInputSlipDataAccessor accessor, BEHojoSimple sho, IntDate date, InvoiceIssuerType? matchInvoiceIssuerType, IInputSlipRefMasterContainer masterContainer)
		{
			BEJournalData.ValidateShoId(sho.Id, true, sho.Id);
			// The flag survives only if the side has no small account yet.
			this.m_NeedToSaveTax &= (accessor.ShoId == 0);
			if (this.m_NeedToSaveTax == true)
			{
				accessor.ShoId = sho.Id;
				BEInputSlip.WriteAdjustmentTaxClass(accessor, accessor.TaxClassId, date, matchInvoiceIssuerType, masterContainer, false);
				return true;
			}
			return BEInputSlip.WriteSho(accessor, sho, date, matchInvoiceIssuerType, masterContainer, false);
		}

		/// <summary>
		/// The direct entry point for a sub-account. m_NeedToSaveTax is not reset here, so the
		/// result can depend on the last WriteKmk, WriteHojo or WriteSho call on this instance.
		/// </summary>
		public bool InputMainHojo(BEHojoSimple hojo, IInputSlipRefMasterContainer masterContainer, int rowIndex, List<BEDealReceivedJournal> beDealReceivedJournalList)
		{
			return this.WriteHojo(this.CreateAccessor(BEDealJournalElements.JournalElementType.Main), 
				 hojo, 
				 this.BEDealData.Date, 
				 this.FindCrInvoiceIssuerTypeAbove(rowIndex, masterContainer, beDealReceivedJournalList),
				 this.CreateAccessor(BEDealJournalElements.JournalElementType.Match),
				 masterContainer);
		}

		public bool InputMatchHojo(BEHojoSimple hojo, IInputSlipRefMasterContainer masterContainer, int rowIndex, List<BEDealReceivedJournal> beDealReceivedJournalList)
		{
			return this.WriteHojo(this.CreateAccessor(BEDealJournalElements.JournalElementType.Match),
				 hojo, 
				 this.BEDealData.Date,
				 this.FindDrInvoiceIssuerTypeAbove(rowIndex, masterContainer, beDealReceivedJournalList),
				 this.CreateAccessor(BEDealJournalElements.JournalElementType.Main),
				 masterContainer);
		}

		/// <summary>
		/// Like InputMainHojo, this does not reset m_NeedToSaveTax before entering WriteSho.
		/// </summary>
		public bool InputMainSho(BEHojoSimple sho, IInputSlipRefMasterContainer masterContainer, int rowIndex, List<BEDealReceivedJournal> beDealReceivedJournalList)
		{
			return this.WriteSho(this.CreateAccessor(BEDealJournalElements.JournalElementType.Main), 
				 sho, 
				 this.BEDealData.Date, 
				 this.FindCrInvoiceIssuerTypeAbove(rowIndex, masterContainer, beDealReceivedJournalList), 
				 masterContainer);
		}

		public bool InputMatchSho(BEHojoSimple sho, IInputSlipRefMasterContainer masterContainer, int rowIndex, List<BEDealReceivedJournal> beDealReceivedJournalList)
		{
			return this.WriteSho(this.CreateAccessor(BEDealJournalElements.JournalElementType.Match),
				 sho, 
				 this.BEDealData.Date, 
				 this.FindDrInvoiceIssuerTypeAbove(rowIndex, masterContainer, beDealReceivedJournalList), 
				 masterContainer);
		}

		/// <summary>
		/// Returns false when the value is unchanged. It validates first and throws on an
		/// out-of-range amount.
		/// </summary>
		public bool InputMainMoney(decimal money, IInputSlipRefMasterContainer masterContainer)
		{
			return this.WriteMoney(this.CreateAccessor(BEDealJournalElements.JournalElementType.Main), money, masterContainer);
		}

		public bool ClearMainMoney(IInputSlipRefMasterContainer masterContainer)
		{
			// Validates zero and then always goes through BEInputSlip.WriteMoney, even when the
			// side has no account. WriteMoney would use the local tax calculation in that case.
			ValidateDrMoney(decimal.Zero, true, decimal.Zero);
			return BEInputSlip.WriteMoney(this.CreateAccessor(BEDealJournalElements.JournalElementType.Main), decimal.Zero, masterContainer);
		}

		public bool InputMatchMoney(decimal money, IInputSlipRefMasterContainer masterContainer)
		{
			return this.WriteMoney(this.CreateAccessor(BEDealJournalElements.JournalElementType.Match), money, masterContainer);
		}

		/// <summary>
		/// The order is: validate the amount, check the container, return false on an unchanged
		/// value, then write.
		/// </summary>
		private bool WriteMoney(IInputSlipDataAccessor accessor, decimal money, IInputSlipRefMasterContainer masterContainer)
		{
			BEDealJournalElements.ValidateMoney(money, true, MoneyCaption, money);
			if (masterContainer == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("masterContainer");
			}
			// An unchanged amount returns false and skips tax recalculation.
			if (accessor.Money == money)
			{
				return false;
			}
			// With no account set, the money is stored and tax is recomputed with the local
			// CalcTaxMoney, which overwrites any manual tax.
			if (accessor.KmkId == 0)
			{
				accessor.Money = money;
				this.CalcTaxMoney(accessor, masterContainer);
				return true;
			}
			return BEInputSlip.WriteMoney(accessor, money, masterContainer);
		}

		public bool ClearMatchMoney(IInputSlipRefMasterContainer masterContainer)
		{
			ValidateCrMoney(decimal.Zero, true, decimal.Zero);
			return BEInputSlip.WriteMoney(this.CreateAccessor(BEDealJournalElements.JournalElementType.Match), decimal.Zero, masterContainer);
		}

		/// <summary>
		/// Sets TaxMoney only, leaving TaxOrgMoney as last calculated. This is how a manual tax
		/// override differs from a recalculation.
		/// </summary>
		public bool InputMainTaxMoney(decimal taxMoney)
		{
			return WriteTaxMoney(this.CreateAccessor(BEDealJournalElements.JournalElementType.Main), taxMoney);
		}

		/// <summary>
		/// Recalculation goes through BEInputSlip.CalcTaxMoney, not the private CalcTaxMoney used
		/// when no account is set.
		/// </summary>
		public bool RecalcMainTaxMoney(IInputSlipRefMasterContainer masterContainer)
		{
			return BEInputSlip.CalcTaxMoney(this.CreateAccessor(BEDealJournalElements.JournalElementType.Main), masterContainer);
		}

		public bool InputMatchTaxMoney(decimal taxMoney)
		{
			return WriteTaxMoney(this.CreateAccessor(BEDealJournalElements.JournalElementType.Match), taxMoney);
		}

		public bool RecalcMatchTaxMoney(IInputSlipRefMasterContainer masterContainer)
		{
			return BEInputSlip.CalcTaxMoney(this.CreateAccessor(BEDealJournalElements.JournalElementType.Match), masterContainer);
		}

		public bool InputMainTaxClass(BETaxClass taxClass, IInputSlipRefMasterContainer masterContainer)
		{
			return this.InputDirectTaxClass(this.CreateAccessor(BEDealJournalElements.JournalElementType.Main), 
				 taxClass, 
				 masterContainer);
		}

		public bool InputMatchTaxClass(BETaxClass taxClass, IInputSlipRefMasterContainer masterContainer)
		{
			return this.InputDirectTaxClass(this.CreateAccessor(BEDealJournalElements.JournalElementType.Match), 
				 taxClass, 
				 masterContainer);
		}

		/// <summary>
		/// Returns whether the tax class changed. Null arguments throw before the side is read.
		/// </summary>
		private bool InputDirectTaxClass(IInputSlipDataAccessor accessor, BETaxClass taxClass, IInputSlipRefMasterContainer masterContainer)
		{
			if (taxClass == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("taxClass");
			}
			if (masterContainer == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("masterContainer");
			}
			if (accessor.KmkId == 0)
			{
				BEJournalData.ValidateTaxClassId(taxClass.Id, true, taxClass.Id);
				// Tax is recomputed only when the ID actually changes, so re-entering the same
				// class keeps a manual TaxMoney.
				bool taxClassChanged = accessor.TaxClassId != taxClass.Id;
				accessor.TaxClassId = taxClass.Id;
				if (taxClassChanged)
				{
					CalcTaxMoney(accessor, masterContainer);
				}
				return taxClassChanged;
			}
			// With an account set, the write goes to BEInputSlip.WriteDirectTaxClass, not to this
			// class's public WriteDirectTaxClass.
			return BEInputSlip.WriteDirectTaxClass(accessor, taxClass, masterContainer);
		}

		/// <summary>
		/// Writes the computed tax into both TaxOrgMoney and TaxMoney, replacing any manual
		/// TaxMoney. It returns true if either of them differed.
		/// </summary>
		private bool CalcTaxMoney(IInputSlipDataAccessor accessor, IInputSlipRefMasterContainer masterContainer)
		{
			if (masterContainer == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("masterContainer");
			}
			decimal taxMoney = CalcTaxMoney(accessor.TaxClassId, accessor.Money, accessor.TaxCalcMode, masterContainer);
			bool taxMoneyChanged = (accessor.TaxOrgMoney != taxMoney) || (accessor.TaxMoney != taxMoney);
			accessor.TaxOrgMoney = taxMoney;
			accessor.TaxMoney = accessor.TaxOrgMoney;
			return taxMoneyChanged;
		}

		/// <summary>
		/// Returns zero when RequiredCalcTaxMoney says no tax applies. Otherwise it calls
		/// TaxTool.Calculate with the tax class rate, the mode and the company round mode.
		/// </summary>
		private static decimal CalcTaxMoney(int taxClassId, decimal money, TaxCalcMode taxCalcMode, IInputSlipRefMasterContainer journalMasterContainer)
		{
			if (!RequiredCalcTaxMoney(taxClassId, taxCalcMode, journalMasterContainer))
			{
				return decimal.Zero;
			}
			BETaxClass taxClass = journalMasterContainer.GetTaxClass(taxClassId);
			decimal taxMoney;
			// Only in FromExemptAccountMode.Auto is the tax class's
			// InvoiceTransitionalApplicableDeductionRate also passed to the calculation.
			if (journalMasterContainer.Comp.FromExemptAccountMode == FromExemptAccountMode.Auto)
			{
				taxMoney = TaxTool.Calculate(money, taxClass.Rate, taxCalcMode, journalMasterContainer.Comp.TaxRoundMode, taxClass.InvoiceTransitionalApplicableDeductionRate);
			}
			else
			{
				taxMoney = TaxTool.Calculate(money, taxClass.Rate, taxCalcMode, journalMasterContainer.Comp.TaxRoundMode);
			}
			return taxMoney;
		}

		private static bool RequiredCalcTaxMoney(int taxClassId, TaxCalcMode taxCalcMode, IInputSlipRefMasterContainer journalMasterContainer)
		{
			// No tax when the mode needs none, when no tax class is set (0), or when the container
			// does not hold the class. The mode test runs first, so an unknown mode throws even
			// with a tax class of 0.
			if (!NeedsCalcTaxMoneyMode(taxCalcMode) || (taxClassId == 0) || (!journalMasterContainer.ContaintsTaxClass(taxClassId)))
			{
				return false;
			}
			return true;
		}

		private static bool NeedsCalcTaxMoneyMode(TaxCalcMode taxCalcMode)
		{
			// NoCalc and NotApplicable need no tax; TaxOutCalc and TaxIncludedCalc do. Any other
			// value throws an ArgumentException.
			switch (taxCalcMode)
			{
				case TaxCalcMode.NoCalc:
				case TaxCalcMode.NotApplicable:
					return false;
				case TaxCalcMode.TaxOutCalc:
				case TaxCalcMode.TaxIncludedCalc:
					return true;
				default:
					throw AccExceptionFactory.CreateArgumentException("taxCalcMode");
			}
		}

		public bool InputMainTaxCalcMode(TaxCalcMode taxCalcMode, IInputSlipRefMasterContainer masterContainer)
		{
			var accessor = this.CreateAccessor(BEDealJournalElements.JournalElementType.Main);
			// Tax is recalculated after every call, even when the mode did not change, but the
			// return value reports only the mode change.
			bool taxCalcModeChanged = accessor.WriteManualTaxCalcMode(taxCalcMode, masterContainer);
			BEInputSlip.CalcTaxMoney(accessor, masterContainer);
			return taxCalcModeChanged;
		}

		public bool InputMatchTaxCalcMode(TaxCalcMode taxCalcMode, IInputSlipRefMasterContainer masterContainer)
		{
			var accessor = this.CreateAccessor(BEDealJournalElements.JournalElementType.Match);
			bool isTaxCalcModeChanged = accessor.WriteManualTaxCalcMode(taxCalcMode, masterContainer);
			BEInputSlip.CalcTaxMoney(accessor, masterContainer);
			return isTaxCalcModeChanged;
		}

		public bool ReadjustTaxClassForInvoice(int rowIndex, IInputSlipRefMasterContainer masterContainer, List<BEDealReceivedJournal> beDealReceivedJournalList)
		{
			bool isChanged = false;
			// Each Readjust call sits left of the || so it always runs; with the operands swapped,
			// a true isChanged would skip the credit-side readjustment.
			isChanged = this.ReadjustDrTaxClassForInvoice(rowIndex, masterContainer, beDealReceivedJournalList) || isChanged;
			isChanged = this.ReadjustCrTaxClassForInvoice(rowIndex, masterContainer, beDealReceivedJournalList) || isChanged;
			return isChanged;
		}

		public bool InputMainBu(int mgrId, BEBu beBu, IInputSlipRefMasterContainer masterContainer)
		{
			// The mgrId comes from the caller rather than this.MgrId, so the two can differ.
			return BEInputSlip.WriteBu(this.CreateAccessor(BEDealJournalElements.JournalElementType.Main), mgrId, beBu, masterContainer);
		}

		public bool InputMatchBu(int mgrId, BEBu beBu, IInputSlipRefMasterContainer masterContainer)
		{
			return BEInputSlip.WriteBu(this.CreateAccessor(BEDealJournalElements.JournalElementType.Match), mgrId, beBu, masterContainer);
		}

		public bool ResetMainManualTaxCalcMode(IInputSlipRefMasterContainer masterContainer)
		{
			return this.CreateAccessor(BEDealJournalElements.JournalElementType.Main).ResetManualTaxCalcMode(masterContainer);
		}

		public bool ResetMatchManualTaxCalcMode(IInputSlipRefMasterContainer masterContainer)
		{
			return this.CreateAccessor(BEDealJournalElements.JournalElementType.Match).ResetManualTaxCalcMode(masterContainer);
		}

		public bool NeedsMainHojo(IInputSlipRefMasterContainer masterContainer)
		{
			// The Needs* account checks assume the container holds the side's non-zero KmkId; a
			// missing account makes GetKmk's result null and throws NullReferenceException.
			return (this.MainElements.KmkId != 0) && (masterContainer.GetKmk(this.MainElements.KmkId).HojoCount > 0);
		}

		public bool NeedsMainCyu(IInputSlipRefMasterContainer masterContainer)
		{
			return (this.MainElements.KmkId != 0) && (masterContainer.GetKmk(this.MainElements.KmkId).CyuCount > 0);
		}

		public bool NeedsMainSho(IInputSlipRefMasterContainer masterContainer)
		{
			// A small account is needed only when the chosen sub-account exists, is of type Cyu
			// and has at least one small account. A missing HojoId returns false instead of
			// throwing.
			var hojo = masterContainer.GetHojo(this.MainElements.HojoId);
			return (hojo != null) && (hojo.HojoType == HojoType.Cyu) && (hojo.ShoCount > 0);
		}

		public bool NeedsMatchHojo(IInputSlipRefMasterContainer masterContainer)
		{
			return (this.MatchElements.KmkId != 0) && (masterContainer.GetKmk(this.MatchElements.KmkId).HojoCount > 0);
		}

		public bool NeedsMatchCyu(IInputSlipRefMasterContainer masterContainer)
		{
			return (this.MatchElements.KmkId != 0) && (masterContainer.GetKmk(this.MatchElements.KmkId).CyuCount > 0);
		}

		public bool NeedsMatchSho(IInputSlipRefMasterContainer masterContainer)
		{
			var hojo = masterContainer.GetHojo(this.MatchElements.HojoId);
			return (hojo != null) && (hojo.HojoType == HojoType.Cyu) && (hojo.ShoCount > 0);
		}

		public bool NeedsMainBu(IInputSlipRefMasterContainer masterContainer)
		{
			// Delegates to BEInputSlipData.NeedsWriteBu with the side's accessor.
			return BEInputSlipData.NeedsWriteBu(this.CreateAccessor(BEDealJournalElements.JournalElementType.Main), masterContainer);
		}

		public bool NeedsMatchBu(IInputSlipRefMasterContainer masterContainer)
		{
			return BEInputSlipData.NeedsWriteBu(this.CreateAccessor(BEDealJournalElements.JournalElementType.Match), masterContainer);
		}

		public bool CanChangeMainTaxClass(IInputSlipRefMasterContainer masterContainer)
		{
			// An unset or deleted account reaches CanChangeTaxClass as null and yields false.
			var kmk = masterContainer.GetKmk(this.CreateAccessor(BEDealJournalElements.JournalElementType.Main).KmkId);
			return this.CanChangeTaxClass(kmk);
		}

		public bool CanChangeMatchTaxClass(IInputSlipRefMasterContainer masterContainer)
		{
			var kmk = masterContainer.GetKmk(this.CreateAccessor(BEDealJournalElements.JournalElementType.Match).KmkId);
			return this.CanChangeTaxClass(kmk);
		}

		/// <summary>
		/// 科目に当たる入力で税区分を変更する(False:科目クリア/True:科目クリアを伴わない)
		/// </summary>
		/// <param name="kmk"></param>
		/// <returns></returns>
		private bool CanChangeTaxClass(BEKmk kmk)
		{
			if (kmk == null)
			{
				return false;
			}
			// Only the 税区分変更可 expansion flag allows keeping the tax class.
			if (kmk.IsExpansionType(KmkExpansionFlags.税区分変更可))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Readjusts the main side first, then the match side. Each side uses the issuer type found
		/// on the opposite side at or above rowIndex.
		/// </summary>
		public bool ReadjustDrTaxClassForInvoice(int rowIndex, IInputSlipRefMasterContainer masterContainer, List<BEDealReceivedJournal> beDealReceivedJournalList)
		{
			bool isChanged = false;
			var mainAccessor = this.CreateAccessor(BEDealJournalElements.JournalElementType.Main);
			// A main side with no tax class (0) is skipped.
			if (mainAccessor.TaxClassId != 0)
			{
				var invoiceIssuerType = FindCrInvoiceIssuerTypeAbove(rowIndex, masterContainer, beDealReceivedJournalList);
				isChanged = this.ReadjustTaxClassForInvoice(mainAccessor,
					invoiceIssuerType,
					masterContainer) || isChanged;
			}
			var matchAccessor = this.CreateAccessor(BEDealJournalElements.JournalElementType.Match);
			// The match side is switched only when TaxClassSwitcherForInvoice reports that it
			// needs it, not merely because it has a tax class.
			if (TaxClassSwitcherForInvoice.NeedsSwitchMatchTaxClass(matchAccessor, masterContainer))
			{
				var invoiceIssuerType = FindDrInvoiceIssuerTypeAbove(rowIndex, masterContainer, beDealReceivedJournalList);
				isChanged = this.ReadjustTaxClassForInvoice(matchAccessor,
					invoiceIssuerType,
					masterContainer) || isChanged;
			}
			return isChanged;
		}

		/// <summary>
		/// Mirror of ReadjustDrTaxClassForInvoice with the sides swapped: the match side goes first
		/// and the main side second.
		/// </summary>
		public bool ReadjustCrTaxClassForInvoice(int rowIndex, IInputSlipRefMasterContainer masterContainer, List<BEDealReceivedJournal> beDealReceivedJournalList)
		{
			bool isChanged = false;
			var matchAccessor = this.CreateAccessor(BEDealJournalElements.JournalElementType.Match);
			if (matchAccessor.TaxClassId != 0)
			{
				var invoiceIssuerType = FindDrInvoiceIssuerTypeAbove(rowIndex, masterContainer, beDealReceivedJournalList);
				isChanged = this.ReadjustTaxClassForInvoice(matchAccessor,
					invoiceIssuerType,
					masterContainer) || isChanged;
			}
			var mainAccessor = this.CreateAccessor(BEDealJournalElements.JournalElementType.Main);
			if (TaxClassSwitcherForInvoice.NeedsSwitchMatchTaxClass(mainAccessor, masterContainer))
			{
				var invoiceIssuerType = FindCrInvoiceIssuerTypeAbove(rowIndex, masterContainer, beDealReceivedJournalList);
				isChanged = this.ReadjustTaxClassForInvoice(mainAccessor,
					invoiceIssuerType,
					masterContainer) || isChanged;
			}
			return isChanged;
		}

		/// <summary>
		/// Switches the tax class for the invoice issuer type at the deal date. It returns whether
		/// the ID or tax changed.
		/// </summary>
		private bool ReadjustTaxClassForInvoice(IInputSlipDataAccessor accessor, InvoiceIssuerType? matchInvoiceIssuerType, IInputSlipRefMasterContainer masterContainer)
		{
			var taxClass = accessor.SwitchForInvoice(accessor.TaxClassId, this.BEDealData.Date, matchInvoiceIssuerType, masterContainer);
			// A transitional tax class under FromExemptAccountMode.Manual has only its ID
			// replaced, with no tax recalculation.
			if (Is経過措置税区分(taxClass))
			{
				if (masterContainer.Comp.FromExemptAccountMode == FromExemptAccountMode.Manual)
				{
					bool taxClassChanged = accessor.TaxClassId != taxClass.Id;
					accessor.TaxClassId = taxClass.Id;
					return taxClassChanged;
				}
			}
			// In every other case the ID is written and tax is recalculated through
			// WriteDirectTaxClass.
			return this.WriteDirectTaxClass(accessor, taxClass, masterContainer);
		}

		public bool WriteDirectTaxClass(IInputSlipDataAccessor accessor, BETaxClass taxClass, IInputSlipRefMasterContainer masterContainer)
		{
			// Validates the ID with throwOnError true, so a bad ID throws before the side is
			// touched.
			BEJournalData.ValidateTaxClassId(taxClass.Id, true, taxClass.Id);
			bool changed = (accessor.TaxClassId != taxClass.Id);
			accessor.TaxClassId = taxClass.Id;
			// The && short-circuits, so tax is recalculated only when the ID changed. When it did
			// change, the result is whatever CalcTaxMoneyForTaxIncludedMoney returns.
			return changed && accessor.CalcTaxMoneyForTaxIncludedMoney(masterContainer);
		}

		private static bool Is経過措置税区分(BETaxClass beTaxClass)
		{
			// The decimal constructor here builds 10 scaled by one decimal place, i.e. 1.0. Any
			// deduction rate other than 1.0 counts as transitional.
			return beTaxClass.InvoiceTransitionalApplicableDeductionRate != new decimal(10, 0, 0, false, 1);
		}

		/// <summary>
		/// Returns the first non-null issuer type from the main sides of the rows at or above
		/// rowIndex, or null if none has one.
		/// </summary>
		public InvoiceIssuerType? FindDrInvoiceIssuerTypeAbove(int rowIndex, IInputSlipRefMasterContainer masterContainer,
			List<BEDealReceivedJournal> beDealReceivedJournalList)
		{
			// rowIndex must index an existing row. A null list throws NullReferenceException on
			// Count before the range check can raise its own exception.
			if ((rowIndex < 0) ||
				(beDealReceivedJournalList.Count <= rowIndex))
			{
				throw AccExceptionFactory.CreateArgumentOutOfRangeException("rowIndex");
			}
			if (masterContainer == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("masterContainer");
			}
			// The scan includes the row itself. For rowIndex 2 it checks rows 2, 1 and 0, in that
			// order, and stops at the first hit.
			for (var i = rowIndex; i >= 0; i--)
			{
				var invoiceIssuerType = TaxClassSwitcherForInvoice.GetInvoiceIssuerType(beDealReceivedJournalList[i].CreateAccessor(BEDealJournalElements.JournalElementType.Main),
					masterContainer);
				if (invoiceIssuerType != null)
				{
					return invoiceIssuerType;
				}
			}
			return null;
		}

		/// <summary>
		/// Same scan as FindDrInvoiceIssuerTypeAbove, but reading the match side of each row.
		/// </summary>
		public InvoiceIssuerType? FindCrInvoiceIssuerTypeAbove(int rowIndex, IInputSlipRefMasterContainer masterContainer,
			List<BEDealReceivedJournal> beDealReceivedJournalList)
		{
			if ((rowIndex < 0) ||
				(beDealReceivedJournalList.Count <= rowIndex))
			{
				throw AccExceptionFactory.CreateArgumentOutOfRangeException("rowIndex");
			}
			if (masterContainer == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("masterContainer");
			}
			for (var i = rowIndex; i >= 0; i--)
			{
				var invoiceIssuerType = TaxClassSwitcherForInvoice.GetInvoiceIssuerType(beDealReceivedJournalList[i].CreateAccessor(BEDealJournalElements.JournalElementType.Match),
					masterContainer);
				if (invoiceIssuerType != null)
				{
					return invoiceIssuerType;
				}
			}
			return null;
		}

		public bool OverwriteSummary(string summary)
		{
			// The text is trimmed by AdjustRemTextLength before comparing and storing, so an
			// over-long input is stored shortened rather than rejected.
			string trimmedSummary = BEJournalTool.AdjustRemTextLength(summary);
			// The change is measured before validation, but validation throws on failure, so an
			// invalid summary leaves SummaryText untouched.
			var isDataChanged = this.JournalSummary.SummaryText != trimmedSummary;
			BEInputSlipData.ValidateSummary(trimmedSummary, true, trimmedSummary);
			this.JournalSummary.SummaryText = trimmedSummary;
			return isDataChanged;
		}

		public bool AppendSummary(string summary)
		{
			// The new text is appended to the current summary before trimming. A null SummaryText
			// concatenates as empty.
			string trimmedSummary = BEJournalTool.AdjustRemTextLength(this.JournalSummary.SummaryText + summary);
			var isDataChanged = this.JournalSummary.SummaryText != trimmedSummary;
			BEInputSlipData.ValidateSummary(trimmedSummary, true, trimmedSummary);
			this.JournalSummary.SummaryText = trimmedSummary;
			return isDataChanged;
		}

		public bool InputNumber1(string number1)
		{
			// Validation comes first and throws on bad input, so the field is never set to an
			// invalid value.
			BEInputSlipData.ValidateNumber1(number1, true, number1);
			var isDataChanged = this.JournalSummary.Number1 != number1;
			this.JournalSummary.Number1 = number1;
			return isDataChanged;
		}

		public bool InputNumber2(string number2)
		{
			BEInputSlipData.ValidateNumber2(number2, true, number2);
			var isDataChanged = this.JournalSummary.Number2 != number2;
			this.JournalSummary.Number2 = number2;
			return isDataChanged;
		}

		/// <summary>
		/// Clears references to masters that the container no longer holds. MgrId is handled first,
		/// then each side's account, sub-account, small account and Bu.
		/// </summary>
		public void AdjustDeletedMaster(IInputSlipRefMasterContainer masterContainer)
		{
			if (masterContainer == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("masterContainer");
			}
			var mainAccessor = this.CreateAccessor(BEDealJournalElements.JournalElementType.Main);
			var matchAccessor = this.CreateAccessor(BEDealJournalElements.JournalElementType.Match);
			// When the mgr is gone, MgrId becomes 0 and both sides lose their Bu, as in ClearMgr.
			if (masterContainer.GetMgr(this.MgrId) == null)
			{
				this.MgrId = 0;
				BEInputSlip.ClearBu(mainAccessor);
				BEInputSlip.ClearBu(matchAccessor);
			}
			AdjustDeletedMasterJournalElement(mainAccessor, masterContainer);
			AdjustDeletedMasterJournalElement(matchAccessor, masterContainer);
		}

		private InvoiceIssuerType? GetInvoiceIssuerType(IInputSlipDataAccessor matchAccessor, IInputSlipRefMasterContainer masterContainer)
		{
			// A null accessor yields null instead of reaching TaxClassSwitcherForInvoice.
			if (matchAccessor != null)
			{
				return TaxClassSwitcherForInvoice.GetInvoiceIssuerType(matchAccessor, masterContainer);
			}
			return null;
		}

		private bool IsConsumptionTaxKmk(BEKmk bekmk, NpcProductType productType)
		{
			// An account counts as consumption-tax when its KmkAttributeLinkNumber matches either
			// number chosen for the company's product type.
			return (bekmk.KmkAttributeLinkNumber == GetKaribaraiZeiLinkNumber(productType)) ||
				(bekmk.KmkAttributeLinkNumber == GetKariukeZeiLinkNumber(productType));

		}

		private int GetKaribaraiZeiLinkNumber(NpcProductType productType)
		{
			// Koeki20 and Koeki62 share one value; any other product type throws
			// InvalidOperationException. GetKariukeZeiLinkNumber below follows the same pattern.
			switch (productType)
			{
				case NpcProductType.Koeki20: return 118800;
				case NpcProductType.Koeki62: return 118800;
				case NpcProductType.Syafuku23: return 119100;
				default: throw new InvalidOperationException("想定していない製品種別です。");
			}
		}

		private int GetKariukeZeiLinkNumber(NpcProductType productType)
		{
			switch (productType)
			{
				case NpcProductType.Koeki20: return 133500;
				case NpcProductType.Koeki62: return 133500;
				case NpcProductType.Syafuku23: return 132500;
				default: throw new InvalidOperationException("想定していない製品種別です。");
			}
		}

		private void AdjustDeletedMasterJournalElement(IInputSlipDataAccessor accessor, IInputSlipRefMasterContainer masterContainer)
		{
			bool isDeleteKmk = false;
			// A side with no account is left alone, including any sub-account or Bu it still
			// holds.
			if (accessor.KmkId == 0)
			{
				return;
			}
			if (masterContainer.GetKmk(accessor.KmkId) == null)
			{
				// ClearKmk's result decides the rest. When it reports a change, the lower levels
				// are not checked here; when it does not, the side goes through the sub-account,
				// small-account and Bu checks.
				isDeleteKmk = BEInputSlip.ClearKmk(accessor, masterContainer);
			}
			if (isDeleteKmk == false)
			{
				if (masterContainer.GetHojo(accessor.HojoId) == null)
				{
					BEInputSlip.ClearHojo(accessor);
				}
				// Small accounts are looked up through GetHojo, matching the BEHojoSimple type
				// used for them in WriteSho.
				if (masterContainer.GetHojo(accessor.ShoId) == null)
				{
					BEInputSlip.ClearSho(accessor);
				}
				if (masterContainer.GetBu(accessor.BuId) == null)
				{
					BEInputSlip.ClearBu(accessor);
				}
			}
		}

		/// <summary>
		/// A new accessor is requested from the element on each call. Every Main and Match write in
		/// this class goes through here, and an undefined element type throws.
		/// </summary>
		private IInputSlipDataAccessor CreateAccessor(BEDealJournalElements.JournalElementType elementType)
		{
			switch (elementType)
			{
				case BEDealJournalElements.JournalElementType.Main:
					return this.MainElements.CreateAccessor();
				case BEDealJournalElements.JournalElementType.Match:
					return this.MatchElements.CreateAccessor();
				default:
					throw AccExceptionFactory.CreateInvalidEnumException("JournalElementType");
			}
		}

		#endregion

		#endregion

		#region IClonable members

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public BEDealReceivedJournal()
		{
			// Creates both element sets and the summary, so CreateAccessor and the Number1/Number2
			// properties work at once. BEDealData is left null.
			this.MainElements = new BEDealJournalElements(BEDealJournalElements.JournalElementType.Main);
			this.MatchElements = new BEDealJournalElements(BEDealJournalElements.JournalElementType.Match);
			this.JournalSummary = new BEDealJournalSummary();
		}

		/// <summary>
		/// コピー先のオブジェクトに自身のプロパティ値をコピーします。
		/// </summary>
		/// <param name="obj">コピー先のオブジェクト</param>
		public void CopyTo(BEDealReceivedJournal obj)
		{
			// Only the base class copy runs here.
			base.CopyTo(obj);
		}

		/// <summary>
		/// オブジェクトの複製を作成します。
		/// </summary>
		/// <returns>オブジェクトの複製</returns>
		public BEDealReceivedJournal Clone()
		{
			// Clone and CloneBySerializer give the same result, both through the base class's
			// serializer clone.
			return (BEDealReceivedJournal)base.CloneBySerializer();
		}

		/// <summary>
		/// オブジェクトの複製を作成します。
		/// </summary>
		/// <returns>オブジェクトの複製</returns>
		public BEDealReceivedJournal CloneBySerializer()
		{
			return (BEDealReceivedJournal)base.CloneBySerializer();
		}

		#endregion

		#region IBusinessEntityBase members

		/// <summary>
		/// 現在のエンティティの正当性検証エラーメッセージを取得します。
		/// </summary>
		/// <returns>正当性検証エラーメッセージ</returns>
		/// <remarks>
		/// 正当性検証エラーが起きていない場合は、空の文字列を返します。
		/// </remarks>
		public string GetInvalidMessage()
		{
			// Holds the message from the last Validate call, or an empty string if that call
			// passed or none was made.
			return m_InvalidMessage;
		}

		/// <summary>
		/// エンティティの正当性検証を行います。
		/// 検証にエラーが発生した場合はメッセージを保持し、"false"を返却します。
		/// </summary>
		/// <returns>true:検証が成功/false:検証が失敗</returns>
		/// <remarks>
		/// BE内に保持する関連するエンティティの検証も行います。
		/// </remarks>
		public bool Validate()
		{
			// The message is reset first, so a passing run clears an earlier failure. Each check
			// runs in its own try, so one failure does not stop the rest and every message is
			// kept, one line each.
			StringBuilder invalidMessageBuffer = new StringBuilder();
			m_InvalidMessage = string.Empty;
			try
			{
				ValidateDealDataId(DealDataId, true, DealDataId);
			}
			catch (TormetoBEException ex)
			{
				invalidMessageBuffer.AppendLine(ex.Message);
			}
			// Only DealDataId is checked unconditionally; every other field and nested entity is
			// checked only when IsJournalCreate is true.
			if (this.IsJournalCreate == true)
			{
				try
				{
					ValidateLineNumber(LineNumber, true, LineNumber);
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateMgrId(MgrId, true, MgrId);
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateInputUserMgrId(InputUserMgrId, true, InputUserMgrId);
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateInputUserBuGroupId(InputUserBuGroupId, true, InputUserBuGroupId);
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateNumber3(Number3, true, Number3);
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateNumber4(Number4, true, Number4);
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateNumber5(Number5, true, Number5);
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateMoney1(Money1, true, Money1);
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateMoney2(Money2, true, Money2);
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateMoney3(Money3, true, Money3);
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateMoney4(Money4, true, Money4);
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateMoney5(Money5, true, Money5);
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateText1(Text1, true, Text1);
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateText2(Text2, true, Text2);
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateText3(Text3, true, Text3);
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateText4(Text4, true, Text4);
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateText5(Text5, true, Text5);
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateJournalNumber(JournalNumber, true, JournalNumber);
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateInTranType(InTranType, true, InTranType);
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					// The sides, summary and deal data are validated through their own Validate,
					// each reported under its own caption here.
					ValidateEntity(this.MainElements, "借方設定項目");
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateEntity(this.MatchElements, "貸方設定項目");
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateEntity(this.JournalSummary, "摘要");
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
				try
				{
					ValidateEntity(this.BEDealData, "取引データ");
				}
				catch (TormetoBEException ex)
				{
					invalidMessageBuffer.AppendLine(ex.Message);
				}
			}
			// Any collected message means failure; the combined text is stored for
			// GetInvalidMessage.
			if (invalidMessageBuffer.Length > 0)
			{
				m_InvalidMessage = invalidMessageBuffer.ToString();
				return false;
			}
			return true;
		}

		private bool ValidateEntity(IBusinessEntityBase entity, string itemName)
		{
			// A null entity passes. A failing one raises a TormetoBEException whose message names
			// only itemName, not the nested entity's own error text.
			if (entity != null)
			{
				if (!entity.Validate())
				{
					throw new TormetoBEException(itemName, string.Format("{0} が不正です。", itemName), entity);
				}
			}
			return true;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Returns whether TaxMoney changed. A null accessor or an out-of-range amount throws
		/// before anything is written.
		/// </summary>
		private bool WriteTaxMoney(IInputSlipDataAccessor accessor, decimal taxMoney)
		{
			if (accessor == null)
			{
				throw AccExceptionFactory.CreateArgumentNullException("accessor");
			}
			BEJournalData.ValidateTaxMoney(taxMoney, true, taxMoney);
			var taxMoneyChanged = accessor.TaxMoney != taxMoney;
			accessor.TaxMoney = taxMoney;
			return taxMoneyChanged;
		}

		#endregion

		#endregion

	}
}
