/*
 * Holds one row of the UkagaiData table as a serializable entity. Each column has a private
 * backing field behind a plain get/set property, a caption constant and, for most columns, a
 * static ValidateXxx method. Every validator passes ValidateItemHelper the caller's throwOnError
 * flag and a lambda of EntityValidator checks; each check names the column by its caption and
 * carries the offending value as tag. Validate and ValidateForAs call these validators with
 * throwOnError set to true, catch TormetoBEException for each column, and join the messages into
 * m_InvalidMessage, which GetInvalidMessage returns. The reserve integer and reserve money columns
 * and UpdateTime have no validator, and neither method checks them.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伺書部門配賦データのビジネスエンティティです。
    /// </summary>
    [Serializable]
    public class BEUkagaiData
        : BusinessEntityBase, IKmkMasterLock, IBuMasterLock, IJournalDataUniqueKey, ISlipDataUniqueKey, ILineNumber
    {
        /// <summary>
        /// 物理テーブル名
        /// </summary>
        public const string PhysicalTableName = "UkagaiData";

        /// <summary>
        /// マスタ名
        /// </summary>
        public const string MasterName = "伺書データ";

        /// <summary>
        /// ID項目名
        /// </summary>
        public const string IdCaption = "伺書データID";

        /// <summary>
        /// IDの有効性の検証
        /// </summary>
        /// <param name="id">対象となるID</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // The result comes from ValidateItemHelper, which receives the caller's throwOnError
            // flag unchanged plus a lambda holding the checks. Every ValidateXxx in this class has
            // this same shape, so a new column validator can copy it and change only the checks
            // inside the lambda.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // The lower bound passed here is 0. HeaderId, MgrId and LineNumber pass 1
                    // instead, so the ID columns are not all held to the same minimum.
                    EntityValidator.CheckGreater(id, 0, IdCaption, tag);
                }
            );
        }
        /// <summary>
        /// 伺書データID
        /// </summary>
        int m_Id;

        /// <summary>
        /// ヘッダーID項目名
        /// </summary>
        public const string HeaderIdCaption = "ヘッダーID";

        /// <summary>
        /// ヘッダーIDの有効性の検証
        /// </summary>
        /// <param name="headerId">対象となるヘッダーID</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateHeaderId(int headerId, bool throwOnError, object tag)
        {
            // Same helper pattern as ValidateId; only the checked value, the bound and the caption
            // differ.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // The bound is 1 with HeaderIdCaption. The tag argument is forwarded
                    // untouched, and Validate passes the header ID itself as tag, so a failure
                    // carries that value.
                    EntityValidator.CheckGreater(headerId, 1, HeaderIdCaption, tag);
                }
            );
        }

        /// <summary>
        /// ヘッダーID
        /// </summary>
        int m_HeaderId;

        /// <summary>
        /// 会計区分IDの有効性の検証
        /// </summary>
        /// <param name="mgrId">対象となる会計区分ID</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            // Same helper pattern; MgrIdCaption is declared further down the class, which is
            // allowed because the field is only read when the lambda runs.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // MgrIdCaption is a static readonly field built with string.Format from
                    // TermTool.会計区分 rather than a const, because a formatted string is not a
                    // compile-time constant. It is initialized with the type, before this lambda
                    // first reads it.
                    EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag);
                }
            );
        }

        /// <summary>
        /// MGRID
        /// </summary>
        int m_MgrId;

        /// <summary>
        /// 伝票番号項目名
        /// </summary>
        public const string NumberCaption = "伝票番号";

        /// <summary>
        /// 伝票番号の有効性の検証
        /// </summary>
        /// <param name="number">対象となる伝票番号</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateNumber(int number, bool throwOnError, object tag)
        {
            // Number is the only integer column here that gets both a lower and an upper bound.
            // Every other ID column only has a lower bound.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // The lower bound is 0, the same as Id; the upper bound follows on the next
                    // line.
                    EntityValidator.CheckGreater(number, 0, NumberCaption, tag);
                    // CheckLessThan receives 99999 as the upper bound, so together with the lower
                    // bound the slip number stays within five digits.
                    EntityValidator.CheckLessThan(number, 99999, NumberCaption, tag);
                }
            );
        }
        /// <summary>
        /// 伝票番号
        /// </summary>
        int m_Number;

        /// <summary>
        /// 貸借区分項目名
        /// </summary>
        public const string DrCrModeCaption = "貸借区分";

        /// <summary>
        /// 貸借区分の有効性の検証
        /// </summary>
        /// <param name="drCrMode">対象となる貸借区分</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, object tag)
        {
            // Unlike the other validators, this lambda can fail in two separate places: the enum
            // range check and an explicit rejection of one named member.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // CheckEnum runs first with the DrCrMode type. The None test below is reached
                    // only if this check returns normally.
                    EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), DrCrModeCaption, tag);
                    // DrCrMode.None is a named member of the enum, and this explicit test rejects
                    // it with a TormetoBEEnumException that carries the caption and tag. A row
                    // must therefore hold some side other than None to pass.
                    if (drCrMode == DrCrMode.None)
                    {
                        //「none」はだめ
                        throw new TormetoBEEnumException
                        (
                            DrCrModeCaption,
                            string.Format("{0}にDrCrMode.None(指定なし)を設定することはできません。", DrCrModeCaption),
                            tag
                        );
                    }
                }
            );
        }
        /// <summary>
        /// 貸借区分
        /// </summary>
        DrCrMode m_DrCrMode;

        /// <summary>
        /// 作成日付項目名
        /// </summary>
        public const string CreateDateCaption = "作成日付";

        /// <summary>
        /// 作成日付の有効性の検証
        /// </summary>
        /// <param name="createDate">対象となる作成日付</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateCreateDate(IntDate createDate, bool throwOnError, object tag)
        {
            // Same helper pattern; the only check is CheckDateEmpty.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // CreateDate passes false as the second argument to CheckDateEmpty, whereas
                    // ApprovalDate, EnforceDate and TransDate pass true. The creation date is
                    // therefore checked under a different setting of the same check than the other
                    // three dates.
                    EntityValidator.CheckDateEmpty(createDate, false, CreateDateCaption, tag);
                }
            );
        }
        /// <summary>
        /// 作成日付
        /// </summary>
        IntDate m_CreateDate;

        /// <summary>
        /// 承認日付項目名
        /// </summary>
        public const string ApprovalDateCaption = "承認日付";

        /// <summary>
        /// 承認日付の有効性の検証
        /// </summary>
        /// <param name="approvalDate">対象となる承認日付</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateApprovalDate(IntDate approvalDate, bool throwOnError, object tag)
        {
            // Same helper pattern as ValidateCreateDate, differing only in the flag passed below.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // The flag is true here, matching EnforceDate and TransDate but not
                    // CreateDate.
                    EntityValidator.CheckDateEmpty(approvalDate, true, ApprovalDateCaption, tag);
                }
            );
        }
        /// <summary>
        /// 承認日付
        /// </summary>
        IntDate m_ApprovalDate;

        /// <summary>
        /// 施行日付項目名
        /// </summary>
        public const string EnforceDateCaption = "施行日付";

        /// <summary>
        /// 施行日付の有効性の検証
        /// </summary>
        /// <param name="enforceDate">対象となる施行日付</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateEnforceDate(IntDate enforceDate, bool throwOnError, object tag)
        {
            // Same helper pattern as the other date validators.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // The flag is true, the same as ApprovalDate and TransDate.
                    EntityValidator.CheckDateEmpty(enforceDate, true, EnforceDateCaption, tag);
                }
            );
        }
        /// <summary>
        /// 施行日付
        /// </summary>
        IntDate m_EnforceDate;

        /// <summary>
        /// 転送日付項目名
        /// </summary>
        public const string TransDateCaption = "転送日付";

        /// <summary>
        /// 転送日付の有効性の検証
        /// </summary>
        /// <param name="transDate">対象となる転送日付</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateTransDate(IntDate transDate, bool throwOnError, object tag)
        {
            // Same helper pattern as the other date validators.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // The flag is true, the same as ApprovalDate and EnforceDate.
                    EntityValidator.CheckDateEmpty(transDate, true, TransDateCaption, tag);
                }
            );
        }
        /// <summary>
        /// 転送日付
        /// </summary>
        IntDate m_TransDate;

        /// <summary>
        /// 行番号項目名
        /// </summary>
        public const string LineNumberCaption = "行番号";

        /// <summary>
        /// 行番号の有効性の検証
        /// </summary>
        /// <param name="lineNumber">対象となる行番号</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateLineNumber(int lineNumber, bool throwOnError, object tag)
        {
            // Same helper pattern as the integer ID validators.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // The lower bound is 1, like HeaderId and MgrId, rather than the 0 used by Id
                    // and the account IDs.
                    EntityValidator.CheckGreater(lineNumber, 1, LineNumberCaption, tag);
                }
            );
        }
        /// <summary>
        /// 行番号
        /// </summary>
        int m_LineNumber;

        /// <summary>
        /// 税計算モード項目名
        /// </summary>
        public const string TaxCalcModeCaption = "税計算モード";

        /// <summary>
        /// 税計算モードの有効性の検証
        /// </summary>
        /// <param name="taxCalcMode">対象となる税計算モード</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateTaxCalcMode(TaxCalcMode taxCalcMode, bool throwOnError, object tag)
        {
            // Same helper pattern; only the enum range is checked.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // Unlike ValidateDrCrMode, no member of TaxCalcMode is singled out for
                    // rejection, so any defined value passes.
                    EntityValidator.CheckEnum(taxCalcMode, typeof(TaxCalcMode), TaxCalcModeCaption, tag);
                }
            );
        }
        /// <summary>
        /// 税計算モード
        /// </summary>
        TORMETO.BaseFramework.TaxCalcMode m_TaxCalcMode;

        /// <summary>
        /// 会計区分ID項目名
        /// </summary>
        public static readonly string MgrIdCaption = string.Format("{0}ID", TermTool.会計区分);

        /// <summary>
        /// 部門ID項目名
        /// </summary>
        public static readonly string BuIdCaption = string.Format("{0}ID", TermTool.事業);

        /// <summary>
        /// 部門IDの有効性の検証
        /// </summary>
        /// <param name="buId">対象となる部門ID</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateBuId(int buId, bool throwOnError, object tag)
        {
            // Same helper pattern as the other ID validators.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // BuIdCaption, like MgrIdCaption, is built at type initialization from a
                    // TermTool term followed by ID. The caption shown in messages therefore comes
                    // from TermTool.事業 rather than a literal.
                    EntityValidator.CheckGreater(buId, 0, BuIdCaption, tag);
                }
            );
        }
        /// <summary>
        /// 部門ID
        /// </summary>
        int m_BuId;

        /// <summary>
        /// 主科目ID項目名
        /// </summary>
        public const string KmkIdCaption = "主科目ID";

        /// <summary>
        /// 主科目IDの有効性の検証
        /// </summary>
        /// <param name="kmkId">対象となる主科目ID</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
        {
            // Same helper pattern as the other ID validators.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // The bound is 0 with no upper limit, the same rule used for HojoId, ShoId,
                    // TaxClassId and TaxKmkId.
                    EntityValidator.CheckGreater(kmkId, 0, KmkIdCaption, tag);
                }
            );
        }
        /// <summary>
        /// 主科目ID
        /// </summary>
        int m_KmkId;

        /// <summary>
        /// 補助・中科目ID項目名
        /// </summary>
        public const string HojoIdCaption = "補助・中科目ID";

        /// <summary>
        /// 補助・中科目IDの有効性の検証
        /// </summary>
        /// <param name="hojoId">対象となる補助・中科目ID</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag)
        {
            // Same helper pattern as ValidateKmkId.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // The bound is 0, the same as the main account ID.
                    EntityValidator.CheckGreater(hojoId, 0, HojoIdCaption, tag);
                }
            );
        }
        /// <summary>
        /// 補助・中科目ID
        /// </summary>
        int m_HojoId;

        /// <summary>
        /// 小科目ID項目名
        /// </summary>
        public const string ShoIdCaption = "小科目ID";

        /// <summary>
        /// 小科目IDの有効性の検証
        /// </summary>
        /// <param name="shoId">対象となる小科目ID</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateShoId(int shoId, bool throwOnError, object tag)
        {
            // Same helper pattern as ValidateKmkId.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // The bound is 0, the same as the other account IDs.
                    EntityValidator.CheckGreater(shoId, 0, ShoIdCaption, tag);
                }
            );
        }
        /// <summary>
        /// 小科目ID
        /// </summary>
        int m_ShoId;

        /// <summary>
        /// 税区分ID項目名
        /// </summary>
        public const string TaxClassIdCaption = "税区分ID";

        /// <summary>
        /// 税区分IDの有効性の検証
        /// </summary>
        /// <param name="taxClassId">対象となる税区分ID</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateTaxClassId(int taxClassId, bool throwOnError, object tag)
        {
            // Same helper pattern as the account ID validators.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // The bound is 0 with no upper limit.
                    EntityValidator.CheckGreater(taxClassId, 0, TaxClassIdCaption, tag);
                }
            );
        }
        /// <summary>
        /// 税区分ID
        /// </summary>
        int m_TaxClassId;

        /// <summary>
        /// 税区分対応消費税科目ID項目名
        /// </summary>
        public const string TaxKmkIdCaption = "税区分対応消費税科目ID";

        /// <summary>
        /// 税区分対応消費税科目IDの有効性の検証
        /// </summary>
        /// <param name="taxKmkId">対象となる税区分対応消費税科目ID</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateTaxKmkId(int taxKmkId, bool throwOnError, object tag)
        {
            // Same helper pattern; this is one of the six columns ValidateForAs also checks.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // The bound is 0 with no upper limit.
                    EntityValidator.CheckGreater(taxKmkId, 0, TaxKmkIdCaption, tag);
                }
            );
        }
        /// <summary>
        /// 税区分対応消費税科目ID
        /// </summary>
        int m_TaxKmkId;

        /// <summary>
        /// 税抜金額項目名
        /// </summary>
        public const string MoneyCaption = "税抜金額";

        /// <summary>
        /// 税抜金額の有効性の検証
        /// </summary>
        /// <param name="money">対象となる税抜金額</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateMoney(decimal money, bool throwOnError, object tag)
        {
            // Money, TaxMoney and TaxOrgMoney share the same three-step shape: a lower bound, an
            // upper bound, then CheckZeroEnd with 0.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // The bounds for this amount are -9999999999 (ten nines) and 99999999999
                    // (eleven nines), so the allowed range is one digit wider on the positive
                    // side.
                    EntityValidator.CheckGreater(money, -9999999999M, MoneyCaption, tag);
                    // The upper bound is checked only after the lower bound returns normally.
                    EntityValidator.CheckLessThan(money, 99999999999M, MoneyCaption, tag);
                    // CheckZeroEnd is reached only after both range checks return normally. Its
                    // second argument is 0 for all three amount columns.
                    EntityValidator.CheckZeroEnd(money, 0, MoneyCaption, tag);
                }
            );
        }
        /// <summary>
        /// 税抜金額
        /// </summary>
        decimal m_Money;

        /// <summary>
        /// 消費税額項目名
        /// </summary>
        public const string TaxMoneyCaption = "消費税額";

        /// <summary>
        /// 消費税額の有効性の検証
        /// </summary>
        /// <param name="taxMoney">対象となる消費税額</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateTaxMoney(decimal taxMoney, bool throwOnError, object tag)
        {
            // Same three-step shape as ValidateMoney, with narrower bounds.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // The tax amount range is one digit narrower than Money on each side:
                    // -999999999 (nine nines) up to 9999999999 (ten nines).
                    EntityValidator.CheckGreater(taxMoney, -999999999M, TaxMoneyCaption, tag);
                    // This upper bound of ten nines is shared with TaxOrgMoney.
                    EntityValidator.CheckLessThan(taxMoney, 9999999999M, TaxMoneyCaption, tag);
                    // Same CheckZeroEnd call with 0 as in the other amount validators.
                    EntityValidator.CheckZeroEnd(taxMoney, 0, TaxMoneyCaption, tag);
                }
            );
        }
        /// <summary>
        /// 消費税額
        /// </summary>
        decimal m_TaxMoney;

        /// <summary>
        /// 自動計算消費税額項目名
        /// </summary>
        public const string TaxOrgMoneyCaption = "自動計算消費税額";

        /// <summary>
        /// 自動計算消費税額の有効性の検証
        /// </summary>
        /// <param name="taxOrgMoney">対象となる自動計算消費税額</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateTaxOrgMoney(decimal taxOrgMoney, bool throwOnError, object tag)
        {
            // Same three-step shape as ValidateTaxMoney.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // TaxOrgMoney uses exactly the same lower bound as TaxMoney, so the two tax
                    // amounts accept the same range.
                    EntityValidator.CheckGreater(taxOrgMoney, -999999999M, TaxOrgMoneyCaption, tag);
                    EntityValidator.CheckLessThan(taxOrgMoney, 9999999999M, TaxOrgMoneyCaption, tag);
                    // Same final CheckZeroEnd step as the other amount validators.
                    EntityValidator.CheckZeroEnd(taxOrgMoney, 0, TaxOrgMoneyCaption, tag);
                }
            );
        }
        /// <summary>
        /// 自動計算消費税額
        /// </summary>
        decimal m_TaxOrgMoney;

        /// <summary>
        /// 予備文字列１項目名
        /// </summary>
        public const string ReserveStr1Caption = "予備文字列１";

        /// <summary>
        /// 予備文字列１データベースフィールド長
        /// </summary>
        public const int ReserveStr1Length = 128;

        /// <summary>
        /// 予備文字列１の有効性の検証
        /// </summary>
        /// <param name="reserveStr1">対象となる予備文字列１</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateReserveStr1(string reserveStr1, bool throwOnError, object tag)
        {
            // Same helper pattern, with two checks in a fixed order.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    // CheckNull comes before CheckLength, so the length check is reached only for
                    // a value that passed the null check.
                    EntityValidator.CheckNull(reserveStr1, ReserveStr1Caption, tag);
                    // The literal 128 equals ReserveStr1Length. The constant and this literal must
                    // change together to keep validation in step with the declared field length.
                    EntityValidator.CheckLength(reserveStr1, 128, ReserveStr1Caption, tag);
                }
            );
        }
        /// <summary>
        /// 予備文字列１
        /// </summary>
        string m_ReserveStr1 = string.Empty;

        /// <summary>
        /// 予備文字列２項目名
        /// </summary>
        public const string ReserveStr2Caption = "予備文字列２";

        /// <summary>
        /// 予備文字列２データベースフィールド長
        /// </summary>
        public const int ReserveStr2Length = 128;

        /// <summary>
        /// 予備文字列２の有効性の検証
        /// </summary>
        /// <param name="reserveStr2">対象となる予備文字列２</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateReserveStr2(string reserveStr2, bool throwOnError, object tag)
        {
            // Same helper pattern and check order as ValidateReserveStr1.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    EntityValidator.CheckNull(reserveStr2, ReserveStr2Caption, tag);
                    // The literal 128 equals ReserveStr2Length; change both together.
                    EntityValidator.CheckLength(reserveStr2, 128, ReserveStr2Caption, tag);
                }
            );
        }
        /// <summary>
        /// 予備文字列２
        /// </summary>
        string m_ReserveStr2 = string.Empty;

        /// <summary>
        /// 予備文字列３項目名
        /// </summary>
        public const string ReserveStr3Caption = "予備文字列３";

        /// <summary>
        /// 予備文字列３データベースフィールド長
        /// </summary>
        public const int ReserveStr3Length = 128;

        /// <summary>
        /// 予備文字列３の有効性の検証
        /// </summary>
        /// <param name="reserveStr3">対象となる予備文字列３</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateReserveStr3(string reserveStr3, bool throwOnError, object tag)
        {
            // Same helper pattern and check order as ValidateReserveStr1.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    EntityValidator.CheckNull(reserveStr3, ReserveStr3Caption, tag);
                    // The literal 128 equals ReserveStr3Length; change both together.
                    EntityValidator.CheckLength(reserveStr3, 128, ReserveStr3Caption, tag);
                }
            );
        }
        /// <summary>
        /// 予備文字列３
        /// </summary>
        string m_ReserveStr3 = string.Empty;

        /// <summary>
        /// 予備文字列４項目名
        /// </summary>
        public const string ReserveStr4Caption = "予備文字列４";

        /// <summary>
        /// 予備文字列４データベースフィールド長
        /// </summary>
        public const int ReserveStr4Length = 128;

        /// <summary>
        /// 予備文字列４の有効性の検証
        /// </summary>
        /// <param name="reserveStr4">対象となる予備文字列４</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateReserveStr4(string reserveStr4, bool throwOnError, object tag)
        {
            // Same helper pattern and check order as ValidateReserveStr1.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    EntityValidator.CheckNull(reserveStr4, ReserveStr4Caption, tag);
                    // The literal 128 equals ReserveStr4Length; change both together.
                    EntityValidator.CheckLength(reserveStr4, 128, ReserveStr4Caption, tag);
                }
            );
        }
        /// <summary>
        /// 予備文字列４
        /// </summary>
        string m_ReserveStr4 = string.Empty;

        /// <summary>
        /// 予備文字列５項目名
        /// </summary>
        public const string ReserveStr5Caption = "予備文字列５";

        /// <summary>
        /// 予備文字列５データベースフィールド長
        /// </summary>
        public const int ReserveStr5Length = 128;

        /// <summary>
        /// 予備文字列５の有効性の検証
        /// </summary>
        /// <param name="reserveStr5">対象となる予備文字列５</param>
        /// <param name="throwOnError">例外を投げるかどうか</param>
        /// <param name="tag">問題があった場合にセットされる、問題の値</param>
        /// <returns>有効であればtrue 無効な時はfalse</returns>
        public static bool ValidateReserveStr5(string reserveStr5, bool throwOnError, object tag)
        {
            // Same helper pattern and check order as ValidateReserveStr1.
            return ValidateItemHelper
            (
                throwOnError,
                () =>
                {
                    EntityValidator.CheckNull(reserveStr5, ReserveStr5Caption, tag);
                    // The literal 128 equals ReserveStr5Length; change both together.
                    EntityValidator.CheckLength(reserveStr5, 128, ReserveStr5Caption, tag);
                }
            );
        }
        /// <summary>
        /// 予備文字列５
        /// </summary>
        string m_ReserveStr5 = string.Empty;

        /// <summary>
        /// 予備数字１項目名
        /// </summary>
        public const string ReserveInt1Caption = "予備数字１";

        /// <summary>
        /// 予備数字１
        /// </summary>
        int m_ReserveInt1;

        /// <summary>
        /// 予備数字２項目名
        /// </summary>
        public const string ReserveInt2Caption = "予備数字２";

        /// <summary>
        /// 予備数字２
        /// </summary>
        int m_ReserveInt2;

        /// <summary>
        /// 予備数字３項目名
        /// </summary>
        public const string ReserveInt3Caption = "予備数字３";

        /// <summary>
        /// 予備数字３
        /// </summary>
        int m_ReserveInt3;

        /// <summary>
        /// 予備数字４項目名
        /// </summary>
        public const string ReserveInt4Caption = "予備数字４";

        /// <summary>
        /// 予備数字４
        /// </summary>
        int m_ReserveInt4;

        /// <summary>
        /// 予備数字５項目名
        /// </summary>
        public const string ReserveInt5Caption = "予備数字５";

        /// <summary>
        /// 予備数字５
        /// </summary>
        int m_ReserveInt5;

        /// <summary>
        /// 予備金額１項目名
        /// </summary>
        public const string ReserveMoney1Caption = "予備金額１";

        /// <summary>
        /// 予備金額１
        /// </summary>
        decimal m_ReserveMoney1;

        /// <summary>
        /// 予備金額２項目名
        /// </summary>
        public const string ReserveMoney2Caption = "予備金額２";

        /// <summary>
        /// 予備金額２
        /// </summary>
        decimal m_ReserveMoney2;

        /// <summary>
        /// 予備金額３項目名
        /// </summary>
        public const string ReserveMoney3Caption = "予備金額３";

        /// <summary>
        /// 予備金額３
        /// </summary>
        decimal m_ReserveMoney3;

        /// <summary>
        /// 予備金額４項目名
        /// </summary>
        public const string ReserveMoney4Caption = "予備金額４";

        /// <summary>
        /// 予備金額４
        /// </summary>
        decimal m_ReserveMoney4;

        /// <summary>
        /// 予備金額５項目名
        /// </summary>
        public const string ReserveMoney5Caption = "予備金額５";

        /// <summary>
        /// 予備金額５
        /// </summary>
        decimal m_ReserveMoney5;

        /// <summary>
        /// 更新日付時間項目名
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// 更新日付時間
        /// </summary>
        DateTime m_UpdateTime;

        /// <summary>
        /// 不正なデータを保持するプロパティ名をまとめた文字列
        /// </summary>
        string m_InvalidMessage = string.Empty;


        /// <summary>
        /// エンティティの妥当性検査を行います。
        /// </summary>
        /// <returns>妥当性検査が成功したら「true」、失敗したら「false」</returns>
        public bool Validate()
        {
            // A new builder is created on each call, and each failing column adds one line to it.
            StringBuilder builder = new StringBuilder();
            // The previous message is cleared first, so a passing run leaves GetInvalidMessage
            // returning an empty string instead of text from an earlier failure.
            this.m_InvalidMessage = string.Empty;

            // Columns are checked in the same order the fields are declared, so the messages
            // appear in that order too.
            try
            {
                // Each field is checked in its own try block with throwOnError true. A failure in
                // one field is caught and its message appended, and checking continues with the
                // next field. All problems are collected in one pass instead of stopping at the
                // first. Only TormetoBEException is caught here; any other exception type leaves
                // Validate.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                // AppendLine adds a line terminator after each message, so even an empty message
                // makes the builder non-empty and counts as a failure.
                builder.AppendLine(ex.Message);
            }
            try
            {
                // The value itself is passed as tag, so a caught exception carries the value that
                // failed.
                ValidateHeaderId(this.HeaderId, true, this.HeaderId);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                // MgrId is checked here and again in ValidateForAs with the same rule.
                ValidateMgrId(this.MgrId, true, this.MgrId);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                // A Number failure is reported from whichever of its two bounds throws first.
                ValidateNumber(this.Number, true, this.Number);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                // DrCrMode can fail either in CheckEnum or in the explicit None test. Either
                // failure lands in this catch only if its exception type derives from
                // TormetoBEException.
                ValidateDrCrMode(this.DrCrMode, true, this.DrCrMode);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                // The four date checks run one after another, and each failure adds its own line.
                ValidateCreateDate(this.CreateDate, true, this.CreateDate);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateApprovalDate(this.ApprovalDate, true, this.ApprovalDate);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateEnforceDate(this.EnforceDate, true, this.EnforceDate);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateTransDate(this.TransDate, true, this.TransDate);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                // LineNumber is checked with bound 1 here; it is not checked by ValidateForAs.
                ValidateLineNumber(this.LineNumber, true, this.LineNumber);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                // TaxCalcMode is checked only here and not in ValidateForAs.
                ValidateTaxCalcMode(this.TaxCalcMode, true, this.TaxCalcMode);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                // BuId and the account IDs that follow are each checked on their own; no check
                // here relates one ID to another.
                ValidateBuId(this.BuId, true, this.BuId);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateKmkId(this.KmkId, true, this.KmkId);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateHojoId(this.HojoId, true, this.HojoId);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateShoId(this.ShoId, true, this.ShoId);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateTaxClassId(this.TaxClassId, true, this.TaxClassId);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateTaxKmkId(this.TaxKmkId, true, this.TaxKmkId);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                // Money, TaxMoney and TaxOrgMoney are checked independently; nothing here compares
                // the amounts with each other.
                ValidateMoney(this.Money, true, this.Money);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateTaxMoney(this.TaxMoney, true, this.TaxMoney);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateTaxOrgMoney(this.TaxOrgMoney, true, this.TaxOrgMoney);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                // ReserveStr1 to ReserveStr5 are the last columns checked. The reserve integer and
                // reserve money columns that follow them in the class have no validators and are
                // skipped.
                ValidateReserveStr1(this.ReserveStr1, true, this.ReserveStr1);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateReserveStr2(this.ReserveStr2, true, this.ReserveStr2);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateReserveStr3(this.ReserveStr3, true, this.ReserveStr3);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateReserveStr4(this.ReserveStr4, true, this.ReserveStr4);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                // This is the last check, so its message, if any, is the last line of the result.
                ValidateReserveStr5(this.ReserveStr5, true, this.ReserveStr5);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }

            // If, for example, HeaderId and Money both fail, the builder holds two lines in that
            // order. Its Length is then above 0, so both lines are stored and the method returns
            // false.
            if (builder.Length > 0)
            {
                this.m_InvalidMessage = builder.ToString();
                // false means at least one column failed; the text can be read through
                // GetInvalidMessage.
                return false;
            }

            // true only when no column check threw a TormetoBEException; m_InvalidMessage stays
            // empty from the reset at the top.
            return true;

        }

        /// <summary>
        /// AS-TRADER用
        /// </summary>
        public bool ValidateForAs()
        {
            // Uses the same collect-every-failure pattern as Validate but checks only six columns:
            // MgrId, the four dates and TaxKmkId.
            StringBuilder builder = new StringBuilder();
            // Clearing here means that calling ValidateForAs after a failed Validate replaces the
            // earlier message rather than adding to it.
            this.m_InvalidMessage = string.Empty;
            try
            {
                // Id, HeaderId, Number, DrCrMode, LineNumber, TaxCalcMode, BuId, the account and
                // tax class IDs, the amounts and the reserve strings are not checked on this path.
                // A row may therefore pass ValidateForAs and still fail Validate.
                ValidateMgrId(this.MgrId, true, this.MgrId);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                // The date checks run in the same order and with the same flags as in Validate.
                ValidateCreateDate(this.CreateDate, true, this.CreateDate);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateApprovalDate(this.ApprovalDate, true, this.ApprovalDate);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateEnforceDate(this.EnforceDate, true, this.EnforceDate);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateTransDate(this.TransDate, true, this.TransDate);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                // TaxKmkId is the only ID column besides MgrId that this method checks.
                ValidateTaxKmkId(this.TaxKmkId, true, this.TaxKmkId);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            if (builder.Length > 0)
            {
                // The collected messages are stored only when a check fails.
                this.m_InvalidMessage = builder.ToString();
                return false;
            }

            // true only when all six checks passed.
            return true;

        }

        /// <summary>
        /// 科目マスタのロック種別
        /// </summary>
        public MasterLockType KmkLockType { get; set; }

        /// <summary>
        /// 部門マスタのロック種別
        /// </summary>
        public MasterLockType BuLockType { get; set; }

        /// <summary>
        /// 伺書データID
        /// </summary>
        [ToStringParameter]
        public int Id
        {
            // A plain pass-through. No validation runs on assignment, so invalid values are caught
            // only when Validate or ValidateForAs is called.
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }

        /// <summary>
        /// ヘッダーID
        /// </summary>
        [ToStringParameter]
        public int HeaderId
        {
            get { return this.m_HeaderId; }
            set { this.m_HeaderId = value; }
        }

        /// <summary>
        /// MGRID
        /// </summary>
        [ToStringParameter]
        public int MgrId
        {
            get { return this.m_MgrId; }
            set { this.m_MgrId = value; }
        }

        /// <summary>
        /// 伝票番号
        /// </summary>
        public int Number
        {
            // Number, like the other non-reserve properties, stores any int; the five-digit range
            // applies only in ValidateNumber.
            get { return this.m_Number; }
            set { this.m_Number = value; }
        }

        /// <summary>
        /// 貸借区分
        /// </summary>
        public DrCrMode DrCrMode
        {
            // Any DrCrMode value, including None, can be stored; the None rejection happens only
            // in ValidateDrCrMode.
            get { return this.m_DrCrMode; }
            set { this.m_DrCrMode = value; }
        }

        /// <summary>
        /// 作成日付
        /// </summary>
        public IntDate CreateDate
        {
            // The IntDate is stored as given; the emptiness checks apply only during validation.
            get { return this.m_CreateDate; }
            set { this.m_CreateDate = value; }
        }

        /// <summary>
        /// 承認日付
        /// </summary>
        public IntDate ApprovalDate
        {
            get { return this.m_ApprovalDate; }
            set { this.m_ApprovalDate = value; }
        }

        /// <summary>
        /// 施行日付
        /// </summary>
        public IntDate EnforceDate
        {
            get { return this.m_EnforceDate; }
            set { this.m_EnforceDate = value; }
        }

        /// <summary>
        /// 転送日付
        /// </summary>
        public IntDate TransDate
        {
            get { return this.m_TransDate; }
            set { this.m_TransDate = value; }
        }

        /// <summary>
        /// 行番号
        /// </summary>
        public int LineNumber
        {
            // Any int is accepted here; the bound of 1 applies only in ValidateLineNumber.
            get { return this.m_LineNumber; }
            set { this.m_LineNumber = value; }
        }

        /// <summary>
        /// 税計算モード
        /// </summary>
        public TORMETO.BaseFramework.TaxCalcMode TaxCalcMode
        {
            get { return this.m_TaxCalcMode; }
            set { this.m_TaxCalcMode = value; }
        }

        /// <summary>
        /// 部門ID
        /// </summary>
        [ToStringParameter]
        public int BuId
        {
            get { return this.m_BuId; }
            set { this.m_BuId = value; }
        }

        /// <summary>
        /// 主科目ID
        /// </summary>
        [ToStringParameter]
        public int KmkId
        {
            get { return this.m_KmkId; }
            set { this.m_KmkId = value; }
        }

        /// <summary>
        /// 補助・中科目ID
        /// </summary>
        [ToStringParameter]
        public int HojoId
        {
            get { return this.m_HojoId; }
            set { this.m_HojoId = value; }
        }

        /// <summary>
        /// 小科目ID
        /// </summary>
        [ToStringParameter]
        public int ShoId
        {
            get { return this.m_ShoId; }
            set { this.m_ShoId = value; }
        }

        /// <summary>
        /// 税区分ID
        /// </summary>
        [ToStringParameter]
        public int TaxClassId
        {
            get { return this.m_TaxClassId; }
            set { this.m_TaxClassId = value; }
        }

        /// <summary>
        /// 税区分対応消費税科目ID
        /// </summary>
        [ToStringParameter]
        public int TaxKmkId
        {
            get { return this.m_TaxKmkId; }
            set { this.m_TaxKmkId = value; }
        }

        /// <summary>
        /// 税抜金額
        /// </summary>
        public decimal Money
        {
            // The amount is stored without rounding or range checks; the bounds and CheckZeroEnd
            // apply only when validating.
            get { return this.m_Money; }
            set { this.m_Money = value; }
        }

        /// <summary>
        /// 消費税額
        /// </summary>
        public decimal TaxMoney
        {
            get { return this.m_TaxMoney; }
            set { this.m_TaxMoney = value; }
        }

        /// <summary>
        /// 自動計算消費税額
        /// </summary>
        public decimal TaxOrgMoney
        {
            get { return this.m_TaxOrgMoney; }
            set { this.m_TaxOrgMoney = value; }
        }

        /// <summary>
        /// 予備文字列１
        /// </summary>
        public string ReserveStr1
        {
            get { return this.m_ReserveStr1; }
            // The setter maps null to an empty string and strips trailing whitespace. For example,
            // "AB  " is stored as "AB", and assigning null stores an empty string. Values set
            // through this property are never null, and the length check sees the trimmed text.
            set { this.m_ReserveStr1 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 予備文字列２
        /// </summary>
        public string ReserveStr2
        {
            get { return this.m_ReserveStr2; }
            // Same null-to-empty and trailing-trim rule as ReserveStr1.
            set { this.m_ReserveStr2 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 予備文字列３
        /// </summary>
        public string ReserveStr3
        {
            get { return this.m_ReserveStr3; }
            // Same null-to-empty and trailing-trim rule as ReserveStr1.
            set { this.m_ReserveStr3 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 予備文字列４
        /// </summary>
        public string ReserveStr4
        {
            get { return this.m_ReserveStr4; }
            // Same null-to-empty and trailing-trim rule as ReserveStr1.
            set { this.m_ReserveStr4 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 予備文字列５
        /// </summary>
        public string ReserveStr5
        {
            get { return this.m_ReserveStr5; }
            // Same null-to-empty and trailing-trim rule as ReserveStr1.
            set { this.m_ReserveStr5 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>
        /// 予備数字１
        /// </summary>
        public int ReserveInt1
        {
            // The reserve integers have no validator and accept any int.
            get { return this.m_ReserveInt1; }
            set { this.m_ReserveInt1 = value; }
        }

        /// <summary>
        /// 予備数字２
        /// </summary>
        public int ReserveInt2
        {
            get { return this.m_ReserveInt2; }
            set { this.m_ReserveInt2 = value; }
        }

        /// <summary>
        /// 予備数字３
        /// </summary>
        public int ReserveInt3
        {
            get { return this.m_ReserveInt3; }
            set { this.m_ReserveInt3 = value; }
        }

        /// <summary>
        /// 予備数字４
        /// </summary>
        public int ReserveInt4
        {
            get { return this.m_ReserveInt4; }
            set { this.m_ReserveInt4 = value; }
        }

        /// <summary>
        /// 予備数字５
        /// </summary>
        public int ReserveInt5
        {
            get { return this.m_ReserveInt5; }
            set { this.m_ReserveInt5 = value; }
        }

        /// <summary>
        /// 予備金額１
        /// </summary>
        public decimal ReserveMoney1
        {
            // The reserve amounts have no validator and accept any decimal.
            get { return this.m_ReserveMoney1; }
            set { this.m_ReserveMoney1 = value; }
        }

        /// <summary>
        /// 予備金額２
        /// </summary>
        public decimal ReserveMoney2
        {
            get { return this.m_ReserveMoney2; }
            set { this.m_ReserveMoney2 = value; }
        }

        /// <summary>
        /// 予備金額３
        /// </summary>
        public decimal ReserveMoney3
        {
            get { return this.m_ReserveMoney3; }
            set { this.m_ReserveMoney3 = value; }
        }

        /// <summary>
        /// 予備金額４
        /// </summary>
        public decimal ReserveMoney4
        {
            get { return this.m_ReserveMoney4; }
            set { this.m_ReserveMoney4 = value; }
        }

        /// <summary>
        /// 予備金額５
        /// </summary>
        public decimal ReserveMoney5
        {
            get { return this.m_ReserveMoney5; }
            set { this.m_ReserveMoney5 = value; }
        }

        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            // UpdateTime has no validator, and neither Validate nor ValidateForAs reads it.
            get { return this.m_UpdateTime; }
            set { this.m_UpdateTime = value; }
        }
        
        /// <summary>
        /// 名称を取得します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // The result is always MasterName whatever the row holds; the builder only wraps
                // that constant.
                StringBuilder builder = new StringBuilder();
                builder.Append(MasterName);
                return builder.ToString();
            }
        }

        /// <summary>
        /// 不正なデータを文字列で取得します。
        /// </summary>
        /// <returns>不正なデータを文字列にして返す</returns>
        public string GetInvalidMessage()
        {
            // Returns the text set by the latest Validate or ValidateForAs call, one line per
            // failing column. It is an empty string if that run passed, or on a new instance
            // before either has run.
            return this.m_InvalidMessage;
        }


        /// <summary>
        /// このオブジェクトの内容を指定されたオブジェクトにコピーします。
        /// </summary>
        /// <param name="obj">コピー先のオブジェクト</param>
        public void CopyTo(BEUkagaiData obj)
        {
            // All copying is delegated to the base class; this overload only types the target as
            // BEUkagaiData.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトの複製を生成します。
        /// </summary>
        /// <returns>クローンを返します。</returns>
        public BEUkagaiData Clone()
        {
            // The cast succeeds only if the base Clone returns a BEUkagaiData instance; otherwise
            // an InvalidCastException is thrown.
            return (BEUkagaiData)base.Clone();
        }

    }

}
