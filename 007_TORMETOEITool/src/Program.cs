/*
 * Converts an XML electronic invoice string into a BEElectronicInvoice entity and returns it in a
 * BusinessResult that carries either the entity or an error message. ConvertToEntity first locates
 * the Invoice element, then fills the entity one field at a time by calling per-section helpers,
 * each of which returns its own BusinessResult. For required sections (ID, issue date, type code,
 * currency, business process type, seller, buyer, document total, tax breakdowns and lines), a
 * non-Succeed status stops the conversion and is passed up through CreateErrorResult. For optional
 * sections, only BusinessValue is taken, or a default such as IntDate.Empty is used. All members
 * are static and share no state, and the finished entity passes through ValidateEntity before it
 * is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.ApplicationIntegration;
using TORMETO.BaseFramework;
using TORMETO.BusinessComponent.Inheritance;
using TORMETO.ACT;
using TORMETO.BusinessEntity;
using TORMETO.BusinessComponent.Aggregation;
using TORMETO.BusinessComponent;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.TSC.Pelrinix.BusinessEntity;
using System.Xml.Linq;
using System.Xml.Schema;
using TORMETO.EDocIntegration.XSDEntity;

using TORMETO.TSC.Pelrinix.CooperationTools;
using TORMETO.EITool;

namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インボイスのXMLをエンティティに変換するツール
    /// </summary>
    public partial class ElectronicInvoiceTool
    {
        #region 公開メソッド

        /// <summary>
        /// XMLを電子インボイスに変換します。
        /// </summary>
        /// <param name="target">XML</param>
        /// <returns>電子インボイス</returns>
        public static BusinessResult<BEElectronicInvoice> ConvertToEntity(string target)
        {
            // This result object is used for the parse, root-element and validation-exception
            // failures, and its BusinessValue is assigned only once every step has succeeded.
            var result = new BusinessResult<BEElectronicInvoice>();
            var invoice = new BEElectronicInvoice();

            XElement xmlInvoice = null;

            // XElement.Parse throws on malformed text, and also on a null string, so every parse
            // problem ends up as the same "not in XML format" message and the exception details
            // are discarded.
            try
            {
                xmlInvoice = XElement.Parse(target, LoadOptions.SetLineInfo);
            }
            catch (System.Exception)
            {
                result.ErrorMessage = "xml形式ではありません。";
                return result;
            }
            if (xmlInvoice == null)
            {
                result.ErrorMessage = InvoiceElementNames.Invoice + "のデータがありません。";
                return result;
            }
            // Two shapes are accepted: a root element whose local name is Invoice, or a wrapper
            // root whose direct child is Invoice. Only LocalName is compared, so any namespace
            // matches. Only direct children are searched, so in Envelope/Body/Invoice the invoice
            // is not found and the invoice-data error is returned.
            if (xmlInvoice.Name.LocalName != InvoiceElementNames.Invoice)
            {
                xmlInvoice = xmlInvoice.Elements()?.FirstOrDefault(item => item.Name.LocalName == InvoiceElementNames.Invoice);

                if (xmlInvoice == null || xmlInvoice.Name.LocalName != InvoiceElementNames.Invoice)
                {
                    result.ErrorMessage = InvoiceElementNames.Invoice + "のデータがありません。";
                    return result;
                }
            }
            // インボイスID
            var invoiceId = GetCbcElement(xmlInvoice, InvoiceElementNames.ID);
            // The invoice ID is mandatory; the string overload of CreateErrorResult produces the
            // message "<ID element name> conversion failed".
            if (invoiceId == null)
            {
                return CreateErrorResult<BEElectronicInvoice>(InvoiceElementNames.ID);
            }
            invoice.InvoiceNumber = CreateStringValue(invoiceId);

            // インボイス発行日
            var bsIntDate = CreateIntDateValue(xmlInvoice, InvoiceElementNames.IssueDate, true);
            // The issue date is read with true as the third argument, unlike the optional dates
            // below, which pass false, and any non-Succeed status aborts the conversion with the
            // nested error.
            if (bsIntDate.Status != BusinessStatus.Succeed)
            {
                return CreateErrorResult<BEElectronicInvoice>(bsIntDate);
            }
            invoice.InvoiceIssueDate = bsIntDate.BusinessValue;


            // インボイス発行時刻
            var bsDateValue = CreateDateTimeValue(xmlInvoice, InvoiceElementNames.IssueTime, false);
            // The issue time is optional, and a failed read leaves DateTime.MinValue instead of
            // producing an error.
            invoice.InvoiceIssueTime = bsDateValue.Status == BusinessStatus.Succeed ? bsDateValue.BusinessValue : DateTime.MinValue;

            // インボイスタイプコード
            BusinessResult<InvoiceType> typeBusinessResult = EInvoiceEnumTool.GetInvoiceType(CreateStringValue(xmlInvoice, InvoiceElementNames.InvoiceTypeCode));
            // The type code string is mapped to the InvoiceType enum, and a failed mapping aborts
            // with the mapper's own error details.
            if (typeBusinessResult.Status != BusinessStatus.Succeed)
            {
                return CreateErrorResult<BEElectronicInvoice>(typeBusinessResult);
            }
            invoice.InvoiceType = typeBusinessResult.BusinessValue;

            // インボイス通貨コード
            var currencyCode = CreateStringValue(xmlInvoice, InvoiceElementNames.DocumentCurrencyCode);
            BusinessResult<Currency> businessResult = EInvoiceEnumTool.GetCurrency(currencyCode);
            // A lookup that succeeds but yields Currency.None is also rejected, so the document
            // currency must map to a real currency. The raw code string is kept in
            // InvoiceCurrencyCode next to the enum value.
            if (businessResult.Status != BusinessStatus.Succeed || businessResult.BusinessValue == Currency.None)
            {
                return CreateErrorResult<BEElectronicInvoice>(InvoiceElementNames.DocumentCurrencyCode);
            }
            invoice.InvoiceCurrency = businessResult.BusinessValue;
            invoice.InvoiceCurrencyCode = currencyCode;
            BusinessResult<Currency> taxCurrencyCodeResult = EInvoiceEnumTool.GetCurrency(CreateStringValue(xmlInvoice, InvoiceElementNames.TaxCurrencyCode));
            // The tax accounting currency is optional. On a failed lookup, the enum becomes
            // Currency.None and the code string becomes whatever GetCurrencyCode returns for None.
            // On success, the code is read a second time from the XML instead of reusing the value
            // from this line.
            invoice.TaxAccountingCurrency = (taxCurrencyCodeResult.Status == BusinessStatus.Succeed) ?
                taxCurrencyCodeResult.BusinessValue : Currency.None;
            invoice.TaxAccountingCurrencyCode = (taxCurrencyCodeResult.Status == BusinessStatus.Succeed) ?
                CreateStringValue(xmlInvoice, InvoiceElementNames.TaxCurrencyCode) : EInvoiceEnumTool.GetCurrencyCode(Currency.None).BusinessValue;

            // 課税基準日
            var taxBusinessResult = CreateIntDateValue(xmlInvoice, InvoiceElementNames.TaxPointDate, false);
            // The tax point date is optional and falls back to IntDate.Empty.
            invoice.TAXPointDate = taxBusinessResult.Status == BusinessStatus.Succeed ? taxBusinessResult.BusinessValue : IntDate.Empty;
            // The description code comes from the InvoicePeriod child. The element lookup feeds
            // the string lookup directly, and a failed mapping leaves TAXDate.None.
            var tdBusinessResult = EInvoiceEnumTool.GetTAXDate(
                CreateStringValue(
                    GetCacElement(xmlInvoice, InvoiceElementNames.InvoicePeriodNames.InvoicePeriod)
                    , InvoiceElementNames.InvoicePeriodNames.DescriptionCode));
            invoice.TAXPointDateType = tdBusinessResult.Status == BusinessStatus.Succeed ? tdBusinessResult.BusinessValue : TAXDate.None;

            // 支払期限
            var businessValue = CreateIntDateValue(xmlInvoice, InvoiceElementNames.DueDate, false);
            // The payment due date is optional and falls back to IntDate.Empty.
            invoice.PaymentDueDate = businessValue.Status == BusinessStatus.Succeed ? businessValue.BusinessValue : IntDate.Empty;

            // 買主参照
            invoice.BuyerReference = CreateStringValue(xmlInvoice, InvoiceElementNames.BuyerReference);
            // プロジェクト参照
            var projectReferenceElement = GetCacElement(xmlInvoice, InvoiceElementNames.ProjectReferenceNames.ProjectReference);
            // Each reference below is the ID string of one child aggregate, and none of these
            // lookups is checked for failure.
            invoice.ProjectReference = CreateStringValue(projectReferenceElement, InvoiceElementNames.ProjectReferenceNames.ID);

            // 契約参照
            var contractReferenceElement = GetCacElement(xmlInvoice, InvoiceElementNames.ContractDocumentReferenceNames.ContractDocumentReference);
            invoice.ContractReference = CreateStringValue(contractReferenceElement, InvoiceElementNames.ContractDocumentReferenceNames.ID);

            // 注文書、売上注文書
            var orderReferenceElement = GetCacElement(xmlInvoice, InvoiceElementNames.OrderReferenceNames.OrderReference);
            invoice.PurchaseOrderReference = CreateStringValue(orderReferenceElement, InvoiceElementNames.OrderReferenceNames.ID);
            // The same OrderReference element supplies both the purchase order ID and the sales
            // order ID.
            invoice.SalesOrderReference = CreateStringValue(orderReferenceElement, InvoiceElementNames.OrderReferenceNames.SalesOrderID);

            // 受領通知書
            var receiptReferenceElement = GetCacElement(xmlInvoice, InvoiceElementNames.ReceiptDocumentReferenceNames.ReceiptDocumentReference);
            invoice.ReceivingAdviceReference = CreateStringValue(receiptReferenceElement, InvoiceElementNames.ReceiptDocumentReferenceNames.ID);

            // 出荷明細書
            var despatchReferenceElement = GetCacElement(xmlInvoice, InvoiceElementNames.DespatchDocumentReferenceNames.DespatchDocumentReference);
            invoice.DespatchAdviceReference = CreateStringValue(despatchReferenceElement, InvoiceElementNames.DespatchDocumentReferenceNames.ID);

            // 入札又はロット
            var originatorReferenceElement = GetCacElement(xmlInvoice, InvoiceElementNames.OriginatorDocumentReferenceNames.OriginatorDocumentReference);
            invoice.TenderOrLotReference = CreateStringValue(originatorReferenceElement, InvoiceElementNames.OriginatorDocumentReferenceNames.ID);

            // 請求対象識別子情報
            invoice.InvoicedObjectId = CreateInvoicedObjectId(xmlInvoice).BusinessValue;

            // 買主会計参照
            invoice.BuyerAccountingReference = CreateStringValue(xmlInvoice, InvoiceElementNames.AccountingCost);

            // 支払条件
            invoice.InvoiceTerms = CreateInvoiceTerms(xmlInvoice).BusinessValue;

            // インボイス備考
            invoice.InvoiceNote = CreateStringValue(xmlInvoice, InvoiceElementNames.Note);

            // ビジネスプロセスタイプ
            var processTypeBusinessResult = CreateBusinessProcessType(xmlInvoice);
            // The business process type is required, and an unsupported CustomizationID/ProfileID
            // pair aborts the conversion.
            if (processTypeBusinessResult.Status != BusinessStatus.Succeed)
            {
                return CreateErrorResult<BEElectronicInvoice>(processTypeBusinessResult);
            }
            invoice.BusinessProcessType = processTypeBusinessResult.BusinessValue;

            // 先行請求書参照
            invoice.PrecedingInvoiceReferences = CreatePrecedingInvoiceReferences(xmlInvoice).BusinessValue;

            // 売主
            var sellerBusinessResult = CreateSeller(xmlInvoice);
            // A seller result fails when required seller parts such as the supplier party,
            // registration name, electronic address or postal address fail, and that failure
            // aborts the whole conversion.
            if (sellerBusinessResult.Status != BusinessStatus.Succeed)
            {
                return CreateErrorResult<BEElectronicInvoice>(sellerBusinessResult);
            }
            invoice.Seller = sellerBusinessResult.BusinessValue;

            // 買主
            var businessResultBuyer = CreateBuyer(xmlInvoice);
            // The buyer is required in the same way as the seller.
            if (businessResultBuyer.Status != BusinessStatus.Succeed)
            {
                return CreateErrorResult<BEElectronicInvoice>(businessResultBuyer);
            }
            invoice.Buyer = businessResultBuyer.BusinessValue;



            // 受取人
            invoice.Payee = CreatePayee(xmlInvoice).BusinessValue;

            // 売主の税務代理人
            invoice.SellerTaxRepresentativeParty = CreateSellerTaxRepresentativeParty(xmlInvoice).BusinessValue;

            // 配達情報
            invoice.DeliveryInformation = CreateDeliveryInformation(xmlInvoice).BusinessValue;

            // 支払指図書
            invoice.PaymentInstructions = CreatePaymentInstructions(xmlInvoice).BusinessValue;

            // 支払い済みの金額
            invoice.PaidAmounts = CreatePaidAmounts(xmlInvoice).BusinessValue;

            // 文書レベル
            invoice.DocumentLevelAllowances = CreateDocumentLevelAllowances(xmlInvoice).BusinessValue;
            // Allowances and charges are read separately, and both ignore the helper's status.
            invoice.DocumentLevelCharges = CreateDocumentLevelCharges(xmlInvoice).BusinessValue;

            // 文書合計
            var documentTotalBusinessResult = CreateDocumentTotal(xmlInvoice);
            // The document total is required, and its failure details are passed up unchanged.
            if (documentTotalBusinessResult.Status != BusinessStatus.Succeed)
            {
                return CreateErrorResult<BEElectronicInvoice>(documentTotalBusinessResult);
            }
            invoice.DocumentTotal = documentTotalBusinessResult.BusinessValue;


            // 自国通貨での税額
            invoice.TaxInNationalCurrency = CreateTaxInNationalCurrency(xmlInvoice).BusinessValue;

            // 税区分内訳
            var taxBreakdownsBusinessResult = CreateTaxBreakdowns(xmlInvoice);
            // Tax breakdowns are required.
            if (taxBreakdownsBusinessResult.Status != BusinessStatus.Succeed)
            {
                return CreateErrorResult<BEElectronicInvoice>(taxBreakdownsBusinessResult);
            }
            invoice.TaxBreakdowns = taxBreakdownsBusinessResult.BusinessValue;

            // 関連文書
            invoice.AdditionalSupportingDocuments = CreateAdditionalSupportingDocuments(xmlInvoice).BusinessValue;


            //  cacInvoiceLine
            var invoiceLinesBusinessResult = CreateInvoiceLines(xmlInvoice);
            // Invoice lines are required, and this is the last step that can abort before
            // validation.
            if (invoiceLinesBusinessResult.Status != BusinessStatus.Succeed)
            {
                return CreateErrorResult<BEElectronicInvoice>(invoiceLinesBusinessResult);
            }
            invoice.InvoiceLines = invoiceLinesBusinessResult.BusinessValue;



            // This point is reached only if every required element converted successfully.
            // Failures return earlier with a null BusinessValue.
            // エンティティの検査
            try
            {
                // Validation can fail in two ways: through a non-Succeed status, which keeps the
                // full error details, or through an EInvoiceException, which keeps only the
                // message. Exceptions of any other type are not caught here and reach the caller.
                var entityValidation = ValidateEntity(invoice);
                if (entityValidation.Status != BusinessStatus.Succeed)
                {
                    return CreateErrorResult<BEElectronicInvoice>(entityValidation);
                }
            }
            catch (EInvoiceException ex)
            {
                // 検査は違反をEInvoiceExceptionで知らせる
                result.ErrorMessage = ex.Message;
                return result;
            }

            // Only this path sets BusinessValue, so every error result returned above has no
            // entity.
            result.BusinessValue = invoice;

            return result;
        }
        #endregion

        #region core

        /// <summary>
        /// Rewraps a failed result of any type as a failed result of type T. It copies the message,
        /// code, level and inner result so that an error raised deep in a helper (for example, an
        /// endpoint scheme failure inside CreateSeller) reaches ConvertToEntity's caller unchanged,
        /// while BusinessValue is reset to default(T).
        /// </summary>
        private static BusinessResult<T> CreateErrorResult<T>(BusinessResult target)
        {
            return new BusinessResult<T>
            {
                ErrorMessage = target.ErrorMessage,
                ErrorCode = target.ErrorCode,
                ErrorLevel = target.ErrorLevel,
                InnerResult = target.InnerResult,
                BusinessValue = default(T)
            };
        }

        /// <summary>
        /// Builds a failure from an element name by appending the fixed suffix meaning "conversion
        /// failed". Only ErrorMessage is set; there is no code, level or inner result.
        /// </summary>
        private static BusinessResult<T> CreateErrorResult<T>(string elementName)
        {
            return new BusinessResult<T>
            {
                ErrorMessage = elementName + "の変換に失敗しました。",
                BusinessValue = default(T)
            };
        }

        //ビジネスプロセスタイプ
        private static BusinessResult<BusinessProcessType> CreateBusinessProcessType(XElement xmlInvoice)
        {
            // The two identifiers are read as plain strings and passed together to ProfileTool,
            // which decides the process type from the pair.
            var customizationId = CreateStringValue(xmlInvoice, InvoiceElementNames.CustomizationID);
            var profileId = CreateStringValue(xmlInvoice, InvoiceElementNames.ProfileID);

            var businessProcessType = ProfileTool.GetBusinessProcessType(customizationId, profileId);
            // Only NotSupported counts as failure, and every other enum value is accepted as is.
            if (businessProcessType == BusinessProcessType.NotSupported)
            {
                // The element-name slot holds both raw values joined by a comma, so customization
                // "A" with profile "B" gives the message "A,B" followed by the failure suffix.
                return CreateErrorResult<BusinessProcessType>(customizationId + "," + profileId);
            }
            return new BusinessResult<BusinessProcessType> { BusinessValue = businessProcessType };
        }

        //先行請求書参照
        private static BusinessResult<List<BEPrecedingInvoiceReference>> CreatePrecedingInvoiceReferences(XElement xmlInvoice)
        {
            List<BEPrecedingInvoiceReference> beList = new List<BEPrecedingInvoiceReference>();
            // Count() enumerates the sequence, and the foreach below enumerates it again.
            var issueElements = GetCacElements(xmlInvoice, InvoiceElementNames.BillingReferenceNames.BillingReference);
            // With no BillingReference at all, the result is an error; ConvertToEntity reads only
            // BusinessValue, so the section is effectively optional.
            if (issueElements == null || issueElements.Count() == 0)
            {
                return CreateErrorResult<List<BEPrecedingInvoiceReference>>(InvoiceElementNames.BillingReferenceNames.BillingReference);
            }

            // Any BillingReference without an InvoiceDocumentReference, or without an ID inside
            // it, is skipped without an error. The issue date is optional and falls back to
            // IntDate.Empty.
            foreach (var issueElement in issueElements)
            {
                var bElement = GetCacElement(issueElement, InvoiceElementNames.BillingReferenceNames.InvoiceDocumentReferenceNames.InvoiceDocumentReference);
                if (bElement != null)
                {
                    var invoiceId = GetCbcElement(bElement, InvoiceElementNames.BillingReferenceNames.InvoiceDocumentReferenceNames.ID);
                    if (invoiceId != null)
                    {
                        //cbc ID
                        var invoiceIssueIdDate = CreateIntDateValue(bElement, InvoiceElementNames.BillingReferenceNames.InvoiceDocumentReferenceNames.IssueDate, false);

                        BEPrecedingInvoiceReference precedingInvoiceReference = new BEPrecedingInvoiceReference
                        {
                            PrecedingInvoiceReference = CreateStringValue(invoiceId),
                            PrecedingInvoiceIssueDate = invoiceIssueIdDate.Status == BusinessStatus.Succeed ? invoiceIssueIdDate.BusinessValue : IntDate.Empty
                        };
                        //BillingReferenceElement
                        beList.Add(precedingInvoiceReference);
                    }
                }
            }
            // The list is never null here, but it can be empty when every BillingReference was
            // skipped, and that case is reported as the same error as having no BillingReference
            // elements.
            if (beList == null || beList.Count == 0)
            {
                return CreateErrorResult<List<BEPrecedingInvoiceReference>>(InvoiceElementNames.BillingReferenceNames.BillingReference);
            }
            return new BusinessResult<List<BEPrecedingInvoiceReference>> { BusinessValue = beList };
        }

        // 関連文書
        private static BusinessResult<List<BEAdditionalSupportingDocument>> CreateAdditionalSupportingDocuments(XElement xmlInvoice)
        {
            List<BEAdditionalSupportingDocument> BEAdditionalSupportingDocumentS = new List<BEAdditionalSupportingDocument>();

            // The same AdditionalDocumentReference elements are read again by
            // CreateInvoicedObjectId, which takes the type 130 entry that this loop leaves out.
            IEnumerable<XElement> additionElements = GetCacElements(xmlInvoice, InvoiceElementNames.AdditionalDocumentReferenceNames.AdditionalDocumentReference);
            if (additionElements == null || additionElements.Count() == 0)
            {
                return CreateErrorResult<List<BEAdditionalSupportingDocument>>(InvoiceElementNames.AdditionalDocumentReferenceNames.AdditionalDocumentReference);
            }

            foreach (var additionElement in additionElements)
            {
                BEAdditionalSupportingDocument BEAdditionalSupportingDocument = new BEAdditionalSupportingDocument();

                //130 請求対象識別子情報は除く
                if (CreateStringValue(additionElement, InvoiceElementNames.AdditionalDocumentReferenceNames.DocumentTypeCode) != "130")
                {
                    // ID
                    var additionId = GetCbcElement(additionElement, InvoiceElementNames.AdditionalDocumentReferenceNames.ID);
                    // Entries without a cbc ID are dropped without an error, so the ID is what
                    // makes an entry count.
                    if (additionId != null)
                    {
                        //cbc ID
                        BEAdditionalSupportingDocument.SupportingDocumentReference
                            = CreateStringValue(additionId);

                        // Description
                        BEAdditionalSupportingDocument.Description
                            = CreateStringValue(additionElement, InvoiceElementNames.AdditionalDocumentReferenceNames.DocumentDescription);

                        // ExternalDocumentLocation
                        XElement externalElement
                             = GetCacElement(additionElement, InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.ExternalReferenceNames.ExternalReference);
                        // The external location is the URI under Attachment/ExternalReference, and
                        // it is looked up without a presence check.
                        BEAdditionalSupportingDocument.ExternalDocumentLocation
                            = CreateStringValue(externalElement, InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.ExternalReferenceNames.URI);

                        // AttachedDocument
                        BEAdditionalSupportingDocument.AttachedDocument = CreateAttachedDocument(additionElement).BusinessValue;

                        //cacAdditionalDocumentReference
                        BEAdditionalSupportingDocumentS.Add(BEAdditionalSupportingDocument);
                    }
                }
            }

            // For example, two references, one with type code 130 and one without an ID, produce
            // an empty list, which becomes an error, so the caller stores null.
            if (BEAdditionalSupportingDocumentS == null || BEAdditionalSupportingDocumentS.Count == 0)
            {
                return CreateErrorResult<List<BEAdditionalSupportingDocument>>(InvoiceElementNames.AdditionalDocumentReferenceNames.AdditionalDocumentReference);
            }
            return new BusinessResult<List<BEAdditionalSupportingDocument>> { BusinessValue = BEAdditionalSupportingDocumentS };
        }

        // 添付文書
        private static BusinessResult<BEAttachedDocument> CreateAttachedDocument(XElement additionalDocumentReference)
        {
            var attachedDocument = new BEAttachedDocument();

            var attachment = GetCacElement(additionalDocumentReference, InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.Attachment);
            // Without an Attachment element there is nothing to embed, and the caller gets
            // default(BEAttachedDocument).
            if (attachment == null)
            {
                return CreateErrorResult<BEAttachedDocument>(InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.Attachment);
            }
            // An Attachment that holds only an external reference has no embedded binary object,
            // so it also yields an error and a null AttachedDocument; the URI is still read
            // separately by the caller.
            var EmbeddedDocumentBinaryObject = GetCbcElement(attachment, InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.EmbeddedDocumentBinaryObject);
            if (EmbeddedDocumentBinaryObject == null)
            {
                return CreateErrorResult<BEAttachedDocument>(InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.EmbeddedDocumentBinaryObject);
            }

            // The element's text is stored as the attached document's content.
            attachedDocument.AttachedDocument = CreateStringValue(EmbeddedDocumentBinaryObject);

            #region 属性情報

            if (EmbeddedDocumentBinaryObject != null)
            {
                // Mime属性情報
                var mime = CreateStringAttributeValue(EmbeddedDocumentBinaryObject, InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.EmbeddedDocumentBinaryObjectAttributeMimeCode);
                BusinessResult<MediaType> mediaTypeBusinessResult = EInvoiceEnumTool.GetMediaType(mime);
                if (mediaTypeBusinessResult.Status != BusinessStatus.Succeed)
                {
                    return CreateErrorResult<BEAttachedDocument>(mediaTypeBusinessResult);
                }
                attachedDocument.MediaType = mediaTypeBusinessResult.BusinessValue;

                // Filename属性情報
                var filenameAttribute = GetAttribute(EmbeddedDocumentBinaryObject, InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.EmbeddedDocumentBinaryObjectAttributeFilename);

                // The filename attribute is required, and a missing one discards the attached
                // document even when the content and media type were read successfully.
                if (filenameAttribute == null)
                {
                    return CreateErrorResult<BEAttachedDocument>(InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.EmbeddedDocumentBinaryObjectAttributeFilename);
                }
                attachedDocument.FileName = CreateStringAttributeValue(filenameAttribute);
            }

            #endregion

            return new BusinessResult<BEAttachedDocument> { BusinessValue = attachedDocument };
        }

        // 請求対象識別子情報
        private static BusinessResult<BEInvoicedObjectIdInfo> CreateInvoicedObjectId(XElement xmlInvoice)
        {
            BEInvoicedObjectIdInfo BEInvoicedObjectIdInfo = new BEInvoicedObjectIdInfo();

            //130 請求対象識別子情報
            XElement additionalDocumentReferenceElement = GetCacElements(xmlInvoice, InvoiceElementNames.AdditionalDocumentReferenceNames.AdditionalDocumentReference)
                ?.FirstOrDefault(item => CreateStringValue(item, InvoiceElementNames.AdditionalDocumentReferenceNames.DocumentTypeCode) == "130");
            if (additionalDocumentReferenceElement == null)
            {
                return CreateErrorResult<BEInvoicedObjectIdInfo>(InvoiceElementNames.AdditionalDocumentReferenceNames.AdditionalDocumentReference);
            }

            if (CreateStringValue(additionalDocumentReferenceElement, InvoiceElementNames.AdditionalDocumentReferenceNames.DocumentTypeCode) != "130")
            {
                return CreateErrorResult<BEInvoicedObjectIdInfo>(InvoiceElementNames.AdditionalDocumentReferenceNames.DocumentTypeCode);
            }
            // ID
            XElement invoicedObjectIdElement = GetCbcElement(additionalDocumentReferenceElement, InvoiceElementNames.AdditionalDocumentReferenceNames.ID);
            if (invoicedObjectIdElement == null)
            {
                return CreateErrorResult<BEInvoicedObjectIdInfo>(InvoiceElementNames.AdditionalDocumentReferenceNames.ID);
            }
            BEInvoicedObjectIdInfo.Id = CreateStringValue(invoicedObjectIdElement);
            BEInvoicedObjectIdInfo.SetSchemeCode(CreateStringAttributeValue(invoicedObjectIdElement, InvoiceElementNames.AdditionalDocumentReferenceNames.IDAttributeSchemeID));

            return new BusinessResult<BEInvoicedObjectIdInfo> { BusinessValue = BEInvoicedObjectIdInfo };
        }
        //売主
        private static BusinessResult<BESeller> CreateSeller(XElement xmlInvoice)
        {
            BESeller BESeller = new BESeller();
            //XAccountingSupplierPartyElement
            var asElement = GetCacElement(xmlInvoice, InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty);
            if (asElement == null)
            {
                return CreateErrorResult<BESeller>(InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty);
            }
            //XPartyElement
            var pElement = GetCacElement(asElement, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.Party);
            if (pElement == null)
            {
                return CreateErrorResult<BESeller>(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.Party);
            }
            //PartyLegalEntityElement
            var plElement = GetCacElement(pElement, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.PartyLegalEntity);
            //XPartyNameElement
            var pnElement = GetCacElement(pElement, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyNameNames.PartyName);
            //XPartyTaxSchemeElement
            var ptsElement = GetCacElement(pElement, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyTaxSchemeNames.PartyTaxScheme);


            // Name
            var nameElement = GetCbcElement(plElement, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.RegistrationName);
            // The registration name is the seller's mandatory legal name, and its absence fails
            // the seller and therefore the whole invoice.
            if (nameElement == null)
            {
                return CreateErrorResult<BESeller>(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.RegistrationName);
            }
            BESeller.Name = CreateStringValue(nameElement);

            // 表示名
            BESeller.TradingName = CreateStringValue(pnElement, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyNameNames.Name);

            //  ids

            BESeller.Ids = CreateSellerIds(pElement).BusinessValue;
            BESeller.LegalRegistrationId = CreateSellerLegalRegistrationId(pElement).BusinessValue;


            // TAXId
            BESeller.TAXId = CreateStringValue(ptsElement, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyTaxSchemeNames.CompanyID);

            // AdditionalLegalInfo
            BESeller.AdditionalLegalInfo = CreateStringValue(plElement, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.CompanyLegalForm);

            // ElectronicAddress
            var electronicAddressBusinessResult = CreateSellerElectronicAddress(pElement);
            // The electronic address is required, and its error details, such as a missing
            // schemeID attribute, are passed up unchanged.
            if (electronicAddressBusinessResult.Status != BusinessStatus.Succeed)
            {
                return CreateErrorResult<BESeller>(electronicAddressBusinessResult);
            }
            BESeller.ElectronicAddress = electronicAddressBusinessResult.BusinessValue;


            //PostalAddress 
            var postalBusinessResult = CreateSellerPostalAddress(pElement);

            // The postal address is required, and its failure is passed up in the same way.
            if (postalBusinessResult.Status != BusinessStatus.Succeed)
            {
                return CreateErrorResult<BESeller>(postalBusinessResult);
            }
            BESeller.PostalAddress = postalBusinessResult.BusinessValue;

            //Contact
            BESeller.Contact = CreateSellerContact(pElement).BusinessValue;

            return new BusinessResult<BESeller> { BusinessValue = BESeller };
        }

        /// <summary>
        /// Builds the seller's electronic address from Party/EndpointID. The element and its
        /// schemeID attribute are both mandatory, and each has its own error message.
        /// </summary>
        private static BusinessResult<BEElectronicAddressIdInfo> CreateSellerElectronicAddress(XElement party)
        {

            BEElectronicAddressIdInfo BEElectronicAddressIdInfo = new BEElectronicAddressIdInfo();

            // A null party produces the EndpointID error, so the failure reads like a missing
            // endpoint.
            if (party == null)
            {
                return CreateErrorResult<BEElectronicAddressIdInfo>(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.EndpointID);
            }

            XElement EndpointIDelement = GetCbcElement(party, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.EndpointID);
            if (EndpointIDelement == null)
            {
                return CreateErrorResult<BEElectronicAddressIdInfo>(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.EndpointID);
            }
            XAttribute schemeElement = GetAttribute(EndpointIDelement, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.EndpointIDAttributeSchemeID);

            if (schemeElement == null)
            {
                return CreateErrorResult<BEElectronicAddressIdInfo>(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.EndpointIDAttributeSchemeID);
            }
            // The raw EndpointID text goes through GetEndPointId before it is stored, while the
            // scheme code is taken from the attribute text.
            BEElectronicAddressIdInfo.Id = GetEndPointId(CreateStringValue(EndpointIDelement));
            BEElectronicAddressIdInfo.SetSchemeCode((CreateStringAttributeValue(schemeElement)));

            return new BusinessResult<BEElectronicAddressIdInfo> { BusinessValue = BEElectronicAddressIdInfo };
        }
        // IDs
        private static BusinessResult<List<BEICDIdInfo>> CreateSellerIds(XElement party)
        {
            List<BEICDIdInfo> idsElementList = new List<BEICDIdInfo>();

            // The PartyIdentification elements are read from the seller Party, and each can
            // contribute one identifier.
            var pentityIdElements = GetCacElements(party, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyIdentificationNames.PartyIdentification);

            if (pentityIdElements == null || pentityIdElements.Count() == 0)
            {
                return CreateErrorResult<List<BEICDIdInfo>>(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyIdentificationNames.PartyIdentification);
            }


            // A PartyIdentification without an ID child is skipped. Each kept entry takes its
            // scheme code from the ID's schemeID attribute.
            foreach (var pentityIdElement in pentityIdElements)
            {
                BEICDIdInfo entityId = new BEICDIdInfo();
                var idelement = GetCbcElement(pentityIdElement, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyIdentificationNames.ID);
                if (idelement != null)
                {
                    entityId.Id = CreateStringValue(idelement);
                    entityId.SetSchemeCode(CreateStringAttributeValue(idelement, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyIdentificationNames.IDAttributeSchemeID));
                    idsElementList.Add(entityId);
                }
            }

            // The list is never null; this check catches the case where PartyIdentification
            // elements exist but none had an ID, which is reported the same way as having none at
            // all.
            if (idsElementList == null || idsElementList.Count == 0)
            {
                return CreateErrorResult<List<BEICDIdInfo>>(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyIdentificationNames.PartyIdentification);
            }

            return new BusinessResult<List<BEICDIdInfo>> { BusinessValue = idsElementList };
        }
        #endregion


    }
}
