/*
 * Holds one detail line of a 伺書 as paired debit (Dr) and credit (Cr) fields, and supplies the
 * checks for them. Each static Validate* method puts one or more EntityValidator calls in a lambda
 * and hands it to ValidateItemHelper with throwOnError and a caller tag. The instance Validate
 * runs all of them with throwOnError true, catches each TormetoBEException, and stores the joined
 * messages for GetInvalidMessage, so Validate must run first. String setters store null as empty
 * and drop trailing whitespace. CustomizedClone returns either a near-empty copy or a full Clone,
 * depending on whether the line is blank.
 */
#pragma warning disable 1591

using System;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 伺書明細すべてのフィールドを持つ最上位クラスです。
	/// </summary>
    /// <remarks>新規に追加したstring型プロパティの初期値にはstring.Emptyを設定する必要があります。</remarks>
    /// <editHistory date="2009/03/06">
    /// 1. 科目・事業入力制御用Interfaceの実装
    /// </editHistory>
	[Serializable]
    public class BEInputRequestData : BusinessEntityBase
        , IDrCrKmkAndHojo
        , IDrCrKmk
        , ISlipDataUniqueKey
        , ILineNumber
        , IDrCrBu
        , IDrCrShikin
        , IDrCrMoney
        , IDrCrTaxClass
        , IDrCrTaxCalcMode
        , IDrCrTaxMoney
        , IDrCrTaxKmkId
        , ICustomClonable
        , IDrCrTaxOrgMoney
    {

        #region static

        /// <summary>対象テーブルの物理名です。(InputRequestData)</summary>
        public const string PhysicalTableName = "InputRequestData";
        /// <summary>マスタ名</summary>
        public const string MasterName = "伺書明細";

        // 複合主キー/
        /// <summary>ヘッダーIDフィールドの意味名です。</summary>
        public const string HeaderIdCaption = "ヘッダーID";
        /// <summary>行番号フィールドの意味名です。</summary>
        public const string LineNumberCaption = "行番号";


        // 主キー
        /// <summary>借方伺書データIDフィールドの意味名です。</summary>
        public const string DrIdCaption = "借方伺書データID";
        /// <summary>借方税計算モードフィールドの意味名です。</summary>
        public const string DrTaxCalcModeCaption = "借方税計算モード";
        /// <summary>借方事業フィールドの意味名です。</summary>
        public static readonly string DrBuIdCaption = string.Format("借方{0}ID", TermTool.事業);
        /// <summary>借方主科目IDフィールドの意味名です。</summary>
        public const string DrKmkIdCaption = "借方主科目ID";
        /// <summary>借方補助・中科目IDフィールドの意味名です。</summary>
        public const string DrHojoIdCaption = "借方補助・中科目ID";
        /// <summary>借方小科目IDフィールドの意味名です。</summary>
        public const string DrShoIdCaption = "借方小科目ID";
        /// <summary>借方税区分IDフィールドの意味名です。</summary>
        public const string DrTaxClassIdCaption = "借方税区分ID";
        /// <summary>借方税区分対応消費税科目IDフィールドの意味名です。</summary>
        public const string DrTaxKmkIdCaption = "借方税区分対応消費税科目ID";
        /// <summary>借方金額フィールドの意味名です。</summary>
        public const string DrMoneyCaption = "借方金額";
        /// <summary>借方消費税額フィールドの意味名です。</summary>
        public const string DrTaxMoneyCaption = "借方消費税額";
        /// <summary>借方自動計算消費税額フィールドの意味名です。</summary>
        public const string DrTaxOrgMoneyCaption = "借方自動計算消費税額";
        /// <summary>借方予備文字列１フィールドの意味名です。</summary>
        public const string DrReserveStr1Caption = "借方予備文字列１";
        /// <summary>借方予備文字列１フィールドの最大長です。</summary>
        public const int DrReserveStr1Length = 128;
        /// <summary>借方予備文字列２フィールドの意味名です。</summary>
        public const string DrReserveStr2Caption = "借方予備文字列２";
        /// <summary>借方予備文字列２フィールドの最大長です。</summary>
        public const int DrReserveStr2Length = 128;
        /// <summary>借方予備文字列３フィールドの意味名です。</summary>
        public const string DrReserveStr3Caption = "借方予備文字列３";
        /// <summary>借方予備文字列３フィールドの最大長です。</summary>
        public const int DrReserveStr3Length = 128;
        /// <summary>借方予備文字列４フィールドの意味名です。</summary>
        public const string DrReserveStr4Caption = "借方予備文字列４";
        /// <summary>借方予備文字列４フィールドの最大長です。</summary>
        public const int DrReserveStr4Length = 128;
        /// <summary>借方予備文字列５フィールドの意味名です。</summary>
        public const string DrReserveStr5Caption = "借方予備文字列５";
        /// <summary>借方予備文字列５フィールドの最大長です。</summary>
        public const int DrReserveStr5Length = 128;
        /// <summary>借方予備数字１フィールドの意味名です。</summary>
        public const string DrReserveInt1Caption = "借方予備数字１";
        /// <summary>借方予備数字２フィールドの意味名です。</summary>
        public const string DrReserveInt2Caption = "借方予備数字２";
        /// <summary>借方予備数字３フィールドの意味名です。</summary>
        public const string DrReserveInt3Caption = "借方予備数字３";
        /// <summary>借方予備数字４フィールドの意味名です。</summary>
        public const string DrReserveInt4Caption = "借方予備数字４";
        /// <summary>借方予備数字５フィールドの意味名です。</summary>
        public const string DrReserveInt5Caption = "借方予備数字５";
        /// <summary>借方予備金額１フィールドの意味名です。</summary>
        public const string DrReserveMoney1Caption = "借方予備金額１";
        /// <summary>借方予備金額２フィールドの意味名です。</summary>
        public const string DrReserveMoney2Caption = "借方予備金額２";
        /// <summary>借方予備金額３フィールドの意味名です。</summary>
        public const string DrReserveMoney3Caption = "借方予備金額３";
        /// <summary>借方予備金額４フィールドの意味名です。</summary>
        public const string DrReserveMoney4Caption = "借方予備金額４";
        /// <summary>借方予備金額５フィールドの意味名です。</summary>
        public const string DrReserveMoney5Caption = "借方予備金額５";

        // 主キー
        /// <summary>貸方伺書データIDフィールドの意味名です。</summary>
        public const string CrIdCaption = "貸方伺書データID";
        /// <summary>貸方税計算モードフィールドの意味名です。</summary>
        public const string CrTaxCalcModeCaption = "貸方税計算モード";
        /// <summary>貸方事業フィールドの意味名です。</summary>
        public static readonly string CrBuIdCaption = string.Format("貸方{0}ID", TermTool.事業);
        /// <summary>貸方主科目IDフィールドの意味名です。</summary>
        public const string CrKmkIdCaption = "貸方主科目ID";
        /// <summary>貸方補助・中科目IDフィールドの意味名です。</summary>
        public const string CrHojoIdCaption = "貸方補助・中科目ID";
        /// <summary>貸方小科目IDフィールドの意味名です。</summary>
        public const string CrShoIdCaption = "貸方小科目ID";
        /// <summary>貸方税区分IDフィールドの意味名です。</summary>
        public const string CrTaxClassIdCaption = "貸方税区分ID";
        /// <summary>貸方税区分対応消費税科目IDフィールドの意味名です。</summary>
        public const string CrTaxKmkIdCaption = "貸方税区分対応消費税科目ID";
        /// <summary>貸方金額フィールドの意味名です。</summary>
        public const string CrMoneyCaption = "貸方金額";
        /// <summary>貸方消費税額フィールドの意味名です。</summary>
        public const string CrTaxMoneyCaption = "貸方消費税額";
        /// <summary>貸方自動計算消費税額フィールドの意味名です。</summary>
        public const string CrTaxOrgMoneyCaption = "貸方自動計算消費税額";
        /// <summary>貸方予備文字列１フィールドの意味名です。</summary>
        public const string CrReserveStr1Caption = "貸方予備文字列１";
        /// <summary>貸方予備文字列１フィールドの最大長です。</summary>
        public const int CrReserveStr1Length = 128;
        /// <summary>貸方予備文字列２フィールドの意味名です。</summary>
        public const string CrReserveStr2Caption = "貸方予備文字列２";
        /// <summary>貸方予備文字列２フィールドの最大長です。</summary>
        public const int CrReserveStr2Length = 128;
        /// <summary>貸方予備文字列３フィールドの意味名です。</summary>
        public const string CrReserveStr3Caption = "貸方予備文字列３";
        /// <summary>貸方予備文字列３フィールドの最大長です。</summary>
        public const int CrReserveStr3Length = 128;
        /// <summary>貸方予備文字列４フィールドの意味名です。</summary>
        public const string CrReserveStr4Caption = "貸方予備文字列４";
        /// <summary>貸方予備文字列４フィールドの最大長です。</summary>
        public const int CrReserveStr4Length = 128;
        /// <summary>貸方予備文字列５フィールドの意味名です。</summary>
        public const string CrReserveStr5Caption = "貸方予備文字列５";
        /// <summary>貸方予備文字列５フィールドの最大長です。</summary>
        public const int CrReserveStr5Length = 128;
        /// <summary>貸方予備数字１フィールドの意味名です。</summary>
        public const string CrReserveInt1Caption = "貸方予備数字１";
        /// <summary>貸方予備数字２フィールドの意味名です。</summary>
        public const string CrReserveInt2Caption = "貸方予備数字２";
        /// <summary>貸方予備数字３フィールドの意味名です。</summary>
        public const string CrReserveInt3Caption = "貸方予備数字３";
        /// <summary>貸方予備数字４フィールドの意味名です。</summary>
        public const string CrReserveInt4Caption = "貸方予備数字４";
        /// <summary>貸方予備数字５フィールドの意味名です。</summary>
        public const string CrReserveInt5Caption = "貸方予備数字５";
        /// <summary>貸方予備金額１フィールドの意味名です。</summary>
        public const string CrReserveMoney1Caption = "貸方予備金額１";
        /// <summary>貸方予備金額２フィールドの意味名です。</summary>
        public const string CrReserveMoney2Caption = "貸方予備金額２";
        /// <summary>貸方予備金額３フィールドの意味名です。</summary>
        public const string CrReserveMoney3Caption = "貸方予備金額３";
        /// <summary>貸方予備金額４フィールドの意味名です。</summary>
        public const string CrReserveMoney4Caption = "貸方予備金額４";
        /// <summary>貸方予備金額５フィールドの意味名です。</summary>
        public const string CrReserveMoney5Caption = "貸方予備金額５";

        /// <summary>資金収支読替え区分(0:しない 1:する)フィールドの表示名です。</summary>
        public const string ShikinReplaceClassCaption = "資金収支読替え区分";
        /// <summary>資金収支借方主科目IDフィールドの表示名です。</summary>
        public const string DrShikinKmkIdCaption = "資金収支借方主科目ID";
        /// <summary>資金収支借方中科目IDフィールドの表示名です。</summary>
        public const string DrShikinCyuIdCaption = "資金収支借方中科目ID";
        /// <summary>資金収支借方小科目IDフィールドの表示名です。</summary>
        public const string DrShikinShoIdCaption = "資金収支借方小科目ID";
        /// <summary>借方消費税資金収支主科目IDフィールドの表示名です。</summary>
        public const string DrTaxShikinKmkIdCaption = "借方消費税資金収支主科目ID";
        /// <summary>借方消費税資金収支中科目IDフィールドの表示名です。</summary>
        public const string DrTaxShikinCyuIdCaption = "借方消費税資金収支中科目ID";
        /// <summary>借方消費税資金収支小科目IDフィールドの表示名です。</summary>
        public const string DrTaxShikinShoIdCaption = "借方消費税資金収支小科目ID";
        /// <summary> 資金収支貸方主科目IDフィールドの表示名です。</summary>
        public const string CrShikinKmkIdCaption = "資金収支貸方主科目ID";
        /// <summary>資金収支貸方中科目IDフィールドの表示名です。</summary>
        public const string CrShikinCyuIdCaption = "資金収支貸方中科目ID";
        /// <summary>資金収支貸方小科目IDフィールドの表示名です。</summary>
        public const string CrShikinShoIdCaption = "資金収支貸方小科目ID";
        /// <summary>貸方消費税資金収支主科目IDフィールドの表示名です。</summary>
        public const string CrTaxShikinKmkIdCaption = "貸方消費税資金収支主科目ID";
        /// <summary>貸方消費税資金収支中科目IDフィールドの表示名です。</summary>
        public const string CrTaxShikinCyuIdCaption = "貸方消費税資金収支中科目ID";
        /// <summary>貸方消費税資金収支小科目IDフィールドの表示名です。</summary>
        public const string CrTaxShikinShoIdCaption = "貸方消費税資金収支小科目ID";
        /// <summary>伺書摘要IDフィールドの意味名です。</summary>
        public const string RemIdCaption = "伺書摘要ID";
        /// <summary>数字１フィールドの意味名です。</summary>
        public const string Number1Caption = "数字１";
        /// <summary>数字１フィールドの最大長です。</summary>
        public const int Number1Length = 6;
        /// <summary>数字２フィールドの意味名です。</summary>
        public const string Number2Caption = "数字２";
        /// <summary>数字２フィールドの最大長です。</summary>
        public const int Number2Length = 23;
        /// <summary>フセンフィールドの意味名です。</summary>
        public const string LabelIdCaption = "フセン";
        /// <summary>フセン文字列フィールドの意味名です。</summary>
        public const string LabelStringCaption = "フセン文字列";
        /// <summary>フセン文字列フィールドの最大長です。</summary>
        public const int LabelStringLength = 30;
        /// <summary>伺書摘要文字列フィールドの意味名です。</summary>
        public const string SummaryCaption = "伺書摘要文字列";
        /// <summary>伺書摘要文字列フィールドの最大長です。</summary>
        public const int SummaryLength = 256;

        /// <summary>ヘッダーIDを検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="headerId">ヘッダーID</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateHeaderId(int headerId, bool throwOnError, object tag)
        {
            // The header id check is the lambda handed to ValidateItemHelper with throwOnError.
            // Validate passes true and catches TormetoBEException, so on that path a failing check
            // comes back as the exception. Whatever the bool result means is settled inside the
            // helper, not in this method.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The value is compared with the fixed bound 0 through CheckGreater. A freshly
                // built entity still holds 0 here, because the int field has no initializer. The
                // tag is passed on untouched, and Validate supplies the header id itself as the
                // tag.
                EntityValidator.CheckGreater(headerId, 0, HeaderIdCaption, tag);
            });
        }

        /// <summary>行番号を検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="lineNumber">行番号</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateLineNumber(int lineNumber, bool throwOnError, object tag)
        {
            // Same shape as ValidateHeaderId. Only the value, the caption and the tag differ.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Also bounded by 0. LineNumber is one half of the composite key with HeaderId,
                // but each half is checked on its own; nothing here compares the two.
                EntityValidator.CheckGreater(lineNumber, 0, LineNumberCaption, tag);
            });
        }

        /// <summary>借方伺書データIDを検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="drId">借方伺書データID</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateDrId(int drId, bool throwOnError, object tag)
        {
            // Debit-side data id check; it is one of the many zero-bounded id validators in this
            // class.
            return ValidateItemHelper(throwOnError, () =>
            {
                // DrIdCaption labels the failure, so the message names the debit data id and not a
                // generic field.
                EntityValidator.CheckGreater(drId, 0, DrIdCaption, tag);
            });
        }

        /// <summary>借方税計算モードを検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="drTaxCalcMode">借方税計算モード</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">enum定義外の場合</exception>
        public static bool ValidateDrTaxCalcMode(TaxCalcMode drTaxCalcMode, bool throwOnError, object tag)
        {
            // Unlike the id validators, this one checks enum membership rather than a numeric
            // bound.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The DrTaxCalcMode setter accepts any TaxCalcMode value, including an integer
                // cast to the enum. This call is the only validation applied to that value, and
                // the enum type is passed explicitly for CheckEnum to test against.
                EntityValidator.CheckEnum(drTaxCalcMode, typeof(TaxCalcMode), DrTaxCalcModeCaption, tag);
            });
        }
        /// <summary>借方事業IDを検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="drBuId">借方事業ID</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// 値が0以下の場合
        /// </exception>
        /// <editHistory date="2007/08/02">
        /// 初版作成
        /// </editHistory>
        public static bool ValidateDrBuId(int drBuId, bool throwOnError, object tag)
        {
            // Checks the debit 事業 id, using the same zero bound as the other ids.
            return ValidateItemHelper(throwOnError, () =>
            {
                // DrBuIdCaption is a static readonly string built with string.Format and
                // TermTool.事業 when the type initializes, not a compile-time constant. The caption
                // text in messages therefore follows whatever TermTool.事業 holds at that moment.
                EntityValidator.CheckGreater(drBuId, 0, DrBuIdCaption, tag);
            });
        }

        /// <summary>借方主科目IDを検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="drKmkId">借方主科目ID</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateDrKmkId(int drKmkId, bool throwOnError, object tag)
        {
            // Debit main 科目 id check.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Zero is the bound here. CustomizedClone treats DrKmkId == 0 as part of a blank
                // line, so a blank line is also the value this check tests at its boundary.
                EntityValidator.CheckGreater(drKmkId, 0, DrKmkIdCaption, tag);
            });
        }

        /// <summary>借方補助・中科目IDを検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="drHojoId">借方補助・中科目ID</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateDrHojoId(int drHojoId, bool throwOnError, object tag)
        {
            // Debit 補助・中科目 id check.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0, caption DrHojoIdCaption; no relation to DrKmkId is checked.
                EntityValidator.CheckGreater(drHojoId, 0, DrHojoIdCaption, tag);
            });
        }

        /// <summary>借方小科目IDを検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="drShoId">借方小科目ID</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateDrShoId(int drShoId, bool throwOnError, object tag)
        {
            // Debit 小科目 id check.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Checked on its own; nothing ties it to DrKmkId or DrHojoId.
                EntityValidator.CheckGreater(drShoId, 0, DrShoIdCaption, tag);
            });
        }

        /// <summary>借方税区分IDを検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="drTaxClassId">借方税区分ID</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateDrTaxClassId(int drTaxClassId, bool throwOnError, object tag)
        {
            // Debit 税区分 id check.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0; the tax calculation mode is validated separately by
                // ValidateDrTaxCalcMode.
                EntityValidator.CheckGreater(drTaxClassId, 0, DrTaxClassIdCaption, tag);
            });
        }

        /// <summary>借方税区分対応消費税科目IDを検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="drTaxKmkId">借方税区分対応消費税科目ID</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateDrTaxKmkId(int drTaxKmkId, bool throwOnError, object tag)
        {
            // Debit tax 科目 id check.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Validate checks DrTaxKmkId, but CustomizedClone leaves it out of its blank-line
                // test, so a line that differs only here is still cloned as blank.
                EntityValidator.CheckGreater(drTaxKmkId, 0, DrTaxKmkIdCaption, tag);
            });
        }

        /// <summary>借方金額を検証し、結果がdecimal.MinValueならtrueを返却します。</summary>
        /// <param name="drMoney">借方金額</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がdecimal.MinValueならtrue</returns>
        public static bool ValidateDrMoney(decimal drMoney, bool throwOnError, object tag)
        {
            // Amount checks run in sequence inside one lambda. If an earlier call throws, the
            // later ones in the lambda do not run.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The lower bound -9999999999 has ten nines and the upper bound 99999999999 on the
                // next line has eleven, so the range is not symmetric. For example, 50000000000 is
                // within the upper bound while -50000000000 is already beyond the lower one.
                EntityValidator.CheckGreater(drMoney, -9999999999m, DrMoneyCaption, tag);
                // Reached only when the lower-bound check did not throw.
                EntityValidator.CheckLessThan(drMoney, 99999999999m, DrMoneyCaption, tag);
                // Called with 0 as its second argument and the same caption, so any failure is
                // still reported under 借方金額.
                EntityValidator.CheckZeroEnd(drMoney, 0, DrMoneyCaption, tag);
            });
        }

        /// <summary>借方消費税額を検証し、結果がdecimal.MinValueならtrueを返却します。</summary>
        /// <param name="drTaxMoney">借方消費税額</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がdecimal.MinValueならtrue</returns>
        public static bool ValidateDrTaxMoney(decimal drTaxMoney, bool throwOnError, object tag)
        {
            // Tax amounts have their own, narrower range, separate from the main amount.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Each bound is one digit shorter than the main amount's: -999999999 (nine nines)
                // below and 9999999999 (ten nines) above. A tax of 20000000000 passes the
                // main-amount range but not this one.
                EntityValidator.CheckGreater(drTaxMoney, -999999999m, DrTaxMoneyCaption, tag);
                // Reached only if the lower-bound call above did not throw.
                EntityValidator.CheckLessThan(drTaxMoney, 9999999999m, DrTaxMoneyCaption, tag);
                // Same trailing CheckZeroEnd call with 0 as the amount checks, under the tax
                // caption.
                EntityValidator.CheckZeroEnd(drTaxMoney, 0, DrTaxMoneyCaption, tag);
            });
        }

        /// <summary>借方自動計算消費税額を検証し、結果がdecimal.MinValueならtrueを返却します。</summary>
        /// <param name="drTaxOrgMoney">借方自動計算消費税額</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がdecimal.MinValueならtrue</returns>
        /// <editHistory date="2009/03/06">
        /// 1. 借方自動計算消費税額追加
        /// </editHistory>
        public static bool ValidateDrTaxOrgMoney(decimal drTaxOrgMoney, bool throwOnError, object tag)
        {
            // Uses exactly the same range and calls as ValidateDrTaxMoney, but reports under the
            // auto-calculated tax caption.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Lower bound -999999999, matching the debit tax amount.
                EntityValidator.CheckGreater(drTaxOrgMoney, -999999999m, DrTaxOrgMoneyCaption, tag);
                // Upper bound 9999999999, matching the debit tax amount.
                EntityValidator.CheckLessThan(drTaxOrgMoney, 9999999999m, DrTaxOrgMoneyCaption, tag);
                // Final check on this field, again with 0 as the second argument.
                EntityValidator.CheckZeroEnd(drTaxOrgMoney, 0, DrTaxOrgMoneyCaption, tag);
            });
        }

        /// <summary>借方予備文字列１を検証し、結果がnullならtrueを返却します。</summary>
        /// <param name="drReserveStr1">借方予備文字列１</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がnullならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// 値がnullの場合、または
        /// 値の文字列長が128を超えた場合
        /// </exception>
        public static bool ValidateDrReserveStr1(string drReserveStr1, bool throwOnError, object tag)
        {
            // String validators check for null first and length second.
            return ValidateItemHelper(throwOnError, () =>
            {
                // When the value comes from the DrReserveStr1 property it cannot be null, because
                // the setter stores null as an empty string. The null branch matters only for
                // values passed in directly.
                EntityValidator.CheckNull(drReserveStr1, DrReserveStr1Caption, tag);
                // The limit is DrReserveStr1Length, 128. A value taken from the property is
                // already trimmed at the end: "abc" followed by 200 spaces is stored as "abc" and
                // passes.
                EntityValidator.CheckLength(drReserveStr1, DrReserveStr1Length, DrReserveStr1Caption, tag);
            });
        }

        /// <summary>借方予備文字列２を検証し、結果がnullならtrueを返却します。</summary>
        /// <param name="drReserveStr2">借方予備文字列２</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がnullならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// 値がnullの場合、または
        /// 値の文字列長が128を超えた場合
        /// </exception>
        public static bool ValidateDrReserveStr2(string drReserveStr2, bool throwOnError, object tag)
        {
            // Same two-step null-then-length check, for reserve string 2.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Null fails here first, so the length call below is skipped for that input.
                EntityValidator.CheckNull(drReserveStr2, DrReserveStr2Caption, tag);
                // Length 128, counted after the setter's trailing trim when the value comes from
                // the property.
                EntityValidator.CheckLength(drReserveStr2, DrReserveStr2Length, DrReserveStr2Caption, tag);
            });
        }

        /// <summary>借方予備文字列３を検証し、結果がnullならtrueを返却します。</summary>
        /// <param name="drReserveStr3">借方予備文字列３</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がnullならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// 値がnullの場合、または
        /// 値の文字列長が128を超えた場合
        /// </exception>
        public static bool ValidateDrReserveStr3(string drReserveStr3, bool throwOnError, object tag)
        {
            // Reserve string 3, same pattern.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Null check first.
                EntityValidator.CheckNull(drReserveStr3, DrReserveStr3Caption, tag);
                // Limit 128; 128 characters of text plus trailing spaces passes once trimmed by
                // the setter.
                EntityValidator.CheckLength(drReserveStr3, DrReserveStr3Length, DrReserveStr3Caption, tag);
            });
        }

        /// <summary>借方予備文字列４を検証し、結果がnullならtrueを返却します。</summary>
        /// <param name="drReserveStr4">借方予備文字列４</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がnullならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// 値がnullの場合、または
        /// 値の文字列長が128を超えた場合
        /// </exception>
        public static bool ValidateDrReserveStr4(string drReserveStr4, bool throwOnError, object tag)
        {
            // Reserve string 4, same pattern.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Null check first.
                EntityValidator.CheckNull(drReserveStr4, DrReserveStr4Caption, tag);
                // Limit 128 via DrReserveStr4Length.
                EntityValidator.CheckLength(drReserveStr4, DrReserveStr4Length, DrReserveStr4Caption, tag);
            });
        }

        /// <summary>借方予備文字列５を検証し、結果がnullならtrueを返却します。</summary>
        /// <param name="drReserveStr5">借方予備文字列５</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がnullならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// 値がnullの場合、または
        /// 値の文字列長が128を超えた場合
        /// </exception>
        public static bool ValidateDrReserveStr5(string drReserveStr5, bool throwOnError, object tag)
        {
            // Reserve string 5, the last debit reserve string that has a validator.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Null check first.
                EntityValidator.CheckNull(drReserveStr5, DrReserveStr5Caption, tag);
                // Limit 128 via DrReserveStr5Length.
                EntityValidator.CheckLength(drReserveStr5, DrReserveStr5Length, DrReserveStr5Caption, tag);
            });
        }

        /// <summary>貸方伺書データIDを検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="crId">貸方伺書データID</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateCrId(int crId, bool throwOnError, object tag)
        {
            // Credit-side counterpart of ValidateDrId; each credit validator mirrors its debit
            // twin with the Cr caption.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0 and CrIdCaption.
                EntityValidator.CheckGreater(crId, 0, CrIdCaption, tag);
            });
        }

        /// <summary>貸方税計算モードを検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="crTaxCalcMode">貸方税計算モード</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">enum定義外の場合</exception>
        public static bool ValidateCrTaxCalcMode(TaxCalcMode crTaxCalcMode, bool throwOnError, object tag)
        {
            // Credit counterpart of the enum check.
            return ValidateItemHelper(throwOnError, () =>
            {
                // As on the debit side, this is the only validation applied to CrTaxCalcMode; the
                // setter accepts any value.
                EntityValidator.CheckEnum(crTaxCalcMode, typeof(TaxCalcMode), CrTaxCalcModeCaption, tag);
            });
        }

        /// <summary>貸方事業IDを検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="crBuId">貸方事業ID</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// 値が0以下の場合
        /// </exception>
        /// <editHistory date="2007/08/02">
        /// 初版作成
        /// </editHistory>
        public static bool ValidateCrBuId(int crBuId, bool throwOnError, object tag)
        {
            // Credit 事業 id check.
            return ValidateItemHelper(throwOnError, () =>
            {
                // CrBuIdCaption is built from TermTool.事業 when the type initializes, the same way
                // as the debit caption.
                EntityValidator.CheckGreater(crBuId, 0, CrBuIdCaption, tag);
            });
        }

        /// <summary>貸方主科目IDを検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="crKmkId">貸方主科目ID</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateCrKmkId(int crKmkId, bool throwOnError, object tag)
        {
            // Credit main 科目 id check.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0. A CrKmkId of 0 is also part of CustomizedClone's blank-line test.
                EntityValidator.CheckGreater(crKmkId, 0, CrKmkIdCaption, tag);
            });
        }

        /// <summary>貸方補助・中科目IDを検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="crHojoId">貸方補助・中科目ID</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateCrHojoId(int crHojoId, bool throwOnError, object tag)
        {
            // Credit 補助・中科目 id check.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0, checked on its own.
                EntityValidator.CheckGreater(crHojoId, 0, CrHojoIdCaption, tag);
            });
        }

        /// <summary>貸方小科目IDを検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="crShoId">貸方小科目ID</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateCrShoId(int crShoId, bool throwOnError, object tag)
        {
            // Credit 小科目 id check.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0, caption CrShoIdCaption.
                EntityValidator.CheckGreater(crShoId, 0, CrShoIdCaption, tag);
            });
        }

        /// <summary>貸方税区分IDを検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="crTaxClassId">貸方税区分ID</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateCrTaxClassId(int crTaxClassId, bool throwOnError, object tag)
        {
            // Credit 税区分 id check.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0.
                EntityValidator.CheckGreater(crTaxClassId, 0, CrTaxClassIdCaption, tag);
            });
        }

        /// <summary>貸方税区分対応消費税科目IDを検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="crTaxKmkId">貸方税区分対応消費税科目ID</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateCrTaxKmkId(int crTaxKmkId, bool throwOnError, object tag)
        {
            // Credit tax 科目 id check.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Like DrTaxKmkId, it is validated but left out of CustomizedClone's blank-line
                // test.
                EntityValidator.CheckGreater(crTaxKmkId, 0, CrTaxKmkIdCaption, tag);
            });
        }

        /// <summary>貸方金額を検証し、結果がdecimal.MinValueならtrueを返却します。</summary>
        /// <param name="crMoney">貸方金額</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がdecimal.MinValueならtrue</returns>
        public static bool ValidateCrMoney(decimal crMoney, bool throwOnError, object tag)
        {
            // Credit amount range, mirroring the debit amount.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Lower bound -9999999999 (ten nines).
                EntityValidator.CheckGreater(crMoney, -9999999999m, CrMoneyCaption, tag);
                // Upper bound 99999999999 (eleven nines). The asymmetry is the same as for
                // DrMoney.
                EntityValidator.CheckLessThan(crMoney, 99999999999m, CrMoneyCaption, tag);
                // Final check with 0 as the second argument.
                EntityValidator.CheckZeroEnd(crMoney, 0, CrMoneyCaption, tag);
            });
        }

        /// <summary>貸方消費税額を検証し、結果がdecimal.MinValueならtrueを返却します。</summary>
        /// <param name="crTaxMoney">貸方消費税額</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がdecimal.MinValueならtrue</returns>
        public static bool ValidateCrTaxMoney(decimal crTaxMoney, bool throwOnError, object tag)
        {
            // Credit tax amount, narrower range.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Lower bound -999999999 (nine nines).
                EntityValidator.CheckGreater(crTaxMoney, -999999999m, CrTaxMoneyCaption, tag);
                // Upper bound 9999999999 (ten nines).
                EntityValidator.CheckLessThan(crTaxMoney, 9999999999m, CrTaxMoneyCaption, tag);
                // Final check with 0 as the second argument.
                EntityValidator.CheckZeroEnd(crTaxMoney, 0, CrTaxMoneyCaption, tag);
            });
        }

        /// <summary>貸方自動計算消費税額を検証し、結果がdecimal.MinValueならtrueを返却します。</summary>
        /// <param name="crTaxOrgMoney">貸方自動計算消費税額</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がdecimal.MinValueならtrue</returns>
        /// <editHistory date="2009/03/06">
        /// 1. 貸方自動計算消費税額追加
        /// </editHistory>
        public static bool ValidateCrTaxOrgMoney(decimal crTaxOrgMoney, bool throwOnError, object tag)
        {
            // Credit auto-calculated tax, same range as the credit tax amount.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Lower bound -999999999.
                EntityValidator.CheckGreater(crTaxOrgMoney, -999999999m, CrTaxOrgMoneyCaption, tag);
                // Upper bound 9999999999.
                EntityValidator.CheckLessThan(crTaxOrgMoney, 9999999999m, CrTaxOrgMoneyCaption, tag);
                // Final check under the credit auto-calculated tax caption.
                EntityValidator.CheckZeroEnd(crTaxOrgMoney, 0, CrTaxOrgMoneyCaption, tag);
            });
        }

        /// <summary>貸方予備文字列１を検証し、結果がnullならtrueを返却します。</summary>
        /// <param name="crReserveStr1">貸方予備文字列１</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がnullならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// 値がnullの場合、または
        /// 値の文字列長が128を超えた場合
        /// </exception>
        public static bool ValidateCrReserveStr1(string crReserveStr1, bool throwOnError, object tag)
        {
            // Credit reserve string 1, null then length.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Cannot fail for values read from the property, since the setter replaces null
                // with an empty string.
                EntityValidator.CheckNull(crReserveStr1, CrReserveStr1Caption, tag);
                // Limit 128 via CrReserveStr1Length.
                EntityValidator.CheckLength(crReserveStr1, CrReserveStr1Length, CrReserveStr1Caption, tag);
            });
        }

        /// <summary>貸方予備文字列２を検証し、結果がnullならtrueを返却します。</summary>
        /// <param name="crReserveStr2">貸方予備文字列２</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がnullならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// 値がnullの場合、または
        /// 値の文字列長が128を超えた場合
        /// </exception>
        public static bool ValidateCrReserveStr2(string crReserveStr2, bool throwOnError, object tag)
        {
            // Credit reserve string 2.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Null check first.
                EntityValidator.CheckNull(crReserveStr2, CrReserveStr2Caption, tag);
                // Limit 128.
                EntityValidator.CheckLength(crReserveStr2, CrReserveStr2Length, CrReserveStr2Caption, tag);
            });
        }

        /// <summary>貸方予備文字列３を検証し、結果がnullならtrueを返却します。</summary>
        /// <param name="crReserveStr3">貸方予備文字列３</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がnullならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// 値がnullの場合、または
        /// 値の文字列長が128を超えた場合
        /// </exception>
        public static bool ValidateCrReserveStr3(string crReserveStr3, bool throwOnError, object tag)
        {
            // Credit reserve string 3.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Null check first.
                EntityValidator.CheckNull(crReserveStr3, CrReserveStr3Caption, tag);
                // Limit 128.
                EntityValidator.CheckLength(crReserveStr3, CrReserveStr3Length, CrReserveStr3Caption, tag);
            });
        }

        /// <summary>貸方予備文字列４を検証し、結果がnullならtrueを返却します。</summary>
        /// <param name="crReserveStr4">貸方予備文字列４</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がnullならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// 値がnullの場合、または
        /// 値の文字列長が128を超えた場合
        /// </exception>
        public static bool ValidateCrReserveStr4(string crReserveStr4, bool throwOnError, object tag)
        {
            // Credit reserve string 4.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Null check first.
                EntityValidator.CheckNull(crReserveStr4, CrReserveStr4Caption, tag);
                // Limit 128.
                EntityValidator.CheckLength(crReserveStr4, CrReserveStr4Length, CrReserveStr4Caption, tag);
            });
        }

        /// <summary>貸方予備文字列５を検証し、結果がnullならtrueを返却します。</summary>
        /// <param name="crReserveStr5">貸方予備文字列５</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がnullならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// 値がnullの場合、または
        /// 値の文字列長が128を超えた場合
        /// </exception>
        public static bool ValidateCrReserveStr5(string crReserveStr5, bool throwOnError, object tag)
        {
            // Credit reserve string 5, the last credit reserve string that has a validator.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Null check first.
                EntityValidator.CheckNull(crReserveStr5, CrReserveStr5Caption, tag);
                // Limit 128 via CrReserveStr5Length.
                EntityValidator.CheckLength(crReserveStr5, CrReserveStr5Length, CrReserveStr5Caption, tag);
            });
        }

        /// <summary>資金収支借方主科目IDフィールドの値を検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="drShikinKmkId">資金収支借方主科目IDフィールドに設定しようとする値</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateDrShikinKmkId(int drShikinKmkId, bool throwOnError, object tag)
        {
            // The Shikin id validators use the same zero bound as the account ids. They run
            // whatever ShikinReplaceClass holds.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Caption DrShikinKmkIdCaption, so messages name the debit Shikin main id.
                EntityValidator.CheckGreater(drShikinKmkId, 0, DrShikinKmkIdCaption, tag);
            });
        }

        /// <summary>資金収支借方中科目IDフィールドの値を検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="drShikinCyuId">資金収支借方中科目IDフィールドに設定しようとする値</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateDrShikinCyuId(int drShikinCyuId, bool throwOnError, object tag)
        {
            // Debit Shikin 中科目 id.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0.
                EntityValidator.CheckGreater(drShikinCyuId, 0, DrShikinCyuIdCaption, tag);
            });
        }

        /// <summary>資金収支借方小科目IDフィールドの値を検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="drShikinShoId">資金収支借方小科目IDフィールドに設定しようとする値</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateDrShikinShoId(int drShikinShoId, bool throwOnError, object tag)
        {
            // Debit Shikin 小科目 id.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0.
                EntityValidator.CheckGreater(drShikinShoId, 0, DrShikinShoIdCaption, tag);
            });
        }

        /// <summary>資金収支借方消費税主科目IDフィールドの値を検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="drTaxShikinKmkId">資金収支借方消費税主科目IDフィールドに設定しようとする値</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateDrTaxShikinKmkId(int drTaxShikinKmkId, bool throwOnError, object tag)
        {
            // Debit tax Shikin main id.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0.
                EntityValidator.CheckGreater(drTaxShikinKmkId, 0, DrTaxShikinKmkIdCaption, tag);
            });
        }

        /// <summary>資金収支借方消費税中科目IDフィールドの値を検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="drTaxShikinCyuId">資金収支借方消費税中科目IDフィールドに設定しようとする値</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateDrTaxShikinCyuId(int drTaxShikinCyuId, bool throwOnError, object tag)
        {
            // Debit tax Shikin 中科目 id.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0.
                EntityValidator.CheckGreater(drTaxShikinCyuId, 0, DrTaxShikinCyuIdCaption, tag);
            });
        }

        /// <summary>資金収支借方消費税小科目IDフィールドの値を検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="drTaxShikinShoId">資金収支借方消費税小科目IDフィールドに設定しようとする値</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateDrTaxShikinShoId(int drTaxShikinShoId, bool throwOnError, object tag)
        {
            // Debit tax Shikin 小科目 id.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0.
                EntityValidator.CheckGreater(drTaxShikinShoId, 0, DrTaxShikinShoIdCaption, tag);
            });
        }

        /// <summary>資金収支貸方主科目IDフィールドの値を検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="crShikinKmkId">資金収支貸方主科目IDフィールドに設定しようとする値</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateCrShikinKmkId(int crShikinKmkId, bool throwOnError, object tag)
        {
            // Credit Shikin main id.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0, caption CrShikinKmkIdCaption.
                EntityValidator.CheckGreater(crShikinKmkId, 0, CrShikinKmkIdCaption, tag);
            });
        }

        /// <summary>資金収支貸方中科目IDフィールドの値を検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="crShikinCyuId">資金収支貸方中科目IDフィールドに設定しようとする値</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateCrShikinCyuId(int crShikinCyuId, bool throwOnError, object tag)
        {
            // Credit Shikin 中科目 id.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0.
                EntityValidator.CheckGreater(crShikinCyuId, 0, CrShikinCyuIdCaption, tag);
            });
        }

        /// <summary>資金収支貸方小科目IDフィールドの値を検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="crShikinShoId">資金収支貸方小科目IDフィールドに設定しようとする値</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateCrShikinShoId(int crShikinShoId, bool throwOnError, object tag)
        {
            // Credit Shikin 小科目 id.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0.
                EntityValidator.CheckGreater(crShikinShoId, 0, CrShikinShoIdCaption, tag);
            });
        }

        /// <summary>貸方消費税資金収支主科目IDフィールドの値を検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="crTaxShikinKmkId">貸方消費税資金収支主科目IDフィールドに設定しようとする値</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateCrTaxShikinKmkId(int crTaxShikinKmkId, bool throwOnError, object tag)
        {
            // Credit tax Shikin main id.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0.
                EntityValidator.CheckGreater(crTaxShikinKmkId, 0, CrTaxShikinKmkIdCaption, tag);
            });
        }

        /// <summary>貸方消費税資金収支中科目IDフィールドの値を検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="crTaxShikinCyuId">貸方消費税資金収支中科目IDフィールドに設定しようとする値</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateCrTaxShikinCyuId(int crTaxShikinCyuId, bool throwOnError, object tag)
        {
            // Credit tax Shikin 中科目 id.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0.
                EntityValidator.CheckGreater(crTaxShikinCyuId, 0, CrTaxShikinCyuIdCaption, tag);
            });
        }

        /// <summary>貸方消費税資金収支小科目IDフィールドの値を検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="crTaxShikinShoId">貸方消費税資金収支小科目IDフィールドに設定しようとする値</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateCrTaxShikinShoId(int crTaxShikinShoId, bool throwOnError, object tag)
        {
            // Credit tax Shikin 小科目 id.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0.
                EntityValidator.CheckGreater(crTaxShikinShoId, 0, CrTaxShikinShoIdCaption, tag);
            });
        }

        /// <summary>伺書摘要IDを検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="remId">伺書摘要ID</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateRemId(int remId, bool throwOnError, object tag)
        {
            // 伺書摘要 id check. It is separate from the Summary text, which has its own length
            // validator.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0, caption RemIdCaption.
                EntityValidator.CheckGreater(remId, 0, RemIdCaption, tag);
            });
        }

        /// <summary>数字１を検証し、結果がnullならtrueを返却します。</summary>
        /// <param name="number1">数字１</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がnullならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// 値がnullの場合、または
        /// 値の文字列長が6を超えた場合、または
        /// マルチバイト文字が存在した時
        /// </exception>
        public static bool ValidateNumber1(string number1, bool throwOnError, object tag)
        {
            // Number1 gets four checks, run in the order null, length, half-width characters,
            // space. The first one that throws stops the rest.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Null check first; values from the Number1 property are never null.
                EntityValidator.CheckNull(number1, Number1Caption, tag);
                // Number1Length is 6, so "1234567" fails here before the character checks run.
                EntityValidator.CheckLength(number1, Number1Length, Number1Caption, tag);
                // Runs only on values that already passed the null and length checks.
                EntityValidator.CheckHarfCharacters(number1, Number1Caption, tag);
                // This last check comes from AccEntityValidator, not EntityValidator. Trailing
                // whitespace is already gone from values set through the Number1 setter.
                AccEntityValidator.CheckSpace(number1, Number1Caption, tag);
            });
        }

        /// <summary>数字２を検証し、結果がnullならtrueを返却します。</summary>
        /// <param name="number2">数字２</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がnullならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// 値がnullの場合、または
        /// 値の文字列長が23を超えた場合、または
        /// マルチバイト文字が存在した時
        /// </exception>
        public static bool ValidateNumber2(string number2, bool throwOnError, object tag)
        {
            // Number2 uses the same four-step sequence as Number1 with a longer limit.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Null check first.
                EntityValidator.CheckNull(number2, Number2Caption, tag);
                // Number2Length is 23: a 23-character value passes this step and a 24-character
                // one fails.
                EntityValidator.CheckLength(number2, Number2Length, Number2Caption, tag);
                // Runs only after null and length have passed.
                EntityValidator.CheckHarfCharacters(number2, Number2Caption, tag);
                // Last of the four checks.
                AccEntityValidator.CheckSpace(number2, Number2Caption, tag);
            });
        }

        /// <summary>フセンを検証し、結果がint.MinValueならtrueを返却します。</summary>
        /// <param name="labelId">フセン</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がint.MinValueならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">値が0以下の場合</exception>
        public static bool ValidateLabelId(int labelId, bool throwOnError, object tag)
        {
            // フセン id check.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Bound 0. CustomizedClone also treats LabelId == 0 as part of a blank line.
                EntityValidator.CheckGreater(labelId, 0, LabelIdCaption, tag);
            });
        }

        /// <summary>フセン文字列を検証し、結果がnullならtrueを返却します。</summary>
        /// <param name="labelString">フセン文字列</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がnullならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// 値がnullの場合、または
        /// 値の文字列長が30を超えた場合
        /// </exception>
        public static bool ValidateLabelString(string labelString, bool throwOnError, object tag)
        {
            // フセン text, null then length.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Null check first.
                EntityValidator.CheckNull(labelString, LabelStringCaption, tag);
                // LabelStringLength is 30; counted on the trimmed property value when called from
                // Validate.
                EntityValidator.CheckLength(labelString, LabelStringLength, LabelStringCaption, tag);
            });
        }

        /// <summary>伺書摘要文字列を検証し、結果がnullならtrueを返却します。</summary>
        /// <param name="summary">伺書摘要文字列</param>
        /// <param name="throwOnError">エラー時に例外送出を行う場合はtrue、行わない場合はfalseを指定します。</param>
        /// <param name="tag">エラー時に送出する例外に含めるユーザ定義情報。targetExceptionがtrueの場合のみ有効です。</param>
        /// <returns>結果がnullならtrue</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// 値がnullの場合、または
        /// 値の文字列長が256を超えた場合
        /// </exception>
        public static bool ValidateSummary(string summary, bool throwOnError, object tag)
        {
            // Summary text, null then length.
            return ValidateItemHelper(throwOnError, () =>
            {
                // Null check first.
                EntityValidator.CheckNull(summary, SummaryCaption, tag);
                // SummaryLength is 256, the longest limit among the strings in this class.
                EntityValidator.CheckLength(summary, SummaryLength, SummaryCaption, tag);
            });
        }

        #endregion static

        #region Validate
		/// <summary>エンティティ検証。全てのフィールドの検証を行います。</summary>
		/// <returns>全てのフィールドの値が有効な値の場合はtrue。</returns>
        public bool Validate()
		{
			// Messages from every field are gathered here. Each call below has its own try, so one
			// failing field does not stop the checks that follow.
			StringBuilder errorString = new StringBuilder();
            // Cleared before any check, so a message from an earlier failed run does not survive a
            // run where every field passes.
            m_InvalidMessage = string.Empty;
            // 複合主キー/
            try { ValidateHeaderId(HeaderId, true, HeaderId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // The value itself is passed as the tag, so a thrown exception carries the value that
            // failed. Only TormetoBEException is caught; any other exception leaves Validate at
            // once.
            try { ValidateLineNumber(LineNumber, true, LineNumber); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }

			// 主キー
			try { ValidateDrId(DrId, true, DrId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // The enum value is boxed when passed as the object tag, so the tag holds a copy of
            // the mode as it was at this call.
            try { ValidateDrTaxCalcMode(DrTaxCalcMode, true, DrTaxCalcMode); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // From here the debit ids are checked in the order they are declared.
            try { ValidateDrBuId(DrBuId, true, DrBuId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Account id checks run independently, so several of DrKmkId, DrHojoId and DrShoId can
            // each add a message in one run.
            try { ValidateDrKmkId(DrKmkId, true, DrKmkId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Each caught TormetoBEException adds one line through AppendLine.
            try { ValidateDrHojoId(DrHojoId, true, DrHojoId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Same pattern for the debit 小科目 id.
            try { ValidateDrShoId(DrShoId, true, DrShoId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // The tax class id; its tax calculation mode was checked a few lines above.
            try { ValidateDrTaxClassId(DrTaxClassId, true, DrTaxClassId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Validated here, though CustomizedClone's blank-line test does not look at it.
            try { ValidateDrTaxKmkId(DrTaxKmkId, true, DrTaxKmkId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // The decimal is boxed into the tag. Only TormetoBEException is caught, so any other
            // exception from the checks ends Validate without setting m_InvalidMessage.
            try { ValidateDrMoney(DrMoney, true, DrMoney); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Debit tax amount, narrower range than DrMoney.
            try { ValidateDrTaxMoney(DrTaxMoney, true, DrTaxMoney); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Debit auto-calculated tax, same range as the tax amount.
            try { ValidateDrTaxOrgMoney(DrTaxOrgMoney, true, DrTaxOrgMoney); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Reserve strings are passed after the setter's trim, so they are never null here.
            try { ValidateDrReserveStr1(DrReserveStr1, true, DrReserveStr1); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Reserve string 2.
            try { ValidateDrReserveStr2(DrReserveStr2, true, DrReserveStr2); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Reserve string 3.
            try { ValidateDrReserveStr3(DrReserveStr3, true, DrReserveStr3); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Reserve string 4.
            try { ValidateDrReserveStr4(DrReserveStr4, true, DrReserveStr4); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Only the five debit reserve strings are validated. DrReserveInt1–5 and
            // DrReserveMoney1–5 have no validator and Validate does not check them.
            try { ValidateDrReserveStr5(DrReserveStr5, true, DrReserveStr5); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }

            // 主キー
            try { ValidateCrId(CrId, true, CrId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Credit checks follow the same order as the debit block, so messages for the two
            // sides line up.
            try { ValidateCrTaxCalcMode(CrTaxCalcMode, true, CrTaxCalcMode); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Credit 事業 id.
            try { ValidateCrBuId(CrBuId, true, CrBuId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Credit main 科目 id.
            try { ValidateCrKmkId(CrKmkId, true, CrKmkId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Credit 補助・中科目 id.
            try { ValidateCrHojoId(CrHojoId, true, CrHojoId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Credit 小科目 id.
            try { ValidateCrShoId(CrShoId, true, CrShoId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Credit 税区分 id.
            try { ValidateCrTaxClassId(CrTaxClassId, true, CrTaxClassId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Credit tax 科目 id, also outside CustomizedClone's blank-line test.
            try { ValidateCrTaxKmkId(CrTaxKmkId, true, CrTaxKmkId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Credit amount, range from -9999999999 to 99999999999.
            try { ValidateCrMoney(CrMoney, true, CrMoney); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Credit tax amount.
            try { ValidateCrTaxMoney(CrTaxMoney, true, CrTaxMoney); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Credit auto-calculated tax.
            try { ValidateCrTaxOrgMoney(CrTaxOrgMoney, true, CrTaxOrgMoney); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Credit reserve strings 1 to 5 follow.
            try { ValidateCrReserveStr1(CrReserveStr1, true, CrReserveStr1); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Reserve string 2.
            try { ValidateCrReserveStr2(CrReserveStr2, true, CrReserveStr2); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Reserve string 3.
            try { ValidateCrReserveStr3(CrReserveStr3, true, CrReserveStr3); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Reserve string 4.
            try { ValidateCrReserveStr4(CrReserveStr4, true, CrReserveStr4); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // As on the debit side, CrReserveInt and CrReserveMoney fields are not checked.
            try { ValidateCrReserveStr5(CrReserveStr5, true, CrReserveStr5); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }

            // 資金収支科目ID
            try { ValidateDrShikinKmkId(DrShikinKmkId, true, DrShikinKmkId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // The Shikin ids are validated unconditionally; ShikinReplaceClass is not read
            // anywhere in Validate.
            try { ValidateDrShikinCyuId(DrShikinCyuId, true, DrShikinCyuId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Debit Shikin 小科目 id.
            try { ValidateDrShikinShoId(DrShikinShoId, true, DrShikinShoId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Debit tax Shikin ids, main first.
            try { ValidateDrTaxShikinKmkId(DrTaxShikinKmkId, true, DrTaxShikinKmkId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Debit tax Shikin 中科目 id.
            try { ValidateDrTaxShikinCyuId(DrTaxShikinCyuId, true, DrTaxShikinCyuId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Debit tax Shikin 小科目 id.
            try { ValidateDrTaxShikinShoId(DrTaxShikinShoId, true, DrTaxShikinShoId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Credit Shikin ids, in the same order as the debit ones.
            try { ValidateCrShikinKmkId(CrShikinKmkId, true, CrShikinKmkId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Credit Shikin 中科目 id.
            try { ValidateCrShikinCyuId(CrShikinCyuId, true, CrShikinCyuId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Credit Shikin 小科目 id.
            try { ValidateCrShikinShoId(CrShikinShoId, true, CrShikinShoId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Credit tax Shikin main id.
            try { ValidateCrTaxShikinKmkId(CrTaxShikinKmkId, true, CrTaxShikinKmkId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Credit tax Shikin 中科目 id.
            try { ValidateCrTaxShikinCyuId(CrTaxShikinCyuId, true, CrTaxShikinCyuId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Credit tax Shikin 小科目 id.
            try { ValidateCrTaxShikinShoId(CrTaxShikinShoId, true, CrTaxShikinShoId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // 伺書摘要 id.
            try { ValidateRemId(RemId, true, RemId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // The trimmed Number1 string is both the value and the tag, so a thrown exception
            // carries the same trimmed text.
            try { ValidateNumber1(Number1, true, Number1); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Number2, with its four-step check.
            try { ValidateNumber2(Number2, true, Number2); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // フセン id.
            try { ValidateLabelId(LabelId, true, LabelId); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // フセン text.
            try { ValidateLabelString(LabelString, true, LabelString); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }
            // Summary text, the last check. Messages are collected in the order of the calls
            // above.
            try { ValidateSummary(Summary, true, Summary); } catch (TormetoBEException ex) { errorString.AppendLine(ex.Message); }

            // Any caught failure makes the length positive, because AppendLine always adds a line
            // terminator even when the exception message is empty.
            if (0 < errorString.Length)
            {
                // One line per failing field in call order. For example, a bad HeaderId and a bad
                // DrMoney give two lines, the header first.
                m_InvalidMessage = errorString.ToString();
                // False means at least one field failed; the details are available through
                // GetInvalidMessage.
                return false;
            }
			// Every check passed, and m_InvalidMessage stays the empty string set at the start.
			return true;
        }

        #endregion Validate

        /// <summary>顧客定義のクローンメソッドです。</summary>
        /// <returns>クローンビジネスエンティティ</returns>
        public object CustomizedClone()
        {
            // A line counts as blank only when every property listed here holds its default.
            // Strings pass IsNullOrEmpty after the setters trim them, so a Summary of "   " counts
            // as blank. HeaderId, LineNumber, DrId, CrId, the tax 科目 ids, the auto-calculated
            // taxes, the reserve fields, the Shikin ids and RemId are not tested. A line that
            // differs only in those fields still takes the blank branch, and those values are not
            // copied.
            if (this.DrKmkId == 0
                && this.CrKmkId == 0
                && this.DrHojoId == 0
                && this.CrHojoId == 0
                && this.DrShoId == 0
                && this.CrShoId == 0
                && this.DrBuId == 0
                && this.CrBuId == 0
                && this.DrTaxClassId == 0
                && this.CrTaxClassId == 0
                && this.DrMoney == 0m
                && this.CrMoney == 0m
                && this.DrTaxMoney == 0
                && this.CrTaxMoney == 0
                && this.LabelId == 0
                && string.IsNullOrEmpty(this.LabelString)
                && string.IsNullOrEmpty(this.Summary)
                && string.IsNullOrEmpty(this.Number1)
                && string.IsNullOrEmpty(this.Number2))
            {
                // 科目、事業、税区分、金額が、すべて初期値の場合、Cloneする値は、
                // CloneメソッドをEntity新規作成時に生成される税計算モードのみとする。
                return new BEInputRequestData()
                {
                    DrTaxCalcMode = this.DrTaxCalcMode,
                    CrTaxCalcMode = this.CrTaxCalcMode
                };
            }
            else
            {
                // Taken when any tested property differs from its default, for example DrMoney =
                // 1000 or Summary = "memo". It calls the Clone defined below, which returns a
                // BEInputRequestData.
                return this.Clone();
            }
        }

		#region Field

        /// <summary>
        /// Starts empty, so GetInvalidMessage returns an empty string before the first Validate. It
        /// is written only by Validate.
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        // 複合主キー/
        private int m_HeaderId;
        /// <summary>
        /// Like the other int fields, it defaults to 0 until set.
        /// </summary>
        private int m_LineNumber;

        // 主キー
        private int m_DrId;
        /// <summary>
        /// Defaults to (TaxCalcMode)0, the zero value of any enum field. The blank-line branch of
        /// CustomizedClone copies this field and its credit twin.
        /// </summary>
        private TaxCalcMode m_DrTaxCalcMode;
        /// <summary>
        /// The id fields below default to 0, the value CustomizedClone tests for.
        /// </summary>
        private int m_DrBuId;
        private int m_DrKmkId;
        private int m_DrHojoId;
        private int m_DrShoId;
        private int m_DrTaxClassId;
        private int m_DrTaxKmkId;
        /// <summary>
        /// Defaults to 0m, which CustomizedClone compares against.
        /// </summary>
        private decimal m_DrMoney;
        /// <summary>
        /// Defaults to 0m.
        /// </summary>
        private decimal m_DrTaxMoney;
        /// <summary>
        /// Defaults to 0m; not part of CustomizedClone's blank-line test.
        /// </summary>
        private decimal m_DrTaxOrgMoney;
        /// <summary>
        /// Initialized to an empty string so a new entity never returns null here, as the class
        /// remarks require for string fields.
        /// </summary>
        private string m_DrReserveStr1 = string.Empty;
        /// <summary>
        /// Empty-string initial value, as for every string field.
        /// </summary>
        private string m_DrReserveStr2 = string.Empty;
        /// <summary>
        /// Empty-string initial value.
        /// </summary>
        private string m_DrReserveStr3 = string.Empty;
        /// <summary>
        /// Empty-string initial value.
        /// </summary>
        private string m_DrReserveStr4 = string.Empty;
        /// <summary>
        /// Empty-string initial value.
        /// </summary>
        private string m_DrReserveStr5 = string.Empty;
        /// <summary>
        /// The reserve int and money fields have no validators and are not checked by Validate.
        /// </summary>
        private int m_DrReserveInt1;
        private int m_DrReserveInt2;
        private int m_DrReserveInt3;
        private int m_DrReserveInt4;
        private int m_DrReserveInt5;
        /// <summary>
        /// Defaults to 0m.
        /// </summary>
        private decimal m_DrReserveMoney1;
        private decimal m_DrReserveMoney2;
        private decimal m_DrReserveMoney3;
        private decimal m_DrReserveMoney4;
        private decimal m_DrReserveMoney5;

        // 主キー
        private int m_CrId;
        /// <summary>
        /// Defaults to the enum's zero value, like the debit mode.
        /// </summary>
        private TaxCalcMode m_CrTaxCalcMode;
        /// <summary>
        /// Credit ids default to 0.
        /// </summary>
        private int m_CrBuId;
        private int m_CrKmkId;
        private int m_CrHojoId;
        private int m_CrShoId;
        private int m_CrTaxClassId;
        private int m_CrTaxKmkId;
        /// <summary>
        /// Defaults to 0m.
        /// </summary>
        private decimal m_CrMoney;
        private decimal m_CrTaxMoney;
        private decimal m_CrTaxOrgMoney;
        /// <summary>
        /// Empty-string initial value, as for the debit reserve strings.
        /// </summary>
        private string m_CrReserveStr1 = string.Empty;
        private string m_CrReserveStr2 = string.Empty;
        private string m_CrReserveStr3 = string.Empty;
        private string m_CrReserveStr4 = string.Empty;
        private string m_CrReserveStr5 = string.Empty;
        /// <summary>
        /// Not checked by Validate.
        /// </summary>
        private int m_CrReserveInt1;
        private int m_CrReserveInt2;
        private int m_CrReserveInt3;
        private int m_CrReserveInt4;
        private int m_CrReserveInt5;
        /// <summary>
        /// Not checked by Validate.
        /// </summary>
        private decimal m_CrReserveMoney1;
        private decimal m_CrReserveMoney2;
        private decimal m_CrReserveMoney3;
        private decimal m_CrReserveMoney4;
        private decimal m_CrReserveMoney5;

        // 資金収支科目ID
        private bool m_ShikinReplaceClass;
        /// <summary>
        /// Shikin ids default to 0 like every other id here.
        /// </summary>
        private int m_DrShikinKmkId;
        private int m_DrShikinCyuId;
        private int m_DrShikinShoId;
        private int m_DrTaxShikinKmkId;
        private int m_DrTaxShikinCyuId;
        private int m_DrTaxShikinShoId;
        private int m_CrShikinKmkId;
        private int m_CrShikinCyuId;
        private int m_CrShikinShoId;
        private int m_CrTaxShikinKmkId;
        private int m_CrTaxShikinCyuId;
        private int m_CrTaxShikinShoId;
        
        /// <summary>
        /// Defaults to 0.
        /// </summary>
        private int m_RemId;
        /// <summary>
        /// Empty-string initial value; the setter also trims, so this field stays non-null through
        /// the property.
        /// </summary>
        private string m_Number1 = string.Empty;
        /// <summary>
        /// Empty-string initial value.
        /// </summary>
        private string m_Number2 = string.Empty;
        /// <summary>
        /// Defaults to 0; part of CustomizedClone's blank-line test.
        /// </summary>
        private int m_LabelId;
        /// <summary>
        /// Empty-string initial value.
        /// </summary>
        private string m_LabelString = string.Empty;
        /// <summary>
        /// Empty-string initial value.
        /// </summary>
        private string m_Summary = string.Empty;

		#endregion Field

        #region Property

        /// <summary>ヘッダーIDです。</summary>
        [ToStringParameter]
        public int HeaderId
        {
            // The property reads and writes the field directly; no validation runs on get.
            get { return m_HeaderId; }
            // Stored without any check. An id of -5 is accepted here and is rejected only when
            // Validate runs.
            set { m_HeaderId = value; }
        }

        /// <summary>行番号です。</summary>
        public int LineNumber
        {
            get { return m_LineNumber; }
            // Stored as given; only Validate checks it.
            set { m_LineNumber = value; }
        }

        /// <summary>借方伺書データIDです。</summary>
        [ToStringParameter]
        public int DrId
        {
            get { return m_DrId; }
            // Stored as given.
            set { m_DrId = value; }
        }

        /// <summary>借方税計算モードです。</summary>
        public TaxCalcMode DrTaxCalcMode
        {
            get { return m_DrTaxCalcMode; }
            // Any TaxCalcMode is stored, including integers cast to the enum;
            // ValidateDrTaxCalcMode is the check for it.
            set { m_DrTaxCalcMode = value; }
        }

        /// <summary>借方事業IDです。</summary>
        [ToStringParameter]
        public int DrBuId
        {
            get { return m_DrBuId; }
            // Stored as given.
            set { m_DrBuId = value; }
        }

        /// <summary>借方主科目IDです。</summary>
        [ToStringParameter]
        public int DrKmkId
        {
            get { return m_DrKmkId; }
            // Stored as given; a value of 0 keeps this part of the line blank for CustomizedClone.
            set { m_DrKmkId = value; }
        }

        /// <summary>借方補助・中科目IDです。</summary>
        [ToStringParameter]
        public int DrHojoId
        {
            get { return m_DrHojoId; }
            // Stored as given.
            set { m_DrHojoId = value; }
        }

        /// <summary>借方小科目IDです。</summary>
        [ToStringParameter]
        public int DrShoId
        {
            get { return m_DrShoId; }
            // Stored as given.
            set { m_DrShoId = value; }
        }

        /// <summary>借方税区分IDです。</summary>
        [ToStringParameter]
        public int DrTaxClassId
        {
            get { return m_DrTaxClassId; }
            // Stored as given.
            set { m_DrTaxClassId = value; }
        }

        /// <summary>借方税区分対応消費税科目IDです。</summary>
        [ToStringParameter]
        public int DrTaxKmkId
        {
            get { return m_DrTaxKmkId; }
            // Stored as given.
            set { m_DrTaxKmkId = value; }
        }

        /// <summary>借方金額です。</summary>
        public decimal DrMoney
        {
            get { return m_DrMoney; }
            // Stored without range checks; the -9999999999 to 99999999999 range is applied only by
            // ValidateDrMoney.
            set { m_DrMoney = value; }
        }

        /// <summary>借方消費税額です。</summary>
        public decimal DrTaxMoney
        {
            get { return m_DrTaxMoney; }
            // Stored without range checks.
            set { m_DrTaxMoney = value; }
        }

        /// <summary>借方自動計算消費税額です。</summary>
        public decimal DrTaxOrgMoney
        {
            get { return m_DrTaxOrgMoney; }
            // Stored without range checks.
            set { m_DrTaxOrgMoney = value; }
        }

        /// <summary>借方予備文字列１です。</summary>
        public string DrReserveStr1
        {
            get { return m_DrReserveStr1; }
            // Null becomes an empty string and trailing whitespace is removed before storing. For
            // example, "ab  " is stored as "ab" and null as "". The 128-character limit then
            // applies to the trimmed text.
            set { m_DrReserveStr1 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>借方予備文字列２です。</summary>
        public string DrReserveStr2
        {
            get { return m_DrReserveStr2; }
            // Same null-to-empty and trailing trim as reserve string 1.
            set { m_DrReserveStr2 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>借方予備文字列３です。</summary>
        public string DrReserveStr3
        {
            get { return m_DrReserveStr3; }
            // Same null-to-empty and trailing trim.
            set { m_DrReserveStr3 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>借方予備文字列４です。</summary>
        public string DrReserveStr4
        {
            get { return m_DrReserveStr4; }
            // Same null-to-empty and trailing trim.
            set { m_DrReserveStr4 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>借方予備文字列５です。</summary>
        public string DrReserveStr5
        {
            get { return m_DrReserveStr5; }
            // Same null-to-empty and trailing trim.
            set { m_DrReserveStr5 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>借方予備数字１です。</summary>
        public int DrReserveInt1
        {
            get { return m_DrReserveInt1; }
            // Plain store; no validator exists for the reserve ints.
            set { m_DrReserveInt1 = value; }
        }

        /// <summary>借方予備数字２です。</summary>
        public int DrReserveInt2
        {
            get { return m_DrReserveInt2; }
            set { m_DrReserveInt2 = value; }
        }

        /// <summary>借方予備数字３です。</summary>
        public int DrReserveInt3
        {
            get { return m_DrReserveInt3; }
            set { m_DrReserveInt3 = value; }
        }

        /// <summary>借方予備数字４です。</summary>
        public int DrReserveInt4
        {
            get { return m_DrReserveInt4; }
            set { m_DrReserveInt4 = value; }
        }

        /// <summary>借方予備数字５です。</summary>
        public int DrReserveInt5
        {
            get { return m_DrReserveInt5; }
            set { m_DrReserveInt5 = value; }
        }

        /// <summary>借方予備金額１です。</summary>
        public decimal DrReserveMoney1
        {
            get { return m_DrReserveMoney1; }
            // Plain store; no validator exists for the reserve amounts.
            set { m_DrReserveMoney1 = value; }
        }

        /// <summary>借方予備金額２です。</summary>
        public decimal DrReserveMoney2
        {
            get { return m_DrReserveMoney2; }
            set { m_DrReserveMoney2 = value; }
        }

        /// <summary>借方予備金額３です。</summary>
        public decimal DrReserveMoney3
        {
            get { return m_DrReserveMoney3; }
            set { m_DrReserveMoney3 = value; }
        }

        /// <summary>借方予備金額４です。</summary>
        public decimal DrReserveMoney4
        {
            get { return m_DrReserveMoney4; }
            set { m_DrReserveMoney4 = value; }
        }

        /// <summary>借方予備金額５です。</summary>
        public decimal DrReserveMoney5
        {
            get { return m_DrReserveMoney5; }
            set { m_DrReserveMoney5 = value; }
        }

        /// <summary>貸方伺書データIDです。</summary>
        [ToStringParameter]
        public int CrId
        {
            get { return m_CrId; }
            // Stored as given.
            set { m_CrId = value; }
        }

        /// <summary>貸方税計算モードです。</summary>
        public TaxCalcMode CrTaxCalcMode
        {
            get { return m_CrTaxCalcMode; }
            // Any TaxCalcMode is stored; ValidateCrTaxCalcMode checks it.
            set { m_CrTaxCalcMode = value; }
        }

        /// <summary>貸方事業IDです。</summary>
        [ToStringParameter]
        public int CrBuId
        {
            get { return m_CrBuId; }
            // Stored as given.
            set { m_CrBuId = value; }
        }

        /// <summary>貸方主科目IDです。</summary>
        [ToStringParameter]
        public int CrKmkId
        {
            get { return m_CrKmkId; }
            // Stored as given.
            set { m_CrKmkId = value; }
        }

        /// <summary>貸方補助・中科目IDです。</summary>
        [ToStringParameter]
        public int CrHojoId
        {
            get { return m_CrHojoId; }
            set { m_CrHojoId = value; }
        }

        /// <summary>貸方小科目IDです。</summary>
        [ToStringParameter]
        public int CrShoId
        {
            get { return m_CrShoId; }
            set { m_CrShoId = value; }
        }

        /// <summary>貸方税区分IDです。</summary>
        [ToStringParameter]
        public int CrTaxClassId
        {
            get { return m_CrTaxClassId; }
            set { m_CrTaxClassId = value; }
        }

        /// <summary>貸方税区分対応消費税科目IDです。</summary>
        [ToStringParameter]
        public int CrTaxKmkId
        {
            get { return m_CrTaxKmkId; }
            set { m_CrTaxKmkId = value; }
        }

        /// <summary>貸方金額です。</summary>
        public decimal CrMoney
        {
            get { return m_CrMoney; }
            // Stored without range checks; ValidateCrMoney applies the range.
            set { m_CrMoney = value; }
        }

        /// <summary>貸方消費税額です。</summary>
        public decimal CrTaxMoney
        {
            get { return m_CrTaxMoney; }
            // Stored without range checks.
            set { m_CrTaxMoney = value; }
        }

        /// <summary>貸方自動計算消費税額です。</summary>
        public decimal CrTaxOrgMoney
        {
            get { return m_CrTaxOrgMoney; }
            // Stored without range checks.
            set { m_CrTaxOrgMoney = value; }
        }

        /// <summary>貸方予備文字列１です。</summary>
        public string CrReserveStr1
        {
            get { return m_CrReserveStr1; }
            // Null becomes "" and trailing whitespace is trimmed; " x " is stored as " x", so
            // leading whitespace is kept.
            set { m_CrReserveStr1 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>貸方予備文字列２です。</summary>
        public string CrReserveStr2
        {
            get { return m_CrReserveStr2; }
            // Same trim as the other reserve strings.
            set { m_CrReserveStr2 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>貸方予備文字列３です。</summary>
        public string CrReserveStr3
        {
            get { return m_CrReserveStr3; }
            // Same trim.
            set { m_CrReserveStr3 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>貸方予備文字列４です。</summary>
        public string CrReserveStr4
        {
            get { return m_CrReserveStr4; }
            // Same trim.
            set { m_CrReserveStr4 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>貸方予備文字列５です。</summary>
        public string CrReserveStr5
        {
            get { return m_CrReserveStr5; }
            // Same trim.
            set { m_CrReserveStr5 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>貸方予備数字１です。</summary>
        public int CrReserveInt1
        {
            get { return m_CrReserveInt1; }
            set { m_CrReserveInt1 = value; }
        }

        /// <summary>貸方予備数字２です。</summary>
        public int CrReserveInt2
        {
            get { return m_CrReserveInt2; }
            set { m_CrReserveInt2 = value; }
        }

        /// <summary>貸方予備数字３です。</summary>
        public int CrReserveInt3
        {
            get { return m_CrReserveInt3; }
            set { m_CrReserveInt3 = value; }
        }

        /// <summary>貸方予備数字４です。</summary>
        public int CrReserveInt4
        {
            get { return m_CrReserveInt4; }
            set { m_CrReserveInt4 = value; }
        }

        /// <summary>貸方予備数字５です。</summary>
        public int CrReserveInt5
        {
            get { return m_CrReserveInt5; }
            set { m_CrReserveInt5 = value; }
        }

        /// <summary>貸方予備金額１です。</summary>
        public decimal CrReserveMoney1
        {
            get { return m_CrReserveMoney1; }
            set { m_CrReserveMoney1 = value; }
        }

        /// <summary>貸方予備金額２です。</summary>
        public decimal CrReserveMoney2
        {
            get { return m_CrReserveMoney2; }
            set { m_CrReserveMoney2 = value; }
        }

        /// <summary>貸方予備金額３です。</summary>
        public decimal CrReserveMoney3
        {
            get { return m_CrReserveMoney3; }
            set { m_CrReserveMoney3 = value; }
        }

        /// <summary>貸方予備金額４です。</summary>
        public decimal CrReserveMoney4
        {
            get { return m_CrReserveMoney4; }
            set { m_CrReserveMoney4 = value; }
        }

        /// <summary>貸方予備金額５です。</summary>
        public decimal CrReserveMoney5
        {
            get { return m_CrReserveMoney5; }
            set { m_CrReserveMoney5 = value; }
        }

        /// <summary>資金収支読替え区分です。</summary>
        public bool ShikinReplaceClass
        {
            get { return m_ShikinReplaceClass; }
            // Plain store; neither Validate nor CustomizedClone reads this flag.
            set { m_ShikinReplaceClass = value; }
        }

        /// <summary>資金収支借方主科目IDです。</summary>
        [ToStringParameter]
        public int DrShikinKmkId
        {
            get { return m_DrShikinKmkId; }
            // Stored as given.
            set { m_DrShikinKmkId = value; }
        }

        /// <summary>資金収支借方中科目IDです。</summary>
        [ToStringParameter]
        public int DrShikinCyuId
        {
            get { return m_DrShikinCyuId; }
            set { m_DrShikinCyuId = value; }
        }

        /// <summary>資金収支借方小科目IDです。</summary>
        [ToStringParameter]
        public int DrShikinShoId
        {
            get { return m_DrShikinShoId; }
            set { m_DrShikinShoId = value; }
        }

        /// <summary>借方消費税資金収支主科目IDです。</summary>
        [ToStringParameter]
        public int DrTaxShikinKmkId
        {
            get { return m_DrTaxShikinKmkId; }
            set { m_DrTaxShikinKmkId = value; }
        }

        /// <summary>借方消費税資金収支中科目IDです。</summary>
        [ToStringParameter]
        public int DrTaxShikinCyuId
        {
            get { return m_DrTaxShikinCyuId; }
            set { m_DrTaxShikinCyuId = value; }
        }

        /// <summary>借方消費税資金収支小科目IDです。</summary>
        [ToStringParameter]
        public int DrTaxShikinShoId
        {
            get { return m_DrTaxShikinShoId; }
            set { m_DrTaxShikinShoId = value; }
        }

        /// <summary>資金収支貸方主科目IDです。</summary>
        [ToStringParameter]
        public int CrShikinKmkId
        {
            get { return m_CrShikinKmkId; }
            set { m_CrShikinKmkId = value; }
        }

        /// <summary>資金収支貸方中科目IDです。</summary>
        [ToStringParameter]
        public int CrShikinCyuId
        {
            get { return m_CrShikinCyuId; }
            set { m_CrShikinCyuId = value; }
        }

        /// <summary>資金収支貸方小科目IDです。</summary>
        [ToStringParameter]
        public int CrShikinShoId
        {
            get { return m_CrShikinShoId; }
            set { m_CrShikinShoId = value; }
        }

        /// <summary>貸方消費税資金収支主科目IDです。</summary>
        [ToStringParameter]
        public int CrTaxShikinKmkId
        {
            get { return m_CrTaxShikinKmkId; }
            set { m_CrTaxShikinKmkId = value; }
        }

        /// <summary>貸方消費税資金収支中科目IDです。</summary>
        [ToStringParameter]
        public int CrTaxShikinCyuId
        {
            get { return m_CrTaxShikinCyuId; }
            set { m_CrTaxShikinCyuId = value; }
        }

        /// <summary>貸方消費税資金収支小科目IDです。</summary>
        [ToStringParameter]
        public int CrTaxShikinShoId
        {
            get { return m_CrTaxShikinShoId; }
            set { m_CrTaxShikinShoId = value; }
        }

        /// <summary>伺書摘要IDです。</summary>
        [ToStringParameter]
        public int RemId
        {
            get { return m_RemId; }
            // Stored as given.
            set { m_RemId = value; }
        }

        /// <summary>数字１です。</summary>
        public string Number1
        {
            get { return m_Number1; }
            // Trims trailing whitespace, so "123   " is stored as "123" and passes the 6-character
            // limit in ValidateNumber1.
            set { m_Number1 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>数字２です。</summary>
        public string Number2
        {
            get { return m_Number2; }
            // Null becomes "" and trailing whitespace is trimmed before the 23-character limit is
            // checked.
            set { m_Number2 = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>フセンです。</summary>
        [ToStringParameter]
        public int LabelId
        {
            get { return m_LabelId; }
            // Stored as given.
            set { m_LabelId = value; }
        }

        /// <summary>フセン文字列です。</summary>
        public string LabelString
        {
            get { return m_LabelString; }
            // Null becomes "" and trailing whitespace is trimmed. A value of only spaces becomes
            // "", which CustomizedClone treats as blank.
            set { m_LabelString = (value ?? string.Empty).TrimEnd(); }
        }

        /// <summary>伺書摘要文字列です。</summary>
        public string Summary
        {
            get { return m_Summary; }
            // Same trim. The 256-character limit in ValidateSummary is measured on the trimmed
            // text.
            set { m_Summary = (value ?? string.Empty).TrimEnd(); }
        }

        #endregion Property

        #region Method

        /// <summary>不正なプロパティ名を返却します。</summary>
        /// <returns>不正なプロパティ名</returns>
        public string GetInvalidMessage()
        {
            // Returns the text from the most recent Validate: empty before the first call or after
            // a run with no failures, otherwise one line per failing field.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 自ビジネスエンティティのプロパティを引数のビジネスエンティティの同プロパティにコピーします。
        /// </summary>
        /// <param name="obj">目的BusinessEntity。</param>
        /// <returns>目的BusinessEntityは不正な状態になります。項目設定後にValidateして下さい。</returns>
        public void CopyTo(BEInputRequestData obj)
        {
            // All copying is done by base.CopyTo. The target is not validated, so call Validate on
            // it afterwards.
            base.CopyTo(obj);
        }

        /// <summary>BusinessEntityをCopyします。</summary>
        /// <returns>BusinessEntityの参照。Validateを行っていないのでValidateして下さい。</returns>
        public new BEInputRequestData Clone()
        {
            // Hides the base Clone with new, so a caller holding a BusinessEntityBase reference
            // gets the base method instead. The cast throws InvalidCastException if base.Clone
            // returns some other type.
            return (BEInputRequestData)base.Clone();
        }

        #endregion Method

        /// <summary>汎用的な情報を提供するプロパティです。</summary>
        public string DisplayEntity
        {
            // Built on each read.
            get
            {
                // Only MasterName is appended, so the result always equals MasterName; no field
                // values are included.
                StringBuilder retstr = new StringBuilder();
                retstr.Append(MasterName);
                // Returns a new string equal to MasterName on every call.
                return retstr.ToString();
            }
        }
    }
}
