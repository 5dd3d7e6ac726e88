// Tests of part 007's jobs: reading an e-invoice XML into its entities (ConvertToEntity with its
// validation) and the PDF output.
using System;
using System.IO;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.EITool;
using Xunit;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// Tests the e-invoice code at three levels, starting from one embedded UBL invoice and
    /// variants made from it with string Replace. The first level converts the invoice to entities,
    /// XML, PDF and a viewer. The second calls business components inside a data area that
    /// Part006Tests provides under a caller id of each test's own. The third launches programs EI10
    /// and EI20 from the menu through LaunchFromMenu007, which answers modal dialogs from a
    /// WinForms timer. Apply007 and Answer007 act on the launched forms as a user does,
    /// PostToStandIn posts bodies to the local HTTP service, and Descendants walks control trees.
    /// Log-on tests log off in finally blocks, and the menu helper also erases the data area it
    /// creates.
    /// </summary>
    public class Part007Tests
    {
        // A JP PINT invoice (billing 1.0) with one line at the standard rate.
        private const string Invoice = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<Invoice xmlns=""urn:oasis:names:specification:ubl:schema:xsd:Invoice-2""
 xmlns:cac=""urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2""
 xmlns:cbc=""urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2"">
 <cbc:CustomizationID>urn:peppol:pint:billing-1@jp-1</cbc:CustomizationID>
 <cbc:ProfileID>urn:peppol:bis:billing</cbc:ProfileID>
 <cbc:ID>INV-0001</cbc:ID>
 <cbc:IssueDate>2024-04-01</cbc:IssueDate>
 <cbc:DueDate>2024-04-30</cbc:DueDate>
 <cbc:InvoiceTypeCode>380</cbc:InvoiceTypeCode>
 <cbc:DocumentCurrencyCode>JPY</cbc:DocumentCurrencyCode>
 <cac:InvoicePeriod><cbc:StartDate>2024-03-01</cbc:StartDate><cbc:EndDate>2024-03-31</cbc:EndDate></cac:InvoicePeriod>
 <cac:AccountingSupplierParty><cac:Party>
  <cbc:EndpointID schemeID=""0188"">2876543210987</cbc:EndpointID>
  <cac:PostalAddress><cbc:StreetName>千代田1-1</cbc:StreetName><cbc:CityName>千代田区</cbc:CityName><cbc:PostalZone>1000001</cbc:PostalZone><cac:Country><cbc:IdentificationCode>JP</cbc:IdentificationCode></cac:Country></cac:PostalAddress>
  <cac:PartyTaxScheme><cbc:CompanyID>T2876543210987</cbc:CompanyID><cac:TaxScheme><cbc:ID>VAT</cbc:ID></cac:TaxScheme></cac:PartyTaxScheme>
  <cac:PartyLegalEntity><cbc:RegistrationName>株式会社売り手</cbc:RegistrationName></cac:PartyLegalEntity>
 </cac:Party></cac:AccountingSupplierParty>
 <cac:AccountingCustomerParty><cac:Party>
  <cbc:EndpointID schemeID=""0188"">9234567890123</cbc:EndpointID>
  <cac:PostalAddress><cbc:StreetName>大手町2-2</cbc:StreetName><cbc:CityName>千代田区</cbc:CityName><cac:Country><cbc:IdentificationCode>JP</cbc:IdentificationCode></cac:Country></cac:PostalAddress>
  <cac:PartyLegalEntity><cbc:RegistrationName>株式会社買い手</cbc:RegistrationName></cac:PartyLegalEntity>
 </cac:Party></cac:AccountingCustomerParty>
 <cac:TaxTotal>
  <cbc:TaxAmount currencyID=""JPY"">1000</cbc:TaxAmount>
  <cac:TaxSubtotal>
   <cbc:TaxableAmount currencyID=""JPY"">10000</cbc:TaxableAmount>
   <cbc:TaxAmount currencyID=""JPY"">1000</cbc:TaxAmount>
   <cac:TaxCategory><cbc:ID>S</cbc:ID><cbc:Percent>10</cbc:Percent><cac:TaxScheme><cbc:ID>VAT</cbc:ID></cac:TaxScheme></cac:TaxCategory>
  </cac:TaxSubtotal>
 </cac:TaxTotal>
 <cac:LegalMonetaryTotal>
  <cbc:LineExtensionAmount currencyID=""JPY"">10000</cbc:LineExtensionAmount>
  <cbc:TaxExclusiveAmount currencyID=""JPY"">10000</cbc:TaxExclusiveAmount>
  <cbc:TaxInclusiveAmount currencyID=""JPY"">11000</cbc:TaxInclusiveAmount>
  <cbc:PayableAmount currencyID=""JPY"">11000</cbc:PayableAmount>
 </cac:LegalMonetaryTotal>
 <cac:InvoiceLine>
  <cbc:ID>1</cbc:ID>
  <cbc:InvoicedQuantity unitCode=""H87"">10</cbc:InvoicedQuantity>
  <cbc:LineExtensionAmount currencyID=""JPY"">10000</cbc:LineExtensionAmount>
  <cac:Item><cbc:Name>商品A</cbc:Name><cac:ClassifiedTaxCategory><cbc:ID>S</cbc:ID><cbc:Percent>10</cbc:Percent><cac:TaxScheme><cbc:ID>VAT</cbc:ID></cac:TaxScheme></cac:ClassifiedTaxCategory></cac:Item>
  <cac:Price><cbc:PriceAmount currencyID=""JPY"">1000</cbc:PriceAmount><cbc:BaseQuantity unitCode=""H87"">1</cbc:BaseQuantity></cac:Price>
 </cac:InvoiceLine>
</Invoice>";

        [Fact]
        public void ConvertToEntityReadsAnInvoice()
        {
            // ConvertToEntity reports failure through the returned result rather than by throwing,
            // so each test reads Status, ErrorMessage and BusinessValue from it.
            var result = ElectronicInvoiceTool.ConvertToEntity(Invoice);

            // The error message is the assertion's message, so a failed conversion shows its
            // reason in the test output.
            Assert.True(result.Status == BusinessStatus.Success, result.ErrorMessage);
            var invoice = result.BusinessValue;
            Assert.Equal("INV-0001", invoice.InvoiceNumber);
            // The yyyy-mm-dd IssueDate is compared as an IntDate built from the same digits as one
            // eight-digit integer.
            Assert.Equal(new IntDate(20240401), invoice.InvoiceIssueDate);
            Assert.Equal(Currency.JPY, invoice.InvoiceCurrency);
            Assert.Equal(BusinessProcessType.Invoice, invoice.BusinessProcessType);
            // The seller name comes from the supplier party's RegistrationName, not from its
            // endpoint; Single on the lines also requires that exactly one line was read.
            Assert.Equal("株式会社売り手", invoice.Seller.Name);
            Assert.Equal("商品A", invoice.InvoiceLines.Single().ItemInfo.Name);
        }

        [Fact]
        public void ConvertToEntityRejectsTextThatIsNotXml()
        {
            // Text that is not XML at all yields a non-success result with a fixed message,
            // checked verbatim, rather than an exception escaping ConvertToEntity.
            var result = ElectronicInvoiceTool.ConvertToEntity("not xml");

            Assert.NotEqual(BusinessStatus.Success, result.Status);
            Assert.Equal("xml形式ではありません。", result.ErrorMessage);
        }

        [Fact]
        public void ConvertToEntityValidatesTheSellerRegistrationNumber()
        {
            // The check digit of the corporate number is wrong (2 -> 3).
            var result = ElectronicInvoiceTool.ConvertToEntity(Invoice.Replace("T2876543210987", "T3876543210987"));

            // Only the seller's tax CompanyID changes, because the endpoint lacks the T prefix;
            // the failure message starts with the name of the seller tax ID field, so StartsWith
            // pins which party and field were rejected.
            Assert.NotEqual(BusinessStatus.Success, result.Status);
            Assert.StartsWith("売り手税ID", result.ErrorMessage);
        }

        [Fact]
        public void ConvertToEntityRejectsATaxAccountingCurrencyOtherThanJpy()
        {
            // JP PINT: a tax accounting currency, where given, is JPY (aligned-ibr-jp-05); this invoice is in JPY and reports tax in USD.
            var result = ElectronicInvoiceTool.ConvertToEntity(Invoice.Replace(" <cac:InvoicePeriod>", " <cbc:TaxCurrencyCode>USD</cbc:TaxCurrencyCode>\n <cac:InvoicePeriod>"));

            // The inserted TaxCurrencyCode lands after DocumentCurrencyCode and before
            // InvoicePeriod; the rule id sits in brackets inside a longer message, hence Contains.
            Assert.NotEqual(BusinessStatus.Success, result.Status);
            Assert.Contains("[aligned-ibr-jp-05]", result.ErrorMessage);
        }

        [Fact]
        public void ConvertToEntityRejectsAnUnknownProfile()
        {
            // CustomizationID does not contain this ProfileID string, so only the profile changes;
            // only the failing status is asserted, not the wording.
            var result = ElectronicInvoiceTool.ConvertToEntity(Invoice.Replace("urn:peppol:bis:billing", "urn:example:other"));

            Assert.NotEqual(BusinessStatus.Success, result.Status);
        }

        [Fact]
        public void ConvertToEntityFindsTheInvoicedObjectIdAfterASupportingDocument()
        {
            // The invoiced object identifier (document type 130) is the second document reference.
            var result = ElectronicInvoiceTool.ConvertToEntity(Invoice.Replace(" <cac:AccountingSupplierParty>",
                " <cac:AdditionalDocumentReference><cbc:ID>DN-0001</cbc:ID><cbc:DocumentDescription>納品書</cbc:DocumentDescription></cac:AdditionalDocumentReference>\n" +
                " <cac:AdditionalDocumentReference><cbc:ID schemeID=\"ABZ\">OBJ-0001</cbc:ID><cbc:DocumentTypeCode>130</cbc:DocumentTypeCode></cac:AdditionalDocumentReference>\n <cac:AccountingSupplierParty>"));

            // The first inserted reference has no DocumentTypeCode, so success with OBJ-0001 shows
            // the reader picks the reference by type code 130 rather than taking the first one.
            Assert.True(result.Status == BusinessStatus.Success, result.ErrorMessage);
            // The null-conditional makes a missing object id fail as a comparison with null
            // instead of throwing NullReferenceException.
            Assert.Equal("OBJ-0001", result.BusinessValue.InvoicedObjectId?.Id);
        }

        [Fact]
        public void ConvertToEntityReadsTheAddressOfThePayeesBankBranch()
        {
            // PaymentMeans goes in before the top-level TaxTotal, with a branch that has an ID and
            // a postal address.
            var result = ElectronicInvoiceTool.ConvertToEntity(Invoice.Replace(" <cac:TaxTotal>",
                " <cac:PaymentMeans><cbc:PaymentMeansCode>30</cbc:PaymentMeansCode><cac:PayeeFinancialAccount><cbc:ID>0001:001:9:1234567</cbc:ID><cbc:Name>ウリテ</cbc:Name>" +
                "<cac:FinancialInstitutionBranch><cbc:ID>0001</cbc:ID><cac:PostalAddress><cbc:StreetName>丸の内1-1</cbc:StreetName><cbc:CityName>千代田区</cbc:CityName>" +
                "<cac:Country><cbc:IdentificationCode>JP</cbc:IdentificationCode></cac:Country></cac:PostalAddress></cac:FinancialInstitutionBranch></cac:PayeeFinancialAccount></cac:PaymentMeans>\n <cac:TaxTotal>"));

            Assert.True(result.Status == BusinessStatus.Success, result.ErrorMessage);
            // The branch's CityName reaches the City of FinancialInstitutionAddress on the single
            // payment instruction; Single also requires that no other instruction was read.
            Assert.Equal("千代田区", result.BusinessValue.PaymentInstructions.Single().FinancialInstitutionAddress?.City);
        }

        [Fact]
        public void ConvertToXmlWritesAPayeeBankBranchThatHasNoAddress()
        {
            // Same payment means as the test above, but the branch carries only its ID, so the
            // entity's branch address has nothing to read from.
            var invoice = ElectronicInvoiceTool.ConvertToEntity(Invoice.Replace(" <cac:TaxTotal>",
                " <cac:PaymentMeans><cbc:PaymentMeansCode>30</cbc:PaymentMeansCode><cac:PayeeFinancialAccount><cbc:ID>0001:001:9:1234567</cbc:ID><cbc:Name>ウリテ</cbc:Name>" +
                "<cac:FinancialInstitutionBranch><cbc:ID>0001</cbc:ID></cac:FinancialInstitutionBranch></cac:PayeeFinancialAccount></cac:PaymentMeans>\n <cac:TaxTotal>")).BusinessValue;
            // The receiver's participant id pairs the buyer's endpoint digits with its scheme, and
            // its single document type identifier equals the invoice's CustomizationID;
            // ConvertToXml takes this registration detail as the addressee.
            var receiver = new BEParticipantIdRegistrationDetail(new BEParticipant { ParticipantId = "0188:9234567890123",
                DocumentTypeIdentifiers = new System.Collections.Generic.List<BEDocumentTypeIdentifier> { new BEDocumentTypeIdentifier { Scheme = "busdox-docid-qns", Identifier = "urn:peppol:pint:billing-1@jp-1" } } });

            var result = ElectronicInvoiceTool.ConvertToXml(invoice, receiver);

            Assert.True(result.Status == BusinessStatus.Success, result.ErrorMessage);
            // The branch ID followed directly by the closing branch tag shows that no empty
            // PostalAddress element is written when the entity has no address.
            Assert.Contains("<cbc:ID>0001</cbc:ID></cac:FinancialInstitutionBranch>", result.BusinessValue.OuterXml);
        }

        [Fact]
        public void EnumToolRefusesNotSupportedWithADeclaredCode()
        {
            // NotSupported is accepted with the code XXX and refused with a real code such as JPY.
            Assert.True(EInvoiceEnumTool.ValidateCurrencyCombination(Currency.NotSupported, "XXX"));
            Assert.False(EInvoiceEnumTool.ValidateCurrencyCombination(Currency.NotSupported, "JPY"));
        }

        [Fact]
        public void AllowanceRowOfALineCopiesTheShownAmount()
        {
            // The line entry's amount is stored as 100 and comes out as -100 in the display entity
            // built this way.
            var allowance = new AllowanceChargeDisplayEntity(new BELineLevelAllowanceOrCharge { Amount = 100m, Reason = "値引" }, false);

            Assert.Equal(-100m, allowance.Amount);
            // CopyData joins the shown amount and the reason with a tab, so the signed value is
            // what is copied.
            Assert.Equal("-100\t値引", allowance.CopyData);
        }

        [Fact]
        public void PenTypeTakesItsColorFromRgb()
        {
            var element = new System.Xml.XmlDocument();
            // PenType.Load takes an XmlElement, so a one-element document is loaded and its
            // DocumentElement passed in.
            element.LoadXml("<PenType name=\"Line\" rgb=\"FF0000FF\" />");

            // ToArgb values are compared because Color equality also compares whether a color is
            // named; the eight hex digits must therefore equal Blue's ARGB value as a whole.
            Assert.Equal(System.Drawing.Color.Blue.ToArgb(), TORMETO.OutputTools.PenType.Load(element.DocumentElement).Color.ToArgb());
        }

        [Fact]
        public void PdfOutputWritesTheInvoice()
        {
            // A GUID-based file name in the temp folder keeps parallel or repeated runs from
            // writing the same file.
            var path = Path.Combine(Path.GetTempPath(), "einvoice-" + Guid.NewGuid().ToString("N") + ".pdf");
            var controller = new TORMETO.EITool.Output.EIPdfOutputController();
            // SetValue takes the raw XML and must succeed before ExecuteOutput writes to the path.
            Assert.Equal(BusinessStatus.Success, controller.SetValue(Invoice).Status);

            var result = controller.ExecuteOutput(path);

            Assert.True(result.Status == BusinessStatus.Success, result.ErrorMessage);
            // ISO-8859-1 maps each byte to one character, so the binary PDF decodes without loss
            // for the ASCII checks.
            var text = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(path));
            Assert.StartsWith("%PDF-", text);
            // The trailing space keeps the /Type /Pages tree node from matching, so at least one
            // real page object must exist.
            Assert.Contains("/Type /Page ", text);
            // The Japanese label is looked up through PdfText.Read, because page text inside
            // content streams does not show as plain bytes.
            Assert.Contains("請求書固有番号", PdfText.Read(path));
            File.Delete(path);
        }

        [Fact]
        public void ViewerShowsTheInvoice()
        {
            // The unmodified invoice is converted here; its status is not checked, since the first
            // test covers the conversion.
            var invoice = ElectronicInvoiceTool.ConvertToEntity(Invoice).BusinessValue;
            using (var viewer = new ElectronicInvoiceViewer(invoice, new ClientProcessInfo { ProgramId = "EI10" }))
            {
                Exception error = null;
                // Exceptions from UI event handlers go to Application.ThreadException instead of
                // the test thread, so the handler keeps one for the null assertion.
                System.Threading.ThreadExceptionEventHandler handler = (s, e) => error = e.Exception;
                System.Windows.Forms.Application.ThreadException += handler;
                viewer.Show();
                // DoEvents lets the shown form handle its pending load and paint messages before
                // its controls are read.
                System.Windows.Forms.Application.DoEvents();
                // The handler is removed right after pumping so it does not stay attached for
                // later tests in the same process.
                System.Windows.Forms.Application.ThreadException -= handler;

                Assert.Null(error);
                // Texts of all nested controls are searched with Contains, since a value may sit
                // inside a longer caption.
                var texts = Descendants(viewer).Select(c => c.Text).ToList();
                Assert.Contains(texts, t => t.Contains("INV-0001"));
                Assert.Contains(texts, t => t.Contains("株式会社売り手"));
                viewer.Close();
            }
        }

        [Fact]
        public void IssuerLookupFindsARegisteredIssuer()
        {
            // The issuer lookup service's stand-in (stubs/einvoice_services.py, started by .ci/run) knows
            // the issuers registered with it.
            using (var client = new System.Net.WebClient())
            {
                // UTF-8 encoding is needed for the Japanese name in the JSON body; the issuer must
                // be registered with the service before the lookups below.
                client.Encoding = Encoding.UTF8;
                client.Headers[System.Net.HttpRequestHeader.ContentType] = "application/json";
                client.UploadString("http://localhost:18181/nta/1/register",
                    "{\"registratedNumber\": \"T2876543210987\", \"name\": \"株式会社売り手\", \"registrationDate\": \"2023-10-01\"}");
            }

            // The registered number validates; the variant with its first digit changed, which is
            // neither registered nor correct in its check digit, is refused.
            Assert.True(InvoiceIssuerTool.ValidateRegistrationNumber("T2876543210987"));
            Assert.False(InvoiceIssuerTool.ValidateRegistrationNumber("T3876543210987"));
            // Search by registration number must return exactly the one issuer registered above.
            var found = InvoiceIssuerCoreTool.Search(new BEInvoiceIssuerCondition { RegistrationNumber = "T2876543210987" });

            Assert.Equal("株式会社売り手", found.Single().Name);
        }

        [Fact]
        public void Receive007IsRefusedUntilTheDataAreaIsRegistered()
        {
            // Each test appends its own ProgramId to the caller id from Part006Tests.LogOn; the
            // finally block logs that session off even when an assertion fails.
            string callerId = Part006Tests.LogOn() + ";ProgramId=P007GET";
            try
            {
                Part006Tests.InDataArea006(callerId, area =>
                {
                    // Receiving asks the e-invoice network for the unread invoices with the data area's access keys; a data area
                    // whose registration is not yet available is refused before anything is sent.
                    EInvoiceResultEntity<Data> unread = EInvoiceApiTool.GetUnread(callerId, "T9234567890123");
                    // A fresh data area has no usable registration, so GetUnread returns Error
                    // with one message and no data list.
                    Assert.Equal(BusinessStatus.Error, unread.Result);
                    Assert.Equal("デジタルインボイスの利用情報が登録されていませんので受信できません。", unread.ErrorList.Single().Message);
                    Assert.Null(unread.DataList);
                });
            }
            finally
            {
                // LogOffSystem runs through Part006Tests.Call under the same caller id, after
                // InDataArea006 has finished with the area.
                Part006Tests.Call(callerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonSession().LogOffSystem());
            }
        }

        [Fact]
        public void EInvoiceRegistration007RowComesWithTheDataArea()
        {
            string callerId = Part006Tests.LogOn() + ";ProgramId=P007REG";
            try
            {
                Part006Tests.InDataArea006(callerId, area =>
                {
                    // Get on a fresh data area already returns a registration row, in the
                    // Unapplied state, so no create step is needed before reading it.
                    BusinessEntityWithLockResult<BEEInvoiceRegistration> got = CPEInvoiceRegistrationFactory.Create().Get(callerId);
                    // ErrorCode and ErrorMessage form the assertion message, since a lock result
                    // may report failure through either.
                    Assert.True(got.Status == BusinessStatus.Success, got.ErrorCode + " " + got.ErrorMessage);
                    Assert.Equal(BEEInvoiceRegistration.State.Unapplied, got.Target.RegistrationState);
                });
            }
            finally
            {
                Part006Tests.Call(callerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonSession().LogOffSystem());
            }
        }

        [Fact]
        public void ReceivedEInvoice007IsListedGetsAMemoAndIsMarkedRead()
        {
            string callerId = Part006Tests.LogOn() + ";ProgramId=P007RCV";
            try
            {
                Part006Tests.InDataArea006(callerId, area =>
                {
                    // A received invoice is stored as the receiving step stores it: its entity from the XML, not yet confirmed.
                    BusinessEntityResult<BEReceivedEInvoice> created = CPReceivedEInvoiceFactory.Create().Create(callerId, new BEReceivedEInvoice(Invoice, false));
                    // InnerResult's message is added because the nested result may hold the cause;
                    // the null-conditional covers results that have none.
                    Assert.True(created.Status == BusinessStatus.Success, created.ErrorCode + " " + created.ErrorMessage + " " + created.InnerResult?.ErrorMessage);

                    // An empty condition lists everything, and Single requires that the fresh area
                    // holds only the invoice just created.
                    BEReceivedEInvoice listed = Assert.Single(CPReceivedEInvoiceFactory.Create().Find(callerId, new BEReceivedEInvoiceCondition()).Target);
                    // The sender number comes from the seller's tax CompanyID in the XML, and the
                    // invoice is stored as Unconfirmed.
                    Assert.Equal("T2876543210987", listed.SenderBusinessRegistrationNumber);
                    Assert.Equal(BEReceivedEInvoice.Usage.Unconfirmed, listed.UsageStatus);

                    listed.Comment = "4月分の請求";
                    // The memo is saved with Modify on the entity read back from Find, so it
                    // carries the stored identity.
                    BusinessEntityResult<BEReceivedEInvoice> memo = CPReceivedEInvoiceFactory.Create().Modify(callerId, listed);
                    Assert.True(memo.Status == BusinessStatus.Success, memo.ErrorCode + " " + memo.ErrorMessage);

                    // A fresh Find shows that the comment was stored, not only set on the object
                    // in memory.
                    BEReceivedEInvoice read = Assert.Single(CPReceivedEInvoiceFactory.Create().Find(callerId, new BEReceivedEInvoiceCondition()).Target);
                    Assert.Equal("4月分の請求", read.Comment);
                    read.UsageStatus = BEReceivedEInvoice.Usage.Confirmed;
                    // BatchModify takes a list; a list of one marks the invoice Confirmed.
                    EInvoiceBusinessEntityResultList<BEReceivedEInvoice> marked = CPReceivedEInvoiceFactory.Create().BatchModify(callerId, new System.Collections.Generic.List<BEReceivedEInvoice> { read });
                    Assert.True(marked.Status == BusinessStatus.Success, marked.ErrorCode + " " + marked.ErrorMessage);
                    // A third Find shows that the batch change was persisted.
                    Assert.Equal(BEReceivedEInvoice.Usage.Confirmed, Assert.Single(CPReceivedEInvoiceFactory.Create().Find(callerId, new BEReceivedEInvoiceCondition()).Target).UsageStatus);
                });
            }
            finally
            {
                Part006Tests.Call(callerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonSession().LogOffSystem());
            }
        }

        [Fact]
        public void ReceivedEInvoice007TargetsAreManagedAndAnInvoiceIsLinked()
        {
            string callerId = Part006Tests.LogOn() + ";ProgramId=P007TGT";
            try
            {
                Part006Tests.InDataArea006(callerId, area =>
                {
                    var target = new BEReceivedEInvoiceTarget { BusinessRegistrationNumber = "T2876543210987", BusinessRegistrationName = "株式会社売り手" };
                    // The target is keyed by the seller's registration number and name from the
                    // invoice.
                    BusinessEntityResult<BEReceivedEInvoiceTarget> added = CPReceivedEInvoiceTargetFactory.Create().Create(callerId, target);
                    Assert.True(added.Status == BusinessStatus.Success, added.ErrorCode + " " + added.ErrorMessage + " " + added.InnerResult?.ErrorMessage);
                    BEReceivedEInvoiceTarget found = Assert.Single(CPReceivedEInvoiceTargetFactory.Create().Find(callerId, new BEReceivedEInvoiceTargetCondition()).Target);
                    Assert.Equal("株式会社売り手", found.BusinessRegistrationName);
                    // The entity passed to Delete is the one returned by Find, and the next Find
                    // must then be empty.
                    BusinessResult removed = CPReceivedEInvoiceTargetFactory.Create().Delete(callerId, found);
                    Assert.True(removed.Status == BusinessStatus.Success, removed.ErrorCode + " " + removed.ErrorMessage);
                    Assert.Empty(CPReceivedEInvoiceTargetFactory.Create().Find(callerId, new BEReceivedEInvoiceTargetCondition()).Target);

                    // This Create result is not checked; the Single that follows fails if nothing
                    // was stored.
                    CPReceivedEInvoiceFactory.Create().Create(callerId, new BEReceivedEInvoice(Invoice, false));
                    BEReceivedEInvoice invoice = Assert.Single(CPReceivedEInvoiceFactory.Create().Find(callerId, new BEReceivedEInvoiceCondition()).Target);
                    // The link ties a document URL to the stored invoice's Id with link type
                    // Invoice.
                    BusinessEntityResult<BEEInvoiceEDocLink> linked = CPEInvoiceEDocLinkFactory.Create().Create(callerId, new BEEInvoiceEDocLink { LinkType = BEEInvoiceEDocLink.EDocLinkType.Invoice, LinkId = invoice.Id, URL = "https://edoc.example/doc/1" });
                    Assert.True(linked.Status == BusinessStatus.Success, linked.ErrorCode + " " + linked.ErrorMessage + " " + linked.InnerResult?.ErrorMessage);
                    // Find filtered by that link type must return exactly this link, pointing back
                    // to the invoice.
                    BEEInvoiceEDocLink link = Assert.Single(CPEInvoiceEDocLinkFactory.Create().Find(callerId, new BEEInvoiceEDocLinkCondition { LinkType = BEEInvoiceEDocLink.EDocLinkType.Invoice }).Target);
                    Assert.Equal(invoice.Id, link.LinkId);
                });
            }
            finally
            {
                Part006Tests.Call(callerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonSession().LogOffSystem());
            }
        }

        /// <summary>
        /// Starts the launcher with the administrator's log-on, creates and selects a company (named for 007) through it,
        /// launches <paramref name="programId"/> from its menu as the menu does, answers the startup condition dialog with
        /// its OK button and checks the main form; any other dialog fails the test.
        /// </summary>
        private static void LaunchFromMenu007(string programId, bool hasCondition, Action<string> fill, Action<System.Windows.Forms.Form> check,
            int state = 0, System.Collections.Generic.List<string> messages = null, string registrationNumber = "T9234567890123")
        {
            // Startup must succeed before CallerId and LogOnUser are set; the host and the dialog
            // timer are disposed by the using blocks after the finally cleanup.
            var manager = new TORMETO.BaseFramework.Menu.ApplicationManager();
            using (var host = new TORMETO.BaseFramework.Menu.LauncherHost(manager))
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                string error;
                Assert.True(manager.Startup(out error), error);
                // The LogOnUser property is then assigned through reflection with the
                // administrator's id, which the launcher reads as its logged-on user.
                manager.CallerId = Part006Tests.LogOn();
                // The administrator stands for the launcher's log-on (refused without a licence), as in Part004cTests.
                typeof(TORMETO.BaseFramework.Menu.ApplicationManager).GetProperty("LogOnUser").SetValue(manager, new BECommonSystemUser { UserId = Part006Tests.AdminId });
                // The e-invoice tool's programs and function ids come in through the framework's registration of added
                // programs, from the program permission configuration shipped in config/Acc20.
                BusinessResult registered = Part006Tests.Call("ComputerName=" + Environment.MachineName, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonSystem().AddinAppPrograms(new BECommonSystemInit
                {
                    SystemInfo = new BECommonSystemInfo { AppId = "Acc20", AppAlias = "Acc20", UnitId = "AccUnit" },
                    MenuConfigFile = "TORMETO.Menu.config",
                    ProgramLockConfigFile = "TORMETO.ProgramLock.config",
                    ProgramPermConfigFile = "TORMETO.ProgramPerm.config",
                }));
                // Any status other than Error is accepted from AddinAppPrograms, so a warning
                // still lets the test go on.
                Assert.True(registered.Status != BusinessStatus.Error, registered.ErrorCode + " " + registered.ErrorMessage + " " + registered.InnerResult?.ErrorMessage);
                // The area is created through the host and erased in the finally block, using the
                // name CreateDataArea returns.
                string name = host.CreateDataArea("p007受信テスト");
                try
                {
                    Assert.True(host.SelectDataArea(name));
                    // The program's caller id extends the launcher session, so the company row,
                    // fill and launch all act in the selected area.
                    string callerId = manager.CallerId + ";ProgramId=" + programId;
                    // The company information an accounting area carries (no program here registers it), with its numbers: the buyer of Invoice.
                    Part006Tests.Call(callerId, () => new TORMETO.Acc.DataAccess.DAComp().Insert(new TORMETO.Acc.BusinessEntity.BEComp
                    {
                        Id = 1, Code = "0001", Name = "p007会社", FormalName = "p007会社", StartDate = IntDate.Today.AddDays(-1), EndDate = IntDate.Today.AddDays(364),
                        RegistrationNumber = registrationNumber, CorporateMyNumber = registrationNumber.Substring(1),
                    }));
                    // The company row runs from yesterday to 364 days ahead, so today falls inside
                    // it. CorporateMyNumber drops the first character, so T9234567890123 gives
                    // 9234567890123. fill then runs under the program's caller id before the
                    // launch.
                    fill(callerId);
                    // Collects texts of dialogs nobody expected and any thread exceptions; one
                    // entry ends the wait loop and fails the test.
                    var unexpected = new System.Collections.Generic.List<string>();
                    // With no condition dialog, both flags start true, so every modal form goes to
                    // messages or unexpected. With one, pressed marks that the dialog was
                    // answered, and clicked marks that its OK click has returned.
                    bool pressed = !hasCondition, clicked = !hasCondition;
                    timer.Tick += (sender, e) =>
                    {
                        // ToList takes a snapshot of OpenForms, because closing dialogs in the
                        // loop changes that collection.
                        foreach (var dialog in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Visible && f.Modal).ToList())
                        {
                            // The first time the condition dialog is seen, it is answered. Until
                            // its queued OK click has returned, it stays open and the next branch
                            // leaves it alone, so it is neither closed nor reported. After that,
                            // it is handled like any other dialog.
                            if (dialog is TORMETO.EITool.Client.ReceivedEInvoice.ConditionDialog && !pressed)
                            {
                                pressed = true;
                                // The dialog opens at the choice the user profile kept; the test makes its own.
                                Descendants(dialog).OfType<TORMETO.Controls.TormetoMultiRadioButton>().Single(r => r.Name == "StateRadioButton").SelectedIndex = state;
                                // Clicked after this tick returns, so the timer goes on answering what the click opens.
                                var ok = Descendants(dialog).OfType<System.Windows.Forms.Button>().First(b => b.Name == "ButtonOK");
                                // 実行 is seen: within the dialog, below the conditions' panel (which lies in front of it).
                                var main = Descendants(dialog).Single(c => c.Name == "MainPanel");
                                // The OK button must lie inside the dialog's client area and no
                                // higher than the bottom of MainPanel, so that it is not hidden
                                // behind that panel.
                                Assert.True(dialog.ClientRectangle.Contains(ok.Bounds) && main.Bottom <= ok.Top, "実行 " + ok.Bounds + " in " + dialog.ClientSize + " under " + main.Bounds);
                                // BeginInvoke defers the click until this tick has returned, so
                                // the timer keeps firing while dialogs opened by OK run their own
                                // modal loops.
                                dialog.BeginInvoke((Action)(() => { ok.PerformClick(); clicked = true; }));
                            }
                            else if (!clicked && dialog is TORMETO.EITool.Client.ReceivedEInvoice.ConditionDialog)
                            {
                            }
                            else if (messages != null)
                            {
                                // A message box's text is Mono's MessageBoxForm field (as Part001Tests reads it).
                                messages.Add(dialog.Text + ": " + (dialog.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(dialog)
                                    ?? string.Join(" ", Descendants(dialog).Select(c => c.Text))));
                                // When messages is given, any other modal dialog's text is
                                // recorded and the dialog closed, so message boxes become data for
                                // the test instead of failures.
                                dialog.Close();
                            }
                            else
                            {
                                // Without messages, any other modal dialog counts as unexpected
                                // and is closed, which ends the wait and fails the test rather
                                // than hanging it.
                                unexpected.Add(dialog.Text + ": " + (dialog.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(dialog)
                                    ?? string.Join(" ", Descendants(dialog).Select(c => c.Text))));
                                dialog.Close();
                            }
                        }
                    };
                    // Exceptions thrown in UI handlers during the launch are added to unexpected,
                    // which ends the wait loop.
                    System.Threading.ThreadExceptionEventHandler failed = (sender, e) => unexpected.Add(e.Exception.ToString());
                    System.Windows.Forms.Application.ThreadException += failed;
                    timer.Start();
                    // The menu node is found by ProgramId, and LaunchClient must report Success as
                    // a menu click would.
                    var node = host.ClientManager.MenuConfig.FindMenuNode(n => n.ProgramId == programId);
                    Assert.Equal(TORMETO.BaseFramework.ClientLaunchResult.Success, host.LaunchClient(new TORMETO.BaseFramework.Menu.ClientLaunchInfo { MenuNode = node, CallerId = callerId }));
                    // The main form is looked up by the node's MainFormType right after the launch
                    // returns, and is null if no open form of that type exists then.
                    var form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().SingleOrDefault(f => f.GetType().FullName == node.MainFormType);
                    // Pumps messages every 10 ms for up to 20 seconds. The loop stops when
                    // something unexpected is recorded or when no modal form is left, which it
                    // checks only after the condition dialog has been pressed, or from the start
                    // if the program has none.
                    for (DateTime deadline = DateTime.Now.AddSeconds(20); DateTime.Now < deadline && unexpected.Count == 0 && (!pressed || System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Any(f => f.Modal)); )
                    {
                        System.Windows.Forms.Application.DoEvents();
                        System.Threading.Thread.Sleep(10);
                    }
                    // The timer stops and the handler is removed before asserting, so no dialog
                    // handling goes on during check.
                    timer.Stop();
                    System.Windows.Forms.Application.ThreadException -= failed;
                    Assert.True(unexpected.Count == 0, string.Join(" / ", unexpected));
                    // pressed can be false only when a condition dialog was expected and never
                    // appeared within the deadline.
                    Assert.True(pressed, "the condition dialog did not open");
                    check(form);
                }
                finally
                {
                    // Every open form except the host is closed, from a snapshot, before leaving
                    // the data area.
                    foreach (var open in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f != host).ToList())
                    {
                        open.Close();
                    }
                    // The session leaves the data area before the area is erased, and logs off the
                    // system last.
                    Part006Tests.Call(manager.CallerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonSession().LogOffDataArea());
                    Part006Tests.Call(manager.CallerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonDataArea().Erase(name));
                    Part006Tests.Call(manager.CallerId, () => new TORMETO.BaseFramework.BusinessComponent.BCCommonSession().LogOffSystem());
                }
            }
        }

        [Fact]
        public void ReceivedEInvoice007OpensFromTheMenuAndListsTheStoredInvoice()
        {
            // fill stores one received invoice, so the list opened by the condition dialog must
            // show it.
            LaunchFromMenu007("EI10", true,
                callerId => CPReceivedEInvoiceFactory.Create().Create(callerId, new BEReceivedEInvoice(Invoice, false)),
                form =>
                {
                    var listed = Assert.Single(((TORMETO.EITool.Client.ReceivedEInvoice.MainForm)form).DisplayReceivedList);
                    Assert.Equal("T2876543210987", listed.SenderBusinessRegistrationNumber);
                    // The user clicks the listed invoice; 詳細 (F6) opens it in its viewer (not modal); 閉じる closes it.
                    var list = Descendants(form).OfType<TORMETO.Controls.TormetoView>().First(view => view.DataRowCount == 1);
                    // Takes row 0's rectangle for the last cell of all body columns, and the mouse
                    // goes down at its centre.
                    var cell = list.GetCellRectangle(0, list.BodyColumns.Cast<TORMETO.Controls.TormetoColumn>().SelectMany(c => c.Cells.Cast<TORMETO.Controls.TormetoCell>()).Last().Name);
                    // OnMouseDown is protected, so it is invoked by reflection to select the row
                    // as a click would.
                    typeof(System.Windows.Forms.Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(list,
                        new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0) });
                    Part004A1D0Tests.Idle();
                    Part004A1D0Tests.Press(form, System.Windows.Forms.Keys.F6);
                    // F6 opens the viewer without a modal loop, so it can be found in OpenForms as
                    // soon as the key press returns.
                    var viewer = System.Windows.Forms.Application.OpenForms.OfType<ElectronicInvoiceViewer>().Single();
                    Descendants(viewer).OfType<System.Windows.Forms.Button>().Single(b => b.Text.StartsWith("閉じる")).PerformClick();
                    Part004A1D0Tests.Idle();
                    // The close button disposes the viewer, which is checked after the idle pass.
                    Assert.True(viewer.IsDisposed);
                });
        }

        [Fact]
        public void ReceivedEInvoice007NewReceptionAsksTheNetworkForTheUnreadInvoices()
        {
            // 新規受信 passes its permission check (function id EI10_1) and asks the e-invoice network (stand-in) for the
            // unread invoices; a company not yet registered for e-invoices is told so.
            var messages = new System.Collections.Generic.List<string>();
            // The state argument picks the new-reception radio index, and messages collects each
            // box, so the refusal is read as text instead of failing the helper.
            LaunchFromMenu007("EI10", true, callerId => { }, form => { }, (int)TORMETO.EITool.Client.ReceivedEInvoice.ProcessState.NewReception, messages);
            Assert.True(messages.Any(m => m.Contains("デジタルインボイスの利用情報が登録されていませんので受信できません。")), string.Join(" / ", messages));
            // No box may carry the permission refusal, so the program's function id passed its
            // permission check.
            Assert.DoesNotContain(messages, m => m.Contains("権限がない"));
        }

        [Fact]
        public void ApplyForEInvoiceRegistration007OpensFromTheMenuAsUnapplied()
        {
            // EI20 has no condition dialog, so hasCondition is false; its state label shows the
            // unapplied text for a new area.
            LaunchFromMenu007("EI20", false, callerId => { },
                form => Assert.Equal("未申請", Descendants(form).Single(c => c.Name == "StateLabel").Text));
        }

        [Fact]
        public void ApplyForEInvoiceRegistration007AgreementBoxCanBeTickedAfterTheTermsLinkIsClicked()
        {
            // 利用規約 must be followed before the agreement box opens; with no program to open the link (Xvfb) the
            // program says so and names it, and the box can then be ticked.
            LaunchFromMenu007("EI20", false, callerId => { }, form =>
            {
                // Controls are found by name among all descendants, and the casts fail the test if
                // their types differ.
                var link = (TORMETO.Controls.TormetoLinkLabel)Descendants(form).Single(c => c.Name == "RuleLinkLabel");
                var agree = (System.Windows.Forms.CheckBox)Descendants(form).Single(c => c.Name == "RuleCheckBox");
                // The agreement box starts disabled until the terms link has been followed.
                Assert.False(agree.Enabled);
                // OnLinkClicked is protected, so it is invoked by reflection on the first link;
                // AnswerDialogs returns the texts of the boxes it answered.
                var shown = Part001Tests.AnswerDialogs(() => typeof(System.Windows.Forms.LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(link, new object[] { new System.Windows.Forms.LinkLabelLinkClickedEventArgs(link.Links[0]) }));
                // Every shown message must name the terms address; with no message shown at all,
                // All is still true.
                Assert.True(shown.All(m => m.Contains("https://einvoice-rules.example/")), string.Join(" / ", shown));
                Assert.True(agree.Enabled);
                // OnClick toggles a CheckBox's Checked, which is what a user's click on the
                // enabled box does.
                typeof(System.Windows.Forms.Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(agree, new object[] { EventArgs.Empty });
                Assert.True(agree.Checked);
            });
        }

        [Fact]
        public void ApplyForEInvoiceRegistration007ShowsTheCompanysNumbersAndSendsTheApplication()
        {
            // The company's number is an issuer the lookup service (stand-in) knows; the application goes out as a mail,
            // which the mail service's stand-in (stubs/AwsClient.cs) keeps in its drop folder.
            PostToStandIn("nta/1/register", "{\"registratedNumber\": \"T9234567890123\", \"name\": \"株式会社買い手\", \"registrationDate\": \"2023-10-01\"}");
            // The drop folder comes from the environment, or else a fixed folder under the temp
            // path.
            string drop = Environment.GetEnvironmentVariable("TORMETO_MAILDROP") ?? Path.Combine(Path.GetTempPath(), "tormeto-maildrop");
            // One second is taken off the start time so that mail files stamped near the start
            // still pass the time filter.
            DateTime start = DateTime.Now.AddSeconds(-1);
            LaunchFromMenu007("EI20", false, callerId => { }, form =>
            {
                Func<string, System.Windows.Forms.Control> control = name => Descendants(form).Single(c => c.Name == name);
                Assert.Equal("T9234567890123", control("RegistrationNumberLabel").Text);
                // The legal number label shows the registration number without its first
                // character, as stored in the company row.
                Assert.Equal("9234567890123", control("LegalNumberLabel").Text);
                foreach (var label in new[] { control("LegalNumberLabel"), control("RegistrationNumberLabel") })
                {
                    // Each number is seen: its row lies within the panel and its box is as tall as its text.
                    var box = label.Controls["LabelText"];
                    // The label must lie inside its parent, its LabelText box inside the label,
                    // and the box's height must be at least the measured height of its text.
                    Assert.True(label.Parent.ClientRectangle.Contains(label.Bounds) && label.ClientRectangle.Contains(box.Bounds)
                        && box.ClientSize.Height >= System.Windows.Forms.TextRenderer.MeasureText(box.Text, box.Font).Height, label.Name + " " + label.Bounds + " " + box.Bounds);
                }
                var apply = (System.Windows.Forms.Button)control("ApplyButton");
                var shown = Apply007(form);
                // The assertion message adds the button's enabled state and the agreement box,
                // showing why no acceptance message appeared.
                Assert.True(shown.Any(m => m.Contains("申請を受け付けしました")), "申請 " + apply.Enabled + " 同意 " + ((System.Windows.Forms.CheckBox)control("RuleCheckBox")).Checked + ": " + string.Join(" / ", shown));
                // After the application is accepted, the state label moves to the
                // waiting-for-activation text.
                Assert.Equal("アクティベート待ち", control("StateLabel").Text);
            });
            // Only .eml files written since the start and mentioning the number are read, and
            // Single requires exactly one such mail.
            string mail = Directory.GetFiles(drop, "*.eml").Where(f => File.GetLastWriteTime(f) >= start).Select(f => File.ReadAllText(f))
                .Single(text => text.Contains("T9234567890123"));
            // The mail has the new-application subject and a JSON body carrying the mail address
            // typed in Apply007 and the issuer name registered above.
            Assert.Contains("Subject: $$【10_新規受付】$$", mail);
            Assert.Contains("\"MailAddress\":\"taro@example.com\"", mail);
            Assert.Contains("\"InvoiceIssuerName\":\"株式会社買い手\"", mail);
        }

        /// <summary>EI20: follows the terms link, ticks the agreement, fills the applicant and clicks 申請 as a user does; returns the messages.</summary>
        private static System.Collections.Generic.List<string> Apply007(System.Windows.Forms.Form form)
        {
            // Looks up controls by name among all descendants of the form, each call walking the
            // tree again.
            Func<string, System.Windows.Forms.Control> control = name => Descendants(form).Single(c => c.Name == name);
            var link = (TORMETO.Controls.TormetoLinkLabel)control("RuleLinkLabel");
            // Follows the terms link first, since the agreement box stays disabled until then;
            // dialogs it opens are answered and ignored.
            Part001Tests.AnswerDialogs(() => typeof(System.Windows.Forms.LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(link, new object[] { new System.Windows.Forms.LinkLabelLinkClickedEventArgs(link.Links[0]) }));
            // Ticks the agreement box, then fills the applicant fields with the values the mail
            // test later finds.
            typeof(System.Windows.Forms.Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control("RuleCheckBox"), new object[] { EventArgs.Empty });
            control("CompanyNameTextBox").Text = "株式会社買い手";
            control("EnglishCompanyNameTextBox").Text = "p007 Co., Ltd.";
            control("DepartmentTextBox").Text = "経理部";
            control("NameTextBox").Text = "山田太郎";
            control("EnglishNameTextBox").Text = "Taro Yamada";
            // The address is typed in lower case, as the address check takes it.
            control("MailAddressTextBox").Text = "taro@example.com";
            // The re-entered address must equal the first one.
            control("ReEnterMailAddressTextBox").Text = "taro@example.com";
            control("TelTextBox").Text = "03-1234-5678";
            // 申請 opens when the command manager's idle update (the program going idle) has seen the ticked box; a click
            // that brought up nothing is made again, as a user does.
            var apply = (System.Windows.Forms.Button)control("ApplyButton");
            var shown = new System.Collections.Generic.List<string>();
            // Up to 250 rounds of idle processing and a 20 ms sleep; every 25th round (24, 49, and
            // so on) clicks when enabled, so at most ten clicks about half a second apart.
            for (int wait = 0; wait < 250 && shown.Count == 0; wait++)
            {
                Part004A1D0Tests.Idle();
                System.Threading.Thread.Sleep(20);
                // The loop stops at the first round whose click brought up at least one message.
                if (apply.Enabled && wait % 25 == 24)
                {
                    shown = Answer007(apply.PerformClick);
                }
            }
            // An empty list means 申請 never produced a message within the rounds.
            return shown;
        }

        [Fact]
        public void ApplyForEInvoiceRegistration007ImportLeavesNoDecryptedCopyInTheTempFolder()
        {
            // 利用情報 exported to a folder is imported back; the decrypted copy made while reading it is removed.
            string folder = Path.Combine(Path.GetTempPath(), "einvoice-export-" + Guid.NewGuid().ToString("N"));
            // A GUID in the company name makes the leftover-file search match only copies written
            // by this run.
            string company = "株式会社" + Guid.NewGuid().ToString("N");
            DateTime start = DateTime.UtcNow.AddSeconds(-1);
            var registration = new BEEInvoiceRegistration { RegistrationNumber = "T9234567890123", CompanyName = company };
            // Export writes the registration to the folder under the password; Import must read it
            // back with the same password and registration number.
            Assert.Equal(BusinessStatus.Success, TORMETO.EITool.Client.ApplyForEInvoiceRegistration.ExportAndImportInfoFileHandler.Export(folder, "password1", registration).Status);

            var imported = TORMETO.EITool.Client.ApplyForEInvoiceRegistration.ExportAndImportInfoFileHandler.Import(folder, "password1", "T9234567890123");

            Assert.True(imported.Status == BusinessStatus.Success, imported.ErrorMessage);
            Assert.Equal(company, imported.Target.CompanyName);
            // Only .tmp files in the temp folder written since the start are considered, comparing
            // UTC with UTC.
            var written = new DirectoryInfo(Path.GetTempPath()).GetFiles("*.tmp").Where(file => file.LastWriteTimeUtc >= start).Select(file => file.FullName);
            // File.Exists skips files removed after the listing, and no remaining one may contain
            // the company name in plain text.
            Assert.DoesNotContain(written, file => File.Exists(file) && File.ReadAllText(file).Contains(company));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ApplyForEInvoiceRegistration007RefusesANumberTheIssuerLookupCannotFind()
        {
            // T1234567890123's check digit is wrong: the lookup finds no issuer, and 申請 asks the user to check the number.
            LaunchFromMenu007("EI20", false, callerId => { }, form =>
            {
                // The company row carries T1234567890123 for this run, through the
                // registrationNumber argument.
                var shown = Apply007(form);
                // The check-the-number message must appear and no retry message, so the refusal
                // comes from the lookup, not from a failed send.
                Assert.True(shown.Any(m => m.Contains("事業者の登録番号を確認してください。")) && !shown.Any(m => m.Contains("再度申請")), string.Join(" / ", shown));
            }, registrationNumber: "T1234567890123");
        }

        [Fact]
        public void ReceivedEInvoice007ReceivesAndListsTheInvoicesSentToTheCompany()
        {
            // Two invoices (numbers of this run) are sent to the company's number at the e-invoice network (stand-in). The
            // program opens on the received list (empty: its message is answered).
            string[] numbers = { "INV-" + Guid.NewGuid().ToString("N").Substring(0, 8), "INV-" + Guid.NewGuid().ToString("N").Substring(0, 8) };
            // Each number is INV- plus eight GUID hex digits, so invoices from earlier runs cannot
            // satisfy the check. State 0 and an empty list are passed, so the empty-list message
            // is recorded rather than failing.
            LaunchFromMenu007("EI10", true, callerId =>
            {
                // The company's registration is available, as 利用情報 leaves it: its end user at the network with the
                // public key of the one-time key pair.
                var keys = CryptoTool.CreateRsaKey();
                // The service returns JSON whose end_user_id names the participant created for the
                // buyer's id with the pair's public key.
                string user = PostToStandIn("tormeto/api/v1.0/participants", Newtonsoft.Json.JsonConvert.SerializeObject(new { participant_ids = new[] { "0188:9234567890123" }, public_key = keys.PublicKey }));
                // The area's registration row is read, marked Available with the buyer's number,
                // and given the encrypted end user id and the encrypted private key.
                BEEInvoiceRegistration registration = CPEInvoiceRegistrationFactory.Create().Get(callerId).Target;
                registration.RegistrationNumber = "T9234567890123";
                registration.RegistrationState = BEEInvoiceRegistration.State.Available;
                registration.PeppolAccessInfo = CryptoTool.EncryptPeppolAccessInfo(Newtonsoft.Json.Linq.JObject.Parse(user).Value<string>("end_user_id"));
                registration.OneTimeKey = CryptoTool.EncryptOneTimePrivateKey(keys.PrivateKey);
                // Modify_Import stores the prepared registration, which receiving needs before it
                // asks the network.
                var registered = CPEInvoiceRegistrationFactory.Create().Modify_Import(callerId, registration);
                Assert.True(registered.Status == BusinessStatus.Success, registered.ErrorMessage);
                foreach (string number in numbers)
                {
                    // Each copy of the invoice gets its own number; the number occurs once in the
                    // text.
                    PostToStandIn("tormeto/api/v1.0/document/outbound", Invoice.Replace("INV-0001", number));
                }
            }, form =>
            {
                // 受信 (Shift+F6): all the unread invoices are chosen in the list of them and received.
                var shown = Answer007(() => Part004A1D0Tests.Press(form, System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F6));
                var listed = ((TORMETO.EITool.Client.ReceivedEInvoice.MainForm)form).DisplayReceivedList.Select(invoice => invoice.InvoiceNumber).ToList();
                // Every number sent must be in the displayed list; other invoices may also be
                // listed.
                Assert.True(numbers.All(listed.Contains), string.Join(", ", listed) + " / " + string.Join(" / ", shown));
            }, 0, new System.Collections.Generic.List<string>());
        }

        /// <summary>
        /// Runs the action and answers what it opens: a message box with はい (or OK), the list of unread invoices with
        /// 全選択 and its OK button; the wait dialog closes itself. Returns the messages.
        /// </summary>
        private static System.Collections.Generic.List<string> Answer007(Action action)
        {
            // texts gathers the message box texts in the order they are answered.
            var texts = new System.Collections.Generic.List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The last visible modal form is the topmost dialog; while none is open, the
                    // tick does nothing.
                    var dialog = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault(f => f.Visible && f.Modal);
                    var buttons = dialog == null ? null : Descendants(dialog).OfType<System.Windows.Forms.Button>().ToList();
                    // A message box is recognised by its non-public msgbox_text field, which is
                    // null for other dialogs.
                    object text = dialog?.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(dialog);
                    if (dialog is TORMETO.EITool.Client.ReceivedEInvoice.UnreadDocumentDialog)
                    {
                        // All rows are checked synchronously, while OK is queued with BeginInvoke
                        // so this tick returns before the receive step runs its own modal loops.
                        buttons.Single(b => b.Name == "ButtonAllCheck").PerformClick();
                        dialog.BeginInvoke((Action)buttons.Single(b => b.Name == "ButtonOK").PerformClick);
                    }
                    else if (text != null)
                    {
                        texts.Add(dialog.Text + ": " + text);
                        // A message box is answered with its first button whose text starts with
                        // はい or Yes or is OK; a dialog with neither field nor type, such as the
                        // wait dialog, is left to close itself.
                        buttons.First(b => b.Text.StartsWith("はい") || b.Text.StartsWith("Yes") || b.Text == "OK").PerformClick();
                    }
                };
                timer.Start();
                // action runs on this thread, and the timer fires inside any modal loop it opens;
                // once action returns, the timer is disposed.
                action();
            }
            return texts;
        }

        private static string PostToStandIn(string path, string body)
        {
            using (var client = new System.Net.WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[System.Net.HttpRequestHeader.ContentType] = "application/json";
                // Sends the UTF-8 body with a JSON content type, for XML invoice bodies as well,
                // to the given path on the local service, and returns the response text.
                return client.UploadString("http://localhost:18181/" + path, body);
            }
        }

        private static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> Descendants(System.Windows.Forms.Control parent)
        {
            // Lazy depth-first walk: each child is yielded before its own descendants, and the
            // enumeration reads the live Controls collections.
            foreach (System.Windows.Forms.Control child in parent.Controls)
            {
                yield return child;
                foreach (var grandChild in Descendants(child))
                {
                    yield return grandChild;
                }
            }
        }
    }
}
