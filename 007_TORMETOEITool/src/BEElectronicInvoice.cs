/*
 * Holds one electronic invoice as a tree of header values, parties, totals, tax breakdowns and
 * lines, and checks it against invoice rules. Validate runs a fixed, ordered list of checks. The
 * first ones test single fields or delegate to each child entity's own Validate; the later ones
 * are cross checks that compare lines, allowances, charges, breakdowns and document totals with
 * each other. A check either throws EInvoiceException with a rule code and message, or returns a
 * BusinessResult, and the first result that is not Normal ends the run. The setter methods keep
 * each currency enum paired with its code string, and the helper methods derive the sender
 * identity, period bounds and a log line from the same state.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Linq;
namespace TORMETO.EITool
{
    /// <summary>
    /// 請求書を表すビジネスエンティティクラス
    /// </summary>
    public class BEElectronicInvoice : BusinessEntityBase, ICloneable
    {
        #region プロパティ定数定義

        /// <summary>
        /// INVOICE_NUMBERプロパティのExcel列名
        /// </summary>
        public const string InvoiceNumberCaption = "請求書番号";
        /// <summary>
        /// INVOICE_ISSUE_DATEプロパティのExcel列名
        /// </summary>
        public const string InvoiceIssueDateCaption = "請求書発行日";
        /// <summary>
        /// INVOICE_TYPEプロパティのExcel列名
        /// </summary>
        public const string InvoiceTypeCaption = "請求書タイプ";
        /// <summary>
        /// INVOICE_CURRENCYプロパティのExcel列名
        /// </summary>
        public const string InvoiceCurrencyCaption = "請求書通貨";
        /// <summary>
        /// TAX_ACCOUNTING_CURRENCYプロパティのExcel列名
        /// </summary>
        public const string TaxAccountingCurrencyCaption = "税会計報告用通貨";
        /// <summary>
        /// TAX_POINT_DATE_TYPEプロパティのExcel列名
        /// </summary>
        public const string TAXPointDateTypeCaption = "課税基準日タイプ";
        /// <summary>
        /// BUSINESS_PROCESS_TYPEプロパティのExcel列名
        /// </summary>
        public const string BusinessProcessTypeCaption = "ビジネスプロセスタイプ";
        #endregion

        #region 公開プロパティ

        /// <summary>
        /// 請求書発行日時
        /// </summary>
        public DateTime InvoiceIssueTime { get; set; }

        /// <summary>
        /// 請求書番号
        /// </summary>
        public string InvoiceNumber { get; set; } = string.Empty;

        /// <summary>
        /// 請求書発行日の取得
        /// </summary>
        public IntDate InvoiceIssueDate { get; set; } = IntDate.Empty;

        /// <summary>
        /// 請求書タイプ
        /// </summary>
        public InvoiceType InvoiceType { get; set; } = InvoiceType.CommercialInvoice;

        /// <summary>
        /// 請求書通貨
        /// </summary>
        public Currency InvoiceCurrency { get; set; } = Currency.JPY;

        /// <summary>
        /// 請求書通貨コード
        /// </summary>
        public string InvoiceCurrencyCode { get; set; } = EInvoiceEnumTool.GetCurrencyCode(Currency.JPY).BusinessValue;

        /// <summary>
        /// 税会計報告用通貨
        /// </summary>
        public Currency TaxAccountingCurrency { get; set; }

        /// <summary>
        /// 税会計報告用通貨コード
        /// </summary>
        public string TaxAccountingCurrencyCode { get; set; } = string.Empty;

        /// <summary>
        /// 課税基準日
        /// </summary>
        public IntDate TAXPointDate { get; set; }

        /// <summary>
        /// 課税基準日タイプ
        /// </summary>
        public TAXDate TAXPointDateType { get; set; }

        /// <summary>
        /// 支払期日
        /// </summary>
        public IntDate PaymentDueDate { get; set; } = IntDate.Empty;

        /// <summary>
        /// 購入者参照
        /// </summary>
        public string BuyerReference { get; set; }

        /// <summary>
        /// プロジェクト参照
        /// </summary>
        public string ProjectReference { get; set; }

        /// <summary>
        /// 契約参照
        /// </summary>
        public string ContractReference { get; set; }

        /// <summary>
        /// 発注書参照
        /// </summary>
        public string PurchaseOrderReference { get; set; }

        /// <summary>
        /// 受注書参照
        /// </summary>
        public string SalesOrderReference { get; set; }

        /// <summary>
        /// 受取通知参照
        /// </summary>
        public string ReceivingAdviceReference { get; set; }

        /// <summary>
        /// 出荷通知参照
        /// </summary>
        public string DespatchAdviceReference { get; set; }

        /// <summary>
        /// 入札または案件参照
        /// </summary>
        public string TenderOrLotReference { get; set; }

        /// <summary>
        /// 請求書の対象物の識別
        /// </summary>
        public BEInvoicedObjectIdInfo InvoicedObjectId { get; set; }

        /// <summary>
        /// 購入者勘定
        /// </summary>
        public string BuyerAccountingReference { get; set; }

        /// <summary>
        /// 支払条件
        /// </summary>
        public List<BEInvoiceTerm> InvoiceTerms { get; set; } = new List<BEInvoiceTerm>();

        /// <summary>
        /// 請求書の備考の取得
        /// </summary>
        public string InvoiceNote { get; set; }

        /// <summary>
        /// ビジネスプロセスタイプ
        /// </summary>
        public BusinessProcessType BusinessProcessType { get; set; }

        /// <summary>
        /// 先行請求書参照
        /// </summary>
        public List<BEPrecedingInvoiceReference> PrecedingInvoiceReferences { get; set; } = new List<BEPrecedingInvoiceReference>();

        /// <summary>
        /// 売上者
        /// </summary>
        public BESeller Seller { get; set; }

        /// <summary>
        /// 納品先
        /// </summary>
        public BEBuyer Buyer { get; set; }

        /// <summary>
        /// 支払受取人
        /// </summary>
        public BEPayee Payee { get; set; }

        /// <summary>
        /// 売上者税務代理人
        /// </summary>
        public BESellerTaxRepresentativeParty SellerTaxRepresentativeParty { get; set; }

        /// <summary>
        /// 配送情報
        /// </summary>
        public BEDeliveryInformation DeliveryInformation { get; set; }

        /// <summary>
        /// 支払指示
        /// </summary>
        public List<BEPaymentInstruction> PaymentInstructions { get; set; } = new List<BEPaymentInstruction>();

        /// <summary>
        /// 支払済金額
        /// </summary>
        public List<BEPaidAmount> PaidAmounts { get; set; } = new List<BEPaidAmount>();

        /// <summary>
        /// 伝票レベル値引
        /// </summary>
        public List<BEDocumentLevelAllowanceOrCharge> DocumentLevelAllowances { get; set; } = new List<BEDocumentLevelAllowanceOrCharge>();

        /// <summary>
        /// 伝票レベル手数料
        /// </summary>
        public List<BEDocumentLevelAllowanceOrCharge> DocumentLevelCharges { get; set; } = new List<BEDocumentLevelAllowanceOrCharge>();

        /// <summary>
        /// 支払手合計
        /// </summary>
        public BEDocumentTotal DocumentTotal { get; set; } = new BEDocumentTotal();

        /// <summary>
        /// 消費税の分類
        /// </summary>
        public List<BETaxBreakdown> TaxBreakdowns { get; set; } = new List<BETaxBreakdown>();

        /// <summary>
        /// 税会計報告用通貨の総額
        /// </summary>
        public BEDocumentTotalInTaxAccountingCurrency TaxInNationalCurrency { get; set; }

        /// <summary>
        /// 追加の裏付資料
        /// </summary>
        public List<BEAdditionalSupportingDocument> AdditionalSupportingDocuments { get; set; }

        /// <summary>
        /// 請求書明細
        /// </summary>
        public List<BEElectronicInvoiceLine> InvoiceLines { get; set; } = new List<BEElectronicInvoiceLine>();

        #endregion

        #region 検証

        /// <summary>
        /// エンティティの内容をエンティティ内で検証する
        /// </summary>
        /// <returns>検証結果</returns>
        public BusinessResult Validate()
        {
            // Each check is wrapped in a lambda, so it reads the properties only when its turn
            // comes, and the order matters. ValidateSeller, ValidateDocumentTotal,
            // ValidateInvoiceLines and ValidateTaxBreakdowns throw when their target is missing.
            // The later lambdas that dereference Seller.Name, DocumentTotal, InvoiceLines and
            // TaxBreakdowns therefore run only after those values are known to exist.
            // ValidateTaxInNationalCurrencyValue is placed before the sign check, which
            // substitutes 0 when TaxInNationalCurrency is null. GetMinInvoicePeriodDate is also
            // evaluated only when the seller lambda runs.
            List<Func<BusinessResult>> validateEvents = new List<Func<BusinessResult>>()
            {
                // 請求書番号存在チェック
                () => ValidateInvoiceNumber(InvoiceNumber, true, InvoiceNumber),
                // 請求書発行日存在チェック
                () => ValidateInvoiceIssueDate(InvoiceIssueDate, true, InvoiceIssueDate),
                // 請求書発行時間存在チェック
                () => ValidateInvoiceIssueTime(InvoiceIssueTime, true, InvoiceIssueTime),
                // 請求書タイプ存在チェック
                () => ValidateInvoiceType(InvoiceType, true, InvoiceType),
                // 請求書通貨存在チェック
                () => ValidateInvoiceCurrency(InvoiceCurrency, InvoiceCurrencyCode, true, InvoiceCurrency),
                // 税会計報告用通貨存在チェック
                () => ValidateTaxAccountingCurrency(TaxAccountingCurrency, TaxAccountingCurrencyCode, true, TaxAccountingCurrency),
                // 課税基準日存在チェック
                () => ValidateTAXPointDate(TAXPointDate, true, TAXPointDate),
                // 課税基準日タイプ存在チェック
                () => ValidateTAXPointDateType(TAXPointDateType, true, TAXPointDateType),
                // 支払期日存在チェック
                () => ValidatePaymentDueDate(PaymentDueDate, true, PaymentDueDate),
                // 購入者参照存在チェック
                () => ValidateBuyerReference(BuyerReference, true, BuyerReference),
                // プロジェクト参照存在チェック
                () => ValidateProjectReference(ProjectReference, true, ProjectReference),
                // 契約参照存在チェック
                () => ValidateContractReference(ContractReference, true, ContractReference),
                // 発注書参照存在チェック
                () => ValidatePurchaseOrderReference(PurchaseOrderReference, true, PurchaseOrderReference),
                // 受注書参照存在チェック
                () => ValidateSalesOrderReference(SalesOrderReference, true, SalesOrderReference),
                // 受取通知参照存在チェック
                () => ValidateReceivingAdviceReference(ReceivingAdviceReference, true, ReceivingAdviceReference),
                // 出荷通知参照存在チェック
                () => ValidateDespatchAdviceReference(DespatchAdviceReference, true, DespatchAdviceReference),
                // 入札または案件参照存在チェック
                () => ValidateTenderOrLotReference(TenderOrLotReference, true, TenderOrLotReference),
                // 請求書の対象物の識別存在チェック
                () => ValidateInvoicedObjectId(InvoicedObjectId, true, InvoicedObjectId),
                // 購入者勘定存在チェック
                () => ValidateBuyerAccountingReference(BuyerAccountingReference, true, BuyerAccountingReference),
                // 支払条件存在チェック
                () => ValidateInvoiceTerms(InvoiceTerms, true, InvoiceTerms),
                // 請求書の備考存在チェック
                () => ValidateInvoiceNote(InvoiceNote, true, InvoiceNote),
                // ビジネスプロセスタイプ存在チェック
                () => ValidateBusinessProcessType(BusinessProcessType, true, BusinessProcessType, InvoiceType),
                // 先行請求書参照存在チェック
                () => ValidatePrecedingInvoiceReferences(PrecedingInvoiceReferences, true, PrecedingInvoiceReferences),
                // 売上者存在チェック
                () => ValidateSeller(Seller, true, Seller, GetMinInvoicePeriodDate()),
                // 納品先存在チェック
                () => ValidateBuyer(Buyer, true, Buyer),
                // 支払受取人存在チェック
                () => ValidatePayee(Payee, true, Payee),
                // 売上者税務代理人存在チェック
                () => ValidateSellerTaxRepresentativeParty(SellerTaxRepresentativeParty, true, SellerTaxRepresentativeParty),
                // 配送情報存在チェック
                () => ValidateDeliveryInformation(DeliveryInformation, true, DeliveryInformation),
                // 支払指示存在チェック
                () => ValidatePaymentInstructions(PaymentInstructions, true, PaymentInstructions),
                // 支払済金額存在チェック
                () => ValidatePaidAmounts(PaidAmounts, true, PaidAmounts),
                // 伝票レベル値引存在チェック
                () => ValidateDocumentLevelAllowances(DocumentLevelAllowances, true, DocumentLevelAllowances),
                // 伝票レベル手数料存在チェック
                () => ValidateDocumentLevelCharges(DocumentLevelCharges, true, DocumentLevelCharges),
                // 支払手合計存在チェック
                () => ValidateDocumentTotal(DocumentTotal, true, DocumentTotal),
                // 消費税の分類存在チェック
                () => ValidateTaxBreakdowns(TaxBreakdowns, true, TaxBreakdowns, InvoiceCurrency),
                // 税会計報告用通貨の総額存在チェック
                () => ValidateTaxInNationalCurrency(TaxInNationalCurrency, true, TaxInNationalCurrency, TaxAccountingCurrency),
                // 追加の裏付資料存在チェック
                () => ValidateAdditionalSupportingDocuments(AdditionalSupportingDocuments, true, AdditionalSupportingDocuments),
                // 請求書明細存在チェック
                () => ValidateInvoiceLines(InvoiceLines, true, InvoiceLines),
                // 消費税内容チェック
                () => ValidateTaxBreakdownContents(TaxBreakdowns, InvoiceLines, DocumentLevelAllowances, DocumentLevelCharges),
                // 請求書期間チェック
                () => ValidateInvoicePeriod(DeliveryInformation?.InvoicingPeriod, InvoiceLines.ConvertAll(target => target.Period)),
                // 請求書通貨と税会計通貨の一致チェック
                () => ValidateCurrency(InvoiceCurrency, TaxAccountingCurrency),
                // 国定通貨での消費税計合計金額チェック
                () => ValidateTaxInNationalCurrencyValue(TaxInNationalCurrency, TaxAccountingCurrency),
                // 税会計通貨換算時の課税合計金額符号チェック
                () => ValidateCurrencyOperationalSign(TaxAccountingCurrency, DocumentTotal.InvoiceTotalTAXAmount, TaxInNationalCurrency?.InvoiceTaxTotal ?? 0),
                // 明細の荷送書参照存在チェック
                () => ValidateDespatchReferenceExistence(DespatchAdviceReference, InvoiceLines.ConvertAll(target => target.DespatchAdviceReference ?? string.Empty)),
                // 売上者と支払受取人の重複チェック
                () => ValidateSellerAndPayeeCombination(Seller.Name, Payee),
                // 請求書明細正味金額合計チェック
                () => ValidateInvoiceLineNetAmountTotalValue(InvoiceLines, DocumentTotal.InvoiceLineNetAmountTotal),
                // 伝票レベル値引額合計チェック
                () => ValidateAllowancesOnDocumentLevelTotalValue(DocumentLevelAllowances, DocumentTotal.AllowancesOnDocumentLevelTotal),
                // 伝票レベル手数料合計チェック
                () => ValidateChargesOnDocumentLevelTotalValue(DocumentLevelCharges, DocumentTotal.ChargesOnDocumentLevelTotal),
                // 消費税抜請求書金額チェック
                () => ValidateInvoiceTotalAmountWithoutTAXValue(InvoiceLines, DocumentLevelAllowances, DocumentLevelCharges, DocumentTotal.InvoiceTotalAmountWithoutTAX),
                // 請求書消費税合計チェック
                () => ValidateInvoiceTotalTAXAmountValue(TaxBreakdowns, DocumentTotal.InvoiceTotalTAXAmount)
            };

            // The checks run strictly in list order and nothing is collected, so each call reports
            // at most one problem even when several exist.
            foreach (Func<BusinessResult> validateEvent in validateEvents)
            {
                // Many checks never return a failing result and throw EInvoiceException instead.
                // That exception passes straight out of this loop, so a caller has to handle both
                // a thrown exception and a returned result that is not Normal.
                BusinessResult result = validateEvent();
                // The comparison is against Normal only, so every other status value ends the run
                // here.
                if (result.Status != BusinessStatus.Normal)
                {
                    // The failing result goes back exactly as the check produced it, and none of
                    // the remaining checks are executed.
                    return result;
                }
            }

            // 正常終了
            return new BusinessResult();
        }

        /// <summary>
        /// 請求書番号存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateInvoiceNumber(string target, bool throwOnError, object tag)
        {
            // This result is never modified in the method: success always returns this fresh
            // instance, and failure is reported only by exception.
            BusinessResult result = new BusinessResult();

            // The try block lets the exceptions from the generic EntityValidator checks be turned
            // into the invoice-specific ibr-02 message below.
            try
            {
                // TormetoBEアプリケーションで定義された属性情報によるチェック
                ValidateItemHelper(throwOnError, () =>
                {
                    // Null and empty are tested in separate calls. The catch treats
                    // TormetoBENullException and TormetoBEStringEmptyException alike, so either
                    // outcome becomes the same rule.
                    EntityValidator.CheckNull(target, InvoiceNumberCaption, tag);
                    // InvoiceNumber starts as string.Empty, so an entity whose number was never
                    // assigned reaches this check in its empty state rather than as null.
                    EntityValidator.CheckEmpty(target, InvoiceNumberCaption, tag);
                });
            }
            catch (Exception ex)
            {
                // ElectronicInvoiceエンティティで定義された属性情報によるチェック
                if (ex is TormetoBENullException || ex is TormetoBEStringEmptyException)
                {
                    // The original exception is replaced, not wrapped, so the caller sees only the
                    // rule text and loses the caption and tag that were passed to EntityValidator.
                    throw new EInvoiceException(@"[ibr-02]-An Invoice shall have an Invoice number (ibt-001).");
                }

                // Exceptions of any other type are rethrown with a bare throw, which keeps their
                // stack trace, and they reach the caller untranslated.
                throw;
            }

            // Reached only when the helper returned without throwing.
            return result;
        }

        /// <summary>
        /// 請求書発行日存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateInvoiceIssueDate(IntDate target, bool throwOnError, object tag)
        {
            // The result is returned unchanged; the only failure path is the translated exception
            // below.
            BusinessResult result = new BusinessResult();

            // Same translation pattern as the invoice number check, but for the date-empty
            // exception only.
            try
            {
                // TormetoBEアプリケーションで定義された属性情報によるチェック
                ValidateItemHelper(throwOnError, () =>
                {
                    // InvoiceIssueDate defaults to IntDate.Empty, so a date that was never
                    // assigned reaches this check in its empty state.
                    EntityValidator.CheckDateEmpty(target, false, InvoiceIssueDateCaption, tag);
                });
            }
            catch (TormetoBEDateEmptyException)
            {
                // Only TormetoBEDateEmptyException is caught here. Any other exception leaves this
                // method in its original form, unlike the methods that catch Exception and
                // rethrow.
                throw new EInvoiceException(@"[ibr-03]-An Invoice shall have an Invoice issue date (ibt-002).");
            }

            // The fresh result from entry, returned when the date check raised nothing.
            return result;
        }

        /// <summary>
        /// 請求書発行時間存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateInvoiceIssueTime(DateTime target, bool throwOnError, object tag)
        {
            // The action handed to ValidateItemHelper is empty, so target is never inspected here.
            BusinessResult result = new BusinessResult();

            // TormetoBEアプリケーションで定義された属性情報によるチェック
            ValidateItemHelper(throwOnError, () =>
            {
                // no implement.
            });

            // Always the untouched result created on entry, so this method adds no failure
            // condition for the issue time.
            return result;
        }

        /// <summary>
        /// 請求書タイプ存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateInvoiceType(InvoiceType target, bool throwOnError, object tag)
        {
            // Success is reported through this unmodified result; every failure leaves by
            // exception.
            BusinessResult result = new BusinessResult();

            // Same translation pattern as the invoice number check, here mapping the null and enum
            // exceptions to ibr-04.
            try
            {
                // TormetoBEアプリケーションで定義された属性情報によるチェック
                ValidateItemHelper(throwOnError, () =>
                {
                    // InvoiceType defaults to CommercialInvoice, so an unassigned entity passes
                    // the null test with that value.
                    EntityValidator.CheckNull(target, InvoiceTypeCaption, tag);
                    // CheckEnum is given typeof(InvoiceType) together with the value. Whichever
                    // enum exception it raises is mapped to ibr-04 below.
                    EntityValidator.CheckEnum(target, typeof(InvoiceType), InvoiceTypeCaption, tag);
                });
            }
            catch (Exception ex)
            {
                // ElectronicInvoiceエンティティで定義された属性情報によるチェック
                if (ex is TormetoBENullException || ex is TormetoBEEnumException)
                {
                    // Both exception types produce the same message, so a caller cannot tell a
                    // null type from an undefined enum value.
                    throw new EInvoiceException(@"[ibr-04]-An Invoice shall have an Invoice type code (ibt-003).");
                }

                // Anything else, including exceptions from ValidateItemHelper itself, passes
                // through unchanged.
                throw;
            }

            // Reached only when both attribute checks passed.
            return result;
        }

        /// <summary>
        /// 請求書通貨存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="targetCode">検証対象コード</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateInvoiceCurrency(Currency target, string targetCode, bool throwOnError, object tag)
        {
            // Success returns this fresh result; the three failure conditions below all end in the
            // same ibr-05 exception.
            BusinessResult result = new BusinessResult();

            // The try covers the attribute checks and also the extra pairing test, so every
            // failure path meets the same catch.
            try
            {
                // TormetoBEアプリケーションで定義された属性情報によるチェック
                ValidateItemHelper(throwOnError, () =>
                {
                    // InvoiceCurrency defaults to JPY and InvoiceCurrencyCode to JPY's code, so a
                    // new entity starts out as a matching pair.
                    EntityValidator.CheckNull(target, InvoiceCurrencyCaption, tag);
                    // The enum check runs against typeof(Currency), so values such as
                    // Currency.None or Currency.NotSupported are judged here by EntityValidator's
                    // rules, and the None case is tested again just below.
                    EntityValidator.CheckEnum(target, typeof(Currency), InvoiceCurrencyCaption, tag);
                });

                // 列挙型指定チェック
                if (!ValidateInvoiceCurrencySpecified(target) || !EInvoiceEnumTool.ValidateCurrencyCombination(target, targetCode))
                {
                    // Two extra conditions are routed into the ibr-05 outcome by throwing a
                    // TormetoBENullException with an empty caption and message: the currency must
                    // not be Currency.None, and ValidateCurrencyCombination must accept the enum
                    // together with InvoiceCurrencyCode. A valid enum whose code string was set
                    // for a different currency fails here whenever that pairing test rejects it.
                    throw new TormetoBENullException(string.Empty, string.Empty, tag);
                }
            }
            catch (Exception ex)
            {
                // ElectronicInvoiceエンティティで定義された属性情報によるチェック
                if (ex is TormetoBENullException || ex is TormetoBEEnumException)
                {
                    // The null exception thrown inside this try is caught by this same handler, so
                    // it surfaces as ibr-05 and never as the null exception itself.
                    throw new EInvoiceException(@"[ibr-05]-An Invoice shall have an Invoice currency code (ibt-005).");
                }

                // Unrelated exceptions keep their type and stack trace.
                throw;
            }

            // Reached only when the enum is present, not None, and paired with an accepted code.
            return result;
        }

        /// <summary>
        /// 請求書通貨指定状況チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <returns>検証結果</returns>
        private static bool ValidateInvoiceCurrencySpecified(Currency target)
        {
            // NotSpecifiedが指定されている場合にエラーとする
            return target != Currency.None;
        }

        /// <summary>
        /// 税会計報告用通貨存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateTaxAccountingCurrency(Currency target, string targetCode, bool throwOnError, object tag)
        {
            // As with the invoice currency, success is this unmodified result and every failure
            // becomes one exception.
            BusinessResult result = new BusinessResult();

            // The try also wraps the JPY-only rule below, so that rule shares the same catch.
            try
            {
                // TormetoBEアプリケーションで定義された属性情報によるチェック
                ValidateItemHelper(throwOnError, () =>
                {
                    // TaxAccountingCurrency has no initializer, so an unassigned entity carries
                    // the enum's default (zero) value into these checks.
                    EntityValidator.CheckNull(target, TaxAccountingCurrencyCaption, tag);
                    // Enum validity is tested first; the range rule below then narrows the
                    // accepted values further.
                    EntityValidator.CheckEnum(target, typeof(Currency), TaxAccountingCurrencyCaption, tag);
                });

                // 列挙型指定チェック
                if (!EInvoiceEnumTool.ValidateCurrencyCombination(target, targetCode)
                    || (target != Currency.None && target != Currency.JPY))
                {
                    // The null exception is reused only to route a code mismatch or a currency
                    // other than JPY into the aligned-ibr-jp-05 message below.
                    throw new TormetoBENullException(string.Empty, string.Empty, tag);
                }
            }
            catch (Exception ex)
            {
                // ElectronicInvoiceエンティティで定義された属性情報によるチェック
                if (ex is TormetoBENullException || ex is TormetoBEEnumException)
                {
                    // Reached for a missing or invalid enum, for a code that
                    // ValidateCurrencyCombination rejects, and for any currency other than None or
                    // JPY. None passes the range test, so an absent tax accounting currency is
                    // accepted as long as its code pairing is accepted.
                    throw new EInvoiceException(@"[aligned-ibr-jp-05]-If Tax accounting currency (ibt-006) is present, it shall be coded using JPY in ISO code list of 4217 a-3.");
                }

                // Other exception types are rethrown unchanged.
                throw;
            }

            // Valid outcomes are None or JPY with a matching code.
            return result;
        }

        /// <summary>
        /// 課税基準日存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateTAXPointDate(IntDate target, bool throwOnError, object tag)
        {
            // The tax point date has no content rule here; only ValidateItemHelper's handling of
            // throwOnError can affect the call.
            BusinessResult result = new BusinessResult();

            // TormetoBEアプリケーションで定義された属性情報によるチェック
            ValidateItemHelper(throwOnError, () =>
            {
                // no implement.
            });

            // Always the result created on entry.
            return result;
        }

        /// <summary>
        /// 課税基準日タイプ存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateTAXPointDateType(TAXDate target, bool throwOnError, object tag)
        {
            // No try/catch surrounds this method, unlike the currency and type checks above.
            BusinessResult result = new BusinessResult();

            // TormetoBEアプリケーションで定義された属性情報によるチェック
            ValidateItemHelper(throwOnError, () =>
            {
                // Any exception from CheckNull or CheckEnum that escapes ValidateItemHelper is not
                // converted to an EInvoiceException and reaches Validate's caller in its original
                // type.
                EntityValidator.CheckNull(target, TAXPointDateTypeCaption, tag);
                // TAXPointDateType has no initializer, so an entity that never set it is checked
                // with the enum's default (zero) value.
                EntityValidator.CheckEnum(target, typeof(TAXDate), TAXPointDateTypeCaption, tag);
            });

            // Reached when the helper raised nothing.
            return result;
        }

        /// <summary>
        /// 支払期日存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidatePaymentDueDate(IntDate target, bool throwOnError, object tag)
        {
            // PaymentDueDate defaults to IntDate.Empty, and that empty value is not rejected
            // because no check is run on it.
            BusinessResult result = new BusinessResult();

            // TormetoBEアプリケーションで定義された属性情報によるチェック
            ValidateItemHelper(throwOnError, () =>
            {
                // no implement.
            });

            // The method itself adds no failure condition.
            return result;
        }

        /// <summary>
        /// 購入者参照存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateBuyerReference(string target, bool throwOnError, object tag)
        {
            // BuyerReference may be null; nothing here inspects it.
            BusinessResult result = new BusinessResult();

            // TormetoBEアプリケーションで定義された属性情報によるチェック
            ValidateItemHelper(throwOnError, () =>
            {
                // no implement.
            });

            // Always the result created on entry.
            return result;
        }

        /// <summary>
        /// プロジェクト参照存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateProjectReference(string target, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            BusinessResult result = new BusinessResult();
            // Empty action: no content rule is applied to ProjectReference, so only
            // ValidateItemHelper's own behaviour can affect the outcome.
            ValidateItemHelper(throwOnError, () =>
            {
                // no implement.
            });

            // Returned untouched, so this reference never contributes a failing status.
            return result;
        }

        /// <summary>
        /// 契約参照存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateContractReference(string target, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            BusinessResult result = new BusinessResult();
            // Empty action, same as the other reference checks; ContractReference is not read.
            ValidateItemHelper(throwOnError, () =>
            {
                // no implement.
            });

            // Always the fresh result from entry.
            return result;
        }

        /// <summary>
        /// 発注書参照存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidatePurchaseOrderReference(string target, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            BusinessResult result = new BusinessResult();
            // No content rule is applied to PurchaseOrderReference here.
            ValidateItemHelper(throwOnError, () =>
            {
                // no implement.
            });

            // Returned unchanged.
            return result;
        }

        /// <summary>
        /// 受注書参照存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateSalesOrderReference(string target, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            BusinessResult result = new BusinessResult();
            // SalesOrderReference is passed in but never inspected.
            ValidateItemHelper(throwOnError, () =>
            {
                // no implement.
            });

            // Always the fresh result from entry.
            return result;
        }

        /// <summary>
        /// 受取通知参照存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateReceivingAdviceReference(string target, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            BusinessResult result = new BusinessResult();
            // Empty action; ReceivingAdviceReference is not read.
            ValidateItemHelper(throwOnError, () =>
            {
                // no implement.
            });

            // Returned unchanged.
            return result;
        }

        /// <summary>
        /// 出荷通知参照存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateDespatchAdviceReference(string target, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            BusinessResult result = new BusinessResult();
            // The header despatch reference is not checked on its own here. Its only rule is the
            // line-versus-header conflict in ValidateDespatchReferenceExistence.
            ValidateItemHelper(throwOnError, () =>
            {
                // no implement.
            });

            // Always the fresh result from entry.
            return result;
        }

        /// <summary>
        /// 入札または案件参照存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateTenderOrLotReference(string target, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            BusinessResult result = new BusinessResult();
            // TenderOrLotReference is not read.
            ValidateItemHelper(throwOnError, () =>
            {
                // no implement.
            });

            // Returned unchanged.
            return result;
        }

        /// <summary>
        /// 請求書の対象物の識別存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateInvoicedObjectId(BEInvoicedObjectIdInfo target, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            return target?.Validate() ?? new BusinessResult();
        }

        /// <summary>
        /// 購入者勘定存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateBuyerAccountingReference(string target, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            BusinessResult result = new BusinessResult();
            // BuyerAccountingReference is not read.
            ValidateItemHelper(throwOnError, () =>
            {
                // no implement.
            });

            // Always the fresh result from entry.
            return result;
        }

        /// <summary>
        /// 支払条件存在チェック
        /// </summary>
        /// <param name="targets">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateInvoiceTerms(List<BEInvoiceTerm> targets, bool throwOnError, object tag)
        {
            // 指定がない場合は以降のロジックはいらない
            if (targets == null
                || targets.Count < 1)
            {
                // A null or empty list is accepted, so payment terms add no requirement of their
                // own at this level.
                return new BusinessResult();
            }

            // 支払条件件数はアプリ側では無制限
            foreach (BEInvoiceTerm invoiceTerm in targets)
            {
                // Each term validates itself in list order.
                BusinessResult result = invoiceTerm.Validate();
                // The loop stops at the first term whose status is not Normal; later terms are not
                // checked.
                if (result.Status != BusinessStatus.Normal)
                {
                    // That term's own result is passed up unchanged to Validate.
                    return result;
                }
            }

            // 正常終了
            return new BusinessResult();
        }

        /// <summary>
        /// 請求書の備考存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateInvoiceNote(string target, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            BusinessResult result = new BusinessResult();
            // InvoiceNote is not read.
            ValidateItemHelper(throwOnError, () =>
            {
                // no implement.
            });

            // Returned unchanged.
            return result;
        }

        /// <summary>
        /// ビジネスプロセスタイプ存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <param name="invoiceType">請求書タイプ（業務チェック用）</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateBusinessProcessType(BusinessProcessType target, bool throwOnError, object tag, InvoiceType invoiceType)
        {
            // Success returns this result; the business rule below fails by exception.
            BusinessResult result = new BusinessResult();

            // 属性情報チェック
            ValidateItemHelper(throwOnError, () =>
            {
                // These attribute checks sit outside any try, so their exceptions are not
                // translated into EInvoiceException.
                EntityValidator.CheckNull(target, BusinessProcessTypeCaption, tag);
                // BusinessProcessType has no initializer, so an unassigned value is its enum
                // default when it reaches this check.
                EntityValidator.CheckEnum(target, typeof(BusinessProcessType), BusinessProcessTypeCaption, tag);
            });

            // 請求書タイプがSelfBillingの場合はビジネスプロセスタイプも必須とする
            if (target == BusinessProcessType.NotSpecified
                && invoiceType == InvoiceType.SelfBilling)
            {
                // Raised only for InvoiceType.SelfBilling combined with
                // BusinessProcessType.NotSpecified. Every other pairing, including SelfBilling
                // with any specified process type, succeeds.
                throw new EInvoiceException(@"[ibr-cl-01]-The document type code (ibt-003) MUST be coded by the invoice and credit note related code lists of UNTDID 1001.");
            }

            // 正常終了
            return result;
        }

        /// <summary>
        /// 先行請求書参照存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidatePrecedingInvoiceReferences(List<BEPrecedingInvoiceReference> targets, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            if (targets == null
                || targets.Count < 1)
            {
                // No preceding invoice references is a valid state.
                return new BusinessResult();
            }

            // 先行請求書参照件数はアプリ側では無制限
            foreach (BEPrecedingInvoiceReference precedingInvoiceReference in targets)
            {
                // Each reference validates itself, in list order.
                BusinessResult result = precedingInvoiceReference.Validate();
                // The first reference whose status is not Normal ends the loop.
                if (result.Status != BusinessStatus.Normal)
                {
                    // Its result is returned unchanged, and the rest of the list is not checked.
                    return result;
                }
            }

            // 正常終了
            return new BusinessResult();
        }

        /// <summary>
        /// 売上者存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <param name="invoiceIssueDate">請求発行日</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateSeller(BESeller target, bool throwOnError, object tag, IntDate invoiceIssueDate)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            BusinessResult result = target?.Validate(invoiceIssueDate);
            // A null here means either Seller is missing or its Validate returned null, and both
            // are treated as a missing mandatory item. The date passed as invoiceIssueDate comes
            // from GetMinInvoicePeriodDate at the call in Validate, not from InvoiceIssueDate.
            if (result == null)
            {
                // The message reports that a required item is not specified and carries no rule
                // code, unlike the ibr-coded messages.
                throw new EInvoiceException("必須項目が指定されていません。");
            }

            // The seller's own result, which may be a failure that Validate's loop will return.
            return result;
        }

        /// <summary>
        /// 納品先存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateBuyer(BEBuyer target, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            BusinessResult result = target?.Validate();
            // As with the seller, a missing Buyer is a hard error, unlike Payee and the other
            // optional parties, which fall back to an empty result.
            if (result == null)
            {
                // Same uncoded message as the seller check, so the text alone does not say which
                // party was absent.
                throw new EInvoiceException("必須項目が指定されていません。");
            }

            // The buyer's own result goes back to Validate unchanged.
            return result;
        }

        /// <summary>
        /// 支払受取人存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidatePayee(BEPayee target, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            return target?.Validate() ?? new BusinessResult();
        }

        /// <summary>
        /// 売上者税務代理人存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateSellerTaxRepresentativeParty(BESellerTaxRepresentativeParty target, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            return target?.Validate() ?? new BusinessResult();
        }

        /// <summary>
        /// 配送情報存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateDeliveryInformation(BEDeliveryInformation target, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            return target?.Validate() ?? new BusinessResult();
        }

        /// <summary>
        /// 支払指示存在チェック
        /// </summary>
        /// <param name="targets">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidatePaymentInstructions(List<BEPaymentInstruction> targets, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            if (targets == null
                || targets.Count < 1)
            {
                // Payment instructions are optional; null and empty both pass.
                return new BusinessResult();
            }

            // 支払指示件数はアプリ側では無制限
            foreach (BEPaymentInstruction paymentInstruction in targets)
            {
                // Each instruction validates itself in list order.
                BusinessResult result = paymentInstruction.Validate();
                // Only a Normal status lets the loop continue.
                if (result.Status != BusinessStatus.Normal)
                {
                    // The first failing instruction's result is returned, and the rest of the list
                    // is skipped.
                    return result;
                }
            }

            // 正常終了
            return new BusinessResult();
        }

        /// <summary>
        /// 支払済金額存在チェック
        /// </summary>
        /// <param name="targets">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidatePaidAmounts(List<BEPaidAmount> targets, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            if (targets == null
                || targets.Count < 1)
            {
                // No paid amounts is a valid state.
                return new BusinessResult();
            }

            // 支払済金額件数はアプリ側では無制限
            foreach (BEPaidAmount paidAmount in targets)
            {
                // Each paid amount validates itself.
                BusinessResult result = paidAmount.Validate();
                // Only a Normal status lets the loop continue.
                if (result.Status != BusinessStatus.Normal)
                {
                    // The first failure stops the loop.
                    return result;
                }
            }

            // 正常終了
            return new BusinessResult();
        }

        /// <summary>
        /// 伝票レベル値引存在チェック
        /// </summary>
        /// <param name="targets">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateDocumentLevelAllowances(List<BEDocumentLevelAllowanceOrCharge> targets, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            if (targets == null
                || targets.Count < 1)
            {
                // Document-level allowances are optional.
                return new BusinessResult();
            }

            // 伝票レベル値引件数はアプリ側では無制限
            foreach (BEDocumentLevelAllowanceOrCharge documentLevelAllowance in targets)
            {
                // This passes true, while the charges check below passes false to the same
                // BEDocumentLevelAllowanceOrCharge type. What the flag changes is defined in that
                // type's Validate.
                BusinessResult result = documentLevelAllowance.Validate(true);
                if (result.Status != BusinessStatus.Normal)
                {
                    // The first failing allowance's result is returned as is.
                    return result;
                }
            }

            // 正常終了
            return new BusinessResult();
        }

        /// <summary>
        /// 伝票レベル手数料存在チェック
        /// </summary>
        /// <param name="targets">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateDocumentLevelCharges(List<BEDocumentLevelAllowanceOrCharge> targets, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            if (targets == null
                || targets.Count < 1)
            {
                // Document-level charges are optional.
                return new BusinessResult();
            }

            // 伝票レベル手数料件数はアプリ側では無制限
            foreach (BEDocumentLevelAllowanceOrCharge documentLevelCharge in targets)
            {
                // This passes false for the shared allowance-or-charge type, the counterpart of
                // the true used for allowances.
                BusinessResult result = documentLevelCharge.Validate(false);
                if (result.Status != BusinessStatus.Normal)
                {
                    // The first failing charge's result is returned as is.
                    return result;
                }
            }

            // 正常終了
            return new BusinessResult();
        }

        /// <summary>
        /// 支払手合計存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateDocumentTotal(BEDocumentTotal target, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            BusinessResult result = target?.Validate();
            // DocumentTotal is initialised to a new instance, so this branch is reached only when
            // the property has been set to null, or when its Validate returns null.
            if (result == null)
            {
                // Throwing here keeps the later cross checks, which read DocumentTotal's members,
                // from running without a total.
                throw new EInvoiceException("必須項目が指定されていません。");
            }

            // The total's own result goes back to Validate unchanged.
            return result;
        }

        /// <summary>
        /// 消費税の分類存在チェック
        /// </summary>
        /// <param name="targets">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <param name="invoiceCurrency">請求書通貨</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateTaxBreakdowns(List<BETaxBreakdown> targets, bool throwOnError, object tag, Currency invoiceCurrency)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            if (targets == null
                || targets.Count < 1)
            {
                // Unlike the other list checks, a null or empty breakdown list is an error. It
                // also ensures that the later GroupBy and Sum over TaxBreakdowns, run through
                // Validate, see a non-empty list.
                throw new EInvoiceException("必須項目が指定されていません。");
            }

            // 消費税の分類件数はアプリ側では無制限
            foreach (BETaxBreakdown taxBreakdown in targets)
            {
                // Each breakdown receives the invoice currency, so its own checks can take it into
                // account.
                BusinessResult result = taxBreakdown.Validate(invoiceCurrency);
                if (result.Status != BusinessStatus.Normal)
                {
                    // The first failing breakdown's result is returned.
                    return result;
                }
            }

            // 正常終了
            return new BusinessResult();
        }

        /// <summary>
        /// 税会計報告用通貨の総額存在チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <param name="taxAccountingCurrency">計報告用通貨</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateTaxInNationalCurrency(BEDocumentTotalInTaxAccountingCurrency target, bool throwOnError, object tag, Currency taxAccountingCurrency)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            return target?.Validate(taxAccountingCurrency) ?? new BusinessResult();
        }

        /// <summary>
        /// 追加の裏付資料存在チェック
        /// </summary>
        /// <param name="targets">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateAdditionalSupportingDocuments(List<BEAdditionalSupportingDocument> targets, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            if (targets == null
                || targets.Count < 1)
            {
                // AdditionalSupportingDocuments has no initializer and is null by default; this
                // guard accepts that state.
                return new BusinessResult();
            }

            // 追加の裏付資料件数はアプリ側では無制限
            foreach (BEAdditionalSupportingDocument additionalSupportingDocument in targets)
            {
                // Each document validates itself, in list order.
                BusinessResult result = additionalSupportingDocument.Validate();
                if (result.Status != BusinessStatus.Normal)
                {
                    // The first failing document's result is returned as is.
                    return result;
                }
            }

            // 正常終了
            return new BusinessResult();
        }

        /// <summary>
        /// 請求書明細存在チェック
        /// </summary>
        /// <param name="targets">検証対象</param>
        /// <param name="throwOnError">チェックエラー時に例外スローするか</param>
        /// <param name="tag">タグ</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateInvoiceLines(List<BEElectronicInvoiceLine> targets, bool throwOnError, object tag)
        {
            // TormetoBEアプリケーションで定義された属性情報によるチェック
            if (targets == null
                || targets.Count < 1)
            {
                // At least one line is mandatory. Throwing here comes before the cross checks that
                // call InvoiceLines.ConvertAll and Sum.
                throw new EInvoiceException("[ibr-16]-An Invoice shall have at least one Invoice line (ibg-25)");
            }

            // 請求書明細件数はアプリ側では無制限
            foreach (BEElectronicInvoiceLine element in targets)
            {
                // Each line validates itself, in list order.
                BusinessResult result = element.Validate();
                if (result.Status != BusinessStatus.Normal)
                {
                    // The first failing line's result stops the run.
                    return result;
                }
            }

            // 正常終了
            return new BusinessResult();
        }

        /// <summary>
        /// 消費税内容チェック
        /// </summary>
        /// <param name="targets">検証対象</param>
        /// <param name="lines">請求書行（業務チェック用）</param>
        /// <param name="allowances">伝票レベル値引き</param>
        /// <param name="charges">伝票レベル手数料</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateTaxBreakdownContents(List<BETaxBreakdown> targets, List<BEElectronicInvoiceLine> lines, List<BEDocumentLevelAllowanceOrCharge> allowances, List<BEDocumentLevelAllowanceOrCharge> charges)
        {
            // 非課税、輸出、課税対象外時のチェック
            IEnumerable<IGrouping<EInvoiceTAXCategory, BETaxBreakdown>> breakdownGroups = targets.GroupBy(target => target.TAXCategory);
            // Only these three categories get the exactly-one-breakdown rule; categories outside
            // them are not examined by this method.
            EInvoiceTAXCategory[] targetTaxCategories = { EInvoiceTAXCategory.Exempt, EInvoiceTAXCategory.FreeExport, EInvoiceTAXCategory.OutsideScope };
            // Each category is handled on its own, and the first violation found throws.
            for (int index = 0; index < targetTaxCategories.Length; index++)
            {
                // The array order decides which message wins when several categories fail at once:
                // Exempt, then FreeExport, then OutsideScope.
                EInvoiceTAXCategory taxCategory = targetTaxCategories[index];
                // A category used by no line, allowance or charge needs no breakdown, so it is
                // skipped. A breakdown for an unused category is not rejected here.
                if (!ExistTaxCategory(lines, allowances, charges, taxCategory))
                {
                    // Go on to the next of the three categories.
                    continue;
                }

                // A used category with no matching breakdown fails. For example, one line taxed
                // Exempt, with breakdowns holding only other categories, throws the Exempt
                // message.
                if (!breakdownGroups.Any(target => target.Key == taxCategory))
                {
                    // The message is chosen per category by GetTaxBreakdownErrorMessage.
                    throw new EInvoiceException(GetTaxBreakdownErrorMessage(taxCategory));
                }

                // A used category present more than once also fails: two Exempt breakdowns give a
                // group count of 2. breakdownGroups is a deferred query, so the grouping is
                // recomputed from targets on each Any and First call.
                if (breakdownGroups.First(target => target.Key == taxCategory).Count() > 1)
                {
                    // Missing and duplicated breakdowns share the same message.
                    throw new EInvoiceException(GetTaxBreakdownErrorMessage(taxCategory));
                }
            }

            // 正常終了
            return new BusinessResult();
        }

        /// <summary>
        /// 特定課税区分存在チェック
        /// </summary>
        /// <param name="lines">請求書行</param>
        /// <param name="allowances">伝票レベル値引き</param>
        /// <param name="charges">伝票レベル手数料</param>
        /// <param name="taxCategory">検証対象課税内訳区分</param>
        /// <returns>検証結果</returns>
        private static bool ExistTaxCategory(List<BEElectronicInvoiceLine> lines, List<BEDocumentLevelAllowanceOrCharge> allowances, List<BEDocumentLevelAllowanceOrCharge> charges, EInvoiceTAXCategory taxCategory)
        {
            // Allowances and charges may be null or empty, so their presence is worked out first
            // and the category tests on them are guarded.
            bool hasDocumentAllowance = allowances != null && allowances.Count > 0;
            // Same guard for charges, so the nested tests below never query a null list.
            bool hasDocumentCharge = charges != null && charges.Count > 0;
            // Only the first entry of each line's TAXInfos is consulted. A line is therefore
            // expected to carry at least one entry, and any further entries do not count toward
            // the category.
            if (!lines.Any(target => target.TAXInfos.First().TAXCategory == taxCategory))
            {
                // The allowances are consulted only when no line uses the category.
                if (!hasDocumentAllowance || !allowances.Any(target => target.TAXCategory == taxCategory))
                {
                    // The charges are consulted only when neither lines nor allowances use it;
                    // taken together, the nesting is an OR over the three sources.
                    if (!hasDocumentCharge || !charges.Any(target => target.TAXCategory == taxCategory))
                    {
                        // No source uses the category.
                        return false;
                    }
                }
            }

            // At least one line, allowance or charge uses the category.
            return true;
        }

        /// <summary>
        /// 税区分エラー時のメッセージ取得
        /// </summary>
        /// <param name="taxCategory">検証対象課税内訳区分</param>
        /// <returns>メッセージ</returns>
        private static string GetTaxBreakdownErrorMessage(EInvoiceTAXCategory taxCategory)
        {
            // Maps each of the three categories checked in ValidateTaxBreakdownContents to its
            // rule message.
            switch (taxCategory)
            {
                case EInvoiceTAXCategory.Exempt:
                    // Exempt breakdown rule.
                    return @"[aligned-ibrp-e-01]-An Invoice that contains an Invoice line (ibg-25), a Document level allowance (ibg-20) or a Document level charge (ibg-21) where the tax category code (ibt-151, ibt-95 or ibt-102) is ""Exempt from tax"" MUST contain exactly one tax breakdown (ibg-23) with the tax category code (ibt-118) equal to ""Exempt from tax"".";
                case EInvoiceTAXCategory.FreeExport:
                    // Export breakdown rule.
                    return @"[aligned-ibrp-g-01]-An Invoice that contains an Invoice line (ibg-25), a Document level allowance (ibg-20) or a Document level charge (ibg-21) where the tax category code (ibt-151, ibt-95 or ibt-102) is ""Export"" MUST contain in the tax breakdown (ibg-23) exactly one tax category code (ibt-118) equal with ""Export"".";
                case EInvoiceTAXCategory.OutsideScope:
                    // Not-subject-to-tax breakdown rule.
                    return @"[aligned-ibrp-o-01]-An Invoice that contains an Invoice line (ibg-25), a Document level allowance (ibg-20) or a Document level charge (ibg-21) where the tax category code (ibt-151, ibt-95 or ibt-102) is ""Not subject to tax"" MUST contain exactly one tax breakdown group (ibg-23) with the tax category code (ibt-118) equal to ""Not subject to tax"".";
                default:
                    // Reached only for a category other than the three above;
                    // ValidateTaxBreakdownContents never passes one.
                    throw new TormetoArgumentException("想定外の引数が指定されています。");
            }
        }

        /// <summary>
        /// 請求書期間チェック
        /// </summary>
        /// <param name="invoicePeriod">請求書期間</param>
        /// <param name="linePeriods">請求書期間</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateInvoicePeriod(BEPeriod invoicePeriod, List<BEPeriod> linePeriods)
        {
            // 業務チェック
            List<BEPeriod> filterdLinePeriods = linePeriods == null ? null : linePeriods.Where(target => target != null).ToList();
            // Null entries were filtered out of the line periods above, so a list holding only
            // nulls counts the same as no line periods.
            if (invoicePeriod == null)
            {
                // A missing header period is acceptable only when at least one line period exists.
                if (filterdLinePeriods == null || filterdLinePeriods.Count < 1)
                {
                    // With no header period and no line period, no invoice period exists at all.
                    throw new EInvoiceException(@"[aligned-ibrp-052]-An Invoice MUST have an invoice period (ibg-14) or an Invoice line period (ibg-26).");
                }
            }

            // The containment checks need both sides. When only line periods exist, they are
            // accepted without comparison.
            if (invoicePeriod != null && filterdLinePeriods != null && filterdLinePeriods.Count > 0)
            {
                // Every remaining line period is compared with the header period, and the first
                // one out of range throws.
                foreach (BEPeriod linePeriod in filterdLinePeriods)
                {
                    // Each bound is compared only when both sides are set, so an open-ended header
                    // or line period is never rejected on that side. A line whose start is
                    // IntDate.Empty skips the start test entirely.
                    if (invoicePeriod.StartDate != IntDate.Empty
                        && linePeriod.StartDate != IntDate.Empty
                        && invoicePeriod.StartDate > linePeriod.StartDate)
                    {
                        // A line that starts before the header period starts.
                        throw new EInvoiceException(@"[ibr-085]-Start date of line period (ibt-134) shall be within invoice period (ibg-14).");
                    }

                    // The end bound follows the same both-must-be-set rule as the start.
                    if (invoicePeriod.EndDate != IntDate.Empty
                        && linePeriod.EndDate != IntDate.Empty
                        && invoicePeriod.EndDate < linePeriod.EndDate)
                    {
                        // A line that ends after the header period ends.
                        throw new EInvoiceException(@"[ibr-086]-End date of line period (ibt-135) MUST be within invoice period (ibg-14).");
                    }
                }
            }

            // 正常終了
            return new BusinessResult();
        }

        /// <summary>
        /// 請求書通貨と税会計通貨の一致チェック
        /// </summary>
        /// <param name="invoiceCurrency">請求書通貨</param>
        /// <param name="taxAccountingCurrency">税会計報告用通貨</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateCurrency(Currency invoiceCurrency, Currency taxAccountingCurrency)
        {
            // 業務チェック
            if (invoiceCurrency == taxAccountingCurrency)
            {
                // Equal currencies fail. ValidateTaxAccountingCurrency allows only None or JPY,
                // and the invoice currency cannot be None after ValidateInvoiceCurrency. So a JPY
                // invoice passes only with no tax accounting currency, and a non-JPY invoice may
                // add JPY.
                throw new EInvoiceException(@"[ibr-077]-Tax accounting currency code (ibt-006) shall be different from invoice currency code (ibt-005) when provided.");
            }

            // 正常終了
            return new BusinessResult();
        }

        /// <summary>
        /// 国定通貨での消費税計合計金額チェック
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <param name="taxAccountingCurrency">検証対象</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateTaxInNationalCurrencyValue(BEDocumentTotalInTaxAccountingCurrency target, Currency taxAccountingCurrency)
        {
            // Unlike most cross checks, this one records its failure in the returned result
            // through SetErrorInfo instead of throwing.
            BusinessResult result = new BusinessResult();

            // 接頭チェック
            if (taxAccountingCurrency != Currency.None)
            {
                // 値が指定されていない場合は必須エラー
                if (target == null
                    || target.InvoiceTaxTotal == decimal.Zero)
                {
                    // No rule code is attached; the code argument is left empty and only the
                    // message identifies the problem. A tax total of exactly zero is treated the
                    // same as an absent target.
                    string validityCode = string.Empty;
                    // The message asks for the invoice tax total in the tax accounting currency
                    // whenever that currency is set.
                    string validityMsg = @"税会計報告用通貨が指定されている場合には、その通貨での請求書の消費税合計金額を指定してください。";

                    // The error is written into the same result object that the success path would
                    // have returned.
                    result.SetErrorInfo(validityCode, validityMsg);
                    // Returned at once, so Validate's loop sees it before the sign check that
                    // follows.
                    return result;
                }
            }

            // 正常終了
            return result;
        }

        /// <summary>
        /// 税会計通貨換算時の課税合計金額符号チェック
        /// </summary>
        /// <param name="taxAccountingCurrency">税会計通貨</param>
        /// <param name="taxTotal">税会計通貨消費税計</param>
        /// <param name="taxTotalInAccountingCurrency">国定通貨消費税計</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateCurrencyOperationalSign(Currency taxAccountingCurrency, decimal taxTotal, decimal taxTotalInAccountingCurrency)
        {
            // 接頭チェック
            if (taxAccountingCurrency == Currency.None)
            {
                // Without a tax accounting currency there is no second total to compare.
                return new BusinessResult();
            }

            // 符号チェック
            if (Math.Sign(taxTotal) != Math.Sign(taxTotalInAccountingCurrency))
            {
                // Math.Sign yields -1, 0 or 1, so the two totals must agree in sign, including
                // zero. For example, 100 and 5 pass, 100 and -5 fail, and 0 against 5 also fails.
                throw new EInvoiceException(@"[ibr-084]-Invoice total tax amount (ibt-110) and Invoice total tax amount in accounting currency (ibt-111) shall have the same operational sign.");
            }

            // 正常終了
            return new BusinessResult();
        }

        /// <summary>
        /// 明細の荷送書参照存在チェック
        /// </summary>
        /// <param name="despatchAdviceReference">出荷通知番号</param>
        /// <param name="lineDespatchAdviceReferences">納品書明細の荷送書参照</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateDespatchReferenceExistence(string despatchAdviceReference, List<string> lineDespatchAdviceReferences)
        {
            // Nothing conflicts when the header reference is absent or there are no lines; a
            // header-level reference on its own is allowed.
            if (string.IsNullOrEmpty(despatchAdviceReference)
                || lineDespatchAdviceReferences == null
                || lineDespatchAdviceReferences.Count < 1)
            {
                // Valid with no comparison made.
                return new BusinessResult();
            }

            // Each line reference was converted from null to an empty string at the call in
            // Validate.
            foreach (string lineDespatchAdviceReference in lineDespatchAdviceReferences)
            {
                // Any single non-empty line reference conflicts with the header reference.
                if (!string.IsNullOrEmpty(lineDespatchAdviceReference))
                {
                    // Thrown for the first such line; the rest are not inspected.
                    throw new EInvoiceException(@"[ibr-092]-If despatch advice reference exists on line (ibt-184) then there MUST not be despatch reference on document level (ibt-016).");
                }
            }

            // 正常終了
            return new BusinessResult();
        }

        /// <summary>
        /// 売上者と支払受取人の重複チェック
        /// </summary>
        /// <param name="sellerName">売上者名</param>
        /// <param name="payee">支払受取人</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateSellerAndPayeeCombination(string sellerName, BEPayee payee)
        {
            // Success returns this result; violations throw.
            BusinessResult result = new BusinessResult();

            // 接頭チェック
            if (payee == null)
            {
                // No payee means there is no combination to check.
                return result;
            }

            // The rules below apply only when the payee carries exactly the seller's name,
            // compared with ordinal string equality. An empty seller name skips them.
            if (!string.IsNullOrEmpty(sellerName)
                && sellerName == payee.Name)
            {
                // チェック対象外値をセット
                string paymentSchemeCodeSepa = "SEPA";

                // 支払受取人.支払受取人IDがSEPA以外で指定されている場合はエラー
                if (payee.Id != null
                    && !string.IsNullOrEmpty(payee.Id.Id)
                    && StringTool.Compare(payee.Id.SchemeCode, paymentSchemeCodeSepa) != 0)
                {
                    // A payee id counts only when its Id is non-empty and StringTool.Compare
                    // reports its scheme code as different from SEPA, so an id with the SEPA
                    // scheme passes.
                    throw new EInvoiceException(@"[ibr-105]-The Payee identifier (ibt-060) MUST be provided in the Invoice, if the Payee (ibg-10) is different from the Seller (ibg-04).");
                }

                // 支払受取人.法人登録識別子は指定禁止とする
                if (payee.PayeeLegalRegistrationId != null
                    && !string.IsNullOrEmpty(payee.PayeeLegalRegistrationId.Id))
                {
                    // Any non-empty legal registration id on a payee whose name matches the seller
                    // raises this rule.
                    throw new EInvoiceException(@"[ibr-106]-The Payee legal identifier (ibt-061) MUST be provided in the Invoice, if the Payee (ibg-10) is different from the Seller (ibg-04).");
                }
            }

            // 正常終了
            return result;
        }

        /// <summary>
        /// 請求書明細正味金額合計チェック
        /// </summary>
        /// <param name="lines">請求書明細（業務チェック用）</param>
        /// <param name="invoiceLineNetAmountTotal">請求書明細正味金額合計</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateInvoiceLineNetAmountTotalValue(List<BEElectronicInvoiceLine> lines, decimal invoiceLineNetAmountTotal)
        {
            // DecimalTool.ValidateRoundingRange receives the declared total and a lambda that
            // yields the computed sum; a false result fails the rule. For example, lines with net
            // amounts 1000 and 500 compute 1500, which is compared against
            // InvoiceLineNetAmountTotal.
            if (!DecimalTool.ValidateRoundingRange(invoiceLineNetAmountTotal, () =>
            {
                // A null line list sums to zero. Through Validate it is never null here, because
                // ValidateInvoiceLines has already thrown for that case.
                return lines == null ? decimal.Zero : lines.Sum(target => target.NetAmount);
            }))
            {
                // The declared line total disagrees with the computed sum.
                throw new EInvoiceException(@"[ibr-co-10]-Sum of Invoice line net amount (ibt-106) = Σ Invoice line net amount (ibt-131).");
            }

            // 正常終了
            return new BusinessResult();
        }

        /// <summary>
        /// 伝票レベル値引額合計チェック
        /// </summary>
        /// <param name="allowances">伝票レベル値引き</param>
        /// <param name="allowancesOnDocumentLevelTotal">伝票レベル値引額合計</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateAllowancesOnDocumentLevelTotalValue(List<BEDocumentLevelAllowanceOrCharge> allowances, decimal allowancesOnDocumentLevelTotal)
        {
            // Without allowances the declared total is not compared at all, so any value in
            // AllowancesOnDocumentLevelTotal passes while the list is empty.
            if (allowances != null
                && allowances.Count > 0)
            {
                // Same comparison pattern as the line net total, using the allowance amounts.
                if (!DecimalTool.ValidateRoundingRange(allowancesOnDocumentLevelTotal, () =>
                {
                    // For example, allowances of 200 and 50 compute 250.
                    return allowances.Sum(target => target.Amount);
                }))
                {
                    // The declared allowance total disagrees with the computed sum.
                    throw new EInvoiceException(@"[ibr-co-11]-Sum of allowances on document level (ibt-107) = Σ Document level allowance amount (ibt-092).");
                }
            }

            // 正常終了
            return new BusinessResult();
        }

        /// <summary>
        /// 伝票レベル手数料合計チェック
        /// </summary>
        /// <param name="charges">伝票レベル手数料</param>
        /// <param name="chargesOnDocumentLevelTotal">伝票レベル手数料合計</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateChargesOnDocumentLevelTotalValue(List<BEDocumentLevelAllowanceOrCharge> charges, decimal chargesOnDocumentLevelTotal)
        {
            // 業務チェック
            if (charges != null
                && charges.Count > 0)
            {
                // As with allowances, an empty charge list skips the comparison regardless of
                // ChargesOnDocumentLevelTotal.
                if (!DecimalTool.ValidateRoundingRange(chargesOnDocumentLevelTotal, () =>
                {
                    // Sums Amount over every charge in the list.
                    return charges.Sum(target => target.Amount);
                }))
                {
                    // The declared charge total disagrees with the computed sum.
                    throw new EInvoiceException(@"[ibr-co-12]-Sum of charges on document level (ibt-108) = Σ Document level charge amount (ibt-099).");
                }
            }

            // 正常終了
            return new BusinessResult();
        }

        /// <summary>
        /// 消費税抜請求書金額チェック
        /// </summary>
        /// <param name="lines">請求書明細行（業務チェック用）</param>
        /// <param name="allowances">伝票レベル値引き（業務チェック用）</param>
        /// <param name="charges">伝票レベル手数料（業務チェック用）</param>
        /// <param name="invoiceTotalAmountWithoutTAX">消費税抜請求書金額</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateInvoiceTotalAmountWithoutTAXValue(List<BEElectronicInvoiceLine> lines, List<BEDocumentLevelAllowanceOrCharge> allowances, List<BEDocumentLevelAllowanceOrCharge> charges, decimal invoiceTotalAmountWithoutTAX)
        {
            // 計算用データ抽出
            decimal lineTotal = lines == null ? decimal.Zero : lines.Sum(target => target.NetAmount);
            // The sums are taken eagerly before the comparison, unlike the other checks, which sum
            // inside the lambda. A null or empty allowance list contributes zero.
            decimal allowanceTotal = allowances != null && allowances.Count > 0 ? allowances.Sum(target => target.Amount) : decimal.Zero;
            // A null or empty charge list contributes zero.
            decimal chargeTotal = charges != null && charges.Count > 0 ? charges.Sum(target => target.Amount) : decimal.Zero;

            // 消費税抜請求書金額チェック実行
            if (!DecimalTool.ValidateRoundingRange(invoiceTotalAmountWithoutTAX, () =>
            {
                // Allowances reduce and charges raise the total. For example, line nets of 1500,
                // allowances of 200 and charges of 50 give 1500 - 200 + 50 = 1350, which is
                // compared against InvoiceTotalAmountWithoutTAX.
                return lineTotal - allowanceTotal + chargeTotal;
            }))
            {
                // The net total without tax disagrees with lines minus allowances plus charges.
                throw new EInvoiceException(@"[ibr-co-13]-Invoice total amount without Tax (ibt-109) = Σ Invoice line net amount (ibt-131) - Sum of allowances on document level (ibt-107) + Sum of charges on document level (ibt-108).");
            }

            // 正常終了
            return new BusinessResult();
        }

        /// <summary>
        /// 請求書消費税合計チェック
        /// </summary>
        /// <param name="taxBreakdowns">消費税の分類（業務チェック用）</param>
        /// <param name="invoiceTotalTAXAmount">請求書消費税合計</param>
        /// <returns>検証結果</returns>
        private static BusinessResult ValidateInvoiceTotalTAXAmountValue(List<BETaxBreakdown> taxBreakdowns, decimal invoiceTotalTAXAmount)
        {
            // Tax amounts are summed across every breakdown regardless of category. For example,
            // breakdowns of 80 and 100 are compared against an InvoiceTotalTAXAmount of 180.
            if (!DecimalTool.ValidateRoundingRange(invoiceTotalTAXAmount, () =>
            {
                // Through Validate the list is never null here, because ValidateTaxBreakdowns
                // requires at least one entry.
                return taxBreakdowns == null ? decimal.Zero : taxBreakdowns.Sum(target => target.TaxAmount);
            }))
            {
                // The declared tax total disagrees with the sum of the breakdowns.
                throw new EInvoiceException(@"[ibr-co-14]-Invoice total Tax amount (ibt-110) = Σ Tax category tax amount (ibt-117).");
            }

            // 正常終了
            return new BusinessResult();
        }
        #endregion

        #region その他業務メソッド

        /// <summary>
        /// 請求書通貨を設定
        /// </summary>
        /// <param name="target">設定対象</param>
        public void SetInvoiceCurrency(Currency target)
        {
            // 未設定の場合
            if (target == Currency.NotSupported
                || target == Currency.None)
            {
                // エンティティ上は未設定を保持しない方針として取り扱う
                return;
            }

            // None and NotSupported were rejected above, so the previous currency and code stay in
            // place for them.
            InvoiceCurrency = target;
            // Enum and code are written together so they stay paired for
            // ValidateCurrencyCombination during validation.
            InvoiceCurrencyCode = EInvoiceEnumTool.GetCurrencyCode(target).BusinessValue;
        }

        /// <summary>
        /// 請求書通貨コードを設定
        /// </summary>
        /// <param name="target">設定対象</param>
        internal void SetInvoiceCurrencyCode(string target)
        {
            // 取得処理実行
            BusinessResult<Currency> result = EInvoiceEnumTool.GetCurrency(target);
            // A failed lookup, or a code that resolves to None, leaves both properties unchanged.
            if (result.Status != BusinessStatus.Normal
                || result.BusinessValue == Currency.None)
            {
                // Nothing is stored, so an earlier valid currency survives a bad code.
                return;
            }

            // Unlike SetInvoiceCurrency, this path can store Currency.NotSupported when
            // GetCurrency reports it.
            InvoiceCurrency = result.BusinessValue;
            // For NotSupported the raw input is kept as the code, while a recognised currency
            // takes its code from GetCurrencyCode.
            InvoiceCurrencyCode = result.BusinessValue == Currency.NotSupported ? target : EInvoiceEnumTool.GetCurrencyCode(result.BusinessValue).BusinessValue;
        }

        /// <summary>
        /// 税会計報告用通貨を設定
        /// </summary>
        /// <param name="target">設定対象</param>
        public void SetTaxAccountingCurrency(Currency target)
        {
            // サポート外の場合
            if (target == Currency.NotSupported)
            {
                // エンティティ上はサポート外を保持しない
                return;
            }

            // Unlike SetInvoiceCurrency, None is accepted here, so passing None clears the tax
            // accounting currency.
            TaxAccountingCurrency = target;
            // The code is refreshed together with the enum, including the code GetCurrencyCode
            // gives for None.
            TaxAccountingCurrencyCode = EInvoiceEnumTool.GetCurrencyCode(target).BusinessValue;
        }

        /// <summary>
        /// 税会計報告用通貨を設定
        /// </summary>
        /// <param name="target">設定対象</param>
        internal void SetTaxAccountingCurrencyCode(string target)
        {
            // 取得処理実行
            BusinessResult<Currency> result = EInvoiceEnumTool.GetCurrency(target);
            // Only a failed lookup is ignored; None and NotSupported results are both stored
            // below.
            if (result.Status != BusinessStatus.Normal)
            {
                // The previous currency and code remain.
                return;
            }

            // Stored even when the result is None or NotSupported.
            TaxAccountingCurrency = result.BusinessValue;
            // As with the invoice currency, NotSupported keeps the caller's raw code, so the
            // pairing check during validation sees that input.
            TaxAccountingCurrencyCode = result.BusinessValue == Currency.NotSupported ? target : EInvoiceEnumTool.GetCurrencyCode(result.BusinessValue).BusinessValue;
        }

        /// <summary>
        /// エンティティ内の金額定義をすべて円未満切り捨てとして取り扱う
        /// </summary>
        public void RoundDownAmountValue()
        {
            // Rounding applies only to JPY invoices; for every other currency this method changes
            // nothing.
            if (InvoiceCurrency != Currency.JPY)
            {
                // Amounts in other currencies keep their fractional digits.
                return;
            }

            // 支払条件
            InvoiceTerms?.ForEach(target =>
            {
                // Each payment term rounds its own amounts. Lines, allowances, charges and paid
                // amounts are not touched by this method.
                target.RoundDownAmountItem();
            });

            // 消費税の分類
            TaxBreakdowns?.ForEach(target =>
            {
                // Each breakdown rounds its own amounts, and the document total below is rounded
                // last.
                target.RoundDownAmountItem();
            });

            // 支払手合計
            DocumentTotal?.RoundDownAmountItem();
        }

        /// <summary>
        /// 消費税の分類の並び替え
        /// </summary>
        /// <param name="type">並び替えタイプ</param>
        public void SortTaxBreakdowns(TaxBreakdownSortType type)
        {
            // A null list or one with fewer than two breakdowns needs no reordering.
            if (TaxBreakdowns == null
                || TaxBreakdowns.Count < 2)
            {
                // The list reference is left as it was.
                return;
            }

            // 先に0%の比率を最大値に変換しておく
            Func<BETaxBreakdown, decimal> rateSelector = target =>
            {
                // Zero rates map to 10000, so they sort after every rate below 10000 in Low order
                // and before them in High order. For example, rates 10, 8 and 0 sort as 8, 10, 0
                // for Low and 0, 10, 8 for High.
                return target.TaxRate == decimal.Zero ? 10000 : target.TaxRate;
            };
            // Ties on rate are broken by TAXCategory, descending for Low and ascending for High.
            // The property is replaced with a new list, so code holding the previous list
            // reference keeps the old order.
            TaxBreakdowns = type == TaxBreakdownSortType.Low
                ? TaxBreakdowns.OrderBy(target => rateSelector(target)).ThenByDescending(target => target.TAXCategory).ToList()
                : TaxBreakdowns.OrderByDescending(target => rateSelector(target)).ThenBy(target => target.TAXCategory).ToList();
        }

        /// <summary>
        /// 請求書期間の最小日を取得
        /// </summary>
        /// <returns>請求書期間の最小日（ヘッダー＆明細）</returns>
        private IntDate GetMinInvoicePeriodDate()
        {
            // ヘッダーから最小値取得
            IntDate headerMinDate = DeliveryInformation?.InvoicingPeriod?.MinDate ?? IntDate.Empty;

            // 全ての日付群（ヘッダー＆明細）
            List<IntDate> dates = InvoiceLines
                .ConvertAll(target => target.Period?.MinDate ?? IntDate.Empty).Concat(new[] { headerMinDate })
                .ToList();

            // 有効な値が存在しない場合は戻り期限なし扱いとする
            if (!dates.Any(target => !target.IsEmpty()))
            {
                // Neither the header period nor any line period supplied a date, so the empty
                // value is returned for the seller check to receive. Otherwise every line's period
                // MinDate plus the header's MinDate are pooled, empties are dropped, and the
                // earliest remaining date wins.
                return IntDate.Empty;
            }

            // 有効なのが存在する場合は最小値のみ返却
            return dates.Where(target => !target.IsEmpty()).Min();
        }

        /// <summary>
        /// 請求書期間の最大日を取得
        /// </summary>
        /// <returns>請求書期間の最大日（ヘッダー＆明細）</returns>
        public IntDate GetClaimDate()
        {
            // ヘッダーから最大値取得
            IntDate headerMaxDate = DeliveryInformation?.InvoicingPeriod?.MaxDate ?? IntDate.Empty;

            // 全ての日付群（ヘッダー＆明細）
            List<IntDate> dates = InvoiceLines
                .Select(target => target.Period?.MaxDate ?? IntDate.Empty).Concat(new[] { headerMaxDate })
                .ToList();

            // 有効な値が存在しない場合は戻り期限なし扱いとする
            if (!dates.Any(target => !target.IsEmpty()))
            {
                // As in GetMinInvoicePeriodDate, but taking each period's MaxDate and returning
                // the latest non-empty one; CreateLogText shows this date.
                return IntDate.Empty;
            }

            // 有効なのが存在する場合は最大値のみ返却
            return dates.Where(target => !target.IsEmpty()).Max();
        }

        /// <summary>
        /// 発行元の事業者登録番号を取得
        /// </summary>
        /// <returns>発行元の事業者登録番号</returns>
        internal string GetSenderBusinessRegistrationNumber()
        {
            // Under SelfBilling the buyer side is treated as the sender, matching GetSenderName.
            if (BusinessProcessType == BusinessProcessType.SelfBilling)
            {
                // The buyer's TAXId must match the registration number format.
                if (!IsMatchRegistrationNumber(Buyer.TAXId))
                {
                    // A buyer tax id that does not match the format yields an empty string rather
                    // than the raw value.
                    return string.Empty;
                }
                // The format-checked buyer tax id.
                return Buyer.TAXId;
            }

            // The seller's TAXId is returned as stored, without the format check applied to the
            // buyer's.
            return Seller.TAXId;
        }

        /// <summary>
        /// 発行元の事業者登録番号を取得
        /// </summary>
        /// <returns>発行元の事業者登録番号</returns>
        internal string GetSenderBusinessRegistrationNumberForImport()
        {
            // 取得用データ取り出し
            string taxId = BusinessProcessType == BusinessProcessType.SelfBilling ? Buyer.TAXId : Seller.TAXId;
            // Both candidates come from the same party, chosen by BusinessProcessType: its TAXId
            // and the number obtained from its ElectronicAddress.
            string peamealRegistrationId = BusinessProcessType == BusinessProcessType.SelfBilling ? Buyer.ElectronicAddress.GetBusinessRegistrationNumber() : Seller.ElectronicAddress.GetBusinessRegistrationNumber();

            // 消費税登録事業者番号が指定されている場合はそれを優先
            if (IsMatchRegistrationNumber(taxId))
            {
                // The tax id wins whenever it matches, even if the electronic-address number also
                // matches.
                return taxId;
            }

            // 電子登録番号が指定されている場合はそちらを返却する
            if (IsMatchRegistrationNumber(peamealRegistrationId))
            {
                // Used only when the tax id is missing or does not match the format.
                return peamealRegistrationId;
            }

            // Neither candidate matched the format, so no number is reported.
            return string.Empty;

        }

        /// <summary>
        /// 事業者登録番号フォーマットに適合しているか
        /// </summary>
        /// <param name="target">検証対象</param>
        /// <returns>結果[true:一致、false:不一致]</returns>
        private static bool IsMatchRegistrationNumber(string target)
        {
            // Null, empty and whitespace-only strings are rejected before the regex runs.
            if (string.IsNullOrWhiteSpace(target))
            {
                // Not a registration number.
                return false;
            }

            // Accepts exactly an uppercase T followed by 13 ASCII digits, anchored at both ends.
            // Thirteen digits without the T, a T with 12 digits, or any leading or trailing space
            // all fail.
            return System.Text.RegularExpressions.Regex.IsMatch(target, "^T[0-9]{13}$");
        }

        /// <summary>
        /// 発行元の事業者名称を取得
        /// </summary>
        /// <returns>発行元の事業者名称</returns>
        public string GetSenderName()
        {
            // The same SelfBilling switch as GetSenderBusinessRegistrationNumber, so name and
            // number come from the same party.
            if (BusinessProcessType == BusinessProcessType.SelfBilling)
            {
                // Under self billing the buyer's name is used.
                return Buyer.Name;
            }

            // For every other process type the seller's name is returned.
            return Seller.Name;
        }

        /// <summary>
        /// ログテキスト作成
        /// </summary>
        /// <returns>ログテキスト</returns>
        internal string CreateLogText()
        {
            // 取得処理
            IntDate claimDate = GetClaimDate();

            // Builds one space-separated line: the sender registration number, the latest period
            // date as yyyy/MM/dd (blank when no date exists, which leaves two adjacent spaces),
            // and the total with tax in N0 format. N0 rounds to whole units and adds group
            // separators for the current culture, so 12345.6 renders as 12,346 where commas are
            // used.
            return $"{GetSenderBusinessRegistrationNumber()} {(claimDate.IsEmpty() ? string.Empty : claimDate.ToSeirekiString(@"yyyy/MM/dd"))} {DocumentTotal.InvoiceTotalAmountWithTAX.ToString("N0")}";
        }
        #endregion

        #region 列挙
        // 消費税の分類の並び替えタイプ
        public enum TaxBreakdownSortType
        {
            // 高率優先
            High,
            // 低率優先
            Low
        }
        #endregion
    }
}
