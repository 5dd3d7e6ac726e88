    /*
     * Turns a BEElectronicInvoice entity into the invoice XML's header value elements (Cbc) and
     * its reference and supplier-party container elements (Cac). Each element is an
     * InvoiceXmlElement created against the XmlDocument passed into every method. Leaf builders
     * read one entity field and return either a value element or a named empty element, so callers
     * get an element rather than null. Container builders call the leaf builders and append the
     * results in a fixed order, which becomes the child order in the output. Most containers fall
     * back to an empty container when their key child carries no value. No state is kept between
     * calls; the XmlDocument is the only shared object.
     */
    using TORMETO.BusinessEntity;
namespace TORMETO.EITool
{
    using TORMETO.BaseFramework;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Xml;

    /// <summary>
    /// 电子发票Xml工具类
    /// </summary>
    public partial class ElectronicInvoiceTool
    {
        #region procedure:Cbc
        /// <summary>
        /// 创建发票开具时间StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建发票开具时间StringElement StringElement</returns>
        private static InvoiceXmlElement CreateIssueTime(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Issue time is formatted with GetTimeTypeText, while the other dates in this file go
            // through GetDateTypeText. When IsEmpty() reports no value, a named empty IssueTime
            // element is returned, so the caller still receives an element rather than null.
            return target.InvoiceIssueTime.IsEmpty()
                        ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.IssueTime)
                        : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.IssueTime, GetTimeTypeText(target.InvoiceIssueTime));
        }

        /// <summary>
        /// 创建发票支付到期日StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建发票支付到期日StringElement</returns>
        private static InvoiceXmlElement CreateDueDate(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Makes the same empty-or-value choice as the issue time, but the payment due date is
            // rendered as a date via GetDateTypeText.
            return target.PaymentDueDate.IsEmpty()
                        ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.DueDate)
                        : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.DueDate, GetDateTypeText(target.PaymentDueDate));
        }

        /// <summary>
        /// 创建发票类型编码StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建发票类型编码StringElement</returns>
        private static InvoiceXmlElement CreateInvoiceTypeCode(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // There is no empty fallback here. The enum is cast to its underlying integer and
            // written as decimal text, so a member whose underlying value is 5 yields "5", and the
            // zero member is written as "0" rather than treated as missing.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceTypeCode, ((int)target.InvoiceType).ToString());
        }

        /// <summary>
        /// 创建发票备注StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建发票备注StringElement</returns>
        private static InvoiceXmlElement CreateNote(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // IsNullOrWhiteSpace treats null, "" and "   " alike as missing. Any other note is
            // passed on as it stands, so " text " keeps its surrounding spaces.
            return string.IsNullOrWhiteSpace(target.InvoiceNote)
                        ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.Note)
                        : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.Note, target.InvoiceNote);
        }

        /// <summary>
        /// 创建应纳税发生日期StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建应纳税发生日期StringElement</returns>
        private static InvoiceXmlElement CreateTaxPointDate(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The tax point date follows the due-date pattern. Its companion type code,
            // TAXPointDateType, is written separately under InvoicePeriod by
            // CreateDescriptionCode.
            return target.TAXPointDate.IsEmpty()
                        ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.TaxPointDate)
                        : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.TaxPointDate, GetDateTypeText(target.TAXPointDate));
        }

        /// <summary>
        /// 创建发票币种代码StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建发票币种代码StringElement</returns>
        private static InvoiceXmlElement CreateDocumentCurrencyCode(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Unlike most builders here, the document currency has no empty branch.
            // InvoiceCurrencyCode is handed to CreateXmlCbcElement whatever its value, so this
            // element is always built as a value element.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.DocumentCurrencyCode, target.InvoiceCurrencyCode);
        }

        /// <summary>
        /// 创建发票税币种代码StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建发票税币种代码StringElement</returns>
        private static InvoiceXmlElement CreateTaxCurrencyCode(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The decision uses the Currency enum, but the written text comes from the separate
            // TaxAccountingCurrencyCode property. The enum's default (zero) value counts as not
            // set, so any currency member at zero produces the empty element.
            return target.TaxAccountingCurrency == default(Currency)
                        ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.TaxCurrencyCode)
                        : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.TaxCurrencyCode, target.TaxAccountingCurrencyCode);
        }

        /// <summary>
        /// 创建会计核算使用信息StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建会计核算使用信息StringElement</returns>
        private static InvoiceXmlElement CreateAccountingCost(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The buyer's accounting reference is written under the AccountingCost name. Blank or
            // whitespace-only values give the empty element.
            return string.IsNullOrWhiteSpace(target.BuyerAccountingReference)
                    ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.AccountingCost)
                    : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AccountingCost, target.BuyerAccountingReference);
        }

        /// <summary>
        /// 创建买方参考号StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建买方参考号StringElement</returns>
        private static InvoiceXmlElement CreateBuyerReference(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Uses the same blank check as the other reference strings; a non-blank BuyerReference
            // is written unchanged.
            return string.IsNullOrWhiteSpace(target.BuyerReference)
                        ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.BuyerReference)
                        : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.BuyerReference, target.BuyerReference);
        }
        #endregion
        #region procedure:Cac
        /// <summary>
        /// 创建发票开具期间CacElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建发票开具期间CacElement</returns>
        private static InvoiceXmlElement CreateInvoicePeriod(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The container is created first and filled with all three children before the method
            // decides whether to keep it.
            var results = CreateXmlCacElement(xmlDocument, InvoiceElementNames.InvoicePeriodNames.InvoicePeriod);
            // AppendCbcChild returns a boolean for each child, and the three results are combined
            // below. All three children are appended in this order whatever those results are.
            var startDateHasValue = results.AppendCbcChild(CreateStartDate(target, xmlDocument), false);
            var endDateHasValue = results.AppendCbcChild(CreateEndDate(target, xmlDocument), false);
            var descriptionCodeHasValue = results.AppendCbcChild(CreateDescriptionCode(target, xmlDocument), false);

            // The filled container is returned if any append returned true; otherwise it is
            // discarded and a fresh empty InvoicePeriod takes its place. For example, a start date
            // alone gives true, false, false, so the filled element is kept.
            return startDateHasValue || endDateHasValue || descriptionCodeHasValue
                    ? results
                    : CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.InvoicePeriodNames.InvoicePeriod);
        }

        /// <summary>
        /// 创建发票开具期间起始日期StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建发票开具期间起始日期StringElement</returns>
        private static InvoiceXmlElement CreateStartDate(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Short-circuit evaluation guards the chain: DeliveryInformation is checked before
            // InvoicingPeriod, and InvoicingPeriod before StartDate. A null at any level therefore
            // yields the empty StartDate element instead of dereferencing null.
            return target.DeliveryInformation == null || target.DeliveryInformation.InvoicingPeriod == null || target.DeliveryInformation.InvoicingPeriod.StartDate.IsEmpty()
                    ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.InvoicePeriodNames.StartDate)
                    : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoicePeriodNames.StartDate, GetDateTypeText(target.DeliveryInformation.InvoicingPeriod.StartDate));
        }

        /// <summary>
        /// 创建发票开具期间截止日期StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建发票开具期间截止日期StringElement</returns>
        private static InvoiceXmlElement CreateEndDate(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Mirrors CreateStartDate, with the same null-guard chain, but reads EndDate.
            return target.DeliveryInformation == null || target.DeliveryInformation.InvoicingPeriod == null || target.DeliveryInformation.InvoicingPeriod.EndDate.IsEmpty()
                    ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.InvoicePeriodNames.EndDate)
                    : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoicePeriodNames.EndDate, GetDateTypeText(target.DeliveryInformation.InvoicingPeriod.EndDate));
        }

        /// <summary>
        /// 创建发票时间类型描述编码StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建发票时间类型描述编码StringElement</returns>
        private static InvoiceXmlElement CreateDescriptionCode(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Although this element sits under InvoicePeriod, its code comes from the
            // invoice-level TAXPointDateType. The enum's default value counts as unset, and any
            // other member is written as its underlying integer text.
            return target.TAXPointDateType == default(TAXDate)
                    ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.InvoicePeriodNames.DescriptionCode)
                    : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoicePeriodNames.DescriptionCode, ((int)target.TAXPointDateType).ToString());
        }

        /// <summary>
        /// 创建订单相关信息CacElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建订单相关信息CacElement</returns>
        private static InvoiceXmlElement CreateOrderReference(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Both children are built before the check, so the sales order element is created even
            // when it ends up unused.
            var orderReferenceIdNode = CreateOrderReferenceId(target, xmlDocument);
            var salesOrderIdNode = CreateSalesOrderId(target, xmlDocument);

            // Only the purchase order reference decides whether OrderReference is filled. With
            // PurchaseOrderReference blank and SalesOrderReference "SO-1", the result is an empty
            // OrderReference and "SO-1" is not written.
            if (orderReferenceIdNode.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.OrderReferenceNames.OrderReference);
            }

            var results = CreateXmlCacElement(xmlDocument, InvoiceElementNames.OrderReferenceNames.OrderReference);

            // This append order puts ID before SalesOrderID in the output.
            results.AppendCbcChild(orderReferenceIdNode, true);
            results.AppendCbcChild(salesOrderIdNode, false);

            return results;
        }

        /// <summary>
        /// 创建采购订单相关编号StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建采购订单相关编号StringElement</returns>
        private static InvoiceXmlElement CreateOrderReferenceId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            return string.IsNullOrWhiteSpace(target.PurchaseOrderReference)
                    ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.OrderReferenceNames.ID)
                    : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.OrderReferenceNames.ID, target.PurchaseOrderReference);
        }

        /// <summary>
        /// 创建销售订单相关编号StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建销售订单相关编号StringElement</returns>
        private static InvoiceXmlElement CreateSalesOrderId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            return string.IsNullOrWhiteSpace(target.SalesOrderReference)
                    ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.OrderReferenceNames.SalesOrderID)
                    : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.OrderReferenceNames.SalesOrderID, target.SalesOrderReference);
        }

        /// <summary>
        /// 创建之前开具发票相关信息CacElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建之前开具发票相关信息CacElement</returns>
        private static System.Collections.Generic.List<InvoiceXmlElement> CreateBillingReferences(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // This single empty element is built up front but is used only by the null-or-empty
            // branch just below.
            var defaultItem = CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.BillingReferenceNames.BillingReference);

            // A null list and an empty list are handled alike: the caller gets a list holding one
            // empty BillingReference, not an empty list.
            if (target.PrecedingInvoiceReferences == null || target.PrecedingInvoiceReferences.Count == 0)
            {
                return new System.Collections.Generic.List<InvoiceXmlElement>() { defaultItem };
            }

            var results = new System.Collections.Generic.List<InvoiceXmlElement>();

            // Each preceding invoice reference yields its own BillingReference wrapping one
            // InvoiceDocumentReference, in list order. Two references give two BillingReference
            // elements.
            target.PrecedingInvoiceReferences.ForEach(
                item =>
                {
                    var result = CreateXmlCacElement(xmlDocument, InvoiceElementNames.BillingReferenceNames.BillingReference);
                    result.AppendCacChild(CreateInvoiceDocumentReference(item, xmlDocument), true);
                    results.Add(result);
                });

            return results.Count == 0
                    ? new System.Collections.Generic.List<InvoiceXmlElement>() { CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.BillingReferenceNames.BillingReference) }
                    : results;
        }

        /// <summary>
        /// 创建开具相关发票信息CacElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建开具相关发票信息CacElement</returns>
        private static InvoiceXmlElement CreateInvoiceDocumentReference(BEPrecedingInvoiceReference target, XmlDocument xmlDocument)
        {
            // Unlike the other reference containers, this one is returned filled even when its ID
            // and IssueDate children both come back empty.
            var results = CreateXmlCacElement(xmlDocument, InvoiceElementNames.BillingReferenceNames.InvoiceDocumentReferenceNames.InvoiceDocumentReference);

            // The invoice number child is appended before the issue date, which fixes their order
            // in the output.
            results.AppendCbcChild(CreateInvoiceDocumentReferenceId(target, xmlDocument), true);
            results.AppendCbcChild(CreateInvoiceDocumentReferenceIssueDate(target, xmlDocument), false);
            return results;
        }

        /// <summary>
        /// 创建开具相关发票号码StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建开具相关发票号码StringElement</returns>
        private static InvoiceXmlElement CreateInvoiceDocumentReferenceId(BEPrecedingInvoiceReference target, XmlDocument xmlDocument)
        {
            // A blank PrecedingInvoiceReference gives the empty ID element; otherwise the number
            // is passed through unchanged.
            return string.IsNullOrWhiteSpace(target.PrecedingInvoiceReference)
                    ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.BillingReferenceNames.InvoiceDocumentReferenceNames.ID)
                    : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.BillingReferenceNames.InvoiceDocumentReferenceNames.ID, target.PrecedingInvoiceReference);
        }

        /// <summary>
        /// 创建开具相关发票开票日期StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建开具相关发票开票日期StringElement</returns>
        private static InvoiceXmlElement CreateInvoiceDocumentReferenceIssueDate(BEPrecedingInvoiceReference target, XmlDocument xmlDocument)
        {
            // The preceding invoice's issue date is formatted with GetDateTypeText when IsEmpty()
            // reports a value.
            return target.PrecedingInvoiceIssueDate.IsEmpty()
                    ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.BillingReferenceNames.InvoiceDocumentReferenceNames.IssueDate)
                    : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.BillingReferenceNames.InvoiceDocumentReferenceNames.IssueDate, GetDateTypeText(target.PrecedingInvoiceIssueDate));
        }

        /// <summary>
        /// 创建交付文件相关信息CacElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建交付文件相关信息CacElement</returns>
        private static InvoiceXmlElement CreateDespatchDocumentReference(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Unlike its sibling ID builders, this one is given the DespatchAdviceReference string
            // itself rather than the whole entity.
            var idNode = CreateDespatchDocumentReferenceId(target.DespatchAdviceReference, xmlDocument);

            // An empty ID collapses the whole DespatchDocumentReference to an empty container, so
            // no filled container is produced without an ID.
            if (idNode.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.DespatchDocumentReferenceNames.DespatchDocumentReference);
            }

            var results = CreateXmlCacElement(xmlDocument, InvoiceElementNames.DespatchDocumentReferenceNames.DespatchDocumentReference);

            results.AppendCbcChild(idNode, true);

            return results;
        }

        /// <summary>
        /// 创建交付文件相关编号StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建交付文件相关编号StringElement</returns>
        private static InvoiceXmlElement CreateDespatchDocumentReferenceId(string target, XmlDocument xmlDocument)
        {
            return string.IsNullOrWhiteSpace(target)
                    ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.DespatchDocumentReferenceNames.ID)
                    : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.DespatchDocumentReferenceNames.ID, target);
        }

        /// <summary>
        /// 创建收发文件相关信息CacElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建收发文件相关信息CacElement</returns>
        private static InvoiceXmlElement CreateReceiptDocumentReference(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The receipt ID is built first, and whether it is empty decides between an empty and
            // a filled ReceiptDocumentReference.
            var idNode = CreateReceiptDocumentReferenceId(target, xmlDocument);

            if (idNode.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.ReceiptDocumentReferenceNames.ReceiptDocumentReference);
            }

            var results = CreateXmlCacElement(xmlDocument, InvoiceElementNames.ReceiptDocumentReferenceNames.ReceiptDocumentReference);

            results.AppendCbcChild(idNode, true);

            return results;
        }

        /// <summary>
        /// 创建收发文件相关编号StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建收发文件相关编号StringElement</returns>
        private static InvoiceXmlElement CreateReceiptDocumentReferenceId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The receipt document ID is read from ReceivingAdviceReference; blank values give the
            // empty element.
            return string.IsNullOrWhiteSpace(target.ReceivingAdviceReference)
                    ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.ReceiptDocumentReferenceNames.ID)
                    : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.ReceiptDocumentReferenceNames.ID, target.ReceivingAdviceReference);
        }

        /// <summary>
        /// 创建原始凭证相关文件引用CacElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建原始凭证相关文件引用CacElement</returns>
        private static InvoiceXmlElement CreateOriginatorDocumentReference(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The originator document reference depends on a single ID, so an empty ID yields an
            // empty container rather than one with no children.
            var idNode = CreateOriginatorDocumentReferenceId(target, xmlDocument);

            if (idNode.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.OriginatorDocumentReferenceNames.OriginatorDocumentReference);
            }

            var results = CreateXmlCacElement(xmlDocument, InvoiceElementNames.OriginatorDocumentReferenceNames.OriginatorDocumentReference);

            results.AppendCbcChild(idNode, true);

            return results;
        }

        /// <summary>
        /// 创建原始凭证相关文件引用号StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建原始凭证相关文件引用号StringElement</returns>
        private static InvoiceXmlElement CreateOriginatorDocumentReferenceId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The originator document ID is taken from TenderOrLotReference, with the usual blank
            // check.
            return string.IsNullOrWhiteSpace(target.TenderOrLotReference)
                    ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.OriginatorDocumentReferenceNames.ID)
                    : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.OriginatorDocumentReferenceNames.ID, target.TenderOrLotReference);
        }

        /// <summary>
        /// 创建合同相关文件引用CacElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建合同相关文件引用CacElement</returns>
        private static InvoiceXmlElement CreateContractDocumentReference(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Contract references use the same collapse rule: without a ContractReference there is
            // no filled container.
            var idNode = CreateContractDocumentReferenceId(target, xmlDocument);

            if (idNode.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.ContractDocumentReferenceNames.ContractDocumentReference);
            }

            var results = CreateXmlCacElement(xmlDocument, InvoiceElementNames.ContractDocumentReferenceNames.ContractDocumentReference);

            results.AppendCbcChild(idNode, true);

            return results;
        }

        /// <summary>
        /// 创建合同相关文件引用编号StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建合同相关文件引用编号StringElement</returns>
        private static InvoiceXmlElement CreateContractDocumentReferenceId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            return string.IsNullOrWhiteSpace(target.ContractReference)
                    ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.ContractDocumentReferenceNames.ID)
                    : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.ContractDocumentReferenceNames.ID, target.ContractReference);
        }

        /// <summary>
        /// 创建发票附件CacElement列
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建发票附件CacElement列</returns>
        private static List<InvoiceXmlElement> CreateAdditionalDocumentReferences(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Without an invoiced object ID, a single empty AdditionalDocumentReference is
            // returned even when AdditionalSupportingDocuments holds items, so those documents are
            // not written. This check also makes sure InvoicedObjectId is non-null before
            // CreateAdditionalDocumentReferenceId reads .Id without a guard.
            if (target.InvoicedObjectId == null || string.IsNullOrWhiteSpace(target.InvoicedObjectId.Id))
            {
                return new List<InvoiceXmlElement>() { CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.AdditionalDocumentReferenceNames.AdditionalDocumentReference) };
            }

            // With an ID but no supporting documents, the result is one element holding just the
            // ID and its schemeID attribute, with no description or attachment.
            if (target.AdditionalSupportingDocuments == null || target.AdditionalSupportingDocuments.Count == 0)
            {
                var element1 = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AdditionalDocumentReferenceNames.AdditionalDocumentReference);
                var idNode1 = CreateAdditionalDocumentReferenceId(target, xmlDocument);
                // The scheme attribute is attached to the ID node before that node is appended to
                // the container.
                idNode1?.AppendCbcAttribute(CreateAdditionalDocumentReferenceIdAttributeSchemeId(target, xmlDocument), false);
                element1.AppendCbcChild(idNode1, true);
                return new List<InvoiceXmlElement>() { element1 };
            }

            // Builds one element per supporting document, in list order. Every element repeats the
            // same invoice-level ID and scheme, while the description and attachment come from the
            // item. For example, ID "A1" with three documents yields three
            // AdditionalDocumentReference elements, each with ID "A1".
            return target.AdditionalSupportingDocuments.Select
                    (item =>
                    {
                        var element = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AdditionalDocumentReferenceNames.AdditionalDocumentReference);
                        var idNode = CreateAdditionalDocumentReferenceId(target, xmlDocument);
                        idNode?.AppendCbcAttribute(CreateAdditionalDocumentReferenceIdAttributeSchemeId(target, xmlDocument), false);

                        element.AppendCbcChild(idNode, true);
                        // Within each element the child order is ID, then DocumentDescription,
                        // then Attachment.
                        element.AppendCbcChild(CreateDocumentDescription(item, xmlDocument), false);

                        element.AppendCacChild(CreateAttachment(item, xmlDocument), false);

                        return element;
                    }).ToList();
        }

        /// <summary>
        /// 创建发票附件编号CbcElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建发票附件编号CbcElement</returns>
        private static InvoiceXmlElement CreateAdditionalDocumentReferenceId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Callers must have checked InvoicedObjectId for null first, because Id is read
            // directly here. There is no empty branch, so the ID is always built as a value
            // element.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AdditionalDocumentReferenceNames.ID, target.InvoicedObjectId.Id);
        }

        /// <summary>
        /// 创建发票附件编号id类型属性CbcAttribute
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建发票附件编号id类型属性CbcAttribute</returns>
        private static InvoiceXmlAttribute CreateAdditionalDocumentReferenceIdAttributeSchemeId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // schemeID is left empty when the invoiced object ID is missing, when its Scheme is
            // the enum default, or when Scheme is NotSupported. Otherwise its text comes from
            // SchemeCode rather than from the Scheme enum itself.
            return target.InvoicedObjectId == null || target.InvoicedObjectId.Scheme == default(InvoicedObject) || target.InvoicedObjectId.Scheme == InvoicedObject.NotSupported
                    ? CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.AdditionalDocumentReferenceNames.IDAttributeSchemeID)
                    : CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.AdditionalDocumentReferenceNames.IDAttributeSchemeID, target.InvoicedObjectId.SchemeCode);
        }

        /// <summary>
        /// 创建发票附件描述CbcElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建发票附件描述CbcElement</returns>
        private static InvoiceXmlElement CreateDocumentDescription(BEAdditionalSupportingDocument target, XmlDocument xmlDocument)
        {
            // A blank description gives the empty DocumentDescription element; otherwise the text
            // is written unchanged.
            return string.IsNullOrWhiteSpace(target.Description)
                    ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.AdditionalDocumentReferenceNames.DocumentDescription)
                    : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AdditionalDocumentReferenceNames.DocumentDescription, target.Description);
        }

        /// <summary>
        /// 创建发票附件内容（二进制对象格式）附件CacElement
        /// </summary>
        /// <param name="additionalSupportingDocument">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建发票附件内容（二进制对象格式）附件CacElement</returns>
        private static InvoiceXmlElement CreateAttachment(BEAdditionalSupportingDocument additionalSupportingDocument, XmlDocument xmlDocument)
        {
            // The empty Attachment is built before the null check and is returned only when there
            // is no attached document.
            var attachmentNode = CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.Attachment);
            // When AttachedDocument is null, the ExternalReference is skipped too, so an item with
            // only an ExternalDocumentLocation produces an empty Attachment.
            if (additionalSupportingDocument.AttachedDocument == null)
            {
                return attachmentNode;
            }

            var results = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.Attachment);
            // From here on, AttachedDocument is known to be non-null.
            // CreateEmbeddedDocumentBinaryObject and the mimeCode builder rely on this, since they
            // dereference it without a guard.
            var node = CreateEmbeddedDocumentBinaryObject(additionalSupportingDocument, xmlDocument);

            // The boolean passed with each attribute is the negation of node.IsEmptyElement, so it
            // is true only when the embedded content is non-blank.
            node?.AppendCbcAttribute(CreateEmbeddedDocumentBinaryObjectAttributeMimeCode(additionalSupportingDocument, xmlDocument), !node.IsEmptyElement);

            node?.AppendCbcAttribute(CreateEmbeddedDocumentBinaryObjectAttributeFilename(additionalSupportingDocument, xmlDocument), !node.IsEmptyElement);

            // Within the Attachment, the binary object is appended before ExternalReference.
            results.AppendCbcChild(node, false);

            results.AppendCacChild(CreateExternalReference(additionalSupportingDocument, xmlDocument), false);

            return results;

        }

        /// <summary>
        /// 创建发票附件内容（二进制对象格式）CbcElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建发票附件内容（二进制对象格式）CbcElement</returns>
        private static InvoiceXmlElement CreateEmbeddedDocumentBinaryObject(BEAdditionalSupportingDocument target, XmlDocument xmlDocument)
        {
            // Checks the content string inside AttachedDocument. Blank content yields the empty
            // EmbeddedDocumentBinaryObject; otherwise the content string is written unchanged.
            return string.IsNullOrWhiteSpace(target.AttachedDocument.AttachedDocument)
                    ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.EmbeddedDocumentBinaryObject)
                    : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.EmbeddedDocumentBinaryObject, target.AttachedDocument.AttachedDocument);
        }

        /// <summary>
        /// 创建发票附件内容（二进制对象格式）媒体类型CbcAttribute
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建发票附件内容（二进制对象格式）媒体类型CbcAttribute</returns>
        private static InvoiceXmlAttribute CreateEmbeddedDocumentBinaryObjectAttributeMimeCode(BEAdditionalSupportingDocument target, XmlDocument xmlDocument)
        {
            // There is no empty branch: mimeCode is always a value attribute holding the text that
            // MediaType.ToString() returns.
            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.EmbeddedDocumentBinaryObjectAttributeMimeCode, target.AttachedDocument.MediaType.ToString());
        }

        /// <summary>
        /// 创建发票附件内容（二进制对象格式）文件名CbcAttribute
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建发票附件内容（二进制对象格式）文件名CbcAttribute</returns>
        private static InvoiceXmlAttribute CreateEmbeddedDocumentBinaryObjectAttributeFilename(BEAdditionalSupportingDocument target, XmlDocument xmlDocument)
        {
            // The null-conditional ?. makes a null AttachedDocument count as a blank filename,
            // which gives the empty filename attribute.
            return string.IsNullOrWhiteSpace(target.AttachedDocument?.FileName)
                    ? CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.EmbeddedDocumentBinaryObjectAttributeFilename)
                    : CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.EmbeddedDocumentBinaryObjectAttributeFilename, target.AttachedDocument.FileName);
        }

        /// <summary>
        /// 创建外部发票附件引用编号CacElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建外部发票附件引用编号CacElement</returns>
        private static InvoiceXmlElement CreateExternalReference(BEAdditionalSupportingDocument target, XmlDocument xmlDocument)
        {
            // The URI node decides whether ExternalReference is kept or replaced by an empty
            // container.
            var uriNode = CreateURI(target, xmlDocument);

            if (uriNode.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.ExternalReferenceNames.ExternalReference);
            }

            var results = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.ExternalReferenceNames.ExternalReference);

            results.AppendCbcChild(uriNode, true);

            return results;
        }

        /// <summary>
        /// 创建外部发票附件引用编号URICbcElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建外部发票附件引用编号URICbcElement</returns>
        private static InvoiceXmlElement CreateURI(BEAdditionalSupportingDocument target, XmlDocument xmlDocument)
        {
            // The URI text is ExternalDocumentLocation, written unchanged when it is not blank.
            return string.IsNullOrWhiteSpace(target.ExternalDocumentLocation)
                    ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.ExternalReferenceNames.URI)
                    : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AdditionalDocumentReferenceNames.AttachmentNames.ExternalReferenceNames.URI, target.ExternalDocumentLocation);
        }

        /// <summary>
        /// 创建项目编码CacElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建项目编码CacElement</returns>
        private static InvoiceXmlElement CreateProjectReference(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The project reference follows the same single-ID collapse rule as the document
            // references above.
            var idNode = CreateProjectReferenceId(target, xmlDocument);

            if (idNode.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.ProjectReferenceNames.ProjectReference);
            }

            var results = CreateXmlCacElement(xmlDocument, InvoiceElementNames.ProjectReferenceNames.ProjectReference);

            results.AppendCbcChild(idNode, true);

            return results;
        }

        /// <summary>
        /// 创建项目编码StringElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建项目ID编码StringElement</returns>
        private static InvoiceXmlElement CreateProjectReferenceId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // ProjectReference is checked with IsNullOrWhiteSpace, so whitespace-only values count
            // as absent.
            return string.IsNullOrWhiteSpace(target.ProjectReference)
                    ? CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.ProjectReferenceNames.ID)
                    : CreateXmlCbcElement(xmlDocument, InvoiceElementNames.ProjectReferenceNames.ID, target.ProjectReference);
        }

        /// <summary>
        /// 创建销方（开票）信息CacElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建销方（开票）信息CacElement</returns>
        private static InvoiceXmlElement CreateAccountingSupplierParty(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The outer AccountingSupplierParty only wraps the Party element and is always
            // returned filled.
            var results = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty);

            results.AppendCacChild(CreateSupplierParty(target, xmlDocument), true);

            return results;
        }

        /// <summary>
        /// 创建主体 - 销方信息PartyCacElement
        /// </summary>
        /// <param name="target">数据实体</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>创建主体 - 销方信息PartyCacElement</returns>
        private static InvoiceXmlElement CreateSupplierParty(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Party is always returned filled; each child builder decides for itself whether its
            // own part is empty.
            var results = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.Party);
            var endpointIdNode = CreateSupplierEndpointId(target, xmlDocument);
            // The schemeID attribute is put on the endpoint ID before the node is appended. Its
            // flag is true only when the endpoint ID itself is non-empty.
            endpointIdNode?.AppendCbcAttribute(CreateSupplierEndpointIdAttributeSchemeId(target, xmlDocument), !endpointIdNode.IsEmptyElement);

            results.AppendCbcChild(endpointIdNode, true);
            // Party identifications arrive as a collection and are appended with
            // AppendCacChildren, so there may be several. These appends fix the child order as
            // EndpointID, PartyIdentification, PartyName, PostalAddress, PartyTaxScheme,
            // PartyLegalEntity, Contact.
            results.AppendCacChildren(CreateSupplierPartyIdentifications(target, xmlDocument), false);
            results.AppendCacChild(CreateSupplierPartyName(target, xmlDocument), false);
            results.AppendCacChild(CreateSupplierPostalAddress(target, xmlDocument), true);
            results.AppendCacChild(CreateSupplierPartyTaxScheme(target, xmlDocument), false);
            results.AppendCacChild(CreateSupplierPartyLegalEntity(target, xmlDocument), true);
            results.AppendCacChild(CreateSupplierContact(target, xmlDocument), false);

            return results;
        }
        #endregion
    }
}
