/*
 * Builds the document-level AllowanceCharge, TaxTotal and LegalMonetaryTotal parts of the
 * electronic invoice XML from the prepared invoice data. Each part is a tree of InvoiceXmlElement
 * nodes created against one shared XmlDocument. A parent builder creates its container with
 * CreateXmlCacElement, calls one small creator per child in a fixed order, and adds each result
 * with AppendCbcChild, AppendCacChild or AppendCacChildren. Amount elements get their currencyID
 * attribute from a twin creator that reads the invoice currency, and most creators return an empty
 * element or attribute instead of failing when a value is missing, zero or unsupported. In these
 * builders, the only source of a non-Normal BusinessResult is the tax category code lookup, and
 * each level passes that failure up through CreateErrorResult.
 */
using TORMETO.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BusinessComponent;
using TORMETO.BaseFramework.BusinessComponent;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml;
using Newtonsoft.Json;
using System.Net.Http;

using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インボイスXML作成ツール
    /// </summary>
    public partial class ElectronicInvoiceTool
    {
        #region AllowanceCharge

        /// <summary>
        /// AllowanceCharge//ReasonCode要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>AllowanceCharge//ReasonCode要素</returns>
        private static InvoiceXmlElement CreateAllowanceChargeReasonCode(
            BEDocumentLevelAllowanceOrCharge target, XmlDocument xmlDocument)
        {
            // A ReasonType of None yields an empty ReasonCode element rather than no element at
            // all. Any other value writes ReasonTypeCode, the text held on the same record; the
            // enum value itself is never converted here.
            if (target.ReasonType == AllowanceOrChargeType.None)
            {
                // 値がnullの場合は空要素で返す。
                return CreateXmlCbcEmptyElement(xmlDocument,
                    ElectronicInvoiceTool.InvoiceElementNames.AllowanceChargeNames.AllowanceChargeReasonCode);
            }

            // The written code text comes only from ReasonTypeCode. This method does not look at
            // ReasonType beyond the None test, so the record must carry matching values in both
            // properties.
            return CreateXmlCbcElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.AllowanceChargeNames.AllowanceChargeReasonCode,
                target.ReasonTypeCode);
        }

        /// <summary>
        /// AllowanceCharge//Reason要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>AllowanceCharge//Reason要素</returns>
        private static InvoiceXmlElement CreateAllowanceChargeReason(
            BEDocumentLevelAllowanceOrCharge target, XmlDocument xmlDocument)
        {
            // IsNullOrWhiteSpace treats a null record, a null reason and a blank reason alike, so
            // Reason "   " gives an empty element. Non-blank text is passed on untrimmed, so "
            // Discount " keeps its surrounding spaces in the output.
            if (string.IsNullOrWhiteSpace(target?.Reason))
            {
                // 値がnullの場合は空要素で返す。
                return CreateXmlCbcEmptyElement(xmlDocument,
                    ElectronicInvoiceTool.InvoiceElementNames.AllowanceChargeNames.AllowanceChargeReason);
            }

            return CreateXmlCbcElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.AllowanceChargeNames.AllowanceChargeReason,
                target.Reason);
        }

        /// <summary>
        /// AllowanceCharge//MultiplierFactorNumeric(割増割引の率)要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>AllowanceCharge//MultiplierFactorNumeric要素</returns>
        private static InvoiceXmlElement CreateAllowanceChargeMultiplierFactorNumeric(
            BEDocumentLevelAllowanceOrCharge target, XmlDocument xmlDocument)
        {
            // Percentage and BaseAmount are tested together, and the factor is written only when
            // both are non-zero. CreateAllowanceChargeBaseAmount uses the identical test, so the
            // two elements are either both filled or both empty; for example, Percentage 10 with
            // BaseAmount 0 empties both.
            if (target == null || target.Percentage == 0 || target.BaseAmount == 0)
            {
                // 値がnullの場合は空要素で返す。
                return CreateXmlCbcEmptyElement(xmlDocument,
                    ElectronicInvoiceTool.InvoiceElementNames.AllowanceChargeNames.MultiplierFactorNumeric);
            }
            // The percentage is written with decimal.ToString() and no format. Its scale is kept
            // as stored, so 10.0 stays "10.0" and 10 stays "10". The invariant culture gives the
            // decimal point.
            return CreateXmlCbcElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.AllowanceChargeNames.MultiplierFactorNumeric,
                target.Percentage.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// AllowanceCharge//Amount要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>AllowanceCharge//Amount要素</returns>
        private static InvoiceXmlElement CreateAllowanceChargeAmount(
            BEDocumentLevelAllowanceOrCharge target, XmlDocument xmlDocument)
        {
            // Unlike the factor and the base amount, Amount has no branch to
            // CreateXmlCbcEmptyElement. A zero Amount still goes through the two-place helper, and
            // a null record is not checked before target.Amount is read.
            return CreateXmlCbcElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.AllowanceChargeNames.Amount,
                GetDecimalTextWith2DecimalPlaces(target.Amount));
        }

        /// <summary>
        /// AllowanceCharge//Amount要素attribute通貨IDを作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>AllowanceCharge//Amount//attribute通貨ID</returns>
        private static InvoiceXmlAttribute CreateAllowanceChargeAmountAttributeCurrencyId(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The currencyID is read from the invoice, not from the allowance record, so every
            // amount built in this file carries the single invoice currency. None and NotSupported
            // both give an empty attribute; InvoiceCurrencyCode is read only in the other cases.
            if (target == null || target.InvoiceCurrency == Currency.None || target.InvoiceCurrency == Currency.NotSupported)
            {
                // 値がnullの場合は空要素で返す。
                return CreateXmlCbcEmptyAttribute(xmlDocument,
                    ElectronicInvoiceTool.InvoiceElementNames.AllowanceChargeNames.AmountAttributeCurrencyID);
            }
            // The enum InvoiceCurrency only decides between the empty and the filled attribute.
            // The attribute text itself is the separate InvoiceCurrencyCode string.
            return CreateXmlCbcAttribute(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.AllowanceChargeNames.AmountAttributeCurrencyID,
                target.InvoiceCurrencyCode);
        }

        /// <summary>
        /// AllowanceCharge//BaseAmount要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>AllowanceCharge//BaseAmount要素</returns>
        private static InvoiceXmlElement CreateAllowanceChargeBaseAmount(
            BEDocumentLevelAllowanceOrCharge target, XmlDocument xmlDocument)
        {
            // This is the same condition as the multiplier factor. A record with a fixed Amount
            // but no percentage therefore leaves both BaseAmount and MultiplierFactorNumeric
            // empty.
            if (target == null || target.Percentage == 0 || target.BaseAmount == 0)
            {
                // 値がnullの場合は空要素で返す。
                return CreateXmlCbcEmptyElement(xmlDocument,
                    ElectronicInvoiceTool.InvoiceElementNames.AllowanceChargeNames.BaseAmount);
            }

            // Math.Floor drops the fraction toward negative infinity before formatting, so
            // BaseAmount 1234.56 is written as "1234" and -0.5 as "-1". Unlike Amount, this value
            // does not go through the two-place helper.
            return CreateXmlCbcElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.AllowanceChargeNames.BaseAmount,
                Math.Floor(target.BaseAmount).ToString());
        }

        /// <summary>
        /// AllowanceCharge//BaseAmount要素attribute通貨IDを作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>AllowanceCharge//BaseAmount要素attribute通貨ID</returns>
        private static InvoiceXmlAttribute CreateAllowanceChargeBaseAmountAttributeCurrencyId(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The same currency rule as the Amount attribute applies: None or NotSupported gives
            // an empty attribute. Here the invoice is dereferenced without a null test.
            if (target.InvoiceCurrency == Currency.None || target.InvoiceCurrency == Currency.NotSupported)
            {
                // 値がnullの場合は空要素で返す。
                return CreateXmlCbcEmptyAttribute(xmlDocument,
                    ElectronicInvoiceTool.InvoiceElementNames.AllowanceChargeNames.BaseAmountAttributeCurrencyID);
            }
            return CreateXmlCbcAttribute(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.AllowanceChargeNames.BaseAmountAttributeCurrencyID,
                target.InvoiceCurrencyCode);
        }

        /// <summary>
        /// AllowanceCharge//TaxCategory要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>AllowanceCharge//TaxCategory要素</returns>
        private static BusinessResult<InvoiceXmlElement> CreateAllowanceChargeTaxCategory(
            BEElectronicInvoice target, BEDocumentLevelAllowanceOrCharge documentLevelAllowanceOrCharge, XmlDocument xmlDocument)
        {
            // After the container is created, the children are appended in the order ID, Percent,
            // TaxScheme. ID and TaxScheme are appended with true as the second argument, and
            // Percent with false.
            InvoiceXmlElement result = CreateXmlCacElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.AllowanceChargeNames.TaxCategoryNames.TaxCategory);

            // ID
            BusinessResult<InvoiceXmlElement> id = CreateAllowanceChargeTaxCategoryId(documentLevelAllowanceOrCharge, xmlDocument);
            // A failed category lookup ends the build here. The partly built TaxCategory is
            // dropped, and the caller gets an error result made by CreateErrorResult from the
            // lookup's result instead of an element.
            if (id.Status != BusinessStatus.Normal)
            {
                return CreateErrorResult<InvoiceXmlElement>(id);
            }
            // ID is appended only after a Normal status, so a TaxCategory is returned only once
            // the category code has been found.
            result.AppendCbcChild(id.BusinessValue, true);

            // Percent
            result.AppendCbcChild(CreateAllowanceChargeTaxCategoryPercent(documentLevelAllowanceOrCharge, xmlDocument), false);

            // TaxScheme
            result.AppendCacChild(CreateAllowanceChargeTaxScheme(target, xmlDocument), true);

            // On success, the result keeps whatever Status a new BusinessResult starts with. Every
            // caller in this file compares Status with BusinessStatus.Normal, so that default has
            // to be Normal for the build to carry on.
            return new BusinessResult<InvoiceXmlElement>
            {
                BusinessValue = result
            };
        }

        /// <summary>
        /// AllowanceCharge//TaxCategory//ID要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>AllowanceCharge//TaxCategory//ID要素</returns>
        private static BusinessResult<InvoiceXmlElement> CreateAllowanceChargeTaxCategoryId(
            BEDocumentLevelAllowanceOrCharge target, XmlDocument xmlDocument)
        {
            // EInvoiceEnumTool maps the record's TAXCategory enum to the invoice category code
            // text. A non-Normal status from this mapping is the only way the AllowanceCharge tax
            // category can fail.
            BusinessResult<string> taxCategoryId = EInvoiceEnumTool.GetEInvoiceTAXCategoryCode(target.TAXCategory);
            if (taxCategoryId.Status != BusinessStatus.Normal)
            {
                // CreateErrorResult re-types the failed string result as an element result, so
                // CreateAllowanceChargeTaxCategory can pass it on without knowing where it came
                // from.
                return CreateErrorResult<InvoiceXmlElement>(taxCategoryId);
            }

            // On success, the code text returned by the lookup becomes the element content
            // unchanged.
            return new BusinessResult<InvoiceXmlElement>
            {
                BusinessValue = CreateXmlCbcElement(xmlDocument,
                    ElectronicInvoiceTool.InvoiceElementNames.AllowanceChargeNames.TaxCategoryNames.ID,
                    taxCategoryId.BusinessValue)
            };
        }

        /// <summary>
        /// AllowanceCharge//TaxCategory//Percent(割引・割増の対象となる消費税額の税率)要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>AllowanceCharge//TaxCategory//Percent要素</returns>
        private static InvoiceXmlElement CreateAllowanceChargeTaxCategoryPercent(
            BEDocumentLevelAllowanceOrCharge target, XmlDocument xmlDocument)
        {
            // Only a null record or a negative rate empties Percent. A rate of 0 is a real value,
            // so TAXRate 0 goes to GetDecimalText and is written instead of becoming an empty
            // element.
            if (target == null || target.TAXRate < 0)
            {
                return CreateXmlCbcEmptyElement(xmlDocument,
                    ElectronicInvoiceTool.InvoiceElementNames.AllowanceChargeNames.TaxCategoryNames.Percent);
            }
            return CreateXmlCbcElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.AllowanceChargeNames.TaxCategoryNames.Percent,
                GetDecimalText(target.TAXRate));
        }

        /// <summary>
        /// AllowanceCharge//TaxCategory//TaxScheme要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>AllowanceCharge//TaxCategory//TaxScheme要素</returns>
        private static InvoiceXmlElement CreateAllowanceChargeTaxScheme(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // TaxScheme is built from the invoice rather than the allowance record. Its one child
            // is the ID built by CreateAllowanceChargeTaxSchemeId.
            InvoiceXmlElement result = CreateXmlCacElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.AllowanceChargeNames.TaxCategoryNames.TaxSchemeNames.TaxScheme);

            // ID : "VAT" 固定
            result.AppendCbcChild(CreateAllowanceChargeTaxSchemeId(target, xmlDocument), true);

            // The element is returned directly, not wrapped in a BusinessResult, because no step
            // in it reports a status.
            return result;
        }

        /// <summary>
        /// AllowanceCharge//TaxCategory//TaxScheme//ID要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>AllowanceCharge//TaxCategory//TaxScheme//ID要素</returns>
        private static InvoiceXmlElement CreateAllowanceChargeTaxSchemeId(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            return CreateXmlCbcElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.AllowanceChargeNames.TaxCategoryNames.TaxSchemeNames.ID,
                "VAT");
        }
        #endregion // AllowanceCharge

        #region TaxTotal

        /// <summary>
        /// TaxTotal要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>TaxTotal要素</returns>
        private static BusinessResult<InvoiceXmlElement> CreateTaxTotal(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // TaxTotal holds one invoice-wide TaxAmount followed by the TaxSubtotal list. Because
            // TaxAmount is built first, a subtotal failure discards it together with the
            // container.
            InvoiceXmlElement result = CreateXmlCacElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.TaxTotalNames.TaxTotal);

            // TaxAmount
            InvoiceXmlElement taxAmount = CreateTaxTotalTaxAmount(target, xmlDocument);
            // The ?. operator skips both the append and the call that builds the currency
            // attribute when taxAmount is null. The second argument is the negation of
            // IsEmptyElement: false for an empty TaxAmount and true for a filled one.
            taxAmount?.AppendCbcAttribute(
                CreateTaxTotalTaxAmountAttributeCurrencyId(target, xmlDocument),
                !taxAmount.IsEmptyElement);
            // TaxAmount is appended with false as the second argument, while the subtotal list
            // below is appended with true.
            result.AppendCbcChild(taxAmount, false);

            // TaxSubTotals
            BusinessResult<List<InvoiceXmlElement>> taxSubTotals =
                CreateTaxSubtotals(target, xmlDocument);
            // Any failed subtotal fails the whole TaxTotal, and no partial list is appended.
            if (taxSubTotals.Status != BusinessStatus.Normal)
            {
                return CreateErrorResult<InvoiceXmlElement>(taxSubTotals);
            }
            // AppendCacChildren takes the whole list at once. When the invoice has no breakdowns,
            // the list holds one empty TaxSubtotal rather than nothing.
            result.AppendCacChildren(taxSubTotals.BusinessValue, true);

            return new BusinessResult<InvoiceXmlElement>
            {
                BusinessValue = result
            };
        }

        /// <summary>
        /// TaxTotal//TaxAmount要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>TaxTotal//TaxAmount要素</returns>
        private static InvoiceXmlElement CreateTaxTotalTaxAmount(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The invoice-wide tax is taken as stored in DocumentTotal.InvoiceTotalTAXAmount. It
            // is not summed from the breakdowns, so it agrees with the subtotals only if the
            // prepared data agree.
            return CreateXmlCbcElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.TaxTotalNames.TaxAmount,
                GetDecimalTextWith2DecimalPlaces(target.DocumentTotal.InvoiceTotalTAXAmount));
        }

        /// <summary>
        /// TaxTotal//TaxAmount要素attribute通貨IDを作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>TaxTotal//TaxAmount//attribute通貨ID</returns>
        private static InvoiceXmlAttribute CreateTaxTotalTaxAmountAttributeCurrencyId(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // None or NotSupported gives an empty attribute; for example, an invoice in any other
            // currency gets its InvoiceCurrencyCode here.
            if (target.InvoiceCurrency == Currency.None || target.InvoiceCurrency == Currency.NotSupported)
            {
                // 値がnullの場合は空要素で返す。
                return CreateXmlCbcEmptyAttribute(xmlDocument,
                    ElectronicInvoiceTool.InvoiceElementNames.TaxTotalNames.TaxAmountAttributeCurrencyID);
            }
            return CreateXmlCbcAttribute(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.TaxTotalNames.TaxAmountAttributeCurrencyID,
                target.InvoiceCurrencyCode);
        }

        /// <summary>
        /// TaxTotal//TaxSubtotal要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>TaxTotal//TaxSubtotal要素</returns>
        private static BusinessResult<List<InvoiceXmlElement>> CreateTaxSubtotals(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // A null or empty TaxBreakdowns list is not an error. It produces a list with exactly
            // one empty TaxSubtotal element, so the caller always receives at least one entry.
            if (target.TaxBreakdowns == null || target.TaxBreakdowns.Count == 0)
            {
                List<InvoiceXmlElement> result = new List<InvoiceXmlElement>();
                result.Add(CreateXmlCacEmptyElement(xmlDocument,
                    ElectronicInvoiceTool.InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxSubtotal));
                // This branch always reports success; no category lookup runs when there are no
                // breakdowns.
                return new BusinessResult<List<InvoiceXmlElement>>
                {
                    BusinessValue = result
                };
            }

            // 消費税マスタごと
            List<InvoiceXmlElement> resultsForEachTaxMaster = new List<InvoiceXmlElement>();
            // One TaxSubtotal is built per breakdown, in list order. With two breakdowns, for
            // example a standard and a reduced rate, the output holds two subtotals in that same
            // order.
            foreach (BETaxBreakdown taxBreakdown in target.TaxBreakdowns)
            {
                BusinessResult<InvoiceXmlElement> taxSubTotal =
                    CreateTaxSubtotal(target, taxBreakdown, xmlDocument);
                // The first failing breakdown stops the loop. Subtotals already built for earlier
                // breakdowns are dropped along with the list, and only the error is returned.
                if (taxSubTotal.Status != BusinessStatus.Normal)
                {
                    return CreateErrorResult<List<InvoiceXmlElement>>(taxSubTotal);
                }

                // Only successful subtotals reach this line, so the returned list never mixes
                // elements with error results.
                resultsForEachTaxMaster.Add(taxSubTotal.BusinessValue);
            }

            return new BusinessResult<List<InvoiceXmlElement>>
            {
                BusinessValue = resultsForEachTaxMaster
            };
        }

        /// <summary>
        /// TaxTotal//TaxSubtotal要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="taxBreakdown">TaxTotalに表示するために整形された消費税情報。</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>TaxTotal//TaxSubtotal要素</returns>
        private static BusinessResult<InvoiceXmlElement> CreateTaxSubtotal(
            BEElectronicInvoice target, BETaxBreakdown taxBreakdown, XmlDocument xmlDocument)
        {
            // The children are appended as TaxableAmount, TaxAmount and TaxCategory, all with
            // true. The amounts and the category come from the breakdown, while the currency
            // attributes and TaxScheme come from the invoice.
            InvoiceXmlElement result = CreateXmlCacElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxSubtotal);

            // TaxableAmount
            InvoiceXmlElement taxableAmount = CreateTaxSubtotalTaxableAmount(taxBreakdown, xmlDocument);
            // As in CreateTaxTotal, ?. skips the attribute creator when the element is null, and
            // the second argument is true only when the element is not empty.
            taxableAmount?.AppendCbcAttribute(
                CreateTaxSubtotalTaxableAmountAttributeCurrencyId(target, xmlDocument),
                !taxableAmount.IsEmptyElement);
            result.AppendCbcChild(taxableAmount, true);

            // TaxAmount
            InvoiceXmlElement taxAmount = CreateTaxSubtotalTaxAmount(taxBreakdown, xmlDocument);
            // TaxAmount follows the same pattern, with its own currency attribute creator that
            // applies the same None/NotSupported rule.
            taxAmount?.AppendCbcAttribute(
                CreateTaxSubtotalTaxAmountAttributeCurrencyId(target, xmlDocument),
                !taxAmount.IsEmptyElement);
            result.AppendCbcChild(taxAmount, true);

            // TaxCategory
            BusinessResult<InvoiceXmlElement> taxCategory =
                CreateTaxCategory(target, taxBreakdown, xmlDocument);
            // Only the category can fail within a subtotal. Its error replaces the whole
            // TaxSubtotal, and CreateTaxSubtotals then stops its loop.
            if (taxCategory.Status != BusinessStatus.Normal)
            {
                return CreateErrorResult<InvoiceXmlElement>(taxCategory);
            }
            // TaxCategory is appended last, after both amounts, and only when its lookup
            // succeeded.
            result.AppendCacChild(taxCategory.BusinessValue, true);

            return new BusinessResult<InvoiceXmlElement>
            {
                BusinessValue = result
            };
        }

        /// <summary>
        /// TaxTotal//TaxSubtotal//TaxableAmount要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>TaxTotal//TaxSubtotal//TaxableAmount要素</returns>
        private static InvoiceXmlElement CreateTaxSubtotalTaxableAmount(
            BETaxBreakdown target, XmlDocument xmlDocument)
        {
            // The taxable amount uses plain decimal.ToString(), not the two-place helper. The
            // stored scale is kept, so 1000 is written as "1000" and 1000.5 as "1000.5". The
            // invariant culture gives the decimal point.
            return CreateXmlCbcElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxableAmount,
                target.TaxableAmount.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// TaxTotal//TaxSubtotal//TaxableAmount要素attribute通貨IDを作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>TaxTotal//TaxSubtotal//TaxableAmount//attribute通貨ID</returns>
        private static InvoiceXmlAttribute CreateTaxSubtotalTaxableAmountAttributeCurrencyId(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The taxable amount's currency follows the invoice, not the breakdown, so all
            // subtotals share one currencyID value.
            if (target.InvoiceCurrency == Currency.None || target.InvoiceCurrency == Currency.NotSupported)
            {
                // 値がnullの場合は空要素で返す。
                return CreateXmlCbcEmptyAttribute(xmlDocument,
                    ElectronicInvoiceTool.InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxableAmountAttributeCurrencyID);
            }
            return CreateXmlCbcAttribute(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxableAmountAttributeCurrencyID,
                target.InvoiceCurrencyCode);
        }

        /// <summary>
        /// TaxTotal//TaxSubtotal//TaxAmount要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>TaxTotal//TaxSubtotal//TaxAmount要素</returns>
        private static InvoiceXmlElement CreateTaxSubtotalTaxAmount(
            BETaxBreakdown target, XmlDocument xmlDocument)
        {
            // The per-category tax is formatted by GetTaxAmountText, which is a different helper
            // from the two-place one used for the invoice-wide TaxAmount in
            // CreateTaxTotalTaxAmount.
            return CreateXmlCbcElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxAmount,
                GetTaxAmountText(target.TaxAmount));
        }

        /// <summary>
        /// TaxTotal//TaxSubtotal//TaxAmount要素attribute通貨IDを作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>TaxTotal//TaxSubtotal//TaxAmount//attribute通貨ID</returns>
        private static InvoiceXmlAttribute CreateTaxSubtotalTaxAmountAttributeCurrencyId(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The rule is the same as for TaxableAmount: an empty attribute for None or
            // NotSupported, and InvoiceCurrencyCode otherwise.
            if (target.InvoiceCurrency == Currency.None || target.InvoiceCurrency == Currency.NotSupported)
            {
                // 値がnullの場合は空要素で返す。
                return CreateXmlCbcEmptyAttribute(xmlDocument,
                    ElectronicInvoiceTool.InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxAmountAttributeCurrencyID);
            }
            return CreateXmlCbcAttribute(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxAmountAttributeCurrencyID,
                target.InvoiceCurrencyCode);
        }

        /// <summary>
        /// TaxTotal//TaxSubtotal//TaxCategory要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="taxBreakdown">TaxTotalに表示するために整形された消費税情報。</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>TaxTotal//TaxSubtotal//TaxCategory要素</returns>
        private static BusinessResult<InvoiceXmlElement> CreateTaxCategory(
            BEElectronicInvoice target, BETaxBreakdown taxBreakdown, XmlDocument xmlDocument)
        {
            // This is built the same way as the AllowanceCharge TaxCategory: ID, Percent,
            // TaxScheme, with the same true/false arguments. The category and rate are read from
            // the breakdown instead of an allowance record.
            InvoiceXmlElement result = CreateXmlCacElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxCategoryNames.TaxCategory);

            // ID
            BusinessResult<InvoiceXmlElement> id = CreateTaxCategoryId(taxBreakdown, xmlDocument);
            // A failed lookup returns before Percent and TaxScheme are built, so no half-filled
            // TaxCategory leaves this method.
            if (id.Status != BusinessStatus.Normal)
            {
                return CreateErrorResult<InvoiceXmlElement>(id);
            }
            result.AppendCbcChild(id.BusinessValue, true);

            // Percent
            result.AppendCbcChild(CreateTaxCategoryPercent(taxBreakdown, xmlDocument), false);

            // TaxScheme
            result.AppendCacChild(CreateTaxCategoryTaxScheme(target, xmlDocument), true);

            return new BusinessResult<InvoiceXmlElement>
            {
                BusinessValue = result
            };
        }

        /// <summary>
        /// TaxTotal//TaxSubtotal//TaxCategory//ID要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>TaxTotal//TaxSubtotal//TaxCategory//ID要素</returns>
        private static BusinessResult<InvoiceXmlElement> CreateTaxCategoryId(
            BETaxBreakdown target, XmlDocument xmlDocument)
        {
            // This uses the same EInvoiceEnumTool lookup as CreateAllowanceChargeTaxCategoryId,
            // applied here to the breakdown's TAXCategory.
            BusinessResult<string> eInvoiceTAXCategoryCode = EInvoiceEnumTool.GetEInvoiceTAXCategoryCode(
                target.TAXCategory);
            if (eInvoiceTAXCategoryCode.Status != BusinessStatus.Normal)
            {
                // This error travels up through CreateTaxCategory, CreateTaxSubtotal,
                // CreateTaxSubtotals and CreateTaxTotal, each re-wrapping it with
                // CreateErrorResult.
                return CreateErrorResult<InvoiceXmlElement>(eInvoiceTAXCategoryCode);
            }
            return new BusinessResult<InvoiceXmlElement>
            {
                BusinessValue = CreateXmlCbcElement(xmlDocument,
                    ElectronicInvoiceTool.InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxCategoryNames.ID,
                    eInvoiceTAXCategoryCode.BusinessValue)
            };
        }

        /// <summary>
        /// TaxTotal//TaxSubtotal//TaxCategory//Percent要素を作成する。
        /// </summary>
        /// <param name="target">TaxTotalに表示するために整形された消費税情報。</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>TaxTotal//TaxSubtotal//TaxCategory//Percent要素</returns>
        private static InvoiceXmlElement CreateTaxCategoryPercent(
            BETaxBreakdown target, XmlDocument xmlDocument)
        {
            // Percent is emptied for a null breakdown, a negative rate, or the OutsideScope
            // category. OutsideScope is tested even when a rate is set, so OutsideScope with
            // TaxRate 10 still gives an empty Percent, while any other category with rate 0 writes
            // the 0.
            if (target == null || target.TaxRate < 0 ||
                target.TAXCategory == EInvoiceTAXCategory.OutsideScope)
            {
                // 値がnullの場合は空要素で返す。
                return CreateXmlCbcEmptyElement(xmlDocument,
                    ElectronicInvoiceTool.InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxCategoryNames.Percent);
            }
            return CreateXmlCbcElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxCategoryNames.Percent,
                GetDecimalText(target.TaxRate));
        }

        /// <summary>
        /// TaxTotal//TaxSubtotal//TaxCategory//TaxScheme要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>TaxTotal//TaxSubtotal//TaxCategory//TaxScheme要素</returns>
        private static InvoiceXmlElement CreateTaxCategoryTaxScheme(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // This is built the same way as the AllowanceCharge TaxScheme, with the fixed ID as
            // its only child.
            InvoiceXmlElement result = CreateXmlCacElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxCategoryNames.TaxSchemeNames.TaxScheme);

            // ID : "VAT" 固定
            result.AppendCbcChild(CreateTaxCategoryTaxSchemeId(target, xmlDocument), true);

            return result;
        }

        /// <summary>
        /// TaxTotal//TaxSubtotal//TaxCategory//TaxScheme//ID要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>TaxTotal//TaxSubtotal//TaxCategory//TaxScheme//ID要素</returns>
        private static InvoiceXmlElement CreateTaxCategoryTaxSchemeId(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            return CreateXmlCbcElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxCategoryNames.TaxSchemeNames.ID,
                "VAT");
        }
        #endregion // TaxTotal

        #region LegalMonetaryTotal

        /// <summary>
        /// LegalMonetaryTotal要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>LegalMonetaryTotal要素</returns>
        private static InvoiceXmlElement CreateLegalMonetaryTotal(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // LegalMonetaryTotal is assembled from eight amounts in a fixed sequence:
            // LineExtension, TaxExclusive, TaxInclusive, AllowanceTotal, ChargeTotal, Prepaid,
            // PayableRounding and Payable. Each amount gets its currencyID from a matching creator
            // before it is appended.
            InvoiceXmlElement result = CreateXmlCacElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.LegalMonetaryTotalNames.LegalMonetaryTotal);

            // LineExtensionAmount
            InvoiceXmlElement lineExtensionAmount = CreateLegalMonetaryTotalLineExtensionAmount(target, xmlDocument);
            // Every amount repeats the same three steps: build the element, attach the currency
            // attribute through ?. with the negation of IsEmptyElement, then append it.
            lineExtensionAmount?.AppendCbcAttribute(
                CreateLegalMonetaryTotalLineExtensionAmountAttributeCurrencyId(target, xmlDocument),
                !lineExtensionAmount.IsEmptyElement);
            // LineExtensionAmount, TaxExclusiveAmount, TaxInclusiveAmount and PayableAmount are
            // appended with true. The allowance, charge, prepaid and rounding amounts are appended
            // with false.
            result.AppendCbcChild(lineExtensionAmount, true);

            // TaxExclusiveAmount
            InvoiceXmlElement taxExclusiveAmount = CreateLegalMonetaryTotalTaxExclusiveAmount(target, xmlDocument);
            taxExclusiveAmount?.AppendCbcAttribute(
                CreateLegalMonetaryTotalTaxExclusiveAmountAttributeCurrencyId(target, xmlDocument),
                !taxExclusiveAmount.IsEmptyElement);
            result.AppendCbcChild(taxExclusiveAmount, true);

            // TaxInclusiveAmount
            InvoiceXmlElement taxInclusiveAmount = CreateLegalMonetaryTotalTaxInclusiveAmount(target, xmlDocument);
            taxInclusiveAmount?.AppendCbcAttribute(
                CreateLegalMonetaryTotalTaxInclusiveAmountAttributeCurrencyId(target, xmlDocument),
                !taxInclusiveAmount.IsEmptyElement);
            result.AppendCbcChild(taxInclusiveAmount, true);

            // AllowanceTotalAmount
            InvoiceXmlElement allowanceTotalAmount = CreateLegalMonetaryTotalAllowanceTotalAmount(target, xmlDocument);
            allowanceTotalAmount?.AppendCbcAttribute(
                CreateLegalMonetaryTotalAllowanceTotalAmountAttributeCurrencyId(target, xmlDocument),
                !allowanceTotalAmount.IsEmptyElement);
            // This is appended with false, like ChargeTotalAmount, PrepaidAmount and
            // PayableRoundingAmount below.
            result.AppendCbcChild(allowanceTotalAmount, false);

            // ChargeTotalAmount
            InvoiceXmlElement chargeTotalAmount = CreateLegalMonetaryTotalChargeTotalAmount(target, xmlDocument);
            chargeTotalAmount?.AppendCbcAttribute(
                CreateLegalMonetaryTotalChargeTotalAmountAttributeCurrencyId(target, xmlDocument),
                !chargeTotalAmount.IsEmptyElement);
            result.AppendCbcChild(chargeTotalAmount, false);

            // PrepaidAmount
            InvoiceXmlElement prepaidAmount = CreateLegalMonetaryTotalPrepaidAmount(target, xmlDocument);
            prepaidAmount?.AppendCbcAttribute(
                CreateLegalMonetaryTotalPrepaidAmountAttributeCurrencyId(target, xmlDocument),
                !prepaidAmount.IsEmptyElement);
            result.AppendCbcChild(prepaidAmount, false);

            // PayableRoundingAmount
            InvoiceXmlElement payableRoundingAmount = CreateLegalMonetaryTotalPayableRoundingAmount(target, xmlDocument);
            // The rounding amount follows the same build, attach and append steps as the other
            // totals, and is appended with false.
            payableRoundingAmount?.AppendCbcAttribute(
                CreateLegalMonetaryTotalPayableRoundingAmountAttributeCurrencyId(target, xmlDocument),
                !payableRoundingAmount.IsEmptyElement);
            result.AppendCbcChild(payableRoundingAmount, false);

            // PayableAmount
            InvoiceXmlElement payableAmount = CreateLegalMonetaryTotalPayableAmount(target, xmlDocument);
            payableAmount?.AppendCbcAttribute(
                CreateLegalMonetaryTotalPayableAmountAttributeCurrencyId(target, xmlDocument),
                !payableAmount.IsEmptyElement);
            // PayableAmount is the last child and is appended with true, like the first three
            // totals.
            result.AppendCbcChild(payableAmount, true);

            // This is returned as a bare element rather than a BusinessResult, since every creator
            // called here returns InvoiceXmlElement and none reports a status.
            return result;
        }

        /// <summary>
        /// LegalMonetaryTotal//LineExtensionAmount要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>LegalMonetaryTotal//LineExtensionAmount要素</returns>
        private static InvoiceXmlElement CreateLegalMonetaryTotalLineExtensionAmount(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The line net total is written with two decimal places, like TaxExclusiveAmount below.
            return CreateXmlCbcElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.LegalMonetaryTotalNames.LineExtensionAmount,
                GetDecimalTextWith2DecimalPlaces(target.DocumentTotal.InvoiceLineNetAmountTotal));
        }

        /// <summary>
        /// LegalMonetaryTotal//LineExtensionAmount要素attribute通貨IDを作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>LegalMonetaryTotal//LineExtensionAmount//attribute通貨ID</returns>
        private static InvoiceXmlAttribute CreateLegalMonetaryTotalLineExtensionAmountAttributeCurrencyId(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // None or NotSupported gives an empty attribute; any other currency writes
            // InvoiceCurrencyCode.
            if (target.InvoiceCurrency == Currency.None || target.InvoiceCurrency == Currency.NotSupported)
            {
                // 値がnullの場合は空要素で返す。
                return CreateXmlCbcEmptyAttribute(xmlDocument,
                    ElectronicInvoiceTool.InvoiceElementNames.LegalMonetaryTotalNames.LineExtensionAmountAttributeCurrencyID);
            }
            return CreateXmlCbcAttribute(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.LegalMonetaryTotalNames.LineExtensionAmountAttributeCurrencyID,
                target.InvoiceCurrencyCode);
        }

        /// <summary>
        /// LegalMonetaryTotal//TaxExclusiveAmount要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>LegalMonetaryTotal//TaxExclusiveAmount要素</returns>
        private static InvoiceXmlElement CreateLegalMonetaryTotalTaxExclusiveAmount(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The tax-exclusive total is read from DocumentTotal.InvoiceTotalAmountWithoutTAX as
            // stored. No arithmetic here ties it to the line total, the allowances or the charges.
            return CreateXmlCbcElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.LegalMonetaryTotalNames.TaxExclusiveAmount,
                GetDecimalTextWith2DecimalPlaces(target.DocumentTotal.InvoiceTotalAmountWithoutTAX));
        }

        /// <summary>
        /// LegalMonetaryTotal//TaxExclusiveAmount要素attribute通貨IDを作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>LegalMonetaryTotal//TaxExclusiveAmount//attribute通貨ID</returns>
        private static InvoiceXmlAttribute CreateLegalMonetaryTotalTaxExclusiveAmountAttributeCurrencyId(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // This uses the same currency rule as the line total, so the amounts in
            // LegalMonetaryTotal all carry one currencyID value.
            if (target.InvoiceCurrency == Currency.None || target.InvoiceCurrency == Currency.NotSupported)
            {
                // 値がnullの場合は空要素で返す。
                return CreateXmlCbcEmptyAttribute(xmlDocument,
                    ElectronicInvoiceTool.InvoiceElementNames.LegalMonetaryTotalNames.TaxExclusiveAmountAttributeCurrencyID);
            }
            return CreateXmlCbcAttribute(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.LegalMonetaryTotalNames.TaxExclusiveAmountAttributeCurrencyID,
                target.InvoiceCurrencyCode);
        }

        /// <summary>
        /// LegalMonetaryTotal//TaxInclusiveAmount要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>LegalMonetaryTotal//TaxInclusiveAmount要素</returns>
        private static InvoiceXmlElement CreateLegalMonetaryTotalTaxInclusiveAmount(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The tax-inclusive total is written with two decimal places, as is the line total
            // above.
            return CreateXmlCbcElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.LegalMonetaryTotalNames.TaxInclusiveAmount,
                GetDecimalTextWith2DecimalPlaces(target.DocumentTotal.InvoiceTotalAmountWithTAX));
        }

        /// <summary>
        /// LegalMonetaryTotal//TaxInclusiveAmount要素attribute通貨IDを作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>LegalMonetaryTotal//TaxInclusiveAmount//attribute通貨ID</returns>
        private static InvoiceXmlAttribute CreateLegalMonetaryTotalTaxInclusiveAmountAttributeCurrencyId(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The tax-inclusive total's attribute follows the same None/NotSupported rule as the
            // other totals.
            if (target.InvoiceCurrency == Currency.None || target.InvoiceCurrency == Currency.NotSupported)
            {
                // 値がnullの場合は空要素で返す。
                return CreateXmlCbcEmptyAttribute(xmlDocument,
                    ElectronicInvoiceTool.InvoiceElementNames.LegalMonetaryTotalNames.TaxInclusiveAmountAttributeCurrencyID);
            }
            return CreateXmlCbcAttribute(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.LegalMonetaryTotalNames.TaxInclusiveAmountAttributeCurrencyID,
                target.InvoiceCurrencyCode);
        }

        /// <summary>
        /// LegalMonetaryTotal//AllowanceTotalAmount要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>LegalMonetaryTotal//AllowanceTotalAmount要素</returns>
        private static InvoiceXmlElement CreateLegalMonetaryTotalAllowanceTotalAmount(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The allowance total is taken from DocumentTotal.AllowancesOnDocumentLevelTotal, not
            // summed from the AllowanceCharge elements built above. There is no empty branch, so a
            // zero total is still passed to the helper.
            return CreateXmlCbcElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.LegalMonetaryTotalNames.AllowanceTotalAmount,
                GetDecimalTextWith2DecimalPlaces(target.DocumentTotal.AllowancesOnDocumentLevelTotal));
        }

        /// <summary>
        /// LegalMonetaryTotal//AllowanceTotalAmount要素attribute通貨IDを作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>LegalMonetaryTotal//AllowanceTotalAmount//attribute通貨ID</returns>
        private static InvoiceXmlAttribute CreateLegalMonetaryTotalAllowanceTotalAmountAttributeCurrencyId(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The allowance total carries the invoice currency, or an empty attribute for None or
            // NotSupported.
            if (target.InvoiceCurrency == Currency.None || target.InvoiceCurrency == Currency.NotSupported)
            {
                // 値がnullの場合は空要素で返す。
                return CreateXmlCbcEmptyAttribute(xmlDocument,
                    ElectronicInvoiceTool.InvoiceElementNames.LegalMonetaryTotalNames.AllowanceTotalAmountAttributeCurrencyID);
            }
            return CreateXmlCbcAttribute(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.LegalMonetaryTotalNames.AllowanceTotalAmountAttributeCurrencyID,
                target.InvoiceCurrencyCode);
        }

        /// <summary>
        /// LegalMonetaryTotal//ChargeTotalAmount要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>LegalMonetaryTotal//ChargeTotalAmount要素</returns>
        private static InvoiceXmlElement CreateLegalMonetaryTotalChargeTotalAmount(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The charge total is read from DocumentTotal.ChargesOnDocumentLevelTotal as stored.
            // As with the allowance total, a zero value has no separate empty branch.
            return CreateXmlCbcElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.LegalMonetaryTotalNames.ChargeTotalAmount,
                GetDecimalTextWith2DecimalPlaces(target.DocumentTotal.ChargesOnDocumentLevelTotal));
        }

        /// <summary>
        /// LegalMonetaryTotal//ChargeTotalAmount要素attribute通貨IDを作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>LegalMonetaryTotal//ChargeTotalAmount//attribute通貨ID</returns>
        private static InvoiceXmlAttribute CreateLegalMonetaryTotalChargeTotalAmountAttributeCurrencyId(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            if (target.InvoiceCurrency == Currency.None || target.InvoiceCurrency == Currency.NotSupported)
            {
                // 値がnullの場合は空要素で返す。
                return CreateXmlCbcEmptyAttribute(xmlDocument,
                    ElectronicInvoiceTool.InvoiceElementNames.LegalMonetaryTotalNames.ChargeTotalAmountAttributeCurrencyID);
            }
            // In this branch InvoiceCurrency is neither None nor NotSupported, so the invoice's
            // code text becomes the charge total's currencyID.
            return CreateXmlCbcAttribute(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.LegalMonetaryTotalNames.ChargeTotalAmountAttributeCurrencyID,
                target.InvoiceCurrencyCode);
        }

        /// <summary>
        /// LegalMonetaryTotal//PrepaidAmount要素を作成する。
        /// </summary>
        /// <param name="target">電子インボイス用に整形された請求書データ</param>
        /// <param name="xmlDocument">出力先のxmlドキュメント</param>
        /// <returns>LegalMonetaryTotal//PrepaidAmount要素</returns>
        private static InvoiceXmlElement CreateLegalMonetaryTotalPrepaidAmount(
            BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The paid amount is written with two decimal places, like the other totals.
            return CreateXmlCbcElement(xmlDocument,
                ElectronicInvoiceTool.InvoiceElementNames.LegalMonetaryTotalNames.PrepaidAmount,
                GetDecimalTextWith2DecimalPlaces(target.DocumentTotal.PaidAmount));
        }
        #endregion // LegalMonetaryTotal
    }
}
