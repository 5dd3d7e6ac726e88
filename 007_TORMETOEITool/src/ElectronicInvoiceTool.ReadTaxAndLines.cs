/*
 * Reads the tax-total and invoice-line parts of an XML electronic invoice into business entities.
 * Each builder walks child elements through the shared GetCacElement, GetCbcElement and
 * GetAttribute helpers and returns a BusinessResult: Normal with a value, or an error from
 * CreateErrorResult that names the missing element or passes on a failed result.
 * CreateInvoiceLines drives the per-line builders (period, document reference, allowances,
 * charges, item info) and treats some of their results as required and others as optional. All
 * methods are static and keep no shared state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using TORMETO.BaseFramework;
using TORMETO.BusinessComponent;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BusinessEntity;
using TORMETO.Mail;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インボイスに係わる共通処理クラス
    /// </summary>
    public partial class ElectronicInvoiceTool
    {
        // 取引内通貨の税内訳を作成する
        private static BusinessResult<List<BETaxBreakdownInTaxAccountingCurrency>>
            CreateTaxBreakdownInTaxAccountingCurrency(XElement taxTotal)
        {
            // Builds one tax-breakdown entry per subtotal under the tax-total element it is given,
            // so the caller decides which tax total is read. An entry is kept only when its
            // category code is recognised. Amount and rate are optional and fall back to 0. The
            // result is an error named after the subtotal element when there are no subtotals or
            // none passes the category check.
            List<BETaxBreakdownInTaxAccountingCurrency> taxSubtotalList
                = new List<BETaxBreakdownInTaxAccountingCurrency>();

            // A missing or empty subtotal collection is reported as an error before any entity is
            // built.
            var taxSubtotals = GetCacElements(
                                taxTotal,
                                InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxSubtotal);
            if (taxSubtotals == null || taxSubtotals.Count() == 0)
            {
                // エラーリターン
                return CreateErrorResult<List<BETaxBreakdownInTaxAccountingCurrency>>(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxSubtotal);
            }

            foreach (var taxSubtotal in taxSubtotals)
            {
                var taxSubtotalComponent = new BETaxBreakdownInTaxAccountingCurrency();
                // The false flag makes the tax amount optional here, while CreateTaxBreakdowns
                // requires it. A missing or unparsable amount becomes 0 and does not drop the
                // entry.
                var amount = CreateDecimalValue(
                          taxSubtotal,
                          InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxAmount,
                          // 任意
                          false);
                taxSubtotalComponent.Amount = (amount.Status == BusinessStatus.Normal ? amount.BusinessValue : 0);


                // taxCategory is passed straight to CreateStringValue without a null check, and
                // the category lookup result alone decides whether the entry is kept.
                var taxCategory = GetCacElement(taxSubtotal,
                                    InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxCategoryNames.TaxCategory);
                var category = EInvoiceEnumTool.GetEInvoiceTAXCategory(
                              CreateStringValue(
                    taxCategory,
                    InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxCategoryNames.ID));
                // Only a recognised category admits the entry. For example, three subtotals whose
                // second has an unknown category code give a two-entry list, and the component
                // built for the dropped subtotal is discarded.
                if (category.Status == BusinessStatus.Normal)
                {
                    taxSubtotalComponent.TAXCategory = category.BusinessValue;

                    // The rate is read from the same category element as the ID. Because a missing
                    // rate falls back to 0, a stored 0 can mean an explicit zero or an absent
                    // percentage.
                    var rate = CreateDecimalValue(
                          taxCategory,
                          InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxCategoryNames.Percent,
                          // 任意
                          false);
                    taxSubtotalComponent.Rate = (rate.Status == BusinessStatus.Normal ? rate.BusinessValue : 0);

                    taxSubtotalList.Add(taxSubtotalComponent);
                }
            }

            // Reached when subtotals exist but every one failed the category check. The error
            // names the subtotal element, the same as the empty case, so the two cannot be told
            // apart by name.
            if (taxSubtotalList == null || taxSubtotalList.Count == 0)
            {
                return CreateErrorResult<List<BETaxBreakdownInTaxAccountingCurrency>>(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxSubtotal);
            }

            return new BusinessResult<List<BETaxBreakdownInTaxAccountingCurrency>>
                   { BusinessValue = taxSubtotalList };
        }


        // 税内訳を作装する
        private static BusinessResult<List<BETaxBreakdown>> CreateTaxBreakdowns(XElement xmlInvoice)
        {
            // Reads the tax total from the whole invoice element and builds one BETaxBreakdown per
            // subtotal. A subtotal is kept only when its taxable amount and tax amount both read
            // successfully and its category is recognised. The checks are nested, so each field is
            // read only after the previous one succeeded, and only the rate is optional. Subtotals
            // that fail are skipped silently. The method fails only when the tax total is missing,
            // there are no subtotals, or no subtotal passes.
            List<BETaxBreakdown> taxSubtotalList = new List<BETaxBreakdown>();

            var taxTotal = GetCacElement(
                                xmlInvoice,
                                InvoiceElementNames.TaxTotalNames.TaxTotal);
            // A missing tax total gets its own error, named after the tax-total element, which is
            // distinct from the subtotal errors below.
            if (taxTotal == null)
            {
                // エラーリターン
                return CreateErrorResult<List<BETaxBreakdown>>(InvoiceElementNames.TaxTotalNames.TaxTotal);
            }

            var taxSubtotals = GetCacElements(
                                taxTotal,
                                InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxSubtotal);
            if (taxSubtotals == null || taxSubtotals.Count() == 0)
            {
                // エラーリターン
                return CreateErrorResult<List<BETaxBreakdown>>(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxSubtotal);
            }


            // Example: the subtotals (taxable 1000, tax 100, recognised category, percent 10),
            // (taxable 500, no tax amount) and (taxable 200, tax 0, recognised category, no
            // percent) give two entries, with rates 10 and 0. The second subtotal is dropped at
            // the tax-amount check.
            foreach (var taxSubtotal in taxSubtotals)
            {
                var taxSubtotalComponent = new BETaxBreakdown();

                var taxableAmount = CreateDecimalValue(
                          taxSubtotal,
                          InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxableAmount,
                          // 必須
                          true);

                if (taxableAmount.Status == BusinessStatus.Normal)
                {
                    taxSubtotalComponent.TaxableAmount = taxableAmount.BusinessValue;
                    var amount = CreateDecimalValue(
                              taxSubtotal,
                              InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxAmount,
                              // 必須
                              true);
                    if (amount.Status == BusinessStatus.Normal)
                    {
                        taxSubtotalComponent.TaxAmount = amount.BusinessValue;

                        var taxCategory = GetCacElement(taxSubtotal,
                                          InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxCategoryNames.TaxCategory);
                        var category = EInvoiceEnumTool.GetEInvoiceTAXCategory(
                                      CreateStringValue(
                            taxCategory,
                            InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxCategoryNames.ID));
                        if (category.Status == BusinessStatus.Normal)
                        {
                            taxSubtotalComponent.TAXCategory = category.BusinessValue;

                            var rate = CreateDecimalValue(
                                  taxCategory,
                                  InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxCategoryNames.Percent,
                                  // 任意
                                  false);
                            // An absent or unparsable percent is stored as zero, so a kept entry
                            // always carries a rate.
                            taxSubtotalComponent.TaxRate = (rate.Status == BusinessStatus.Normal ? rate.BusinessValue : decimal.Zero);

                            taxSubtotalList.Add(taxSubtotalComponent);
                        }
                    }
                }
            }

            // Reached when subtotals exist but every one was dropped by the nested checks.
            if (taxSubtotalList == null || taxSubtotalList.Count == 0)
            {
                return CreateErrorResult<List<BETaxBreakdown>>(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxSubtotal);
            }

            return new BusinessResult<List<BETaxBreakdown>>
                   { BusinessValue = taxSubtotalList };
        }


        // 明細行の明細を作成する
        private static BusinessResult<List<BEElectronicInvoiceLine>> CreateInvoiceLines(XElement xmlInvoice)
        {
            // Builds one BEElectronicInvoiceLine per invoice-line element, in document order. A
            // line with no ID element is skipped. A missing quantity, unit code or line extension
            // amount, or a failing price-detail, tax-info or item-info result, aborts the whole
            // method and discards the lines already built. For the document reference, object ID,
            // period, allowances and charges, only the BusinessValue is stored and their status is
            // ignored.
            List<BEElectronicInvoiceLine> invoiceLineList
                    = new List<BEElectronicInvoiceLine>();

            var invoiceLines = GetCacElements(xmlInvoice, InvoiceElementNames.InvoiceLineNames.InvoiceLine);
            if (invoiceLines == null || invoiceLines.Count() == 0)
            {
                // エラーリターン
                return CreateErrorResult<List<BEElectronicInvoiceLine>>(InvoiceElementNames.InvoiceLineNames.InvoiceLine);
            }

            foreach (var invoiceLine in invoiceLines)
            {
                var invoiceLineObj = new BEElectronicInvoiceLine();

                var id = GetCbcElement(
                    invoiceLine,
                    InvoiceElementNames.InvoiceLineNames.ID);
                // A line without an ID is dropped instead of failing the invoice. For example,
                // three lines where the second has no ID give a two-line list. If every line lacks
                // an ID, the empty-list check at the end returns an error.
                if (id == null)
                {
                    continue;
                }
                invoiceLineObj.Id = CreateStringValue(id);
                invoiceLineObj.Note = CreateStringValue(
                    invoiceLine,
                    InvoiceElementNames.InvoiceLineNames.Note);

                // The status is not checked, so a line without a document reference still goes on,
                // and whatever BusinessValue the error result holds is stored.
                invoiceLineObj.DocumentReference = CreateDocumentReference(invoiceLine).BusinessValue;

                // Reads the same document-reference ID as the call above, together with its scheme
                // attribute, into a separate object-ID entity.
                invoiceLineObj.ObjectId = CreateObjectId(invoiceLine).BusinessValue;

                var invoicedQuantity = CreateDecimalValue(
                          invoiceLine,
                          InvoiceElementNames.InvoiceLineNames.InvoicedQuantity,
                          // 必須
                          true);
                // The failed result is forwarded through the overload that takes a result, so the
                // caller sees the error from the quantity read rather than a new one named after
                // the line.
                if (invoicedQuantity.Status != BusinessStatus.Normal)
                {
                    // エラーリターン
                    return CreateErrorResult<List<BEElectronicInvoiceLine>>(invoicedQuantity);
                }
                invoiceLineObj.Quantity = invoicedQuantity.BusinessValue;

                // The quantity element is looked up a second time to read its unit-code attribute.
                // That attribute is required, and without it the method returns an error named
                // after the attribute.
                var invoicedQuantityAttributeUnitCode = GetAttribute(GetCbcElement(invoiceLine,
                                    InvoiceElementNames.InvoiceLineNames.InvoicedQuantity),
                                InvoiceElementNames.InvoiceLineNames.InvoicedQuantityAttributeUnitCode);
                if (invoicedQuantityAttributeUnitCode == null)
                {
                    // エラーリターン
                    return CreateErrorResult<List<BEElectronicInvoiceLine>>(InvoiceElementNames.InvoiceLineNames.InvoicedQuantityAttributeUnitCode);
                }
                invoiceLineObj.SetQuantityUnitCode(CreateStringAttributeValue(
                                                    invoicedQuantityAttributeUnitCode));

                var lineExtensionAmount = CreateDecimalValue(
                          invoiceLine,
                          InvoiceElementNames.InvoiceLineNames.LineExtensionAmount,
                          // 必須
                          true);
                // The line extension amount becomes the line's net amount and is required in the
                // same way as the quantity.
                if (lineExtensionAmount.Status != BusinessStatus.Normal)
                {
                    // エラーリターン
                    return CreateErrorResult<List<BEElectronicInvoiceLine>>(lineExtensionAmount);
                }
                invoiceLineObj.NetAmount = lineExtensionAmount.BusinessValue;

                // 注文情報参照を作装
                var orderLineReference = GetCacElement(
                                       invoiceLine,
                                       InvoiceElementNames.InvoiceLineNames.OrderLineReferenceNames.OrderLineReference);
                // Both lookups run unconditionally, and no check stops the chain when the line has
                // no order-line reference.
                var orderReference = GetCacElement(
                                       orderLineReference,
                                       InvoiceElementNames.InvoiceLineNames.OrderLineReferenceNames.OrderReferenceNames.OrderReference);
                // The purchase-order number comes from the ID of the inner order reference, while
                // the referenced order line comes from LineID on the outer order-line reference.
                invoiceLineObj.PurchaseOrderReference = CreateStringValue(
                    orderReference,
                    InvoiceElementNames.InvoiceLineNames.OrderLineReferenceNames.OrderReferenceNames.ID);
                invoiceLineObj.ReferencedPurchaseOrderLineReference = CreateStringValue(
                    orderLineReference,
                    InvoiceElementNames.InvoiceLineNames.OrderLineReferenceNames.LineID);

                //　納品書参照を作装
                var despatchLineReference = GetCacElement(invoiceLine,
                                            InvoiceElementNames.InvoiceLineNames.DespatchLineReferenceNames.DespatchLineReference);
                // Follows the same two-level pattern as the order reference: the despatch advice
                // ID sits inside a document reference nested in the despatch-line reference.
                var despatchReference = GetCacElement(despatchLineReference,
                                        InvoiceElementNames.InvoiceLineNames.DespatchLineReferenceNames.DocumentReferenceNames.DocumentReference);
                invoiceLineObj.DespatchAdviceReference = CreateStringValue(
                    despatchReference,
                    InvoiceElementNames.InvoiceLineNames.DespatchLineReferenceNames.DocumentReferenceNames.ID);

                // 出納会計識別子
                invoiceLineObj.BuyerAccountingReference = CreateStringValue(
                                                            invoiceLine,
                                                            InvoiceElementNames.InvoiceLineNames.AccountingCost);

                // 納品日情報
                invoiceLineObj.Period = CreatePeriod(invoiceLine).BusinessValue;

                // 値引
                invoiceLineObj.Allowances = CreateAllowances(invoiceLine).BusinessValue;

                // 値上料
                invoiceLineObj.Charges = CreateCharges(invoiceLine).BusinessValue;

                // 単価の詳細情報
                var priceDetail = CreatePriceDetails(invoiceLine);
                // Price details, tax info and item info are required. Any failing status returns
                // that result at once, so one bad line rejects every line of the invoice.
                if (priceDetail.Status != BusinessStatus.Normal)
                {
                    // エラーリターン
                    return CreateErrorResult<List<BEElectronicInvoiceLine>>(priceDetail);
                }
                invoiceLineObj.PriceDetails = priceDetail.BusinessValue;

                // 適用税行情報の詳細情報
                var tAXInfo = CreateTAXInfo(invoiceLine);
                // The tax info is required in the same way as the price details.
                if (tAXInfo.Status != BusinessStatus.Normal)
                {
                    // エラーリターン
                    return CreateErrorResult<List<BEElectronicInvoiceLine>>(tAXInfo);
                }
                invoiceLineObj.TAXInfos = tAXInfo.BusinessValue;

                // 商品情報
                var itemInfo = CreateItemInfo(invoiceLine);
                // The item info fails when the line has no item or the item has no name.
                if (itemInfo.Status != BusinessStatus.Normal)
                {
                    // エラーリターン
                    return CreateErrorResult<List<BEElectronicInvoiceLine>>(itemInfo);
                }
                invoiceLineObj.ItemInfo = itemInfo.BusinessValue;

                // A line is added only after every required check has passed, so partly built
                // lines never enter the list.
                invoiceLineList.Add(invoiceLineObj);
            }

            // Reached only when every invoice-line element lacked an ID.
            if (invoiceLineList == null || invoiceLineList.Count == 0)
            {
                // エラーリターン
                return CreateErrorResult<List<BEElectronicInvoiceLine>>(InvoiceElementNames.InvoiceLineNames.InvoiceLine);
            }

            return new BusinessResult<List<BEElectronicInvoiceLine>>
                            { BusinessValue = invoiceLineList };
        }


        // 明細行の納品日時
        private static BusinessResult<BEPeriod> CreatePeriod(XElement invoiceLine)
        {
            // Requires the invoice-period element and returns an error naming it when absent.
            // CreateInvoiceLines ignores that status. The start and end dates are each optional
            // and fall back to IntDate.Empty, so a period may carry one date, both or neither. No
            // check compares the start date with the end date.
            var period = new BEPeriod();

            var invoicePeriod = GetCacElement(
                invoiceLine,
                InvoiceElementNames.InvoiceLineNames.InvoicePeriodNames.InvoicePeriod);
            if (invoicePeriod == null)
            {
                // エラーリターン
                return CreateErrorResult<BEPeriod>(InvoiceElementNames.InvoiceLineNames.InvoicePeriodNames.InvoicePeriod);
            }

            var startDate = CreateIntDateValue(
                                    invoicePeriod,
                                    InvoiceElementNames.InvoiceLineNames.InvoicePeriodNames.StartDate,
                                    // 任意
                                    false);
            period.StartDate = (startDate.Status == BusinessStatus.Normal ? startDate.BusinessValue : IntDate.Empty);
            var endDate = CreateIntDateValue(
                                    invoicePeriod,
                                    InvoiceElementNames.InvoiceLineNames.InvoicePeriodNames.EndDate,
                                    // 任意
                                    false);
            period.EndDate = (endDate.Status == BusinessStatus.Normal ? endDate.BusinessValue : IntDate.Empty);


            return new BusinessResult<BEPeriod>
            { BusinessValue = period };
        }

        // 明細行の相互参照情報
        private static BusinessResult<BELineDocumentReference> CreateDocumentReference(XElement invoiceLine)
        {
            // Requires both the line's document-reference element and its ID, and returns an error
            // naming whichever is missing. The type code is optional: a missing or unrecognised
            // code falls back to DocumentType.Common instead of failing.
            var labelDocRef = new BELineDocumentReference();

            var documentReference = GetCacElement(
                invoiceLine,
                InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.DocumentReference);
            if (documentReference == null)
            {
                // エラーリターン
                return CreateErrorResult<BELineDocumentReference>(InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.DocumentReference);
            }

            var id = GetCbcElement(documentReference, InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.ID);
            if (id == null)
            {
                // エラーリターン
                return CreateErrorResult<BELineDocumentReference>(InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.ID);
            }
            labelDocRef.Id = CreateStringValue(id);

            var documentTypeCode = EInvoiceEnumTool.GetDocumentType(
                                    CreateStringValue(documentReference,
                                    InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.DocumentTypeCode));
            labelDocRef.DocumentType = (documentTypeCode.Status == BusinessStatus.Normal ? documentTypeCode.BusinessValue : DocumentType.Common);


            return new BusinessResult<BELineDocumentReference>
            { BusinessValue = labelDocRef };
        }

        // オブジェクト識別子
        private static BusinessResult<BEInvoicedObjectIdInfo> CreateObjectId(XElement invoiceLine)
        {
            // Reads the same document-reference element as CreateDocumentReference. Only the
            // absence of that element produces an error. The ID element and its scheme attribute
            // are passed to the string helpers as found, without their own checks.
            var invoicedObjectId = new BEInvoicedObjectIdInfo();

            var documentReference = GetCacElement(
                invoiceLine,
                InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.DocumentReference);
            if (documentReference == null)
            {
                // エラーリターン
                return CreateErrorResult<BEInvoicedObjectIdInfo>(InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.DocumentReference);
            }

            var id = GetCbcElement(documentReference, InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.ID);

            invoicedObjectId.Id = CreateStringValue(id);

            var schemeId = GetAttribute(id, InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.IDAttributeSchemeID);
            invoicedObjectId.SetSchemeCode(CreateStringAttributeValue(schemeId));


            return new BusinessResult<BEInvoicedObjectIdInfo>
            { BusinessValue = invoicedObjectId };
        }

        // 値引附加情報
        private static BusinessResult<List<BELineLevelAllowanceOrCharge>> CreateAllowances(XElement invoiceLine)
        {
            // Keeps only the allowance/charge elements whose indicator parses as false.
            // bool.TryParse accepts "true" and "false" without regard to case, so "False" counts
            // as an allowance. A missing indicator, or one such as "0" that does not parse, leaves
            // the element out of both this list and CreateCharges. An entry also needs a readable
            // amount, while the base amount and percentage fall back to zero. The result is an
            // error when there are no elements or none qualifies, and the caller ignores that
            // status.
            List<BELineLevelAllowanceOrCharge> allowanceList = new List<BELineLevelAllowanceOrCharge>();

            var allowanceCharges = GetCacElements(
                invoiceLine,
                InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AllowanceCharge);
            if (allowanceCharges == null || allowanceCharges.Count() == 0)
            {
                // エラーリターン
                return CreateErrorResult<List<BELineLevelAllowanceOrCharge>>(InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AllowanceCharge);
            }

            // Example: the elements (indicator false, amount 50), (indicator true, amount 20) and
            // (indicator false, no amount) give one allowance of 50 here and one charge of 20 in
            // CreateCharges. The third element is dropped at the amount check.
            foreach (var allowanceCharge in allowanceCharges)
            {
                var allowanceChargeIndicator = GetCbcElement(
                    allowanceCharge,
                    InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.ChargeIndicator);
                bool isCharge;
                // 値引の情報ということで、割引の情報でないものは対象外にする
                if (allowanceChargeIndicator != null
                    && bool.TryParse(allowanceChargeIndicator.Value, out isCharge)
                    && isCharge == false)
                {
                    var allowanceComponent = new BELineLevelAllowanceOrCharge();

                    var amount = CreateDecimalValue(
                        allowanceCharge,
                        InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.Amount,
                        // 必須
                        true);

                    if (amount.Status == BusinessStatus.Normal)
                    {
                        allowanceComponent.Amount = amount.BusinessValue;
                        var baseAmount = CreateDecimalValue(
                            allowanceCharge,
                            InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.BaseAmount,
                            // 任意
                            false);
                        // A zero base amount or percentage means the value was absent or was zero.
                        // No check relates the amount to the base amount times the percentage.
                        allowanceComponent.BaseAmount = (baseAmount.Status == BusinessStatus.Normal ? baseAmount.BusinessValue : decimal.Zero);
                        var percentage = CreateDecimalValue(
                            allowanceCharge,
                            InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.MultiplierFactorNumeric,
                            // 任意
                            false);
                        allowanceComponent.Percentage = (percentage.Status == BusinessStatus.Normal ? percentage.BusinessValue : decimal.Zero);
                        allowanceComponent.Reason = CreateStringValue(
                                        allowanceCharge,
                                        InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AllowanceChargeReason);
                        // The reason text and reason code are both optional strings. The code goes
                        // through the entity's SetReasonTypeCode rather than being assigned
                        // directly.
                        allowanceComponent.SetReasonTypeCode(CreateStringValue(
                                                            allowanceCharge,
                                                            InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AllowanceChargeReasonCode));

                        allowanceList.Add(allowanceComponent);
                    }
                }
            }

            // Reached when every element is a charge or is invalid. For example, a line with only
            // charges gets an error here even though CreateCharges succeeds.
            if (allowanceList == null || allowanceList.Count == 0)
            {
                // エラーリターン
                return CreateErrorResult<List<BELineLevelAllowanceOrCharge>>(InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AllowanceCharge);
            }

            return new BusinessResult<List<BELineLevelAllowanceOrCharge>>
                            { BusinessValue = allowanceList };
        }

        // 値上料附加情報
        private static BusinessResult<List<BELineLevelAllowanceOrCharge>> CreateCharges(XElement invoiceLine)
        {
            // Mirrors CreateAllowances but keeps the elements whose indicator parses as true. The
            // nested ifs have the same effect as the combined condition there. Amount is required,
            // and base amount, percentage and reasons are handled the same way.
            List<BELineLevelAllowanceOrCharge> chargeList = new List<BELineLevelAllowanceOrCharge>();

            var allowanceCharges = GetCacElements(
                invoiceLine,
                InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AllowanceCharge);
            if (allowanceCharges == null || allowanceCharges.Count() == 0)
            {
                // エラーリターン
                return CreateErrorResult<List<BELineLevelAllowanceOrCharge>>(InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AllowanceCharge);
            }

            foreach (var allowanceCharge in allowanceCharges)
            {
                var allowanceChargeIndicator = GetCbcElement(
                    allowanceCharge,
                    InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.ChargeIndicator);
                bool isCharge;
                // 値上料の情報ということで、値上料の情報でないものは対象外にする
                if (allowanceChargeIndicator != null)
                {
                    if (bool.TryParse(allowanceChargeIndicator.Value, out isCharge))
                    {
                        if (isCharge == true)
                        {
                            var chargeComponent = new BELineLevelAllowanceOrCharge();

                            var amount = CreateDecimalValue(
                                allowanceCharge,
                                InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.Amount,
                                // 必須
                                true);

                            if (amount.Status == BusinessStatus.Normal)
                            {
                                chargeComponent.Amount = amount.BusinessValue;
                                var baseAmount = CreateDecimalValue(
                                    allowanceCharge,
                                    InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.BaseAmount,
                                    // 任意
                                    false);
                                chargeComponent.BaseAmount = (baseAmount.Status == BusinessStatus.Normal ? baseAmount.BusinessValue : decimal.Zero);
                                var percentage = CreateDecimalValue(
                                    allowanceCharge,
                                    InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.MultiplierFactorNumeric,
                                    // 任意
                                    false);
                                chargeComponent.Percentage = (percentage.Status == BusinessStatus.Normal ? percentage.BusinessValue : decimal.Zero);
                                chargeComponent.Reason = CreateStringValue(
                                                allowanceCharge,
                                                InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AllowanceChargeReason);
                                chargeComponent.SetReasonTypeCode(CreateStringValue(
                                                                    allowanceCharge,
                                                                    InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AllowanceChargeReasonCode));

                                chargeList.Add(chargeComponent);
                            }
                        }
                    }
                }
            }

            // For example, a line with only allowances gets an error here while CreateAllowances
            // succeeds.
            if (chargeList == null || chargeList.Count == 0)
            {
                // エラーリターン
                return CreateErrorResult<List<BELineLevelAllowanceOrCharge>>(InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AllowanceCharge);
            }

            return new BusinessResult<List<BELineLevelAllowanceOrCharge>>
                            { BusinessValue = chargeList };
        }

        //　商品情報
        private static BusinessResult<BEItemInfo> CreateItemInfo(XElement invoiceLine)
        {
            // Requires the item element and its name, and returns an error naming whichever is
            // missing. That error makes CreateInvoiceLines reject the whole invoice. The other
            // fields are optional. The statuses of CreateStandardId, CreateClassificationIds and
            // CreateAttributes are ignored, so their own required checks affect only what is
            // stored, not whether the item info succeeds.
            var itemInfo = new BEItemInfo();

            var item = GetCacElement(
                invoiceLine,
                InvoiceElementNames.InvoiceLineNames.ItemNames.Item);
            if (item == null)
            {
                // エラーリターン
                return CreateErrorResult<BEItemInfo>(InvoiceElementNames.InvoiceLineNames.ItemNames.Item);
            }

            var name = GetCbcElement(
                item,
                InvoiceElementNames.InvoiceLineNames.ItemNames.Name);
            if (name == null)
            {
                // エラーリターン
                return CreateErrorResult<BEItemInfo>(InvoiceElementNames.InvoiceLineNames.ItemNames.Name);
            }
            itemInfo.Name = CreateStringValue(name);

            itemInfo.Description = CreateStringValue(
                item,
                InvoiceElementNames.InvoiceLineNames.ItemNames.Description);

            // The seller and buyer identification elements may be absent, and the ID reads run on
            // them regardless.
            var sellersItemIdentification = GetCacElement(
                item,
                InvoiceElementNames.InvoiceLineNames.ItemNames.SellersItemIdentificationNames.SellersItemIdentification);
            itemInfo.IdBySeller = CreateStringValue(
                sellersItemIdentification,
                InvoiceElementNames.InvoiceLineNames.ItemNames.SellersItemIdentificationNames.ID);

            var buyersItemIdentification = GetCacElement(
                item,
                InvoiceElementNames.InvoiceLineNames.ItemNames.BuyersItemIdentificationNames.BuyersItemIdentification);
            itemInfo.IdByBuyer = CreateStringValue(buyersItemIdentification,
                InvoiceElementNames.InvoiceLineNames.ItemNames.BuyersItemIdentificationNames.ID);

            // For example, a standard item identification with no scheme attribute yields an error
            // result. Its value is stored anyway, and the item does not fail.
            itemInfo.StandardId = CreateStandardId(item).BusinessValue;

            itemInfo.ClassificationIds = CreateClassificationIds(item).BusinessValue;

            var originCountry = GetCacElement(
                 item,
                 InvoiceElementNames.InvoiceLineNames.ItemNames.OriginCountryNames.OriginCountry);
            // The origin country code goes through the entity's setter, reading the identification
            // code from the origin-country element.
            itemInfo.SetOriginCoutryCode(CreateStringValue(
                                            originCountry,
                                            InvoiceElementNames.InvoiceLineNames.ItemNames.OriginCountryNames.IdentificationCode));

            itemInfo.Attributes = CreateAttributes(item).BusinessValue;

            return new BusinessResult<BEItemInfo>
            { BusinessValue = itemInfo };
        }

        // 標準商品識別子情報
        private static BusinessResult<BEICDIdInfo> CreateStandardId(XElement item)
        {
            // Checks three required parts in order: the identification element, its ID, and the
            // ID's scheme attribute. A missing part returns an error naming that part. The ID must
            // be found before its attribute can be read, which fixes the order.
            var standardId = new BEICDIdInfo();

            var standardItemIdentification = GetCacElement(
                item,
                InvoiceElementNames.InvoiceLineNames.ItemNames.StandardItemIdentificationNames.StandardItemIdentification);
            if (standardItemIdentification == null)
            {
                // エラーリターン
                return CreateErrorResult<BEICDIdInfo>(InvoiceElementNames.InvoiceLineNames.ItemNames.StandardItemIdentificationNames.StandardItemIdentification);
            }

            var id = GetCbcElement(
                standardItemIdentification,
                InvoiceElementNames.InvoiceLineNames.ItemNames.StandardItemIdentificationNames.ID);
            if (id == null)
            {
                // エラーリターン
                return CreateErrorResult<BEICDIdInfo>(InvoiceElementNames.InvoiceLineNames.ItemNames.StandardItemIdentificationNames.ID);
            }
            standardId.Id = CreateStringValue(id);

            var schemeId = GetAttribute(
                                    id,
                                    InvoiceElementNames.InvoiceLineNames.ItemNames.StandardItemIdentificationNames.IDAttributeSchemeID);
            if (schemeId == null)
            {
                // エラーリターン
                return CreateErrorResult<BEICDIdInfo>(InvoiceElementNames.InvoiceLineNames.ItemNames.StandardItemIdentificationNames.IDAttributeSchemeID);
            }
            standardId.SetSchemeCode(CreateStringAttributeValue(schemeId));

            return new BusinessResult<BEICDIdInfo>
            { BusinessValue = standardId };
        }

        // 「品目分類識別符情報」の配列
        private static BusinessResult<List<BEItemTypeIdInfo>> CreateClassificationIds(XElement item)
        {
            // Builds one entry per commodity-classification element that has both a classification
            // code and its list-id attribute. The list version attribute is optional. Elements
            // that fall short are skipped silently. The result is an error when there are no
            // elements or none qualifies.
            List<BEItemTypeIdInfo> itemTypeIdList = new List<BEItemTypeIdInfo>();

            var commodityClassifications = GetCacElements(
                item,
                InvoiceElementNames.InvoiceLineNames.ItemNames.CommodityClassificationNames.CommodityClassification);
            if (commodityClassifications == null || commodityClassifications.Count() == 0)
            {
                // エラーリターン
                return CreateErrorResult<List<BEItemTypeIdInfo>>(InvoiceElementNames.InvoiceLineNames.ItemNames.CommodityClassificationNames.CommodityClassification);
            }

            foreach (var commodityClassification in commodityClassifications)
            {
                var itemTypeIdComponent = new BEItemTypeIdInfo();

                var itemClassificationCode = GetCbcElement(
                    commodityClassification,
                    InvoiceElementNames.InvoiceLineNames.ItemNames.CommodityClassificationNames.ItemClassificationCode);
                // Example: the classifications (code with list ID), (code without list ID) and (no
                // code) give a single entry. The component created for each skipped element is
                // discarded.
                if (itemClassificationCode != null)
                {
                    itemTypeIdComponent.ClassificationId = CreateStringValue(itemClassificationCode);
                    var itemListIdentification = GetAttribute(
                        itemClassificationCode,
                        InvoiceElementNames.InvoiceLineNames.ItemNames.CommodityClassificationNames.ItemClassificationCodeAttributeListID);
                    if (itemListIdentification != null)
                    {
                        itemTypeIdComponent.SetSchemeCode(CreateStringAttributeValue(itemListIdentification));
                        // The version is read through the overload that takes the element and an
                        // attribute name, with no presence check, unlike the list ID, which is
                        // checked first.
                        itemTypeIdComponent.SchemeVersionId = CreateStringAttributeValue(
                                                            itemClassificationCode,
                                                            InvoiceElementNames.InvoiceLineNames.ItemNames.CommodityClassificationNames.ItemClassificationCodeAttributeListVersionID);

                        itemTypeIdList.Add(itemTypeIdComponent);
                    }
                }
            }

            // Reached when classification elements exist but none has both a code and a list ID.
            if (itemTypeIdList == null || itemTypeIdList.Count == 0)
            {
                // エラーリターン
                return CreateErrorResult<List<BEItemTypeIdInfo>>(InvoiceElementNames.InvoiceLineNames.ItemNames.CommodityClassificationNames.CommodityClassification);
            }

            return new BusinessResult<List<BEItemTypeIdInfo>>
            { BusinessValue = itemTypeIdList };
        }

    }
}
