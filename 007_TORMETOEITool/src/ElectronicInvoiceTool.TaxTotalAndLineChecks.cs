/*
 * Checks that required child elements appear exactly once in an invoice XML element built from cac
 * and cbc names. It covers tax totals and their subtotals, the legal monetary total, and invoice
 * lines with their order references, document references, allowance charges and items. Each
 * private static method takes the same element and walks its direct children by names built
 * through GetElementNameCac and GetElementNameCbc. A method reports a violation by throwing
 * XmlException with the rule's message, and otherwise returns a new BusinessResult<string>, so a
 * caller learns of a failure only through the exception. The methods keep no shared state among
 * themselves.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.EDocIntegration.EDocComponent;
using TORMETO.BusinessComponent.Global;



namespace TORMETO.EITool
{
	/// <summary>
	/// 電子インボイスツールクラス
	/// </summary>
    public partial class ElectronicInvoiceTool
    {
        /*---------------------------------------------------------------------
        * 整合性 
        * ---------------------------------------------------------------------*/
        #region 3.3 [BASIC-00233] 税グループ税カテゴリID
        ///<summary>
        ///BASIC-00233 1 instance(s) of cbc:ID is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00233(XElement target)
        {
            //cac:TaxSubtotal配下のcbc:IDが1個か
            var taxTotalElements = target.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxTotal)).ToList();
            // An invoice with no cac:TaxTotal child passes, because this rule only constrains
            // subtotals that are present. Elements looks at direct children of target only, so
            // target must be the element that directly holds cac:TaxTotal.
            if (taxTotalElements == null || taxTotalElements.Count == 0)
                return new BusinessResult<string>();
            // Tax totals are visited in document order. The first violation throws out of the
            // lambda and ends the walk, so later totals are not examined.
            taxTotalElements.ForEach(taxTotal =>
            {
                // Only direct cac:TaxSubtotal children of this total are collected. A total
                // without subtotals is skipped rather than rejected.
                var taxSubtotalElements = taxTotal.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxSubtotal)).ToList();
                if (taxSubtotalElements != null && taxSubtotalElements.Count != 0)
                {
                    // Each subtotal is checked independently, and one bad subtotal is enough to
                    // fail the whole document.
                    taxSubtotalElements.ForEach(taxSubtotal =>
                    {
                        // First takes the subtotal's first cac:TaxCategory. A subtotal with no
                        // category makes First throw InvalidOperationException instead of the
                        // XmlException below. A second category is not looked at here;
                        // ValidateBasic00243 counts categories.
                        var taxSubtotalCategoryIdElements = taxSubtotal.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxCategoryNames.TaxCategory)).First()
                            .Elements(GetElementNameCbc(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxCategoryNames.ID));
                        // Count() != 1 rejects both a missing and a repeated ID. For example, a
                        // category holding two cbc:ID elements fails just like one holding none,
                        // and only a count of exactly 1 passes.
                        if (taxSubtotalCategoryIdElements == null || taxSubtotalCategoryIdElements.Count() != 1)
                            throw new XmlException("1 instance(s) of cbc:ID is mandatory.");
                    });
                }
            });

            // Reached only when the first category of every subtotal in every total has exactly
            // one cbc:ID.
            return new BusinessResult<string>();
        }
        #endregion

        #region 3.3 [BASIC-00240] 消費税金額
        ///<summary>
        ///BASIC-00240 1 instance(s) of cbc:TaxAmount is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00240(XElement target)
        {
            //cac:TaxTotal配下のcbc:TaxAmountが1個か
            var taxTotalElements = target.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxTotal)).ToList();
            // As with the subtotal checks, a document without any cac:TaxTotal passes unchecked.
            if (taxTotalElements == null || taxTotalElements.Count == 0)
                return new BusinessResult<string>();

            // Totals are checked in order, and the first one without exactly one amount stops the
            // walk with the exception.
            taxTotalElements.ForEach(taxTotal =>
            {
                // The cbc:TaxAmount counted here is a direct child of the total, not of a
                // subtotal; ValidateBasic00242 covers subtotal amounts. For example, a total with
                // its own amount and two subtotals that each carry an amount still counts 1 here
                // and passes.
                if (taxTotal.Elements(GetElementNameCbc(InvoiceElementNames.TaxTotalNames.TaxAmount)) == null ||
                    taxTotal.Elements(GetElementNameCbc(InvoiceElementNames.TaxTotalNames.TaxAmount)).Count() != 1)
                    throw new XmlException("1 instance(s) of cbc:TaxAmount is mandatory.");
            });

            // Every total present carries exactly one direct cbc:TaxAmount.
            return new BusinessResult<string>();
        }
        #endregion

        #region 3.3 [BASIC-00242] 税グループ消費税金額
        ///<summary>
        ///BASIC-00242  1 instance(s) of cbc:TaxAmount is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00242(XElement target)
        {
            //cac:TaxSubtotal配下のcbc:TaxAmountが1個か
            var taxTotalElements = target.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxTotal)).ToList();
            // No tax totals means no subtotals to check, so the method succeeds.
            if (taxTotalElements == null || taxTotalElements.Count == 0)
                return new BusinessResult<string>();
            taxTotalElements.ForEach(taxTotal =>
            {
                // Subtotals are gathered per total. A total with none contributes nothing to
                // check.
                var taxSubtotalElements = taxTotal.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxSubtotal)).ToList();
                if (taxSubtotalElements != null && taxSubtotalElements.Count != 0)
                {
                    taxSubtotalElements.ForEach(taxSubtotal =>
                    {
                        // Only direct children of the subtotal are counted. An amount nested
                        // inside cac:TaxCategory or another child does not count toward the one
                        // required.
                        var taxSubtotalAmountElements = taxSubtotal.Elements(GetElementNameCbc(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxAmount));
                        // Zero amounts or two amounts in one subtotal both raise the exception.
                        if (taxSubtotalAmountElements == null || taxSubtotalAmountElements.Count() != 1)
                            throw new XmlException("1 instance(s) of cbc:TaxAmount is mandatory.");
                    });
                }
            });

            // All subtotals under all totals hold exactly one cbc:TaxAmount.
            return new BusinessResult<string>();
        }
        #endregion


        #region 3.3 [BASIC-00243] 税グループ消費カテゴリ
        ///<summary>
        ///BASIC-00243  1 instance(s) of cac:TaxCategory is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00243(XElement target)
        {
            //cac:TaxSubtotal配下のcac:TaxCategoryが1個か
            var taxTotalElements = target.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxTotal)).ToList();
            // A document without tax totals has no subtotals that could lack a category, so it
            // passes.
            if (taxTotalElements == null || taxTotalElements.Count == 0)
                return new BusinessResult<string>();
            taxTotalElements.ForEach(taxTotal =>
            {
                // Categories are required per subtotal, not per total, so every subtotal is
                // inspected.
                var taxSubtotalElements = taxTotal.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxSubtotal)).ToList();
                if (taxSubtotalElements != null && taxSubtotalElements.Count != 0)
                {
                    taxSubtotalElements.ForEach(taxSubtotal =>
                    {
                        // All cac:TaxCategory children are counted here rather than reached
                        // through First. A subtotal with zero or two categories therefore fails
                        // with XmlException. Running this check before ValidateBasic00233 and
                        // ValidateBasic00245 lets a missing category be reported this way instead
                        // of through their InvalidOperationException.
                        var taxCategoryElements = taxSubtotal.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxCategoryNames.TaxCategory));
                        // Example: a subtotal with one category passes, while a subtotal with none
                        // or with two both throw the same message.
                        if (taxCategoryElements == null || taxCategoryElements.Count() != 1)
                            throw new XmlException("1 instance(s) of cac:TaxCategory is mandatory.");
                    });
                }
            });

            // Every subtotal present has exactly one cac:TaxCategory.
            return new BusinessResult<string>();
        }
        #endregion

        #region 3.3 [BASIC-00245] 消費税
        ///<summary>
        ///BASIC-00245  1 instance(s) of cbc:ID is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00245(XElement target)
        {
            //cac:TaxSubtotal配下のcbc:IDが1個か
            var taxTotalElements = target.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxTotal)).ToList();
            // Same early exit as the other tax checks: no cac:TaxTotal means success.
            if (taxTotalElements == null || taxTotalElements.Count == 0)
                return new BusinessResult<string>();
            taxTotalElements.ForEach(taxTotal =>
            {
                // The traversal matches ValidateBasic00233, from totals to subtotals and then to
                // the first category.
                var taxSubtotalElements = taxTotal.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxSubtotal)).ToList();
                if (taxSubtotalElements != null && taxSubtotalElements.Count != 0)
                {
                    taxSubtotalElements.ForEach(taxSubtotal =>
                    {
                        // The cbc:ID is looked up under the first cac:TaxCategory of the subtotal.
                        // When the subtotal has no category, First throws
                        // InvalidOperationException before the count is tested.
                        var taxCategoryElements = taxSubtotal.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxCategoryNames.TaxCategory)).First()
                            .Elements(GetElementNameCbc(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxCategoryNames.ID));
                        // A category with zero or with more than one cbc:ID fails with the same
                        // message that ValidateBasic00233 uses.
                        if (taxCategoryElements == null || taxCategoryElements.Count() != 1)
                            throw new XmlException("1 instance(s) of cbc:ID is mandatory.");
                    });
                }
            });

            // Success means every subtotal's first category holds exactly one cbc:ID.
            return new BusinessResult<string>();
        }
        #endregion


        #region 3.3 [BASIC-00250] 税抜金額
        ///<summary>
        ///BASIC-00250  1 instance(s) of cbc:LineExtensionAmount is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00250(XElement target)
        {
            //cac:LegalMonetaryTotal配下のcbc:LineExtensionAmountが1個か
            var legalMonetaryTotalElements = target.Elements(GetElementNameCac(InvoiceElementNames.LegalMonetaryTotalNames.LegalMonetaryTotal)).First()
                .Elements(GetElementNameCbc(InvoiceElementNames.LegalMonetaryTotalNames.LineExtensionAmount));
            // First picks the first cac:LegalMonetaryTotal child of target, and any further totals
            // are ignored. If there is none, First throws InvalidOperationException before this
            // test runs. The count then requires exactly one cbc:LineExtensionAmount, so zero or
            // two both fail.
            if (legalMonetaryTotalElements == null || legalMonetaryTotalElements.Count() != 1)
                throw new XmlException("1 instance(s) of cbc:LineExtensionAmount is mandatory.");

            // There is no early return for an absent section here, unlike the tax-total checks, so
            // the monetary total is in effect required.
            return new BusinessResult<string>();

        }
        #endregion

        #region 3.3 [BASIC-00251] 消費税抜金額
        ///<summary>
        ///BASIC-00251  1 instance(s) of cbc:TaxExclusiveAmount is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00251(XElement target)
        {
            //cac:LegalMonetaryTotal配下のcbc:TaxExclusiveAmountが1個か
            var legalMonetaryTotalElements = target.Elements(GetElementNameCac(InvoiceElementNames.LegalMonetaryTotalNames.LegalMonetaryTotal)).First()
                .Elements(GetElementNameCbc(InvoiceElementNames.LegalMonetaryTotalNames.TaxExclusiveAmount));
            // Same lookup as ValidateBasic00250 but for cbc:TaxExclusiveAmount, and again only
            // within the first cac:LegalMonetaryTotal.
            if (legalMonetaryTotalElements == null || legalMonetaryTotalElements.Count() != 1)
                throw new XmlException("1 instance(s) of cbc:TaxExclusiveAmount is mandatory.");

            // The first monetary total holds exactly one tax-exclusive amount.
            return new BusinessResult<string>();

        }
        #endregion


        #region 3.3 [BASIC-00252] 消費税込金額
        ///<summary>
        ///BASIC-00252  1 instance(s) of cbc:TaxInclusiveAmount is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00252(XElement target)
        {
            //cac:LegalMonetaryTotal配下のcbc:TaxInclusiveAmountが1個か
            var legalMonetaryTotalElements = target.Elements(GetElementNameCac(InvoiceElementNames.LegalMonetaryTotalNames.LegalMonetaryTotal)).First()
                .Elements(GetElementNameCbc(InvoiceElementNames.LegalMonetaryTotalNames.TaxInclusiveAmount));
            // Only direct children of the first monetary total are counted. A duplicated
            // cbc:TaxInclusiveAmount fails just as a missing one does.
            if (legalMonetaryTotalElements == null || legalMonetaryTotalElements.Count() != 1)
                throw new XmlException("1 instance(s) of cbc:TaxInclusiveAmount is mandatory.");

            // Exactly one tax-inclusive amount was found.
            return new BusinessResult<string>();

        }
        #endregion


        #region 3.3 [BASIC-00257] 支払金額
        ///<summary>
        ///BASIC-00257  1 instance(s) of cbc:PayableAmount is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00257(XElement target)
        {
            //cac:LegalMonetaryTotal配下のcbc:PayableAmountが1個か
            var legalMonetaryTotalElements = target.Elements(GetElementNameCac(InvoiceElementNames.LegalMonetaryTotalNames.LegalMonetaryTotal)).First()
                .Elements(GetElementNameCbc(InvoiceElementNames.LegalMonetaryTotalNames.PayableAmount));
            // The payable amount must appear exactly once in the first cac:LegalMonetaryTotal. A
            // document with no such total fails inside First rather than here.
            if (legalMonetaryTotalElements == null || legalMonetaryTotalElements.Count() != 1)
                throw new XmlException("1 instance(s) of cbc:PayableAmount is mandatory.");

            // The first monetary total has a single cbc:PayableAmount.
            return new BusinessResult<string>();

        }
        #endregion


        #region 3.3 [BASIC-00266] 行ID
        ///<summary>
        ///BASIC-00266  1 instance(s) of cbc:ID is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00266(XElement target)
        {
            // Only cac:InvoiceLine elements that are direct children of target are collected.
            // Lines nested anywhere else are not seen.
            var invoiceLineElements = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();
            // Unlike the other line checks, a document with no cac:InvoiceLine fails here. The
            // exception carries the same message as a line without a cbc:ID.
            if (invoiceLineElements == null || invoiceLineElements.Count == 0)
                throw new XmlException("1 instance(s) of cbc:ID is mandatory.");

            // Lines are checked in order, and the first line with zero or several IDs stops the
            // walk.
            invoiceLineElements.ForEach(invoiceLine =>
            {
                // The cbc:ID counted is the line's own direct child, not the IDs under its
                // document references, which ValidateBasic00282 and ValidateBasic00285 check.
                var idElements = invoiceLine.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.ID));
                if (idElements == null || idElements.Count() != 1)
                    throw new XmlException("1 instance(s) of cbc:ID is mandatory.");
            });
            // The document has at least one line, and every line carries exactly one cbc:ID.
            return new BusinessResult<string>();
        }
        #endregion


        #region 3.3 [BASIC-00268] 数量
        ///<summary>
        ///BASIC-00268 1 instance(s) of cbc:InvoicedQuantity is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00268(XElement target)
        {
            //cac:InvoiceLine配下のcbc:InvoicedQuantityが1個か
            var invoiceLineElements = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();

            // With no invoice lines the list is empty, ForEach does nothing, and the method
            // succeeds. Rejecting an empty document is left to ValidateBasic00266.
            invoiceLineElements.ForEach(invoiceLine =>
            {
                var invoicedQuantityElements = invoiceLine.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.InvoicedQuantity));
                // A line with no quantity, or with two quantity elements, fails the check.
                if (invoicedQuantityElements == null || invoicedQuantityElements.Count() != 1)
                    throw new XmlException("1 instance(s) of cbc:InvoicedQuantity is mandatory.");
            });
            // Every line present has exactly one cbc:InvoicedQuantity.
            return new BusinessResult<string>();
        }
        #endregion

        #region 3.3 [BASIC-00269] 行金額
        ///<summary>
        ///BASIC-00269 1 instance(s) of cbc:LineExtensionAmount is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00269(XElement target)
        {
            //cac:InvoiceLine配下のcbc:LineExtensionAmountが1個か
            var invoiceLineElements = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();

            // As in ValidateBasic00268, an invoice without lines passes this check.
            invoiceLineElements.ForEach(invoiceLine =>
            {
                // This counts the line-level cbc:LineExtensionAmount, separate from the
                // document-level one in cac:LegalMonetaryTotal that ValidateBasic00250 checks.
                var lineExtensionAmountElements = invoiceLine.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.LineExtensionAmount));
                if (lineExtensionAmountElements == null || lineExtensionAmountElements.Count() != 1)
                    throw new XmlException("1 instance(s) of cbc:LineExtensionAmount is mandatory.");
            });
            // Each line carries exactly one line amount.
            return new BusinessResult<string>();
        }
        #endregion



        #region 3.3 [BASIC-00275] 項目
        ///<summary>
        ///BASIC-00275  1 instance(s) of cac:Item is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00275(XElement target)
        {
            //invoice-structure - InvoiceLine - InvoiceLine.header - Item
            //cac:InvoiceLine配下のcac:Item
            var invoiceLineElements = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();

            // Every line must hold exactly one direct cac:Item. An empty line list passes.
            invoiceLineElements.ForEach(invoiceLine =>
            {
                // All cac:Item children of the line are counted. ValidateBasic00298 and
                // ValidateBasic00303 instead reach into the first Item through First, which throws
                // InvalidOperationException when a line has none, so running this check first
                // decides how an absent Item is reported.
                var itemElements = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.Item));
                if (itemElements == null || itemElements.Count() != 1)
                    throw new XmlException("1 instance(s) of cac:Item is mandatory.");
            });

            // Each line has exactly one cac:Item.
            return new BusinessResult<string>();
        }
        #endregion

        #region 3.3 [BASIC-00276] 価格
        ///<summary>
        ///BASIC-00276  1 instance(s) of cac:Price is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00276(XElement target)
        {
            //cac:InvoiceLine配下のcac:Price
            var invoiceLineElements = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();

            // Each line is checked for its price in turn, and an empty line list passes.
            invoiceLineElements.ForEach(invoiceLine =>
            {
                var priceElements = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.PriceNames.Price));
                // Zero prices or two prices on one line both fail.
                if (priceElements == null || priceElements.Count() != 1)
                    throw new XmlException("1 instance(s) of cac:Price is mandatory.");
            });

            // Every line has exactly one cac:Price.
            return new BusinessResult<string>();
        }
        #endregion

        #region 3.3 [BASIC-00281] 行ID
        ///<summary>
        ///BASIC-00281  1 instance(s) of cbc:LineID is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00281(XElement target)
        {
            //cac:InvoiceLine配下のcac:OrderLineReference(1.n)
            var invoiceLineElements = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();

            invoiceLineElements.ForEach(invoiceLine =>
            {
                var orderLineReferenceElements = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.OrderLineReferenceNames.OrderLineReference)).ToList();
                // A line without cac:OrderLineReference passes. Only references that are present
                // must hold exactly one cbc:LineID.
                if (orderLineReferenceElements != null && orderLineReferenceElements.Count != 0)
                {
                    // Each reference on a line is checked on its own, so one line with three
                    // references needs a LineID in each of the three.
                    orderLineReferenceElements.ForEach(orderLineReference =>
                    {
                        var lineIdElements = orderLineReference.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.OrderLineReferenceNames.LineID));
                        // A reference with a missing LineID, or with two of them, stops the whole
                        // check.
                        if (lineIdElements == null || lineIdElements.Count() != 1)
                            throw new XmlException("1 instance(s) of cbc:LineID is mandatory.");
                    });
                }
            });

            // Every order line reference present holds exactly one cbc:LineID.
            return new BusinessResult<string>();
        }
        #endregion

        #region 3.3 [BASIC-00282] 文書参照（オーダーリーフ参照（受領書））
        ///<summary>
        ///BASIC-00282  1 instance(s) of cbc:ID is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00282(XElement target)
        {
            //cac:InvoiceLine配下のcac:DocumentReference(0.n)
            //cac:DocumentReference配下のcbc:ID
            var invoiceLineElements = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();

            invoiceLineElements.ForEach(invoiceLine =>
            {
                // Collects the line's cac:DocumentReference children, which are optional. Lines
                // without them are skipped.
                var orderLineReferenceElements = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.DocumentReference)).ToList();
                if (orderLineReferenceElements != null && orderLineReferenceElements.Count != 0)
                {
                    orderLineReferenceElements.ForEach(orderLineReference =>
                    {
                        // Every document reference on the line must carry exactly one cbc:ID,
                        // whatever its cbc:DocumentTypeCode. The type code is not used to choose
                        // which references to check.
                        var lineIdElements = orderLineReference.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.ID));
                        // Example: a line with two references, one holding an ID and one without,
                        // fails on the second.
                        if (lineIdElements == null || lineIdElements.Count() != 1)
                            throw new XmlException("1 instance(s) of cbc:ID is mandatory.");
                    });
                }
            });

            // All document references on all lines carry exactly one cbc:ID.
            return new BusinessResult<string>();
        }
        #endregion

        #region 3.3 [BASIC-00283] 文書参照タイプコード
        ///<summary>
        ///BASIC-00283  1 instance(s) of cbc:DocumentTypeCode is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00283(XElement target)
        {
            //cac:InvoiceLine配下のcac:DocumentReference(0.n)
            //cac:DocumentReference配下のcbc:DocumentTypeCode
            var invoiceLineElements = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();

            invoiceLineElements.ForEach(invoiceLine =>
            {
                // The same cac:DocumentReference children as in ValidateBasic00282 are gathered,
                // this time to count their type codes.
                var orderLineReferenceElements = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.DocumentReference)).ToList();
                if (orderLineReferenceElements != null && orderLineReferenceElements.Count != 0)
                {
                    orderLineReferenceElements.ForEach(orderLineReference =>
                    {
                        // Each reference must hold exactly one cbc:DocumentTypeCode. The code's
                        // value is not inspected, only how many times it appears.
                        var lineIdElements = orderLineReference.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.DocumentTypeCode));
                        if (lineIdElements == null || lineIdElements.Count() != 1)
                            throw new XmlException("1 instance(s) of cbc:DocumentTypeCode is mandatory.");
                    });
                }
            });

            // Every document reference present has exactly one type code.
            return new BusinessResult<string>();
        }
        #endregion


        #region 3.3 [BASIC-00285] 文書参照（契約書参照（長期契約））
        ///<summary>
        ///BASIC-00285  1 instance(s) of cbc:ID is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00285(XElement target)
        {
            //cac:InvoiceLine配下のcac:DocumentReference(0.n)
            //cac:DocumentReference配下のcbc:ID
            var invoiceLineElements = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();

            invoiceLineElements.ForEach(invoiceLine =>
            {
                // This repeats the ValidateBasic00282 lookup over every cac:DocumentReference of
                // every line.
                var orderLineReferenceElements = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.DocumentReference)).ToList();
                if (orderLineReferenceElements != null && orderLineReferenceElements.Count != 0)
                {
                    orderLineReferenceElements.ForEach(orderLineReference =>
                    {
                        // No reference is filtered by type here, so the outcome for any given
                        // document is the same as ValidateBasic00282.
                        var lineIdElements = orderLineReference.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.ID));
                        if (lineIdElements == null || lineIdElements.Count() != 1)
                            throw new XmlException("1 instance(s) of cbc:ID is mandatory.");
                    });
                }
            });

            // Same success condition as ValidateBasic00282.
            return new BusinessResult<string>();
        }
        #endregion


        #region 3.3 [BASIC-00286] 文書参照タイプコード
        ///<summary>
        ///BASIC-00286  1 instance(s) of cbc:DocumentTypeCode is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00286(XElement target)
        {
            //cac:InvoiceLine配下のcac:DocumentReference(0.n)
            //cac:DocumentReference配下のcbc:DocumentTypeCode
            var invoiceLineElements = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();

            invoiceLineElements.ForEach(invoiceLine =>
            {
                // Traverses document references exactly as ValidateBasic00283 does.
                var orderLineReferenceElements = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.DocumentReference)).ToList();
                if (orderLineReferenceElements != null && orderLineReferenceElements.Count != 0)
                {
                    orderLineReferenceElements.ForEach(orderLineReference =>
                    {
                        // The count of cbc:DocumentTypeCode must be exactly 1 for every reference,
                        // regardless of what kind of document it refers to.
                        var lineIdElements = orderLineReference.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.DocumentReferenceNames.DocumentTypeCode));
                        if (lineIdElements == null || lineIdElements.Count() != 1)
                            throw new XmlException("1 instance(s) of cbc:DocumentTypeCode is mandatory.");
                    });
                }
            });

            // Same success condition as ValidateBasic00283.
            return new BusinessResult<string>();
        }
        #endregion


        #region 3.3 [BASIC-00292] 値引き金額
        ///<summary>
        ///BASIC-00292  1 instance(s) of cbc:Amount is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00292(XElement target)
        {
            //cac:InvoiceLine配下のcac:AllowanceCharge(0.n)
            //cac:AllowanceCharge配下のcbc:Amount
            var invoiceLineElements = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();

            invoiceLineElements.ForEach(invoiceLine =>
            {
                // Allowance and charge entries are optional per line. A line without
                // cac:AllowanceCharge passes.
                var allowanceChargeElements = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AllowanceCharge)).ToList();
                if (allowanceChargeElements != null && allowanceChargeElements.Count != 0)
                {
                    allowanceChargeElements.ForEach(allowanceCharge =>
                    {
                        // Only the direct cbc:Amount of each allowance or charge is counted. Other
                        // amounts inside it do not count.
                        var amountElements = allowanceCharge.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.Amount));
                        // One entry with zero amounts or two amounts fails the document, even if
                        // the other entries are well formed.
                        if (amountElements == null || amountElements.Count() != 1)
                            throw new XmlException("1 instance(s) of cbc:Amount is mandatory.");
                    });
                }
            });

            // Every line-level allowance or charge has exactly one cbc:Amount.
            return new BusinessResult<string>();
        }
        #endregion

        #region 3.3 [BASIC-00298] 品目
        ///<summary>
        ///BASIC-00298  1 instance(s) of cbc:Name is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00298(XElement target)
        {
            //cac:InvoiceLine配下のcac:Item
            var invoiceLineElements = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();

            invoiceLineElements.ForEach(invoiceLine =>
            {
                // First takes the line's first cac:Item and throws InvalidOperationException when
                // there is none. Only that item's direct cbc:Name children are counted.
                var nameElements = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.Item)).First()
                    .Elements(GetElementNameCbc(InvoiceElementNames.InvoiceLineNames.ItemNames.Name));
                // A nameless item and an item with two names both fail with the same message.
                if (nameElements == null || nameElements.Count() != 1)
                    throw new XmlException("1 instance(s) of cbc:Name is mandatory.");
            });

            // The first item of every line has exactly one cbc:Name.
            return new BusinessResult<string>();
        }
        #endregion


        #region 3.3 [BASIC-00303] 項目
        ///<summary>
        ///BASIC-00303  1 instance(s) of cac:ClassifiedTaxCategory is mandatory.
        ///</summary>
        private static BusinessResult<string> ValidateBasic00303(XElement target)
        {
            //cac:InvoiceLine配下のcac:Item
            var invoiceLineElements = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine)).ToList();

            invoiceLineElements.ForEach(invoiceLine =>
            {
                // As in ValidateBasic00298, the first cac:Item is reached through First, so an
                // item-less line throws InvalidOperationException before counting. Only that
                // item's direct cac:ClassifiedTaxCategory children count.
                var classifiedTaxCategoryElements = invoiceLine.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.Item)).First()
                    .Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.ItemNames.ClassifiedTaxCategoryNames.ClassifiedTaxCategory));
                // Zero or several classified tax categories on the item both fail.
                if (classifiedTaxCategoryElements == null || classifiedTaxCategoryElements.Count() != 1)
                    throw new XmlException("1 instance(s) of cac:ClassifiedTaxCategory is mandatory.");
            });

            // The first item of each line holds exactly one cac:ClassifiedTaxCategory.
            return new BusinessResult<string>();
        }
        #endregion
    }
}
