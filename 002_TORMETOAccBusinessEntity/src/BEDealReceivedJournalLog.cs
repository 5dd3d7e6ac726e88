/*
 * Holds one log row for a deal line: IDs, a debit and a credit side, five slots each of
 * number-text, money, text and date, and a destination journal date and number. Each field has a
 * static ValidateX method. It places its checks in a lambda and hands that lambda, with
 * throwOnError, to ValidateItemHelper, so a caller can test a value before assigning it. The
 * instance Validate runs all of these checks over the current property values in a fixed order. It
 * collects the exception messages and keeps them for GetInvalidMessage. String setters turn null
 * into empty and trim trailing whitespace, while copying and cloning are left to the base class.
 */
using TORMETO.BaseFramework;
using System;using System.Text;

namespace TORMETO.Acc.BusinessEntity {
/// <summary>
/// 取引仕訳転送ログビジネスエンティティ
/// </summary>
[Serializable]public class BEDealReceivedJournalLog : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IEntityUpdateTime {
	#region テーブル名
	/// <summary>実テーブル名</summary>
	public const string PhysicalTableName = "DealReceivedJournalLog";

	/// <summary>物理名</summary>
	public const string MasterName = "取引仕訳転送ログ";
	#endregion

	#region VALIDATE処理
	/// <summary>金額の整数部最大桁数</summary>
	public const int MoneyIntegerDigits = 13;

	/// <summary>金額の小数部最大桁数</summary>
	public const int MoneyDecimalDigits = 4;

	/// <summary>金額の最小値</summary>
	public const decimal MinMoney = -999999999999.9999m;

	/// <summary>金額の最大値</summary>
	public const decimal MaxMoney = 9999999999999.9999m;

	/// <summary>
	/// 取引データIDの入力チェック
	/// </summary>
	/// <param name="dealDataId">取引データID</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがDealDataIdとして使用可能な場合はTrue</returns>
	/// <exception cref="DealDataIdRangeException">引数dealDataIdが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateDealDataId(int dealDataId, bool throwOnError, object tag) {
		// The check sits in a lambda so that ValidateItemHelper runs it under the caller's
		// throwOnError setting. This method never inspects the outcome itself; it only forwards
		// what the helper returns.
		return ValidateItemHelper(throwOnError, () => {
			// The lower bound is 0. A new instance leaves m_DealDataId at int's default of 0, so
			// whether an unfilled entity passes Validate here depends on whether CheckGreater
			// treats the bound as inclusive.
			EntityValidator.CheckGreater<int>(dealDataId, 0, DealDataIdCaption, tag);
		});
	}

	/// <summary>
	/// 仕訳行番号の入力チェック
	/// </summary>
	/// <param name="lineNumber">仕訳行番号</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがLineNumberとして使用可能な場合はTrue</returns>
	/// <exception cref="LineNumberRangeException">引数lineNumberが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateLineNumber(int lineNumber, bool throwOnError, object tag) {
		// Two checks run one after the other inside one lambda. If the first throws, the
		// upper-bound check is never reached, so a single call reports at most one of the two
		// bound failures.
		return ValidateItemHelper(throwOnError, () => {
			// The lower bound here is 1, where the ID fields use 0. A new instance holds 0 in
			// m_LineNumber, which is below this bound whatever the comparison rule, so LineNumber
			// must be set before Validate can succeed.
			EntityValidator.CheckGreater<int>(lineNumber, 1, LineNumberCaption, tag);
			// The upper bound is 999. Both checks pass LineNumberCaption, so either failure is
			// reported under the same caption.
			EntityValidator.CheckLessThan<int>(lineNumber, 999, LineNumberCaption, tag);
		});
	}

	/// <summary>
	/// 会計区分IDの入力チェック
	/// </summary>
	/// <param name="mgrId">会計区分ID</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがMgrIdとして使用可能な場合はTrue</returns>
	/// <exception cref="MgrIdRangeException">引数mgrIdが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag) {
		// Same single-check pattern as the other IDs. The caption, however, is the static readonly
		// MgrIdCaption rather than a const.
		return ValidateItemHelper(throwOnError, () => {
			// MgrIdCaption is built with string.Format from TermTool.会計区分 during type
			// initialization. The wording in any error message therefore follows TermTool, not a
			// literal in this class.
			EntityValidator.CheckGreater<int>(mgrId, 0, MgrIdCaption, tag);
		});
	}

	/// <summary>
	/// 入力事業区分IDの入力チェック
	/// </summary>
	/// <param name="inputUserMgrId">入力事業区分ID</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがInputUserMgrIdとして使用可能な場合はTrue</returns>
	/// <exception cref="InputUserMgrIdRangeException">引数inputUserMgrIdが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateInputUserMgrId(int inputUserMgrId, bool throwOnError, object tag) {
		// This pattern mirrors ValidateMgrId, but the caption here is the fixed const
		// InputUserMgrIdCaption, so its message text does not follow TermTool.
		return ValidateItemHelper(throwOnError, () => {
			// Bound 0, as for the other ID fields. The default 0 of a new instance meets this
			// bound exactly.
			EntityValidator.CheckGreater<int>(inputUserMgrId, 0, InputUserMgrIdCaption, tag);
		});
	}

	/// <summary>
	/// 入力拠点IDの入力チェック
	/// </summary>
	/// <param name="inputUserBuGroupId">入力拠点ID</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがInputUserBuGroupIdとして使用可能な場合はTrue</returns>
	/// <exception cref="InputUserBuGroupIdRangeException">引数inputUserBuGroupIdが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateInputUserBuGroupId(int inputUserBuGroupId, bool throwOnError, object tag) {
		// Wrapped like the other ID checks. throwOnError decides through ValidateItemHelper
		// whether a failure returns false or surfaces as an exception.
		return ValidateItemHelper(throwOnError, () => {
			// The lower bound is 0, and the caption passed is the const InputUserBuGroupIdCaption.
			EntityValidator.CheckGreater<int>(inputUserBuGroupId, 0, InputUserBuGroupIdCaption, tag);
		});
	}

	/// <summary>
	/// 借方事業IDの入力チェック
	/// </summary>
	/// <param name="drBuId">借方事業ID</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがDrBuIdとして使用可能な場合はTrue</returns>
	/// <exception cref="DrBuIdRangeException">引数drBuIdが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateDrBuId(int drBuId, bool throwOnError, object tag) {
		// This is the first of the debit-side ID checks. Each one has a credit-side counterpart
		// with the same bound, so a change to one side's rule usually needs the matching change on
		// the other.
		return ValidateItemHelper(throwOnError, () => {
			// DrBuIdCaption comes from a format string with the literal prefix 借方 around
			// TermTool.事業. CrBuIdCaption follows the same pattern with 貸方.
			EntityValidator.CheckGreater<int>(drBuId, 0, DrBuIdCaption, tag);
		});
	}

	/// <summary>
	/// 借方科目IDの入力チェック
	/// </summary>
	/// <param name="drKmkId">借方科目ID</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがDrKmkIdとして使用可能な場合はTrue</returns>
	/// <exception cref="DrKmkIdRangeException">引数drKmkIdが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateDrKmkId(int drKmkId, bool throwOnError, object tag) {
		// The debit account ID follows the same wrapper and bound as the debit business ID above.
		return ValidateItemHelper(throwOnError, () => {
			// Bound 0, with the const caption DrKmkIdCaption. The credit side uses the same bound
			// in ValidateCrKmkId.
			EntityValidator.CheckGreater<int>(drKmkId, 0, DrKmkIdCaption, tag);
		});
	}

	/// <summary>
	/// 借方補助・中科目IDの入力チェック
	/// </summary>
	/// <param name="drHojoId">借方補助・中科目ID</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがDrHojoIdとして使用可能な場合はTrue</returns>
	/// <exception cref="DrHojoIdRangeException">引数drHojoIdが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateDrHojoId(int drHojoId, bool throwOnError, object tag) {
		// The same single bound check, applied to the debit sub-account ID.
		return ValidateItemHelper(throwOnError, () => {
			// The lower bound is 0 and the caption is DrHojoIdCaption. A new instance's default of
			// 0 sits on this bound.
			EntityValidator.CheckGreater<int>(drHojoId, 0, DrHojoIdCaption, tag);
		});
	}

	/// <summary>
	/// 借方小科目IDの入力チェック
	/// </summary>
	/// <param name="drShoId">借方小科目ID</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがDrShoIdとして使用可能な場合はTrue</returns>
	/// <exception cref="DrShoIdRangeException">引数drShoIdが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateDrShoId(int drShoId, bool throwOnError, object tag) {
		// The same single bound check, applied to the debit small-account ID.
		return ValidateItemHelper(throwOnError, () => {
			// Bound 0, mirrored by ValidateCrShoId on the credit side.
			EntityValidator.CheckGreater<int>(drShoId, 0, DrShoIdCaption, tag);
		});
	}

	/// <summary>
	/// 借方税区分IDの入力チェック
	/// </summary>
	/// <param name="drTaxClassId">借方税区分ID</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがDrTaxClassIdとして使用可能な場合はTrue</returns>
	/// <exception cref="DrTaxClassIdRangeException">引数drTaxClassIdが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateDrTaxClassId(int drTaxClassId, bool throwOnError, object tag) {
		// The debit tax-class ID gets only a lower-bound check and no upper limit.
		return ValidateItemHelper(throwOnError, () => {
			// Bound 0 with DrTaxClassIdCaption. Any larger int, up to int.MaxValue, reaches no
			// other check in this method.
			EntityValidator.CheckGreater<int>(drTaxClassId, 0, DrTaxClassIdCaption, tag);
		});
	}

	/// <summary>
	/// 借方税計算モードの入力チェック
	/// </summary>
	/// <param name="drTaxCalcMode">借方税計算モード</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがDrTaxCalcModeとして使用可能な場合はTrue</returns>
	/// <exception cref="DrTaxCalcModeTypeException">引数drTaxCalcModeが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateDrTaxCalcMode(TaxCalcMode drTaxCalcMode, bool throwOnError, object tag) {
		// This is an enum check rather than a range check. A TaxCalcMode variable can hold any
		// integer cast to the enum, so a type-based check is what screens out undefined values.
		return ValidateItemHelper(throwOnError, () => {
			// The TaxCalcMode type is passed explicitly so that CheckEnum can test the value
			// against that enum. A new instance holds TaxCalcMode.User from the field initializer.
			EntityValidator.CheckEnum(drTaxCalcMode, typeof(TaxCalcMode), DrTaxCalcModeCaption, tag);
		});
	}

	/// <summary>
	/// 借方税抜金額の入力チェック
	/// </summary>
	/// <param name="drMoney">借方税抜金額</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがDrMoneyとして使用可能な場合はTrue</returns>
	/// <exception cref="DrMoneyRangeException">引数drMoneyが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateDrMoney(decimal drMoney, bool throwOnError, object tag) {
		// The debit money amount delegates to the shared ValidateMoney, passing DrMoneyCaption.
		// Its bounds therefore come from that method's literals and not from MinMoney or MaxMoney.
		return ValidateMoney(drMoney, throwOnError, DrMoneyCaption, tag);
	}

	/// <summary>
	/// 金額の入力チェック
	/// </summary>
	/// <param name="money">金額</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="itemName">項目名。TormetoBEExceptionのコンストラクタで使用し、任意。ここで使用した文字列を含んだメッセージ文字列を例外に格納する。例外投げられない場合は使用されない。</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがMoneyとして使用可能な場合はTrue</returns>
	/// <exception cref="MoneyRangeException">引数moneyが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateMoney(decimal money, bool throwOnError, string itemName, object tag) {
		// The caption comes from the caller through itemName instead of a const. This lets DrMoney
		// and CrMoney share these checks while still being reported under their own captions.
		return ValidateItemHelper(throwOnError, () => {
			// The lower bound -99999999999 has eleven nines and the upper bound 999999999999 has
			// twelve. Both are narrower than MinMoney, which has twelve integer nines, and
			// MaxMoney, which has thirteen, used by Money1 to Money5.
			EntityValidator.CheckGreater<decimal>(money, -99999999999m, itemName, tag);
			// If the lower-bound check throws, this upper-bound check and the zero-end check after
			// it are skipped for that call.
			EntityValidator.CheckLessThan<decimal>(money, 999999999999m, itemName, tag);
			// CheckZeroEnd gets 0 here, where Money1 to Money5 pass MoneyDecimalDigits (4). Debit
			// and credit amounts are therefore checked against a different decimal setting than
			// the numbered money slots.
			EntityValidator.CheckZeroEnd(money, 0, itemName, tag);
		});
	}

	/// <summary>
	/// 借方消費税額の入力チェック
	/// </summary>
	/// <param name="drTaxMoney">借方消費税額</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがDrTaxMoneyとして使用可能な場合はTrue</returns>
	/// <exception cref="DrTaxMoneyRangeException">引数drTaxMoneyが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateDrTaxMoney(decimal drTaxMoney, bool throwOnError, object tag) {
		// The debit tax amount delegates to the shared ValidateTaxMoney, passing
		// DrTaxMoneyCaption. Its bounds are one digit narrower than those of the money amount.
		return ValidateTaxMoney(drTaxMoney, throwOnError, DrTaxMoneyCaption, tag);
	}

	/// <summary>
	/// 消費税額の入力チェック
	/// </summary>
	/// <param name="taxMoney">消費税額</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="itemName">項目名。TormetoBEExceptionのコンストラクタで使用し、任意。ここで使用した文字列を含んだメッセージ文字列を例外に格納する。例外投げられない場合は使用されない。</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがTaxMoneyとして使用可能な場合はTrue</returns>
	/// <exception cref="TaxMoneyRangeException">引数taxMoneyが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateTaxMoney(decimal taxMoney, bool throwOnError, string itemName, object tag) {
		// This has the same three-step shape as ValidateMoney, with each bound shortened by one
		// digit.
		return ValidateItemHelper(throwOnError, () => {
			// The lower bound -9999999999 has ten nines and the upper bound 99999999999 has
			// eleven. A tax amount of 100000000000 therefore falls outside this range, though
			// ValidateMoney would still accept it as a money amount.
			EntityValidator.CheckGreater<decimal>(taxMoney, -9999999999m, itemName, tag);
			EntityValidator.CheckLessThan<decimal>(taxMoney, 99999999999m, itemName, tag);
			// CheckZeroEnd gets 0, as in ValidateMoney, for both the debit and credit tax amounts.
			EntityValidator.CheckZeroEnd(taxMoney, 0, itemName, tag);
		});
	}

	/// <summary>
	/// 貸方事業IDの入力チェック
	/// </summary>
	/// <param name="crBuId">貸方事業ID</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがCrBuIdとして使用可能な場合はTrue</returns>
	/// <exception cref="CrBuIdRangeException">引数crBuIdが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateCrBuId(int crBuId, bool throwOnError, object tag) {
		// The credit-side ID checks start here and repeat the debit rules field for field.
		return ValidateItemHelper(throwOnError, () => {
			// CrBuIdCaption is the static readonly caption formatted with TermTool.事業 and the 貸方
			// prefix. Its text is fixed once, at type initialization.
			EntityValidator.CheckGreater<int>(crBuId, 0, CrBuIdCaption, tag);
		});
	}

	/// <summary>
	/// 貸方科目IDの入力チェック
	/// </summary>
	/// <param name="crKmkId">貸方科目ID</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがCrKmkIdとして使用可能な場合はTrue</returns>
	/// <exception cref="CrKmkIdRangeException">引数crKmkIdが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateCrKmkId(int crKmkId, bool throwOnError, object tag) {
		// This is the credit account ID, the counterpart of ValidateDrKmkId.
		return ValidateItemHelper(throwOnError, () => {
			// Bound 0 with the const CrKmkIdCaption.
			EntityValidator.CheckGreater<int>(crKmkId, 0, CrKmkIdCaption, tag);
		});
	}

	/// <summary>
	/// 貸方補助・中科目IDの入力チェック
	/// </summary>
	/// <param name="crHojoId">貸方補助・中科目ID</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがCrHojoIdとして使用可能な場合はTrue</returns>
	/// <exception cref="CrHojoIdRangeException">引数crHojoIdが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateCrHojoId(int crHojoId, bool throwOnError, object tag) {
		// This is the credit sub-account ID, the counterpart of ValidateDrHojoId.
		return ValidateItemHelper(throwOnError, () => {
			// Bound 0. The default 0 of a new instance meets this bound exactly.
			EntityValidator.CheckGreater<int>(crHojoId, 0, CrHojoIdCaption, tag);
		});
	}

	/// <summary>
	/// 貸方小科目IDの入力チェック
	/// </summary>
	/// <param name="crShoId">貸方小科目ID</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがCrShoIdとして使用可能な場合はTrue</returns>
	/// <exception cref="CrShoIdRangeException">引数crShoIdが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateCrShoId(int crShoId, bool throwOnError, object tag) {
		// This is the credit small-account ID, the counterpart of ValidateDrShoId.
		return ValidateItemHelper(throwOnError, () => {
			// Bound 0 with CrShoIdCaption.
			EntityValidator.CheckGreater<int>(crShoId, 0, CrShoIdCaption, tag);
		});
	}

	/// <summary>
	/// 貸方税区分IDの入力チェック
	/// </summary>
	/// <param name="crTaxClassId">貸方税区分ID</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがCrTaxClassIdとして使用可能な場合はTrue</returns>
	/// <exception cref="CrTaxClassIdRangeException">引数crTaxClassIdが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateCrTaxClassId(int crTaxClassId, bool throwOnError, object tag) {
		// This is the credit tax-class ID and, like the debit one, has no upper limit.
		return ValidateItemHelper(throwOnError, () => {
			// Bound 0 with CrTaxClassIdCaption.
			EntityValidator.CheckGreater<int>(crTaxClassId, 0, CrTaxClassIdCaption, tag);
		});
	}

	/// <summary>
	/// 貸方税計算モードの入力チェック
	/// </summary>
	/// <param name="crTaxCalcMode">貸方税計算モード</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがCrTaxCalcModeとして使用可能な場合はTrue</returns>
	/// <exception cref="CrTaxCalcModeTypeException">引数crTaxCalcModeが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateCrTaxCalcMode(TaxCalcMode crTaxCalcMode, bool throwOnError, object tag) {
		// This is the credit tax-calculation mode, an enum check like ValidateDrTaxCalcMode.
		return ValidateItemHelper(throwOnError, () => {
			// The value is checked against typeof(TaxCalcMode). m_CrTaxCalcMode also starts as
			// TaxCalcMode.User.
			EntityValidator.CheckEnum(crTaxCalcMode, typeof(TaxCalcMode), CrTaxCalcModeCaption, tag);
		});
	}

	/// <summary>
	/// 貸方税抜金額の入力チェック
	/// </summary>
	/// <param name="crMoney">貸方税抜金額</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがCrMoneyとして使用可能な場合はTrue</returns>
	/// <exception cref="CrMoneyRangeException">引数crMoneyが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateCrMoney(decimal crMoney, bool throwOnError, object tag) {
		// The credit money amount shares ValidateMoney with DrMoney, passing CrMoneyCaption. The
		// same eleven- and twelve-nine bounds apply.
		return ValidateMoney(crMoney, throwOnError, CrMoneyCaption, tag);
	}

	/// <summary>
	/// 貸方消費税額の入力チェック
	/// </summary>
	/// <param name="crTaxMoney">貸方消費税額</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがCrTaxMoneyとして使用可能な場合はTrue</returns>
	/// <exception cref="CrTaxMoneyRangeException">引数crTaxMoneyが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateCrTaxMoney(decimal crTaxMoney, bool throwOnError, object tag) {
		// The credit tax amount shares ValidateTaxMoney with DrTaxMoney, passing
		// CrTaxMoneyCaption.
		return ValidateTaxMoney(crTaxMoney, throwOnError, CrTaxMoneyCaption, tag);
	}

	/// <summary>摘要の最大バイト数</summary>
	public const int SummaryLength = 256;

	/// <summary>
	/// 摘要の入力チェック
	/// </summary>
	/// <param name="summary">摘要</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがSummaryとして使用可能な場合はTrue</returns>
	/// <exception cref="SummaryTypeException">引数summaryがnull</exception>
	/// <exception cref="SummaryLengthException">引数summaryが長過ぎ</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateSummary(string summary, bool throwOnError, object tag) {
		// The summary gets only a null check and a length check. It has none of the character or
		// space checks used for Number1 to Number5.
		return ValidateItemHelper(throwOnError, () => {
			// The null check comes before the length check, so a null argument is reported as null
			// and its length is never examined. Values set through the Summary property are never
			// null, so from Validate this check can only pass.
			EntityValidator.CheckNull(summary, SummaryCaption, tag);
			// The limit is SummaryLength (256). The Summary setter trims trailing whitespace
			// first, so trailing spaces in an assigned value never count toward it.
			EntityValidator.CheckLength(summary, SummaryLength, SummaryCaption, tag);
		});
	}

	/// <summary>数字１の最大バイト数</summary>
	public const int Number1Length = 6;

	/// <summary>
	/// 数字１の入力チェック
	/// </summary>
	/// <param name="number1">数字１</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがNumber1として使用可能な場合はTrue</returns>
	/// <exception cref="Number1TypeException">引数number1がnull</exception>
	/// <exception cref="Number1LengthException">引数number1が長過ぎ</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateNumber1(string number1, bool throwOnError, object tag) {
		// Number1 runs four checks in a row: null, length, the half-character check and the space
		// check. If any of them throws, the remaining checks are skipped for that call.
		return ValidateItemHelper(throwOnError, () => {
			EntityValidator.CheckNull(number1, Number1Caption, tag);
			// The limit is Number1Length (6), the smallest of the five number slots. Number2
			// allows 23 and Number3 to Number5 allow 40 each.
			EntityValidator.CheckLength(number1, Number1Length, Number1Caption, tag);
			// CheckHarfCharacters is an EntityValidator member and receives the same caption and
			// tag as the other checks.
			EntityValidator.CheckHarfCharacters(number1, Number1Caption, tag);
			// The space check comes from AccEntityValidator, not EntityValidator, and runs last.
			// The setter trims only the end of the string, so leading or inner spaces still reach
			// this check.
			TORMETO.Acc.BusinessEntity.AccEntityValidator.CheckSpace(number1 , Number1Caption, tag);
		});
	}

	/// <summary>数字２の最大バイト数</summary>
	public const int Number2Length = 23;

	/// <summary>
	/// 数字２の入力チェック
	/// </summary>
	/// <param name="number2">数字２</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがNumber2として使用可能な場合はTrue</returns>
	/// <exception cref="Number2TypeException">引数number2がnull</exception>
	/// <exception cref="Number2LengthException">引数number2が長過ぎ</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateNumber2(string number2, bool throwOnError, object tag) {
		// Number2 uses the same four-step chain as Number1, with only the length constant and
		// caption changed.
		return ValidateItemHelper(throwOnError, () => {
			EntityValidator.CheckNull(number2, Number2Caption, tag);
			// The limit is Number2Length (23).
			EntityValidator.CheckLength(number2, Number2Length, Number2Caption, tag);
			EntityValidator.CheckHarfCharacters(number2, Number2Caption, tag);
			// This is again the AccEntityValidator space check, after the trailing-whitespace trim
			// done by the Number2 setter.
			TORMETO.Acc.BusinessEntity.AccEntityValidator.CheckSpace(number2 , Number2Caption, tag);
		});
	}

	/// <summary>数字３の最大バイト数</summary>
	public const int Number3Length = 40;

	/// <summary>
	/// 数字３の入力チェック
	/// </summary>
	/// <param name="number3">数字３</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがNumber3として使用可能な場合はTrue</returns>
	/// <exception cref="Number3TypeException">引数number3がnull</exception>
	/// <exception cref="Number3LengthException">引数number3が長過ぎ</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateNumber3(string number3, bool throwOnError, object tag) {
		// Number3 uses the same chain as Number1 and Number2.
		return ValidateItemHelper(throwOnError, () => {
			EntityValidator.CheckNull(number3, Number3Caption, tag);
			// The limit is Number3Length (40). Number4 and Number5 share this value but each has
			// its own const.
			EntityValidator.CheckLength(number3, Number3Length, Number3Caption, tag);
			EntityValidator.CheckHarfCharacters(number3, Number3Caption, tag);
			TORMETO.Acc.BusinessEntity.AccEntityValidator.CheckSpace(number3 , Number3Caption, tag);
		});
	}

	/// <summary>数字４の最大バイト数</summary>
	public const int Number4Length = 40;

	/// <summary>
	/// 数字４の入力チェック
	/// </summary>
	/// <param name="number4">数字４</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがNumber4として使用可能な場合はTrue</returns>
	/// <exception cref="Number4TypeException">引数number4がnull</exception>
	/// <exception cref="Number4LengthException">引数number4が長過ぎ</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateNumber4(string number4, bool throwOnError, object tag) {
		// Number4 uses the same chain as Number3.
		return ValidateItemHelper(throwOnError, () => {
			EntityValidator.CheckNull(number4, Number4Caption, tag);
			// The limit is Number4Length (40).
			EntityValidator.CheckLength(number4, Number4Length, Number4Caption, tag);
			EntityValidator.CheckHarfCharacters(number4, Number4Caption, tag);
			TORMETO.Acc.BusinessEntity.AccEntityValidator.CheckSpace(number4 , Number4Caption, tag);
		});
	}

	/// <summary>数字５の最大バイト数</summary>
	public const int Number5Length = 40;

	/// <summary>
	/// 数字５の入力チェック
	/// </summary>
	/// <param name="number5">数字５</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがNumber5として使用可能な場合はTrue</returns>
	/// <exception cref="Number5TypeException">引数number5がnull</exception>
	/// <exception cref="Number5LengthException">引数number5が長過ぎ</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateNumber5(string number5, bool throwOnError, object tag) {
		// Number5 uses the same chain, the last of the five number slots.
		return ValidateItemHelper(throwOnError, () => {
			EntityValidator.CheckNull(number5, Number5Caption, tag);
			// The limit is Number5Length (40).
			EntityValidator.CheckLength(number5, Number5Length, Number5Caption, tag);
			EntityValidator.CheckHarfCharacters(number5, Number5Caption, tag);
			TORMETO.Acc.BusinessEntity.AccEntityValidator.CheckSpace(number5 , Number5Caption, tag);
		});
	}

	/// <summary>
	/// 金額１の入力チェック
	/// </summary>
	/// <param name="money1">金額１</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがMoney1として使用可能な場合はTrue</returns>
	/// <exception cref="Money1RangeException">引数money1が範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateMoney1(decimal money1, bool throwOnError, object tag) {
		// The numbered money slots use the class constants, unlike the debit and credit amounts,
		// which go through ValidateMoney.
		return ValidateItemHelper(throwOnError, () => {
			// The lower bound is MinMoney, -999999999999.9999, which has twelve integer digits.
			EntityValidator.CheckGreater<decimal>(money1, MinMoney, Money1Caption, tag);
			// The upper bound is MaxMoney, 9999999999999.9999, whose thirteen integer digits equal
			// MoneyIntegerDigits.
			EntityValidator.CheckLessThan<decimal>(money1, MaxMoney, Money1Caption, tag);
			// The zero-end check gets MoneyDecimalDigits (4), matching the four decimal places
			// shown in MinMoney and MaxMoney.
			EntityValidator.CheckZeroEnd(money1, MoneyDecimalDigits, Money1Caption, tag);
			// The integer-digit check comes from AccEntityValidator with MoneyIntegerDigits (13).
			// It runs after the range checks, and only if they did not throw.
			AccEntityValidator.CheckIntegerDigits(money1, MoneyIntegerDigits, Money1Caption , tag );
		});
	}

	/// <summary>
	/// 金額２の入力チェック
	/// </summary>
	/// <param name="money2">金額２</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがMoney2として使用可能な場合はTrue</returns>
	/// <exception cref="Money2RangeException">引数money2が範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateMoney2(decimal money2, bool throwOnError, object tag) {
		// Money2 uses the same four checks and constants as Money1, with only the caption changed.
		return ValidateItemHelper(throwOnError, () => {
			EntityValidator.CheckGreater<decimal>(money2, MinMoney, Money2Caption, tag);
			EntityValidator.CheckLessThan<decimal>(money2, MaxMoney, Money2Caption, tag);
			EntityValidator.CheckZeroEnd(money2, MoneyDecimalDigits, Money2Caption, tag);
			AccEntityValidator.CheckIntegerDigits(money2, MoneyIntegerDigits, Money2Caption , tag );
		});
	}

	/// <summary>
	/// 金額３の入力チェック
	/// </summary>
	/// <param name="money3">金額３</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがMoney3として使用可能な場合はTrue</returns>
	/// <exception cref="Money3RangeException">引数money3が範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateMoney3(decimal money3, bool throwOnError, object tag) {
		// Money3 uses the same chain, still limited by MinMoney and MaxMoney.
		return ValidateItemHelper(throwOnError, () => {
			EntityValidator.CheckGreater<decimal>(money3, MinMoney, Money3Caption, tag);
			EntityValidator.CheckLessThan<decimal>(money3, MaxMoney, Money3Caption, tag);
			EntityValidator.CheckZeroEnd(money3, MoneyDecimalDigits, Money3Caption, tag);
			AccEntityValidator.CheckIntegerDigits(money3, MoneyIntegerDigits, Money3Caption , tag );
		});
	}

	/// <summary>
	/// 金額４の入力チェック
	/// </summary>
	/// <param name="money4">金額４</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがMoney4として使用可能な場合はTrue</returns>
	/// <exception cref="Money4RangeException">引数money4が範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateMoney4(decimal money4, bool throwOnError, object tag) {
		// Money4 uses the same chain as the other numbered money slots.
		return ValidateItemHelper(throwOnError, () => {
			EntityValidator.CheckGreater<decimal>(money4, MinMoney, Money4Caption, tag);
			EntityValidator.CheckLessThan<decimal>(money4, MaxMoney, Money4Caption, tag);
			EntityValidator.CheckZeroEnd(money4, MoneyDecimalDigits, Money4Caption, tag);
			AccEntityValidator.CheckIntegerDigits(money4, MoneyIntegerDigits, Money4Caption , tag );
		});
	}

	/// <summary>
	/// 金額５の入力チェック
	/// </summary>
	/// <param name="money5">金額５</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがMoney5として使用可能な場合はTrue</returns>
	/// <exception cref="Money5RangeException">引数money5が範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateMoney5(decimal money5, bool throwOnError, object tag) {
		// Money5 is the last money slot and uses the same four checks.
		return ValidateItemHelper(throwOnError, () => {
			EntityValidator.CheckGreater<decimal>(money5, MinMoney, Money5Caption, tag);
			EntityValidator.CheckLessThan<decimal>(money5, MaxMoney, Money5Caption, tag);
			EntityValidator.CheckZeroEnd(money5, MoneyDecimalDigits, Money5Caption, tag);
			AccEntityValidator.CheckIntegerDigits(money5, MoneyIntegerDigits, Money5Caption , tag );
		});
	}

	/// <summary>文字列１の最大バイト数</summary>
	public const int Text1Length = 256;

	/// <summary>
	/// 文字列１の入力チェック
	/// </summary>
	/// <param name="text1">文字列１</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがText1として使用可能な場合はTrue</returns>
	/// <exception cref="Text1TypeException">引数text1がnull</exception>
	/// <exception cref="Text1LengthException">引数text1が長過ぎ</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateText1(string text1, bool throwOnError, object tag) {
		// The text slots get only null and length checks, with no half-character or space rule.
		return ValidateItemHelper(throwOnError, () => {
			EntityValidator.CheckNull(text1, Text1Caption, tag);
			// The limit is Text1Length (256), the same value as Text2Length to Text5Length and
			// SummaryLength.
			EntityValidator.CheckLength(text1, Text1Length, Text1Caption, tag);
		});
	}

	/// <summary>文字列２の最大バイト数</summary>
	public const int Text2Length = 256;

	/// <summary>
	/// 文字列２の入力チェック
	/// </summary>
	/// <param name="text2">文字列２</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがText2として使用可能な場合はTrue</returns>
	/// <exception cref="Text2TypeException">引数text2がnull</exception>
	/// <exception cref="Text2LengthException">引数text2が長過ぎ</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateText2(string text2, bool throwOnError, object tag) {
		// Text2 uses the same two checks as Text1.
		return ValidateItemHelper(throwOnError, () => {
			EntityValidator.CheckNull(text2, Text2Caption, tag);
			EntityValidator.CheckLength(text2, Text2Length, Text2Caption, tag);
		});
	}

	/// <summary>文字列３の最大バイト数</summary>
	public const int Text3Length = 256;

	/// <summary>
	/// 文字列３の入力チェック
	/// </summary>
	/// <param name="text3">文字列３</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがText3として使用可能な場合はTrue</returns>
	/// <exception cref="Text3TypeException">引数text3がnull</exception>
	/// <exception cref="Text3LengthException">引数text3が長過ぎ</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateText3(string text3, bool throwOnError, object tag) {
		// Text3 uses the same two checks.
		return ValidateItemHelper(throwOnError, () => {
			EntityValidator.CheckNull(text3, Text3Caption, tag);
			EntityValidator.CheckLength(text3, Text3Length, Text3Caption, tag);
		});
	}

	/// <summary>文字列４の最大バイト数</summary>
	public const int Text4Length = 256;

	/// <summary>
	/// 文字列４の入力チェック
	/// </summary>
	/// <param name="text4">文字列４</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがText4として使用可能な場合はTrue</returns>
	/// <exception cref="Text4TypeException">引数text4がnull</exception>
	/// <exception cref="Text4LengthException">引数text4が長過ぎ</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateText4(string text4, bool throwOnError, object tag) {
		// Text4 uses the same two checks.
		return ValidateItemHelper(throwOnError, () => {
			EntityValidator.CheckNull(text4, Text4Caption, tag);
			EntityValidator.CheckLength(text4, Text4Length, Text4Caption, tag);
		});
	}

	/// <summary>文字列５の最大バイト数</summary>
	public const int Text5Length = 256;

	/// <summary>
	/// 文字列５の入力チェック
	/// </summary>
	/// <param name="text5">文字列５</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがText5として使用可能な場合はTrue</returns>
	/// <exception cref="Text5TypeException">引数text5がnull</exception>
	/// <exception cref="Text5LengthException">引数text5が長過ぎ</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateText5(string text5, bool throwOnError, object tag) {
		// Text5 is the last text slot and uses the same two checks.
		return ValidateItemHelper(throwOnError, () => {
			EntityValidator.CheckNull(text5, Text5Caption, tag);
			EntityValidator.CheckLength(text5, Text5Length, Text5Caption, tag);
		});
	}

	/// <summary>
	/// 日付１の入力チェック
	/// </summary>
	/// <param name="date1">日付１</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがDate1として使用可能な場合はTrue</returns>
	/// <exception cref="Date1RangeException">引数date1が範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateDate1(IntDate date1, bool throwOnError, object tag) {
		// The date slots are range checks against limits that IntDate itself defines.
		return ValidateItemHelper(throwOnError, () => {
			// The bounds are IntDate.MinDate and IntDate.MaxDate, with the flag true. JournalDate
			// uses a different check, CheckDateEmpty with false.
			EntityValidator.CheckDateRange(date1, IntDate.MinDate, IntDate.MaxDate, true, Date1Caption, tag);
		});
	}

	/// <summary>
	/// 日付２の入力チェック
	/// </summary>
	/// <param name="date2">日付２</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがDate2として使用可能な場合はTrue</returns>
	/// <exception cref="Date2RangeException">引数date2が範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateDate2(IntDate date2, bool throwOnError, object tag) {
		// Date2 uses the same range check as Date1.
		return ValidateItemHelper(throwOnError, () => {
			EntityValidator.CheckDateRange(date2, IntDate.MinDate, IntDate.MaxDate, true, Date2Caption, tag);
		});
	}

	/// <summary>
	/// 日付３の入力チェック
	/// </summary>
	/// <param name="date3">日付３</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがDate3として使用可能な場合はTrue</returns>
	/// <exception cref="Date3RangeException">引数date3が範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateDate3(IntDate date3, bool throwOnError, object tag) {
		// Date3 uses the same range check.
		return ValidateItemHelper(throwOnError, () => {
			EntityValidator.CheckDateRange(date3, IntDate.MinDate, IntDate.MaxDate, true, Date3Caption, tag);
		});
	}

	/// <summary>
	/// 日付４の入力チェック
	/// </summary>
	/// <param name="date4">日付４</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがDate4として使用可能な場合はTrue</returns>
	/// <exception cref="Date4RangeException">引数date4が範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateDate4(IntDate date4, bool throwOnError, object tag) {
		// Date4 uses the same range check.
		return ValidateItemHelper(throwOnError, () => {
			EntityValidator.CheckDateRange(date4, IntDate.MinDate, IntDate.MaxDate, true, Date4Caption, tag);
		});
	}

	/// <summary>
	/// 日付５の入力チェック
	/// </summary>
	/// <param name="date5">日付５</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがDate5として使用可能な場合はTrue</returns>
	/// <exception cref="Date5RangeException">引数date5が範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateDate5(IntDate date5, bool throwOnError, object tag) {
		// Date5 uses the same range check.
		return ValidateItemHelper(throwOnError, () => {
			EntityValidator.CheckDateRange(date5, IntDate.MinDate, IntDate.MaxDate, true, Date5Caption, tag);
		});
	}

	/// <summary>
	/// 転送先伝票日付の入力チェック
	/// </summary>
	/// <param name="journalDate">転送先伝票日付</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがJournalDateとして使用可能な場合はTrue</returns>
	/// <exception cref="JournalDateRangeException">引数journalDateが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateJournalDate(IntDate journalDate, bool throwOnError, object tag) {
		// The journal date gets an emptiness check instead of the MinDate–MaxDate range check used
		// for Date1 to Date5.
		return ValidateItemHelper(throwOnError, () => {
			// CheckDateEmpty gets false as its flag. A new instance's m_JournalDate holds
			// IntDate's default value, which this check will evaluate.
			EntityValidator.CheckDateEmpty(journalDate, false, JournalDateCaption, tag);
		});
	}

	/// <summary>
	/// 転送先伝票番号の入力チェック
	/// </summary>
	/// <param name="journalNumber">転送先伝票番号</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがJournalNumberとして使用可能な場合はTrue</returns>
	/// <exception cref="JournalNumberRangeException">引数journalNumberが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateJournalNumber(int journalNumber, bool throwOnError, object tag) {
		// The journal number has a single lower-bound check, like the ID fields.
		return ValidateItemHelper(throwOnError, () => {
			// Bound 0 with JournalNumberCaption. A new instance holds 0.
			EntityValidator.CheckGreater<int>(journalNumber, 0, JournalNumberCaption, tag);
		});
	}

	/// <summary>
	/// 内部取引区分の入力チェック
	/// </summary>
	/// <param name="inTranType">内部取引区分</param>
	/// <param name="throwOnError">エラー発生時に例外を投げる場合はTrue</param>
	/// <param name="tag">判定が失敗した場合に例外に格納する任意情報(任意)</param>
	/// <returns>valueがInTranTypeとして使用可能な場合はTrue</returns>
	/// <exception cref="InTranTypeTypeException">引数inTranTypeが範囲外</exception>
	/// <remarks>現在の実装では、throwOnError=Trueの場合は決してFalseを返しません。返り値をif文等で判定する場合はthrowOnError=Falseで呼び出してください。</remarks>
	public static bool ValidateInTranType(InTranType inTranType, bool throwOnError, object tag) {
		// This is an enum check for the internal-transaction kind.
		return ValidateItemHelper(throwOnError, () => {
			// The value is checked against typeof(InTranType). The m_InTranType field has no
			// initializer, so a new instance holds the enum value 0.
			EntityValidator.CheckEnum(inTranType, typeof(InTranType), InTranTypeCaption, tag);
		});
	}

	/// <summary>
	/// データ検証を行います。
	/// </summary>
	/// <returns>検証に成功した場合はTrue、失敗した場合はFalse</returns>
	public bool Validate() {
		// One StringBuilder collects the messages from every failed check, so a caller sees all
		// invalid fields at once instead of only the first.
		StringBuilder msg = new StringBuilder();
		// The stored message is cleared first, so text from an earlier failed call does not
		// outlive a later successful one. If an exception of another type escapes a check below,
		// the message stays empty.
		m_InvalidMessage =string.Empty;
		// Each check is called with throwOnError=true inside its own try. Only TormetoBEException
		// is caught, so one failing field does not stop the rest. The property value is passed as
		// tag, which boxes value types.
		try { ValidateDealDataId(DealDataId, true, DealDataId); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		// Fields are checked in a fixed order, and their messages appear in the same order in the
		// collected text.
		try { ValidateLineNumber(LineNumber, true, LineNumber); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateMgrId(MgrId, true, MgrId); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateInputUserMgrId(InputUserMgrId, true, InputUserMgrId); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateInputUserBuGroupId(InputUserBuGroupId, true, InputUserBuGroupId); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateDrBuId(DrBuId, true, DrBuId); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateDrKmkId(DrKmkId, true, DrKmkId); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateDrHojoId(DrHojoId, true, DrHojoId); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateDrShoId(DrShoId, true, DrShoId); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateDrTaxClassId(DrTaxClassId, true, DrTaxClassId); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		// The enum fields also pass their own value, boxed, as the tag.
		try { ValidateDrTaxCalcMode(DrTaxCalcMode, true, DrTaxCalcMode); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		// DrMoney and DrTaxMoney go through the shared money and tax-money checks and their
		// literal bounds.
		try { ValidateDrMoney(DrMoney, true, DrMoney); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateDrTaxMoney(DrTaxMoney, true, DrTaxMoney); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateCrBuId(CrBuId, true, CrBuId); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateCrKmkId(CrKmkId, true, CrKmkId); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateCrHojoId(CrHojoId, true, CrHojoId); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateCrShoId(CrShoId, true, CrShoId); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateCrTaxClassId(CrTaxClassId, true, CrTaxClassId); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateCrTaxCalcMode(CrTaxCalcMode, true, CrTaxCalcMode); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateCrMoney(CrMoney, true, CrMoney); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateCrTaxMoney(CrTaxMoney, true, CrTaxMoney); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		// String fields are read through their properties, so the values checked are already
		// non-null and trimmed at the end.
		try { ValidateSummary(Summary, true, Summary); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateNumber1(Number1, true, Number1); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateNumber2(Number2, true, Number2); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateNumber3(Number3, true, Number3); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateNumber4(Number4, true, Number4); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateNumber5(Number5, true, Number5); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		// Money1 to Money5 are checked against MinMoney, MaxMoney and the digit constants, not the
		// literal bounds used for DrMoney and CrMoney.
		try { ValidateMoney1(Money1, true, Money1); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateMoney2(Money2, true, Money2); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateMoney3(Money3, true, Money3); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateMoney4(Money4, true, Money4); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateMoney5(Money5, true, Money5); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateText1(Text1, true, Text1); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateText2(Text2, true, Text2); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateText3(Text3, true, Text3); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateText4(Text4, true, Text4); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateText5(Text5, true, Text5); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		// The five date slots are checked against IntDate.MinDate and IntDate.MaxDate.
		try { ValidateDate1(Date1, true, Date1); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateDate2(Date2, true, Date2); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateDate3(Date3, true, Date3); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateDate4(Date4, true, Date4); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateDate5(Date5, true, Date5); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		// JournalDate uses the emptiness check rather than the range check.
		try { ValidateJournalDate(JournalDate, true, JournalDate); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		try { ValidateJournalNumber(JournalNumber, true, JournalNumber); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		// This is the last of the 45 checks. UpdateTime is not among them, so any DateTime value
		// there passes Validate.
		try { ValidateInTranType(InTranType, true, InTranType); } catch (TormetoBEException ex) { msg.AppendLine(ex.Message); }
		// A single appended message makes msg non-empty. AppendLine ends each message with a line
		// break, so the stored text ends with a newline.
		if (0 < msg.Length) {
			// The collected text is stored only on failure, and GetInvalidMessage later returns
			// it.
			m_InvalidMessage = msg.ToString();
			return false;
		}
		// Reached only when none of the 45 checks threw a TormetoBEException. m_InvalidMessage
		// stays empty from the reset above.
		return true;
	}
	#endregion

	#region キャプション
	/// <summary>
	/// 会計区分IDキャプション
	/// </summary>
	public static readonly string MgrIdCaption = string.Format("{0}ID", TermTool.会計区分);

	/// <summary>
	/// 借方事業IDキャプション
	/// </summary>
	public static readonly string DrBuIdCaption = string.Format("借方{0}ID", TermTool.事業);

	/// <summary>
	/// 貸方事業IDキャプション
	/// </summary>
	public static readonly string CrBuIdCaption = string.Format("貸方{0}ID", TermTool.事業);
	#endregion

	#region  パブリックフィールド
	/// <summary>不正値のエラーメッセージ</summary>
	private string m_InvalidMessage = string.Empty;

	/// <summary>取引データID</summary>
	private int m_DealDataId;

	/// <summary>仕訳行番号</summary>
	private int m_LineNumber;

	/// <summary>会計区分ID</summary>
	private int m_MgrId;

	/// <summary>入力事業区分ID</summary>
	private int m_InputUserMgrId;

	/// <summary>入力拠点ID</summary>
	private int m_InputUserBuGroupId;

	/// <summary>借方事業ID</summary>
	private int m_DrBuId;

	/// <summary>借方科目ID</summary>
	private int m_DrKmkId;

	/// <summary>借方補助・中科目ID</summary>
	private int m_DrHojoId;

	/// <summary>借方小科目ID</summary>
	private int m_DrShoId;

	/// <summary>借方税区分ID</summary>
	private int m_DrTaxClassId;

	/// <summary>借方税計算モード</summary>
	private TaxCalcMode m_DrTaxCalcMode = TaxCalcMode.User;

	/// <summary>借方税抜金額</summary>
	private decimal m_DrMoney;

	/// <summary>借方消費税額</summary>
	private decimal m_DrTaxMoney;

	/// <summary>貸方事業ID</summary>
	private int m_CrBuId;

	/// <summary>貸方科目ID</summary>
	private int m_CrKmkId;

	/// <summary>貸方補助・中科目ID</summary>
	private int m_CrHojoId;

	/// <summary>貸方小科目ID</summary>
	private int m_CrShoId;

	/// <summary>貸方税区分ID</summary>
	private int m_CrTaxClassId;

	/// <summary>貸方税計算モード</summary>
	private TaxCalcMode m_CrTaxCalcMode = TaxCalcMode.User;

	/// <summary>貸方税抜金額</summary>
	private decimal m_CrMoney;

	/// <summary>貸方消費税額</summary>
	private decimal m_CrTaxMoney;

	/// <summary>摘要</summary>
	private string	m_Summary = string.Empty;

	/// <summary>数字１</summary>
	private string	m_Number1 = string.Empty;

	/// <summary>数字２</summary>
	private string	m_Number2 = string.Empty;

	/// <summary>数字３</summary>
	private string	m_Number3 = string.Empty;

	/// <summary>数字４</summary>
	private string	m_Number4 = string.Empty;

	/// <summary>数字５</summary>
	private string	m_Number5 = string.Empty;

	/// <summary>金額１</summary>
	private decimal m_Money1;

	/// <summary>金額２</summary>
	private decimal m_Money2;

	/// <summary>金額３</summary>
	private decimal m_Money3;

	/// <summary>金額４</summary>
	private decimal m_Money4;

	/// <summary>金額５</summary>
	private decimal m_Money5;

	/// <summary>文字列１</summary>
	private string	m_Text1 = string.Empty;

	/// <summary>文字列２</summary>
	private string	m_Text2 = string.Empty;

	/// <summary>文字列３</summary>
	private string	m_Text3 = string.Empty;

	/// <summary>文字列４</summary>
	private string	m_Text4 = string.Empty;

	/// <summary>文字列５</summary>
	private string	m_Text5 = string.Empty;

	/// <summary>日付１</summary>
	private IntDate m_Date1;

	/// <summary>日付２</summary>
	private IntDate m_Date2;

	/// <summary>日付３</summary>
	private IntDate m_Date3;

	/// <summary>日付４</summary>
	private IntDate m_Date4;

	/// <summary>日付５</summary>
	private IntDate m_Date5;

	/// <summary>転送先伝票日付</summary>
	private IntDate m_JournalDate;

	/// <summary>転送先伝票番号</summary>
	private int m_JournalNumber;

	/// <summary>内部取引区分</summary>
	private InTranType m_InTranType;

	/// <summary>更新日付時間</summary>
	private DateTime m_UpdateTime;

	#endregion
	
	#region コンストラクタ

	/// <summary>
	/// BEDealReceivedJournalLogのデフォルトコンストラクタ
	/// </summary>
	public BEDealReceivedJournalLog() {
	}

	#endregion

	#region パブリックプロパティ

	#region キャプション
	/// <summary>
	/// 取引データIDキャプション
	/// </summary>
	public const string DealDataIdCaption = "取引データID";

	/// <summary>
	/// 仕訳行番号キャプション
	/// </summary>
	public const string LineNumberCaption = "行番号";

	/// <summary>
	/// 入力事業区分IDキャプション
	/// </summary>
	public const string InputUserMgrIdCaption = "入力事業区分ID";

	/// <summary>
	/// 入力拠点IDキャプション
	/// </summary>
	public const string InputUserBuGroupIdCaption = "入力拠点ID";

	/// <summary>
	/// 借方科目IDキャプション
	/// </summary>
	public const string DrKmkIdCaption = "借方科目ID";

	/// <summary>
	/// 借方補助・中科目IDキャプション
	/// </summary>
	public const string DrHojoIdCaption = "借方補助・中科目ID";

	/// <summary>
	/// 借方小科目IDキャプション
	/// </summary>
	public const string DrShoIdCaption = "借方小科目ID";

	/// <summary>
	/// 借方税区分IDキャプション
	/// </summary>
	public const string DrTaxClassIdCaption = "借方税区分ID";

	/// <summary>
	/// 借方税計算モードキャプション
	/// </summary>
	public const string DrTaxCalcModeCaption = "借方税計算モード";

	/// <summary>
	/// 借方税抜金額キャプション
	/// </summary>
	public const string DrMoneyCaption = "借方税抜金額";

	/// <summary>
	/// 借方消費税額キャプション
	/// </summary>
	public const string DrTaxMoneyCaption = "借方消費税額";

	/// <summary>
	/// 貸方科目IDキャプション
	/// </summary>
	public const string CrKmkIdCaption = "貸方科目ID";

	/// <summary>
	/// 貸方補助・中科目IDキャプション
	/// </summary>
	public const string CrHojoIdCaption = "貸方補助・中科目ID";

	/// <summary>
	/// 貸方小科目IDキャプション
	/// </summary>
	public const string CrShoIdCaption = "貸方小科目ID";

	/// <summary>
	/// 貸方税区分IDキャプション
	/// </summary>
	public const string CrTaxClassIdCaption = "貸方税区分ID";

	/// <summary>
	/// 貸方税計算モードキャプション
	/// </summary>
	public const string CrTaxCalcModeCaption = "貸方税計算モード";

	/// <summary>
	/// 貸方税抜金額キャプション
	/// </summary>
	public const string CrMoneyCaption = "貸方税抜金額";

	/// <summary>
	/// 貸方消費税額キャプション
	/// </summary>
	public const string CrTaxMoneyCaption = "貸方消費税額";

	/// <summary>
	/// 摘要キャプション
	/// </summary>
	public const string SummaryCaption = "摘要";

	/// <summary>
	/// 数字１キャプション
	/// </summary>
	public const string Number1Caption = "数字１";

	/// <summary>
	/// 数字２キャプション
	/// </summary>
	public const string Number2Caption = "数字２";

	/// <summary>
	/// 数字３キャプション
	/// </summary>
	public const string Number3Caption = "数字３";

	/// <summary>
	/// 数字４キャプション
	/// </summary>
	public const string Number4Caption = "数字４";

	/// <summary>
	/// 数字５キャプション
	/// </summary>
	public const string Number5Caption = "数字５";

	/// <summary>
	/// 金額１キャプション
	/// </summary>
	public const string Money1Caption = "金額１";

	/// <summary>
	/// 金額２キャプション
	/// </summary>
	public const string Money2Caption = "金額２";

	/// <summary>
	/// 金額３キャプション
	/// </summary>
	public const string Money3Caption = "金額３";

	/// <summary>
	/// 金額４キャプション
	/// </summary>
	public const string Money4Caption = "金額４";

	/// <summary>
	/// 金額５キャプション
	/// </summary>
	public const string Money5Caption = "金額５";

	/// <summary>
	/// 文字列１キャプション
	/// </summary>
	public const string Text1Caption = "文字列１";

	/// <summary>
	/// 文字列２キャプション
	/// </summary>
	public const string Text2Caption = "文字列２";

	/// <summary>
	/// 文字列３キャプション
	/// </summary>
	public const string Text3Caption = "文字列３";

	/// <summary>
	/// 文字列４キャプション
	/// </summary>
	public const string Text4Caption = "文字列４";

	/// <summary>
	/// 文字列５キャプション
	/// </summary>
	public const string Text5Caption = "文字列５";

	/// <summary>
	/// 日付１キャプション
	/// </summary>
	public const string Date1Caption = "日付１";

	/// <summary>
	/// 日付２キャプション
	/// </summary>
	public const string Date2Caption = "日付２";

	/// <summary>
	/// 日付３キャプション
	/// </summary>
	public const string Date3Caption = "日付３";

	/// <summary>
	/// 日付４キャプション
	/// </summary>
	public const string Date4Caption = "日付４";

	/// <summary>
	/// 日付５キャプション
	/// </summary>
	public const string Date5Caption = "日付５";

	/// <summary>
	/// 転送先伝票日付キャプション
	/// </summary>
	public const string JournalDateCaption = "転送先伝票日付";

	/// <summary>
	/// 転送先伝票番号キャプション
	/// </summary>
	public const string JournalNumberCaption = "転送先伝票番号";

	/// <summary>
	/// 内部取引区分キャプション
	/// </summary>
	public const string InTranTypeCaption = "内部取引区分";

	/// <summary>
	/// 更新日付時間キャプション
	/// </summary>
	public const string UpdateTimeCaption = "更新日付時間";

	#endregion

	/// <summary>
	/// 取引データID
	/// </summary>
	[ToStringParameter]
	public int DealDataId {
		get { return m_DealDataId; } 
		// The setters store values unchecked. An out-of-range value stays on the entity until
		// Validate or a static ValidateX method is run.
		set { m_DealDataId = value; }
	}

	/// <summary>
	/// 仕訳行番号
	/// </summary>
	public int LineNumber {
		get { return m_LineNumber; } 
		// No range is enforced on assignment, so a LineNumber of 0 or 1000 is accepted here and
		// reported only by Validate.
		set { m_LineNumber = value; }
	}

	/// <summary>
	/// 会計区分ID
	/// </summary>
	[ToStringParameter]
	public int MgrId {
		get { return m_MgrId; } 
		set { m_MgrId = value; }
	}

	/// <summary>
	/// 入力事業区分ID
	/// </summary>
	[ToStringParameter]
	public int InputUserMgrId {
		get { return m_InputUserMgrId; } 
		set { m_InputUserMgrId = value; }
	}

	/// <summary>
	/// 入力拠点ID
	/// </summary>
	[ToStringParameter]
	public int InputUserBuGroupId {
		get { return m_InputUserBuGroupId; } 
		set { m_InputUserBuGroupId = value; }
	}

	/// <summary>
	/// 借方事業ID
	/// </summary>
	[ToStringParameter]
	public int DrBuId {
		get { return m_DrBuId; } 
		set { m_DrBuId = value; }
	}

	/// <summary>
	/// 借方科目ID
	/// </summary>
	[ToStringParameter]
	public int DrKmkId {
		get { return m_DrKmkId; } 
		set { m_DrKmkId = value; }
	}

	/// <summary>
	/// 借方補助・中科目ID
	/// </summary>
	[ToStringParameter]
	public int DrHojoId {
		get { return m_DrHojoId; } 
		set { m_DrHojoId = value; }
	}

	/// <summary>
	/// 借方小科目ID
	/// </summary>
	[ToStringParameter]
	public int DrShoId {
		get { return m_DrShoId; } 
		set { m_DrShoId = value; }
	}

	/// <summary>
	/// 借方税区分ID
	/// </summary>
	[ToStringParameter]
	public int DrTaxClassId {
		get { return m_DrTaxClassId; } 
		set { m_DrTaxClassId = value; }
	}

	/// <summary>
	/// 借方税計算モード
	/// </summary>
	public TaxCalcMode DrTaxCalcMode {
		get { return m_DrTaxCalcMode; } 
		// Any integer cast to TaxCalcMode is stored as is. Only ValidateDrTaxCalcMode checks the
		// value against the enum.
		set { m_DrTaxCalcMode = value; }
	}

	/// <summary>
	/// 借方税抜金額
	/// </summary>
	public decimal DrMoney {
		get { return m_DrMoney; } 
		// The amount is stored exactly as given, with no rounding or digit limit applied on
		// assignment.
		set { m_DrMoney = value; }
	}

	/// <summary>
	/// 借方消費税額
	/// </summary>
	public decimal DrTaxMoney {
		get { return m_DrTaxMoney; } 
		set { m_DrTaxMoney = value; }
	}

	/// <summary>
	/// 貸方事業ID
	/// </summary>
	[ToStringParameter]
	public int CrBuId {
		get { return m_CrBuId; } 
		set { m_CrBuId = value; }
	}

	/// <summary>
	/// 貸方科目ID
	/// </summary>
	[ToStringParameter]
	public int CrKmkId {
		get { return m_CrKmkId; } 
		set { m_CrKmkId = value; }
	}

	/// <summary>
	/// 貸方補助・中科目ID
	/// </summary>
	[ToStringParameter]
	public int CrHojoId {
		get { return m_CrHojoId; } 
		set { m_CrHojoId = value; }
	}

	/// <summary>
	/// 貸方小科目ID
	/// </summary>
	[ToStringParameter]
	public int CrShoId {
		get { return m_CrShoId; } 
		set { m_CrShoId = value; }
	}

	/// <summary>
	/// 貸方税区分ID
	/// </summary>
	[ToStringParameter]
	public int CrTaxClassId {
		get { return m_CrTaxClassId; } 
		set { m_CrTaxClassId = value; }
	}

	/// <summary>
	/// 貸方税計算モード
	/// </summary>
	public TaxCalcMode CrTaxCalcMode {
		get { return m_CrTaxCalcMode; } 
		// As on the debit side, the credit tax mode is stored without an enum check.
		set { m_CrTaxCalcMode = value; }
	}

	/// <summary>
	/// 貸方税抜金額
	/// </summary>
	public decimal CrMoney {
		get { return m_CrMoney; } 
		set { m_CrMoney = value; }
	}

	/// <summary>
	/// 貸方消費税額
	/// </summary>
	public decimal CrTaxMoney {
		get { return m_CrTaxMoney; } 
		set { m_CrTaxMoney = value; }
	}

	/// <summary>
	/// 摘要
	/// </summary>
	public string Summary {
		get { return m_Summary; } 
		// Null becomes string.Empty and trailing whitespace is removed. For example, "abc  " is
		// stored as "abc", so the getter can return a different string from the one assigned, but
		// never null.
		set { m_Summary = (value ?? string.Empty).TrimEnd(); }
	}

	/// <summary>
	/// 数字１
	/// </summary>
	public string Number1 {
		get { return m_Number1; } 
		// The same normalization as Summary: null becomes empty and only trailing whitespace is
		// removed. Leading and inner spaces remain for the space check.
		set { m_Number1 = (value ?? string.Empty).TrimEnd(); }
	}

	/// <summary>
	/// 数字２
	/// </summary>
	public string Number2 {
		get { return m_Number2; } 
		// Number2 uses the same null-to-empty and TrimEnd normalization.
		set { m_Number2 = (value ?? string.Empty).TrimEnd(); }
	}

	/// <summary>
	/// 数字３
	/// </summary>
	public string Number3 {
		get { return m_Number3; } 
		// Number3 uses the same null-to-empty and TrimEnd normalization.
		set { m_Number3 = (value ?? string.Empty).TrimEnd(); }
	}

	/// <summary>
	/// 数字４
	/// </summary>
	public string Number4 {
		get { return m_Number4; } 
		// Number4 uses the same null-to-empty and TrimEnd normalization.
		set { m_Number4 = (value ?? string.Empty).TrimEnd(); }
	}

	/// <summary>
	/// 数字５
	/// </summary>
	public string Number5 {
		get { return m_Number5; } 
		// Number5 uses the same null-to-empty and TrimEnd normalization.
		set { m_Number5 = (value ?? string.Empty).TrimEnd(); }
	}

	/// <summary>
	/// 金額１
	/// </summary>
	public decimal Money1 {
		get { return m_Money1; } 
		// The money slots are stored exactly as given. Their digit and range limits apply only in
		// ValidateMoney1 to ValidateMoney5.
		set { m_Money1 = value; }
	}

	/// <summary>
	/// 金額２
	/// </summary>
	public decimal Money2 {
		get { return m_Money2; } 
		set { m_Money2 = value; }
	}

	/// <summary>
	/// 金額３
	/// </summary>
	public decimal Money3 {
		get { return m_Money3; } 
		set { m_Money3 = value; }
	}

	/// <summary>
	/// 金額４
	/// </summary>
	public decimal Money4 {
		get { return m_Money4; } 
		set { m_Money4 = value; }
	}

	/// <summary>
	/// 金額５
	/// </summary>
	public decimal Money5 {
		get { return m_Money5; } 
		set { m_Money5 = value; }
	}

	/// <summary>
	/// 文字列１
	/// </summary>
	public string Text1 {
		get { return m_Text1; } 
		// Text1 uses the same normalization, so a value of trailing spaces only is stored as an
		// empty string.
		set { m_Text1 = (value ?? string.Empty).TrimEnd(); }
	}

	/// <summary>
	/// 文字列２
	/// </summary>
	public string Text2 {
		get { return m_Text2; } 
		// Text2 uses the same null-to-empty and TrimEnd normalization.
		set { m_Text2 = (value ?? string.Empty).TrimEnd(); }
	}

	/// <summary>
	/// 文字列３
	/// </summary>
	public string Text3 {
		get { return m_Text3; } 
		// Text3 uses the same null-to-empty and TrimEnd normalization.
		set { m_Text3 = (value ?? string.Empty).TrimEnd(); }
	}

	/// <summary>
	/// 文字列４
	/// </summary>
	public string Text4 {
		get { return m_Text4; } 
		// Text4 uses the same null-to-empty and TrimEnd normalization.
		set { m_Text4 = (value ?? string.Empty).TrimEnd(); }
	}

	/// <summary>
	/// 文字列５
	/// </summary>
	public string Text5 {
		get { return m_Text5; } 
		// Text5 uses the same null-to-empty and TrimEnd normalization.
		set { m_Text5 = (value ?? string.Empty).TrimEnd(); }
	}

	/// <summary>
	/// 日付１
	/// </summary>
	public IntDate Date1 {
		get { return m_Date1; } 
		// Dates are stored as given. The MinDate–MaxDate range is checked only by the static date
		// validators.
		set { m_Date1 = value; }
	}

	/// <summary>
	/// 日付２
	/// </summary>
	public IntDate Date2 {
		get { return m_Date2; } 
		set { m_Date2 = value; }
	}

	/// <summary>
	/// 日付３
	/// </summary>
	public IntDate Date3 {
		get { return m_Date3; } 
		set { m_Date3 = value; }
	}

	/// <summary>
	/// 日付４
	/// </summary>
	public IntDate Date4 {
		get { return m_Date4; } 
		set { m_Date4 = value; }
	}

	/// <summary>
	/// 日付５
	/// </summary>
	public IntDate Date5 {
		get { return m_Date5; } 
		set { m_Date5 = value; }
	}

	/// <summary>
	/// 転送先伝票日付
	/// </summary>
	public IntDate JournalDate {
		get { return m_JournalDate; } 
		// The journal date is stored without the emptiness check that ValidateJournalDate applies.
		set { m_JournalDate = value; }
	}

	/// <summary>
	/// 転送先伝票番号
	/// </summary>
	public int JournalNumber {
		get { return m_JournalNumber; } 
		set { m_JournalNumber = value; }
	}

	/// <summary>
	/// 内部取引区分
	/// </summary>
	[ToStringParameter]
	public InTranType InTranType {
		get { return m_InTranType; } 
		// Any integer cast to InTranType is stored here. Only ValidateInTranType checks the value
		// against the enum.
		set { m_InTranType = value; }
	}

	/// <summary>
	/// 更新日付時間
	/// </summary>
	public DateTime UpdateTime {
		get { return m_UpdateTime; } 
		// Update time has no matching validator, so any value assigned here stays unchecked,
		// including during Validate.
		set { m_UpdateTime = value; }
	}

	#region  メソッド
	/// <summary>
	/// 不正値のエラーメッセージを取得します
	/// </summary>
	/// <returns>不正値のエラーメッセージ</returns>
	public string GetInvalidMessage( ) {
		// Returns the text from the most recent failed Validate call. Before any call, or after a
		// successful one, it is string.Empty.
		return m_InvalidMessage;
	}

	/// <summary>
	/// 自分自身のコピーを作成し、受け取ったインスタンスに値を設定する
	/// </summary>
	/// <param name="obj">あらかじめnewされたBEDealReceivedJournalLog。selfは代入されない。</param>
	public void CopyTo(BEDealReceivedJournalLog obj) {
		// The copy is done entirely by base.CopyTo. This overload only narrows the target to this
		// entity type.
		base.CopyTo(obj);
	}

	/// <summary>
	/// 自分自身のコピーを作成し、返す
	/// </summary>
	/// <returns>作成されたオブジェクト</returns>
	public new BEDealReceivedJournalLog Clone() {
		// Declared with new, so this hides the base Clone. A call through a base-typed reference
		// runs the base version, and the cast throws InvalidCastException if the base returns
		// another type.
		return (BEDealReceivedJournalLog)base.Clone();
	}

	/// <summary>
	/// シリアライズにより自分自身のコピーを作成し、返す
	/// </summary>
	/// <returns>作成されたオブジェクト</returns>
	public new BEDealReceivedJournalLog CloneBySerializer() {
		// Also hides the base method with new and casts its result. The class carries
		// [Serializable], and any non-serializable field type would affect a serializer-based
		// copy.
		return (BEDealReceivedJournalLog)base.CloneBySerializer();
	}
	#endregion

	#endregion
	
	#region パブリックメソッド
	
	/// <summary>
	/// 表示用エンティティ情報
	/// </summary>
	public string DisplayEntity {
		get {
			// A StringBuilder with a single Append, so the result is always MasterName, the same
			// string on every call.
			StringBuilder ret = new StringBuilder();
			ret.Append(MasterName);
			return ret.ToString();
		}
	}
	#endregion
}
}
