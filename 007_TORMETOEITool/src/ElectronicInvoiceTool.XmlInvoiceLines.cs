/*
 * Builds the invoice-line part of an XML invoice with cbc and cac elements, plus the
 * monetary-total currency attributes and amounts, from a BEElectronicInvoice. CreateInvoiceLines
 * walks the invoice's lines and calls CreateInvoiceLine, which assembles one cac InvoiceLine by
 * calling the per-field helpers below in a fixed order and appending what they return. The same
 * XmlDocument is passed down every call, so all created nodes belong to one document. When a
 * source value is blank, zero or unsupported, the helpers usually return an explicit empty element
 * or attribute rather than null, and the parent decides what to do with it. The only failure
 * reported through BusinessResult comes from CreateItem, and it travels up to end the whole line
 * list.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.EntityAttribute;
using TORMETO.BusinessComponent.Services;

namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インボイスを作成するツールクラス
    /// </summary>
    public partial class ElectronicInvoiceTool
    {
        /// <summary>
        /// XMLインボイスの属性を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlAttribute CreateLegalMonetaryTotalPrepaidAmountAttributeCurrencyId(BEElectronicInvoice target, System.Xml.XmlDocument xmlDocument)
        {
            // An InvoiceCurrency of 0 (the unset enum value) or NotSupported has no code to write,
            // so an empty cbc attribute is returned instead of null, which keeps the return value
            // non-null in every case.
            if (target.InvoiceCurrency == 0 || target.InvoiceCurrency == Currency.NotSupported)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.LegalMonetaryTotalNames.PrepaidAmountAttributeCurrencyID);
            }
            // Otherwise the value written is InvoiceCurrencyCode, not the enum itself; every
            // currencyID attribute in this file reads this same invoice-level property.
            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.LegalMonetaryTotalNames.PrepaidAmountAttributeCurrencyID, target.InvoiceCurrencyCode);
        }

        /// <summary>
        /// XMLインボイスの要素を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateLegalMonetaryTotalPayableRoundingAmount(BEElectronicInvoice target, System.Xml.XmlDocument xmlDocument)
        {
            // The rounding amount keeps two decimal places through the shared helper, like
            // PayableAmount.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.LegalMonetaryTotalNames.PayableRoundingAmount, GetDecimalTextWith2DecimalPlaces(target.DocumentTotal.RoundingAmount));
        }

        /// <summary>
        /// XMLインボイスの属性を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlAttribute CreateLegalMonetaryTotalPayableRoundingAmountAttributeCurrencyId(BEElectronicInvoice target, System.Xml.XmlDocument xmlDocument)
        {
            // Same rule as the prepaid amount: 0 or NotSupported gives an empty attribute, and any
            // other currency gives its code. The monetary-total variants differ only in the
            // attribute name they use.
            if (target.InvoiceCurrency == 0 || target.InvoiceCurrency == Currency.NotSupported)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.LegalMonetaryTotalNames.PayableRoundingAmountAttributeCurrencyID);
            }
            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.LegalMonetaryTotalNames.PayableRoundingAmountAttributeCurrencyID, target.InvoiceCurrencyCode);
        }

        /// <summary>
        /// XMLインボイスの要素を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateLegalMonetaryTotalPayableAmount(BEElectronicInvoice target, System.Xml.XmlDocument xmlDocument)
        {
            // PayableAmount is taken directly from DocumentTotal.AmountDueForPayment rather than
            // summed from the lines here, and uses the same two-decimal helper as the rounding
            // amount.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.LegalMonetaryTotalNames.PayableAmount, GetDecimalTextWith2DecimalPlaces(target.DocumentTotal.AmountDueForPayment));
        }

        /// <summary>
        /// XMLインボイスの属性を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlAttribute CreateLegalMonetaryTotalPayableAmountAttributeCurrencyId(BEElectronicInvoice target, System.Xml.XmlDocument xmlDocument)
        {
            // Follows the same 0/NotSupported rule, so each monetary total shown here carries
            // either the invoice currency code or an empty attribute, never a different currency.
            if (target.InvoiceCurrency == 0 || target.InvoiceCurrency == Currency.NotSupported)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.LegalMonetaryTotalNames.PayableAmountAttributeCurrencyID);
            }
            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.LegalMonetaryTotalNames.PayableAmountAttributeCurrencyID, target.InvoiceCurrencyCode);
        }

        /// <summary>
        /// XMLインボイスの要素を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static BusinessResult<System.Collections.Generic.List<InvoiceXmlElement>> CreateInvoiceLines(BEElectronicInvoice target, System.Xml.XmlDocument xmlDocument)
        {
            // A null or empty line list does not give an empty list. The result holds a single
            // empty cac InvoiceLine element, so the caller always receives at least one element.
            if (target.InvoiceLines == null || target.InvoiceLines.Count == 0)
            {
                return new BusinessResult<System.Collections.Generic.List<InvoiceXmlElement>>
                {
                    BusinessValue = new System.Collections.Generic.List<InvoiceXmlElement>
                    {
                        CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.InvoiceLine)
                    },
                };
            }

            // Lines are converted in list order, so the InvoiceLine elements appear in the same
            // order as target.InvoiceLines.
            System.Collections.Generic.List<InvoiceXmlElement> invoiceLines = new System.Collections.Generic.List<InvoiceXmlElement>();
            foreach (BEElectronicInvoiceLine electronicInvoiceLine in target.InvoiceLines)
            {
                BusinessResult<InvoiceXmlElement> invoiceLine = CreateInvoiceLine(target, electronicInvoiceLine, xmlDocument);
                // The first line that fails ends the loop. Elements already built for earlier
                // lines are dropped, and that line's error is rewrapped for the list result type.
                // Example: with three lines where the second fails, the third is never built and
                // only the error is returned.
                if (invoiceLine.Status != BusinessStatus.Success)
                {
                    return CreateErrorResult<System.Collections.Generic.List<InvoiceXmlElement>>(invoiceLine);
                }
                invoiceLines.Add(invoiceLine.BusinessValue);
            }
            // On success the list has exactly one element per source line. Only BusinessValue is
            // set here, as in the empty-list branch.
            return new BusinessResult<System.Collections.Generic.List<InvoiceXmlElement>>
            {
                BusinessValue = invoiceLines,
            };
        }

        /// <summary>
        /// XMLインボイスを作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="electronicInvoiceLine"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static BusinessResult<InvoiceXmlElement> CreateInvoiceLine(BEElectronicInvoice target, BEElectronicInvoiceLine electronicInvoiceLine, System.Xml.XmlDocument xmlDocument)
        {
            // Children are appended in a fixed order below, and that order becomes their order in
            // the output XML. Moving a call therefore reorders the elements in the line.
            InvoiceXmlElement invoiceLine = CreateXmlCacElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.InvoiceLine);
            // ID is appended with the one-argument form, while Note and most later children get an
            // extra false argument. CreateInvoiceLineId can still return an empty placeholder,
            // which reaches this append unchanged.
            invoiceLine.AppendCbcChild(CreateInvoiceLineId(electronicInvoiceLine, xmlDocument));
            invoiceLine.AppendCbcChild(CreateInvoiceLineNote(electronicInvoiceLine, xmlDocument), false);

            // The unitCode attribute is attached to the quantity element before that element goes
            // into the line. The flag passed with it is true only when the quantity element is not
            // empty, and the null-conditional skips the attachment if no element was returned.
            InvoiceXmlElement invoiceLineInvoicedQuantity = CreateInvoiceLineInvoicedQuantity(electronicInvoiceLine, xmlDocument);
            invoiceLineInvoicedQuantity?.AppendCbcAttribute(CreateInvoiceLineInvoicedQuantityAttributeUnitCode(electronicInvoiceLine, xmlDocument), !invoiceLineInvoicedQuantity.IsEmptyElement);
            invoiceLine.AppendCbcChild(invoiceLineInvoicedQuantity);

            // The line amount follows the same pattern. Its currencyID comes from the invoice, not
            // from the line, so every line carries the same currency as the totals.
            InvoiceXmlElement invoiceLineExtensionAmount = CreateInvoiceLineExtensionAmount(electronicInvoiceLine, xmlDocument);
            invoiceLineExtensionAmount?.AppendCbcAttribute(CreateInvoiceLineExtensionAmountAttributeCurrencyId(target, xmlDocument), !invoiceLineExtensionAmount.IsEmptyElement);
            invoiceLine.AppendCbcChild(invoiceLineExtensionAmount);

            // AccountingCost and the cac parts below each fall back to an empty placeholder when
            // their data is missing, and are all passed with false.
            invoiceLine.AppendCbcChild(CreateInvoiceLineAccountingCost(electronicInvoiceLine, xmlDocument), false);
            invoiceLine.AppendCacChild(CreateInvoiceLineInvoicePeriod(target, electronicInvoiceLine, xmlDocument), false);
            invoiceLine.AppendCacChild(CreateOrderLineReference(target, electronicInvoiceLine, xmlDocument), false);
            invoiceLine.AppendCacChild(CreateDespatchLineReference(target, electronicInvoiceLine, xmlDocument), false);
            invoiceLine.AppendCacChild(CreateDocumentReference(target, electronicInvoiceLine, xmlDocument), false);
            // Allowances are appended before charges. Both produce AllowanceCharge elements that
            // are told apart only by ChargeIndicator. A line with neither passes two empty
            // AllowanceCharge placeholders, one from each list.
            invoiceLine.AppendCacChildren(CreateInvoiceLineAllowances(target, electronicInvoiceLine, xmlDocument), false);
            invoiceLine.AppendCacChildren(CreateInvoiceLineCharges(target, electronicInvoiceLine, xmlDocument), false);

            // Item is the only step here that reports failure. By this point every earlier child
            // has already been built and appended, and on failure the partly built line is
            // discarded and only the error is returned.
            BusinessResult<InvoiceXmlElement> invoiceLineItem = CreateItem(target, electronicInvoiceLine, xmlDocument);
            if (invoiceLineItem.Status != BusinessStatus.Success)
            {
                return CreateErrorResult<InvoiceXmlElement>(invoiceLineItem);
            }
            // Price follows Item, and both are appended without the false argument the optional
            // parts use.
            invoiceLine.AppendCacChild(invoiceLineItem.BusinessValue);

            invoiceLine.AppendCacChild(CreatePrice(target, electronicInvoiceLine, xmlDocument));

            // Success carries the fully assembled line, with only BusinessValue set.
            return new BusinessResult<InvoiceXmlElement>
            {
                BusinessValue = invoiceLine,
            };
        }

        /// <summary>
        /// XMLインボイスの要素を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateInvoiceLineId(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            // A null line, thanks to the null-conditional, or a null, empty or whitespace-only Id
            // all give an empty cbc ID element. A non-blank Id is written as is, without trimming.
            if (string.IsNullOrWhiteSpace(target?.Id))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.ID);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.ID, target.Id);
        }

        /// <summary>
        /// XMLインボイスの要素を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateInvoiceLineNote(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            // Same blank test as the ID. A Note made only of spaces counts as missing, while any
            // other text is written unchanged.
            if (string.IsNullOrWhiteSpace(target?.Note))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.Note);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.Note, target.Note);
        }

        /// <summary>
        /// XMLインボイスの要素を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateInvoiceLineInvoicedQuantity(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            // Quantity is formatted with the invariant culture, so 2.5 is written as "2.5" even
            // where the current culture would give "2,5". There is no empty branch, and no fixed
            // number of decimals is applied, unlike the amounts.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.InvoicedQuantity, target.Quantity.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// XMLインボイスの属性を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlAttribute CreateInvoiceLineInvoicedQuantityAttributeUnitCode(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            // The line is dereferenced without a null check, so it must be non-null here. A
            // QuantityUnit of 0 or Unit.NotSupported gives an empty attribute; otherwise
            // QuantityUnitCode is written.
            if (target.QuantityUnit == 0 || target.QuantityUnit == Unit.NotSupported)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.InvoiceLineNames.InvoicedQuantityAttributeUnitCode);
            }
            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.InvoiceLineNames.InvoicedQuantityAttributeUnitCode, target.QuantityUnitCode);
        }

        /// <summary>
        /// XMLインボイスの要素を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateInvoiceLineExtensionAmount(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            // The net amount is written with two decimal places, like the document's line total,
            // so the line amounts add up to it.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.LineExtensionAmount, GetDecimalTextWith2DecimalPlaces(target.NetAmount));
        }

        /// <summary>
        /// XMLインボイスの属性を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlAttribute CreateInvoiceLineExtensionAmountAttributeCurrencyId(BEElectronicInvoice target, System.Xml.XmlDocument xmlDocument)
        {
            // Takes the whole invoice rather than the line: the 0/NotSupported check and the code
            // both come from the invoice currency, matching the monetary totals.
            if (target.InvoiceCurrency == 0 || target.InvoiceCurrency == Currency.NotSupported)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.InvoiceLineNames.LineExtensionAmountAttributeCurrencyID);
            }
            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.InvoiceLineNames.LineExtensionAmountAttributeCurrencyID, target.InvoiceCurrencyCode);
        }

        /// <summary>
        /// XMLインボイスの要素を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateInvoiceLineAccountingCost(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            // BuyerAccountingReference is the source of cbc AccountingCost. A null line or blank
            // text gives the empty element.
            if (string.IsNullOrWhiteSpace(target?.BuyerAccountingReference))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.AccountingCost);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.AccountingCost, target.BuyerAccountingReference);
        }

        /// <summary>
        /// XMLインボイスを作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="electronicInvoiceLine"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateInvoiceLineInvoicePeriod(BEElectronicInvoice target, BEElectronicInvoiceLine electronicInvoiceLine, System.Xml.XmlDocument xmlDocument)
        {
            // The container is created first and both dates are offered to it. The returned flags
            // record whether each date was actually added.
            InvoiceXmlElement invoicePeriod = CreateXmlCacElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.InvoicePeriodNames.InvoicePeriod);

            bool hasInvoicePeriodStartDate = invoicePeriod.AppendCbcChild(CreateInvoiceLineStartDate(electronicInvoiceLine, xmlDocument), false);
            bool hasInvoicePeriodEndDate = invoicePeriod.AppendCbcChild(CreateInvoiceLineEndDate(electronicInvoiceLine, xmlDocument), false);
            // If neither date was added, the partly built container is dropped and a fresh empty
            // InvoicePeriod is returned, so a childless period is never handed back. With only a
            // start date, the period is kept holding just StartDate.
            if (!hasInvoicePeriodStartDate && !hasInvoicePeriodEndDate)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.InvoicePeriodNames.InvoicePeriod);
            }

            return invoicePeriod;
        }

        /// <summary>
        /// XMLインボイスの要素を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateInvoiceLineStartDate(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            // The checks run left to right, so a null line or null Period short-circuits before
            // StartDate is read. An empty start date, as judged by IsEmpty, also yields the empty
            // element; any other date is formatted by GetDateTypeText.
            if (target == null || target.Period == null || target.Period.StartDate.IsEmpty())
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.InvoicePeriodNames.StartDate);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.InvoicePeriodNames.StartDate, GetDateTypeText(target.Period.StartDate));
        }

        /// <summary>
        /// XMLインボイスの要素を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateInvoiceLineEndDate(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            // Mirrors the start date with the same null checks. The two dates are tested
            // independently, so a period may carry only one of them.
            if (target == null || target.Period == null || target.Period.EndDate.IsEmpty())
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.InvoicePeriodNames.EndDate);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.InvoicePeriodNames.EndDate, GetDateTypeText(target.Period.EndDate));
        }

        /// <summary>
        /// XMLインボイスを作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="electronicInvoiceLine"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateOrderLineReference(BEElectronicInvoice target, BEElectronicInvoiceLine electronicInvoiceLine, System.Xml.XmlDocument xmlDocument)
        {
            // The whole OrderLineReference depends on its LineID. When the purchase order line
            // reference is blank, an empty placeholder is returned and the purchase order ID is
            // never examined.
            InvoiceXmlElement orderLineReferenceLineId = CreateOrderLineReferenceLineId(electronicInvoiceLine, xmlDocument);
            if (orderLineReferenceLineId.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.OrderLineReferenceNames.OrderLineReference);
            }

            InvoiceXmlElement orderLineReference = CreateXmlCacElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.OrderLineReferenceNames.OrderLineReference);
            // LineID goes in first, then the OrderReference passed with false. As a result, a
            // purchase order reference never appears on a line that has no order line reference.
            orderLineReference.AppendCbcChild(orderLineReferenceLineId);
            orderLineReference.AppendCacChild(CreateOrderLineReferenceOrderReference(electronicInvoiceLine, xmlDocument), false);

            return orderLineReference;
        }

        /// <summary>
        /// XMLインボイスの要素を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateOrderLineReferenceLineId(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            // A null line or a blank reference gives an empty placeholder, which
            // CreateOrderLineReference detects through IsEmptyElement.
            if (string.IsNullOrWhiteSpace(target?.ReferencedPurchaseOrderLineReference))
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.OrderLineReferenceNames.LineID);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.OrderLineReferenceNames.LineID, target.ReferencedPurchaseOrderLineReference);
        }

        /// <summary>
        /// XMLインボイスを作成します。
        /// </summary>
        /// <param name="electronicInvoiceLine"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateOrderLineReferenceOrderReference(BEElectronicInvoiceLine electronicInvoiceLine, System.Xml.XmlDocument xmlDocument)
        {
            // The OrderReference container is created only when the purchase order ID element is
            // not empty. Otherwise an empty OrderReference placeholder goes back to the caller.
            InvoiceXmlElement orderLineReferenceOrderReferenceId = CreateOrderLineReferenceOrderReferenceId(electronicInvoiceLine, xmlDocument);
            if (orderLineReferenceOrderReferenceId.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.OrderLineReferenceNames.OrderReferenceNames.OrderReference);
            }

            InvoiceXmlElement orderReference = CreateXmlCacElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.OrderLineReferenceNames.OrderReferenceNames.OrderReference);
            orderReference.AppendCbcChild(orderLineReferenceOrderReferenceId);

            return orderReference;
        }

        /// <summary>
        /// XMLインボイスの要素を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateOrderLineReferenceOrderReferenceId(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            // PurchaseOrderReference supplies the ID. A null line or blank text yields the empty
            // element that stops the OrderReference.
            if (string.IsNullOrWhiteSpace(target?.PurchaseOrderReference))
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.OrderLineReferenceNames.OrderReferenceNames.ID);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.OrderLineReferenceNames.OrderReferenceNames.ID, target.PurchaseOrderReference);
        }

        /// <summary>
        /// XMLインボイスを作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="electronicInvoiceLine"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateDespatchLineReference(BEElectronicInvoice target, BEElectronicInvoiceLine electronicInvoiceLine, System.Xml.XmlDocument xmlDocument)
        {
            // The despatch reference is gated on its LineID in the same way as the order
            // reference.
            InvoiceXmlElement despatchLineReferenceLineId = CreateDespatchLineReferenceLineId(electronicInvoiceLine, xmlDocument);
            if (despatchLineReferenceLineId.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.DespatchLineReferenceNames.DespatchLineReference);
            }

            InvoiceXmlElement despatchLineReference = CreateXmlCacElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.DespatchLineReferenceNames.DespatchLineReference);
            // The nested DocumentReference carries the despatch advice number. When that number is
            // blank, an empty placeholder is passed with false, alongside the LineID.
            despatchLineReference.AppendCbcChild(despatchLineReferenceLineId);
            despatchLineReference.AppendCacChild(CreateDespatchLineReferenceDocumentReference(target, electronicInvoiceLine, xmlDocument), false);

            return despatchLineReference;
        }

        /// <summary>
        /// XMLインボイスの要素を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateDespatchLineReferenceLineId(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            // LineID is always the fixed text "NA", whatever the line's data. The despatch advice
            // number itself goes into the nested DocumentReference ID.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.DespatchLineReferenceNames.LineID, "NA");
        }

        /// <summary>
        /// XMLインボイスを作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="electronicInvoiceLine"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateDespatchLineReferenceDocumentReference(BEElectronicInvoice target, BEElectronicInvoiceLine electronicInvoiceLine, System.Xml.XmlDocument xmlDocument)
        {
            // The nested DocumentReference exists only when DespatchAdviceReference is non-blank.
            // Otherwise an empty DocumentReference placeholder is returned.
            InvoiceXmlElement despatchLineReferenceDocumentReferenceId = CreateDespatchLineReferenceDocumentReferenceId(electronicInvoiceLine, xmlDocument);
            if (despatchLineReferenceDocumentReferenceId.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.DespatchLineReferenceNames.DocumentReferenceNames.DocumentReference);
            }

            InvoiceXmlElement despatchLineReferenceDocumentReference = CreateXmlCacElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.DespatchLineReferenceNames.DocumentReferenceNames.DocumentReference);
            despatchLineReferenceDocumentReference.AppendCbcChild(despatchLineReferenceDocumentReferenceId);

            return despatchLineReferenceDocumentReference;
        }

        /// <summary>
        /// XMLインボイスの要素を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateDespatchLineReferenceDocumentReferenceId(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            // A null line or blank DespatchAdviceReference gives the empty ID element that the
            // caller checks.
            if (string.IsNullOrWhiteSpace(target?.DespatchAdviceReference))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.DespatchLineReferenceNames.DocumentReferenceNames.ID);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.DespatchLineReferenceNames.DocumentReferenceNames.ID, target.DespatchAdviceReference);
        }

        /// <summary>
        /// XMLインボイスを作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="electronicInvoiceLine"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateDocumentReference(BEElectronicInvoice target, BEElectronicInvoiceLine electronicInvoiceLine, System.Xml.XmlDocument xmlDocument)
        {
            // The line is dereferenced here, so it must be non-null. A line with no
            // DocumentReference object gets an empty placeholder.
            if (electronicInvoiceLine.DocumentReference == null)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.DocumentReference);
            }

            // The container is created before the type is examined. Every early return below
            // discards it in favour of a fresh empty placeholder.
            InvoiceXmlElement documentReference = CreateXmlCacElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.DocumentReference);

            DocumentType documentType = electronicInvoiceLine.DocumentReference.DocumentType;
            // A contract reference takes its ID from the line's ObjectId and requires both that ID
            // and the type code. Any other type takes its ID from DocumentReference.Id and treats
            // the type code as optional.
            if (documentType == DocumentType.ContractDocumentReference)
            {
                InvoiceXmlElement documentReferenceObjectId = CreateDocumentReferenceObjectId(electronicInvoiceLine, xmlDocument);
                // The enum is cast to int, so the type code is written as the enum's numeric value
                // rather than its name.
                InvoiceXmlElement documentReferenceDocumentTypeCode = CreateDocumentReferenceDocumentTypeCode((int)documentType, xmlDocument);
                // If either part is empty, the whole reference is replaced by an empty placeholder
                // rather than written half filled.
                if (documentReferenceObjectId.IsEmptyElement || documentReferenceDocumentTypeCode.IsEmptyElement)
                {
                    return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.DocumentReference);
                }
                // schemeID is looked up only after the ID element has passed the emptiness test
                // above, and it is attached with false.
                documentReferenceObjectId?.AppendCbcAttribute(CreateDocumentReferenceObjectIdAttributeSchemeId(electronicInvoiceLine, xmlDocument), false);
                documentReference.AppendCbcChild(documentReferenceObjectId);
                documentReference.AppendCbcChild(documentReferenceDocumentTypeCode);
            }
            else
            {
                // For non-contract types, only a missing DocumentReference.Id empties the
                // reference.
                InvoiceXmlElement documentReferenceId = CreateDocumentReferenceId(electronicInvoiceLine, xmlDocument);
                if (documentReferenceId.IsEmptyElement)
                {
                    return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.DocumentReference);
                }

                documentReference.AppendCbcChild(documentReferenceId);
                // The type code here is appended with false, whereas in the contract branch it is
                // required and uses the one-argument form.
                documentReference.AppendCbcChild(CreateDocumentReferenceDocumentTypeCode((int)documentType, xmlDocument), false);
            }

            return documentReference;
        }

        /// <summary>
        /// XMLインボイスの要素を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateDocumentReferenceObjectId(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            // Both the line and its ObjectId may be null. Either of these, or a blank Id, gives
            // the empty element that makes CreateDocumentReference return its placeholder.
            if (string.IsNullOrWhiteSpace(target?.ObjectId?.Id))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.ID);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.ID, target.ObjectId.Id);
        }

        /// <summary>
        /// XMLインボイスの属性を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlAttribute CreateDocumentReferenceObjectIdAttributeSchemeId(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            // ObjectId is read without a null check. In CreateDocumentReference this runs only
            // after the ID element built from ObjectId.Id was found to be non-empty. A Scheme of 0
            // or NotSupported gives an empty schemeID attribute; otherwise SchemeCode is written.
            if (target.ObjectId.Scheme == 0 || target.ObjectId.Scheme == InvoicedObject.NotSupported)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.IDAttributeSchemeID);
            }
            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.IDAttributeSchemeID, target.ObjectId.SchemeCode);
        }

        /// <summary>
        /// XMLインボイスを作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateDocumentReferenceId(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            // Both the line and its DocumentReference are null-checked. A missing or blank Id
            // empties the non-contract reference.
            if (string.IsNullOrWhiteSpace(target?.DocumentReference?.Id))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.ID);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.ID, target.DocumentReference.Id);
        }

        /// <summary>
        /// XMLインボイスの要素を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateDocumentReferenceDocumentTypeCode(int target, System.Xml.XmlDocument xmlDocument)
        {
            // target is already the enum cast to int, so ToString yields its number. The method
            // has no empty branch.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.DocumentTypeCode, target.ToString());
        }

        /// <summary>
        /// XMLインボイスを作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="invoiceLine"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static System.Collections.Generic.List<InvoiceXmlElement> CreateInvoiceLineAllowances(BEElectronicInvoice target, BEElectronicInvoiceLine invoiceLine, System.Xml.XmlDocument xmlDocument)
        {
            // A line with no allowances yields a list holding one empty AllowanceCharge
            // placeholder, not an empty list.
            if (invoiceLine.Allowances == null || invoiceLine.Allowances.Count == 0)
            {
                return new System.Collections.Generic.List<InvoiceXmlElement>
                {
                    CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AllowanceCharge)
                };
            }
            // Each allowance becomes an AllowanceCharge with isCharge false, in list order. ToList
            // forces the Select, so every element is built before the caller appends them.
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(invoiceLine.Allowances, item => CreateInvoiceLineAllowanceCharge(target, item, false, xmlDocument)));
        }

        /// <summary>
        /// XMLインボイスを作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="invoiceLine"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static System.Collections.Generic.List<InvoiceXmlElement> CreateInvoiceLineCharges(BEElectronicInvoice target, BEElectronicInvoiceLine invoiceLine, System.Xml.XmlDocument xmlDocument)
        {
            // A null or empty charge list likewise gives a single empty AllowanceCharge
            // placeholder.
            if (invoiceLine.Charges == null || invoiceLine.Charges.Count == 0)
            {
                return new System.Collections.Generic.List<InvoiceXmlElement>
                {
                    CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AllowanceCharge)
                };
            }
            // Charges use the same builder with isCharge true, so the only difference in their
            // output is the ChargeIndicator text.
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(invoiceLine.Charges, item => CreateInvoiceLineAllowanceCharge(target, item, true, xmlDocument)));
        }

        /// <summary>
        /// XMLインボイスを作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="lineLevelAllowanceOrCharge"></param>
        /// <param name="isCharge"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateInvoiceLineAllowanceCharge(BEElectronicInvoice target, BELineLevelAllowanceOrCharge lineLevelAllowanceOrCharge, bool isCharge, System.Xml.XmlDocument xmlDocument)
        {
            // Children follow a fixed order: indicator, reason code, reason, multiplier, amount,
            // base amount. Only the indicator and the amount use the one-argument append.
            InvoiceXmlElement allowanceCharge = CreateXmlCacElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AllowanceCharge);
            // The indicator comes only from the isCharge flag chosen by the caller, not from the
            // allowance or charge object.
            allowanceCharge.AppendCbcChild(CreateInvoiceLineAllowanceChargeIndicator(isCharge, xmlDocument));
            allowanceCharge.AppendCbcChild(CreateInvoiceLineAllowanceChargeReasonCode(lineLevelAllowanceOrCharge, xmlDocument), false);
            allowanceCharge.AppendCbcChild(CreateInvoiceLineAllowanceChargeReason(lineLevelAllowanceOrCharge, xmlDocument), false);
            // The multiplier, like the reason code and reason before it, is passed with false.
            allowanceCharge.AppendCbcChild(CreateInvoiceLineAllowanceChargeMultiplierFactorNumeric(lineLevelAllowanceOrCharge, xmlDocument), false);

            // The amount's currencyID comes from the invoice. It is attached with a flag that is
            // true only when the amount element is not empty.
            InvoiceXmlElement allowanceChargeAmount = CreateInvoiceLineAllowanceChargeAmount(lineLevelAllowanceOrCharge, xmlDocument);
            allowanceChargeAmount?.AppendCbcAttribute(CreateInvoiceLineAllowanceChargeAmountAttributeCurrencyId(target, xmlDocument), !allowanceChargeAmount.IsEmptyElement);
            allowanceCharge.AppendCbcChild(allowanceChargeAmount);

            // The base amount follows the same currency pattern, but the element itself is
            // appended with false.
            InvoiceXmlElement allowanceChargeBaseAmount = CreateInvoiceLineAllowanceChargeBaseAmount(lineLevelAllowanceOrCharge, xmlDocument);
            allowanceChargeBaseAmount?.AppendCbcAttribute(CreateInvoiceLineAllowanceChargeBaseAmountAttributeCurrencyId(target, xmlDocument), !allowanceChargeBaseAmount.IsEmptyElement);
            allowanceCharge.AppendCbcChild(allowanceChargeBaseAmount, false);

            return allowanceCharge;
        }

        /// <summary>
        /// XMLインボイスを作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateInvoiceLineAllowanceChargeIndicator(bool target, System.Xml.XmlDocument xmlDocument)
        {
            // bool.ToString() gives "True" or "False", and ToLower turns these into the lowercase
            // "true" or "false" used for XML booleans. Example: a charge passes true and writes
            // "true"; an allowance writes "false".
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.ChargeIndicator, target.ToString().ToLower());
        }

        /// <summary>
        /// XMLインボイスを作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateInvoiceLineAllowanceChargeReasonCode(BELineLevelAllowanceOrCharge target, System.Xml.XmlDocument xmlDocument)
        {
            // A null item or a ReasonType of 0 gives an empty element. There is no NotSupported
            // test here, so any other value writes ReasonTypeCode.
            if (target == null || target.ReasonType == 0)
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AllowanceChargeReasonCode);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AllowanceChargeReasonCode, target.ReasonTypeCode);
        }

        /// <summary>
        /// XMLインボイスを作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        private static InvoiceXmlElement CreateInvoiceLineAllowanceChargeReason(BELineLevelAllowanceOrCharge target, System.Xml.XmlDocument xmlDocument)
        {
            // Free-text Reason is independent of the reason code. A null item or blank text gives
            // the empty element; otherwise the text is written unchanged.
            if (string.IsNullOrWhiteSpace(target?.Reason))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AllowanceChargeReason);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AllowanceChargeReason, target.Reason);
        }
    }
}
