/*
 * Builds the XML elements for the invoice's buyer party, payee party and seller tax representative
 * party from a BEElectronicInvoice, writing into the XmlDocument passed through every call. Most
 * leaf methods read one value from the invoice and return either a populated cbc element or
 * attribute, or an empty element or attribute when the value is null, blank or an unusable enum
 * value. Composite methods create a cac container and append those leaves in a fixed order,
 * passing a Boolean flag to each append. Some containers check their children's IsEmptyElement or
 * the append results and return an empty cac element when nothing usable is present. Every method
 * is static and shares no state beyond the XmlDocument argument.
 */
using TORMETO.ApiClient;
using TORMETO.BaseCommon.Common;
using TORMETO.BaseCommon.Common.DataTable;
using TORMETO.BaseCommon.Common.Key;
using TORMETO.BaseCommon.Extensions;
using System;
using Newtonsoft.Json;
using TORMETO.BaseCommon.Common.JsonObject;
using System.Windows;
using System.Xml;
namespace TORMETO.EITool
{
    public partial class ElectronicInvoiceTool
    {
        /// <summary>
        /// Produces cbc:Name for the buyer's party name from Buyer.TradingName. A missing Buyer, a
        /// null name, or a name made only of whitespace all yield the empty Name element instead.
        /// </summary>
        private static InvoiceXmlElement CreateCustomerPartyNameName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // For example, a TradingName of "  " counts as blank, so no Name text is written,
            // while "Shop A" takes the populated branch below.
            if (string.IsNullOrWhiteSpace(target.Buyer?.TradingName))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyNameNames.Name);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyNameNames.Name, target.Buyer.TradingName);
        }
        /// <summary>
        /// Assembles the buyer's cac:PostalAddress: five cbc parts from the buyer's postal address,
        /// then the cac AddressLine and cac Country sub-trees. Each part is built whether or not
        /// its value exists, and empty parts are still handed to the append calls together with
        /// their flag.
        /// </summary>
        private static InvoiceXmlElement CreateCustomerPostalAddress(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // 要素 - 郵便での請求先情報（～/CustomerParty/cac:Party/cac:PostalAddress）
            var postalAddress = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.PostalAddress);
            // The calls run in this sequence, so this is the order in which the children are
            // appended: StreetName, AdditionalStreetName, CityName, PostalZone, CountrySubentity,
            // AddressLine, Country. Moving a line moves that element within PostalAddress.
            postalAddress.AppendCbcChild(CreateCustomerStreetName(target, xmlDocument), false);
            postalAddress.AppendCbcChild(CreateCustomerAdditionalStreetName(target, xmlDocument), false);
            postalAddress.AppendCbcChild(CreateCustomerCityName(target, xmlDocument), false);
            postalAddress.AppendCbcChild(CreateCustomerPostalZone(target, xmlDocument), false);
            postalAddress.AppendCbcChild(CreateCustomerCountrySubentity(target, xmlDocument), false);
            postalAddress.AppendCacChild(CreateCustomerAddressLine(target, xmlDocument), false);
            // Country is the only child here appended with true; the other six pass false.
            // Changing a flag changes what the append helper is told about that child, not which
            // value is read.
            postalAddress.AppendCacChild(CreateCustomerCountry(target, xmlDocument), true);
            return postalAddress;
        }
        /// <summary>
        /// <para>項番　：　D6.3</para>
        /// <para>要素　：　街区住所名（～/CustomerParty/cac:Party/cac:PostalAddress/cbc:StreetName）</para>
        /// <para>項目　：　請求先住所（住所情報内）（b）</para>
        /// </summary>
        /// <returns>XmlElement（街区住所名）</returns>
        private static InvoiceXmlElement CreateCustomerStreetName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // AddressLine1 maps to cbc:StreetName. A missing Buyer or PostalAddress short-circuits
            // to null through the null-conditional chain and is treated like a blank line.
            if (string.IsNullOrWhiteSpace(target.Buyer?.PostalAddress?.AddressLine1))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.StreetName);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.StreetName, target.Buyer.PostalAddress.AddressLine1);
        }
        /// <summary>
        /// <para>項番　：　D6.4</para>
        /// <para>要素　：　追加の街区住所名（～/CustomerParty/cac:Party/cac:PostalAddress/cbc:AdditionalStreetName）</para>
        /// <para>項目　：　請求先住所（住所情報内）（c）</para>
        /// </summary>
        /// <returns>XmlElement（追加の街区住所名）</returns>
        private static InvoiceXmlElement CreateCustomerAdditionalStreetName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // AddressLine2 maps to cbc:AdditionalStreetName independently of AddressLine1, so a
            // second line can be written even when the first is blank.
            if (string.IsNullOrWhiteSpace(target.Buyer?.PostalAddress?.AddressLine2))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.AdditionalStreetName);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.AdditionalStreetName, target.Buyer.PostalAddress.AddressLine2);
        }
        /// <summary>
        /// <para>項番　：　D6.5</para>
        /// <para>要素　：　都市名（～/CustomerParty/cac:Party/cac:PostalAddress/cbc:CityName）</para>
        /// <para>項目　：　請求先住所（住所情報内）（d）</para>
        /// </summary>
        /// <returns>XmlElement（都市名）</returns>
        private static InvoiceXmlElement CreateCustomerCityName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // City maps to cbc:CityName. A null at any link of Buyer?.PostalAddress?.City gives
            // null, and null counts as blank.
            if (string.IsNullOrWhiteSpace(target.Buyer?.PostalAddress?.City))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.CityName);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.CityName, target.Buyer.PostalAddress.City);
        }
        /// <summary>
        /// <para>項番　：　D6.6</para>
        /// <para>要素　：　郵便番号（～/CustomerParty/cac:Party/cac:PostalAddress/cbc:PostalZone）</para>
        /// <para>項目　：　請求先住所（住所情報内）（e）</para>
        /// </summary>
        /// <returns>XmlElement（郵便番号）</returns>
        private static InvoiceXmlElement CreateCustomerPostalZone(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // PostCode is written exactly as given, with no format check here. For example,
            // "12345" and "123 45" both pass through unchanged.
            if (string.IsNullOrWhiteSpace(target.Buyer?.PostalAddress?.PostCode))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.PostalZone);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.PostalZone, target.Buyer.PostalAddress.PostCode);
        }
        /// <summary>
        /// <para>項番　：　D6.7</para>
        /// <para>要素　：　州名（～/CustomerParty/cac:Party/cac:PostalAddress/cbc:CountrySubentity）</para>
        /// <para>項目　：　請求先住所（住所情報内）（f）</para>
        /// </summary>
        /// <returns>XmlElement（州）</returns>
        private static InvoiceXmlElement CreateCustomerCountrySubentity(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // CountrySubdivision feeds cbc:CountrySubentity. Only null or whitespace is treated as
            // absent.
            if (string.IsNullOrWhiteSpace(target.Buyer?.PostalAddress?.CountrySubdivision))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.CountrySubentity);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.CountrySubentity, target.Buyer.PostalAddress.CountrySubdivision);
        }
        /// <summary>
        /// Wraps the third address line in cac:AddressLine/cbc:Line. The inner Line is built first
        /// so that its emptiness decides the result: with no AddressLine3, the method returns an
        /// empty AddressLine container rather than a container holding an empty Line.
        /// </summary>
        private static InvoiceXmlElement CreateCustomerAddressLine(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            var line = CreateCustomerLine(target, xmlDocument);
            if (line.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.AddressLineNames.AddressLine);
            }
            var addressLine = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.AddressLineNames.AddressLine);
            // This line is reached only when the Line reported content, and that Line is appended
            // with true as the container's single child.
            addressLine.AppendCbcChild(line, true);
            return addressLine;
        }
        private static InvoiceXmlElement CreateCustomerLine(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // AddressLine3 is the only source of cbc:Line; AddressLine1 and AddressLine2 go to
            // StreetName and AdditionalStreetName.
            if (string.IsNullOrWhiteSpace(target.Buyer?.PostalAddress?.AddressLine3))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.AddressLineNames.Line);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.AddressLineNames.Line, target.Buyer.PostalAddress.AddressLine3);
        }
        /// <summary>
        /// Builds cac:Country around the IdentificationCode. Unlike AddressLine, this container
        /// does not collapse when the code is empty, so a Country element is returned either way.
        /// </summary>
        private static InvoiceXmlElement CreateCustomerCountry(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            var country = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.CountryNames.Country);
            country.AppendCbcChild(CreateCustomerCountryCode(target, xmlDocument), true);
            return country;
        }
        /// <summary>
        /// <para>項番　：　D6.10</para>
        /// <para>要素　：　国識別子（～/CustomerParty/cac:Party/cac:PostalAddress/cac:Country/cbc:IdentificationCode）</para>
        /// <para>項目　：　請求先住所（国情報内）（b）</para>
        /// </summary>
        /// <returns>XmlElement（国）</returns>
        private static InvoiceXmlElement CreateCustomerCountryCode(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Buyer and its PostalAddress are read directly here, so both must be non-null when
            // this runs. The enum values None and NotSupported both give an empty
            // IdentificationCode; any other value writes CountryCode. The Country enum therefore
            // decides whether a code appears, and CountryCode supplies its text.
            if (target.Buyer.PostalAddress.Country == CountryType.None || target.Buyer.PostalAddress.Country == CountryType.NotSupported)
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.CountryNames.IdentificationCode);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.CountryNames.IdentificationCode, target.Buyer.PostalAddress.CountryCode);
        }
        /// <summary>
        /// Builds cac:PartyTaxScheme only when both the buyer's CompanyID and the TaxScheme are
        /// non-empty. If either reports IsEmptyElement, the children already built are dropped and
        /// an empty PartyTaxScheme is returned, so no VAT scheme is written without a buyer tax ID.
        /// </summary>
        private static InvoiceXmlElement CreateCustomerPartyTaxScheme(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Both children are created before the test, so the tax scheme is built even when the
            // company ID turns out empty.
            var companyId = CreateCustomerTaxSchemeCompanyId(target, xmlDocument);
            var taxScheme = CreateCustomerTaxScheme(target, xmlDocument);
            if (companyId.IsEmptyElement || taxScheme.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyTaxSchemeNames.PartyTaxScheme);
            }
            var partyTaxScheme = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyTaxSchemeNames.PartyTaxScheme);
            // Both children are appended with true, in the order CompanyID then TaxScheme.
            partyTaxScheme.AppendCbcChild(companyId, true);
            partyTaxScheme.AppendCacChild(taxScheme, true);
            return partyTaxScheme;
        }
        private static InvoiceXmlElement CreateCustomerTaxSchemeCompanyId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Buyer.TAXId feeds PartyTaxScheme/CompanyID. This is separate from
            // LegalRegistrationId, which feeds PartyLegalEntity/CompanyID.
            if (string.IsNullOrWhiteSpace(target.Buyer?.TAXId))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyTaxSchemeNames.CompanyID);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyTaxSchemeNames.CompanyID, target.Buyer.TAXId);
        }
        /// <summary>
        /// Wraps the tax scheme ID in cac:TaxScheme, and returns an empty TaxScheme if that ID
        /// reports IsEmptyElement.
        /// </summary>
        private static InvoiceXmlElement CreateCustomerTaxScheme(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            var id = CreateCustomerTaxSchemeId(target, xmlDocument);
            if (id.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyTaxSchemeNames.TaxSchemeNames.TaxScheme);
            }
            var taxScheme = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyTaxSchemeNames.TaxSchemeNames.TaxScheme);
            taxScheme.AppendCbcChild(id, true);
            return taxScheme;
        }
        private static InvoiceXmlElement CreateCustomerTaxSchemeId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The scheme ID is the fixed text "VAT"; neither the invoice nor any buyer data is
            // consulted.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyTaxSchemeNames.TaxSchemeNames.ID, "VAT");
        }
        /// <summary>
        /// Builds the buyer's cac:PartyLegalEntity with RegistrationName, appended with true, and
        /// CompanyID, appended with false and carrying a schemeID attribute. The container itself
        /// is returned even when both values are blank.
        /// </summary>
        private static InvoiceXmlElement CreateCustomerPartyLegalEntity(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            var partyLegalEntity = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyLegalEntityNames.PartyLegalEntity);
            partyLegalEntity.AppendCbcChild(CreateCustomerRegistrationName(target, xmlDocument), true);
            var companyId = CreateCustomerPartyLegalEntityCompanyId(target, xmlDocument);
            // The attribute is attached to CompanyID before CompanyID is appended to the
            // container. If companyId were null, the null-conditional call would skip both
            // building the attribute and attaching it.
            companyId?.AppendCbcAttribute(CreateCustomerPartyLegalEntityCompanyIdAttributeSchemeId(target, xmlDocument), false);
            partyLegalEntity.AppendCbcChild(companyId, false);
            return partyLegalEntity;
        }
        /// <summary>
        /// <para>項番　：　D6.15</para>
        /// <para>要素　：　請求先名称(登録名)			（～/CustomerParty/cac:Party/cac:PartyLegalEntity/cbc:RegistrationName）</para>
        /// <para>項目　：　請求情報（請求先情報）   (F)</para>
        /// </summary>
        /// <returns>XmlElement（請求先名称(登録名)）</returns>
        private static InvoiceXmlElement CreateCustomerRegistrationName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Buyer.Name becomes the registration name. This is separate from TradingName, which
            // feeds PartyName.
            if (string.IsNullOrWhiteSpace(target.Buyer?.Name))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyLegalEntityNames.RegistrationName);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyLegalEntityNames.RegistrationName, target.Buyer.Name);
        }
        /// <summary>
        /// <para>項番　：　D6.16</para>
        /// <para>要素　：　会社識別子			（～/CustomerParty/cac:Party/cac:PartyLegalEntity/cbc:CompanyID）</para>
        /// <para>項目　：　請求情報（請求先情報）  (F)</para>
        /// </summary>
        /// <returns>XmlElement（会社識別子）</returns>
        private static InvoiceXmlElement CreateCustomerPartyLegalEntityCompanyId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Each step of Buyer?.LegalRegistrationId?.Id is null-safe, so a missing Buyer or
            // LegalRegistrationId yields the empty CompanyID.
            if (string.IsNullOrWhiteSpace(target.Buyer?.LegalRegistrationId?.Id))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyLegalEntityNames.CompanyID);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyLegalEntityNames.CompanyID, target.Buyer.LegalRegistrationId.Id);
        }
        /// <summary>
        /// <para>項番　：　D6.17</para>
        /// <para>要素　：　会社識別子のスキーム識別子	（～/CustomerParty/cac:Party/cac:PartyLegalEntity/cbc:CompanyID/@schemeID）</para>
        /// <para>項目　：　請求情報（請求先情報）  (F)</para>
        /// </summary>
        /// <returns>アトリビュート（会社識別子のスキーム識別子）</returns>
        private static InvoiceXmlAttribute CreateCustomerPartyLegalEntityCompanyIdAttributeSchemeId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The schemeID is written only when there is an Id to qualify and Scheme is neither
            // None nor NotSupported. For example, Id "123" with Scheme None gives an empty
            // attribute, while the same Id with a supported Scheme writes SchemeCode. The Id test
            // runs first and short-circuits, so LegalRegistrationId is read directly only after it
            // is known to be non-null.
            if (string.IsNullOrWhiteSpace(target.Buyer?.LegalRegistrationId?.Id) || target.Buyer.LegalRegistrationId.Scheme == ICDType.None || target.Buyer.LegalRegistrationId.Scheme == ICDType.NotSupported)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyLegalEntityNames.CompanyIDAttributeSchemeID);
            }
            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyLegalEntityNames.CompanyIDAttributeSchemeID, target.Buyer.LegalRegistrationId.SchemeCode);
        }
        /// <summary>
        /// Builds cac:Contact from name, telephone and e-mail, each appended with false. The
        /// Boolean result of each append is kept, and the assembled Contact is replaced by an empty
        /// Contact only when none of them is true.
        /// </summary>
        private static InvoiceXmlElement CreateCustomerContact(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            var contact = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.ContactNames.Contact);
            // All three appends run before the test, so every child is created and offered to the
            // container even when an earlier append returns false.
            var hasName = contact.AppendCbcChild(CreateCustomerContactName(target, xmlDocument), false);
            var hasTelephone = contact.AppendCbcChild(CreateCustomerContactTelephone(target, xmlDocument), false);
            var hasElectronicMail = contact.AppendCbcChild(CreateCustomerContactElectronicMail(target, xmlDocument), false);
            if (!(hasName || hasTelephone || hasElectronicMail))
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.ContactNames.Contact);
            }
            return contact;
        }
        /// <summary>
        /// <para>項番　：　D6.21</para>
        /// <para>要素　：　連絡先名（～/CustomerParty/cac:Party/cac:Contact/cbc:Name）</para>
        /// <para>項目　：　請求情報（請求先情報）（D）</para>
        /// </summary>
        /// <returns>XmlElement（連絡先名）</returns>
        private static InvoiceXmlElement CreateCustomerContactName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Contact.ContactPoint supplies cbc:Name inside Contact. It is separate from the
            // party's trading and registration names.
            if (string.IsNullOrWhiteSpace(target.Buyer?.Contact?.ContactPoint))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.ContactNames.Name);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.ContactNames.Name, target.Buyer.Contact.ContactPoint);
        }
        /// <summary>
        /// <para>項番　：　D6.22</para>
        /// <para>要素　：　電話番号（～/CustomerParty/cac:Party/cac:Contact/cbc:Telephone）</para>
        /// <para>項目　：　請求情報（請求先情報）（D）</para>
        /// </summary>
        /// <returns>XmlElement（電話番号）</returns>
        private static InvoiceXmlElement CreateCustomerContactTelephone(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // TelephoneNumber is copied as text, with no format check.
            if (string.IsNullOrWhiteSpace(target.Buyer?.Contact?.TelephoneNumber))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.ContactNames.Telephone);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.ContactNames.Telephone, target.Buyer.Contact.TelephoneNumber);
        }
        /// <summary>
        /// <para>項番　：　D6.23</para>
        /// <para>要素　：　E メールアドレス（～/CustomerParty/cac:Party/cac:Contact/cbc:ElectronicMail）</para>
        /// <para>項目　：　請求情報（請求先情報）（D）</para>
        /// </summary>
        /// <returns>XmlElement（E メールアドレス）</returns>
        private static InvoiceXmlElement CreateCustomerContactElectronicMail(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // EmailAddress is copied unchanged; only null or whitespace is treated as absent.
            if (string.IsNullOrWhiteSpace(target.Buyer?.Contact?.EmailAddress))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.ContactNames.ElectronicMail);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.ContactNames.ElectronicMail, target.Buyer.Contact.EmailAddress);
        }
        /// <summary>
        /// <para>要素　：　支払先（～/Invoice/cac:PayeeParty）</para>
        /// <para>項目　：　支払先情報</para>
        /// </summary>
        /// <returns>XmlElement（支払先）</returns>
        private static InvoiceXmlElement CreatePayeeParty(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The payee name gates the whole PayeeParty. With no Payee or a blank Name, an empty
            // PayeeParty is returned, and no identification or legal-entity data is read even if
            // it is present.
            if (string.IsNullOrWhiteSpace(target.Payee?.Name))
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.PayeePartyNames.PayeeParty);
            }

            // 要素 - 支払先情報（～/Invoice/cac:PayeeParty）
            var payeeParty = CreateXmlCacElement(xmlDocument, InvoiceElementNames.PayeePartyNames.PayeeParty);
            // Children are appended in the order PartyIdentification, PartyName, PartyLegalEntity,
            // and only PartyName is passed true.
            payeeParty.AppendCacChild(CreatePayeePartyIdentification(target, xmlDocument), false);
            // Name has already passed the check above, so when called from here
            // CreatePayeePartyNameName takes its populated branch.
            payeeParty.AppendCacChild(CreatePayeePartyName(target, xmlDocument), true);
            payeeParty.AppendCacChild(CreatePayeePartyLegalEntity(target, xmlDocument), false);
            return payeeParty;
        }
        /// <summary>
        /// <para>要素　：　支払先の識別情報（～/PayeeParty/cac:PartyIdentification）</para>
        /// <para>項目　：　支払先情報　μ</para>
        /// </summary>
        /// <returns>XmlElement（支払先の識別情報）</returns>
        private static InvoiceXmlElement CreatePayeePartyIdentification(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Builds cac:PartyIdentification holding cbc:ID and its schemeID. The container is
            // returned even when the ID is empty.
            var partyIdentification = CreateXmlCacElement(xmlDocument, InvoiceElementNames.PayeePartyNames.PartyIdentificationNames.PartyIdentification);
            var id = CreatePayeePartyIdentificationId(target, xmlDocument);
            // Unlike CreatePayeePartyIdentificationId, the attribute method reads Payee.Id.Scheme
            // directly, so Payee.Id must be set whenever this line runs.
            id?.AppendCbcAttribute(CreatePayeePartyIdentificationIdAttributeSchemeId(target, xmlDocument), false);
            partyIdentification.AppendCbcChild(id, true);
            return partyIdentification;
        }
        /// <summary>
        /// <para>項番　：　D6.78</para>
        /// <para>要素　：　識別子			（～/Invoice/cac:PayeeParty/cac:PartyIdentification/cbc:ID）</para>
        /// <para>項目　：　支払先情報　μ</para>
        /// </summary>
        /// <returns>XmlElement（支払先ID）</returns>
        private static InvoiceXmlElement CreatePayeePartyIdentificationId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Payee.Id.Id is the identifier text; Payee.Id is the object that also holds Scheme
            // and SchemeCode.
            if (string.IsNullOrWhiteSpace(target.Payee?.Id?.Id))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PayeePartyNames.PartyIdentificationNames.ID);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PayeePartyNames.PartyIdentificationNames.ID, target.Payee.Id.Id);
        }
        /// <summary>
        /// <para>項番　：　D6.79</para>
        /// <para>要素　：　識別子のスキーム識別子	（～/Invoice/cac:PayeeParty/cac:PartyIdentification/cbc:ID/@schemeID）</para>
        /// <para>項目　：　支払先情報　μ</para>
        /// </summary>
        /// <returns>Attribute（支払先IDのスキーム識別子）</returns>
        private static InvoiceXmlAttribute CreatePayeePartyIdentificationIdAttributeSchemeId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // This test looks only at Scheme, not at whether an Id is present. With a blank Id but
            // a supported Scheme, a populated schemeID attribute is still built and passed to
            // AppendCbcAttribute.
            if (target.Payee.Id.Scheme == ICDType.None || target.Payee.Id.Scheme == ICDType.NotSupported)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.PayeePartyNames.PartyIdentificationNames.IDAttributeSchemeID);
            }
            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.PayeePartyNames.PartyIdentificationNames.IDAttributeSchemeID, target.Payee.Id.SchemeCode);
        }
        /// <summary>
        /// <para>要素　：　支払先名（～/PayeeParty/cac:PartyName）</para>
        /// <para>項目　：　支払先情報　β</para>
        /// </summary>
        /// <returns>XmlElement（支払先名）</returns>
        private static InvoiceXmlElement CreatePayeePartyName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Wraps the payee name in cac:PartyName; this is the child that CreatePayeeParty
            // appends with true.
            var partyName = CreateXmlCacElement(xmlDocument, InvoiceElementNames.PayeePartyNames.PartyNameNames.PartyName);
            partyName.AppendCbcChild(CreatePayeePartyNameName(target, xmlDocument), true);
            return partyName;
        }
        /// <summary>
        /// <para>項番　：　D6.3</para>
        /// <para>要素　：　支払先名（～/Invoice/cac:PayeeParty/cac:PartyName/cbc:Name）</para>
        /// <para>項目　：　支払先情報　β</para>
        /// </summary>
        /// <returns>XmlElement（支払先名）</returns>
        private static InvoiceXmlElement CreatePayeePartyNameName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            if (string.IsNullOrWhiteSpace(target.Payee?.Name))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PayeePartyNames.PartyNameNames.Name);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PayeePartyNames.PartyNameNames.Name, target.Payee.Name);
        }
        /// <summary>
        /// Builds the payee's cac:PartyLegalEntity, which holds only CompanyID and its schemeID.
        /// CompanyID is appended with true here, whereas the buyer's legal-entity CompanyID is
        /// appended with false.
        /// </summary>
        private static InvoiceXmlElement CreatePayeePartyLegalEntity(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            var partyLegalEntity = CreateXmlCacElement(xmlDocument, InvoiceElementNames.PayeePartyNames.PartyLegalEntityNames.PartyLegalEntity);
            var companyId = CreatePayeePartyLegalEntityCompanyId(target, xmlDocument);
            // As with the buyer, the attribute is attached before the element is appended. The
            // attribute method reads PayeeLegalRegistrationId.Scheme directly, so that object must
            // be non-null when this runs.
            companyId?.AppendCbcAttribute(CreatePayeePartyLegalEntityCompanyIdAttributeSchemeId(target, xmlDocument), false);
            partyLegalEntity.AppendCbcChild(companyId, true);
            return partyLegalEntity;
        }
        /// <summary>
        /// <para>項番　：　D6.20</para>
        /// <para>要素　：　会社識別子（～/Invoice/cac:PayeeParty/cac:PartyLegalEntity/cbc:CompanyID）</para>
        /// <para>項目　：　支払先情報　η</para>
        /// </summary>
        /// <returns>XmlElement（会社識別子）</returns>
        private static InvoiceXmlElement CreatePayeePartyLegalEntityCompanyId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // PayeeLegalRegistrationId.Id is read null-safely and becomes the payee's company
            // identifier.
            if (string.IsNullOrWhiteSpace(target.Payee?.PayeeLegalRegistrationId?.Id))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PayeePartyNames.PartyLegalEntityNames.CompanyID);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PayeePartyNames.PartyLegalEntityNames.CompanyID, target.Payee.PayeeLegalRegistrationId.Id);
        }
        /// <summary>
        /// <para>項番　：　D6.21</para>
        /// <para>要素　：　会社識別子のスキーム識別子	（～/Invoice/cac:PayeeParty/cac:PartyLegalEntity/cbc:CompanyID/@schemeID）</para>
        /// <para>項目　：　支払先情報　η</para>
        /// </summary>
        /// <returns>アトリビュート（会社識別子のスキーム識別子）</returns>
        private static InvoiceXmlAttribute CreatePayeePartyLegalEntityCompanyIdAttributeSchemeId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Only Scheme is tested, so a supported scheme with a blank Id still yields a
            // populated schemeID attribute.
            if (target.Payee.PayeeLegalRegistrationId.Scheme == ICDType.None || target.Payee.PayeeLegalRegistrationId.Scheme == ICDType.NotSupported)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.PayeePartyNames.PartyLegalEntityNames.CompanyIDAttributeSchemeID);
            }
            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.PayeePartyNames.PartyLegalEntityNames.CompanyIDAttributeSchemeID, target.Payee.PayeeLegalRegistrationId.SchemeCode);
        }
        /// <summary>
        /// <para>要素　：　税金申告代理人など（～/Invoice/cac:TaxRepresentativeParty）</para>
        /// <para>項目　：　請求情報（売り手の税理士等情報）</para>
        /// </summary>
        /// <returns>XmlElement（税金申告代理人など）</returns>
        private static InvoiceXmlElement CreateTaxRepresentativeParty(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Three conditions must all hold for a representative to be written: a non-blank Name,
            // a Country other than None or NotSupported, and a non-blank TAXId. The tests run left
            // to right; once Name is non-blank the party is known to be non-null, but
            // PostalAddress is read directly and must be set. Failing any test returns an empty
            // TaxRepresentativeParty; for example, a full name and address with no TAXId writes
            // nothing.
            if (string.IsNullOrWhiteSpace(target?.SellerTaxRepresentativeParty?.Name) || target.SellerTaxRepresentativeParty.PostalAddress.Country == CountryType.None || target.SellerTaxRepresentativeParty.PostalAddress.Country == CountryType.NotSupported || string.IsNullOrWhiteSpace(target.SellerTaxRepresentativeParty?.TAXId))
            {
                return CreateXmlCacEmptyElement(xmlDocument,
                    InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty);
            }

            // 要素 - 税金申告代理人など（～/Invoice/cac:TaxRepresentativeParty）
            var taxRepresentativeParty = CreateXmlCacElement(xmlDocument,
                InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty);
            // All three children are appended with true, in the order PartyName, PostalAddress,
            // PartyTaxScheme.
            taxRepresentativeParty.AppendCacChild(CreateTaxRepresentativePartyName(target, xmlDocument), true);
            taxRepresentativeParty.AppendCacChild(CreateTaxRepresentativePostalAddress(target, xmlDocument), true);
            taxRepresentativeParty.AppendCacChild(CreateTaxRepresentativePartyTaxScheme(target, xmlDocument), true);
            return taxRepresentativeParty;
        }
        /// <summary>
        /// Wraps the representative's name in cac:PartyName and appends the Name element with true.
        /// </summary>
        private static InvoiceXmlElement CreateTaxRepresentativePartyName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // 要素 - 税金申告代理人などの識別情報名（～/Invoice/cac:TaxRepresentativeParty/cac:PartyName）
            var partyName = CreateXmlCacElement(xmlDocument,
                InvoiceElementNames.TaxRepresentativePartyNames.PartyNameNames.PartyName);
            partyName.AppendCbcChild(CreateTaxRepresentativePartyNameName(target, xmlDocument), true);
            return partyName;
        }
        /// <summary>
        /// <para>項番　：　D6.3</para>
        /// <para>要素　：　識別子			（～/Invoice/cac:TaxRepresentativeParty/cac:PartyName/cbc:Name）</para>
        /// <para>項目　：　請求情報（売り手の税理士等情報）	(g)	1..1</para>
        /// </summary>
        /// <returns>XmlElement（税金申告代理人などの識別情報名）</returns>
        private static InvoiceXmlElement CreateTaxRepresentativePartyNameName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Here the invoice itself is also null-checked (target?.), unlike the address leaf
            // methods below, which start from target directly.
            if (string.IsNullOrWhiteSpace(target?.SellerTaxRepresentativeParty?.Name))
            {
                return CreateXmlCacEmptyElement(xmlDocument,
                    InvoiceElementNames.TaxRepresentativePartyNames.PartyNameNames.Name);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PartyNameNames.Name, target.SellerTaxRepresentativeParty.Name);
        }
        /// <summary>
        /// Builds the representative's cac:PostalAddress with the same shape and child order as the
        /// buyer's: five cbc parts, then AddressLine and Country, with only Country appended with
        /// true.
        /// </summary>
        private static InvoiceXmlElement CreateTaxRepresentativePostalAddress(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // 要素 - 住所情報（～/Invoice/cac:TaxRepresentativeParty/cac:PostalAddress）
            var postalAddress = CreateXmlCacElement(xmlDocument,
                InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.PostalAddress);
            postalAddress.AppendCbcChild(CreateTaxRepresentativeStreetName(target, xmlDocument), false);
            postalAddress.AppendCbcChild(CreateTaxRepresentativeAdditionalStreetName(target, xmlDocument), false);
            postalAddress.AppendCbcChild(CreateTaxRepresentativeCityName(target, xmlDocument), false);
            postalAddress.AppendCbcChild(CreateTaxRepresentativePostalZone(target, xmlDocument), false);
            postalAddress.AppendCbcChild(CreateTaxRepresentativeCountrySubentity(target, xmlDocument), false);
            postalAddress.AppendCacChild(CreateTaxRepresentativeAddressLine(target, xmlDocument), false);
            postalAddress.AppendCacChild(CreateTaxRepresentativeCountry(target, xmlDocument), true);
            return postalAddress;
        }
        /// <summary>
        /// <para>項番　：　D6.8</para>
        /// <para>要素　：　住所（街区）（～/Invoice/cac:TaxRepresentativeParty/cac:PostalAddress/cbc:StreetName）</para>
        /// <para>項目　：　請求情報（売り手の税理士等情報）	(h)	0..1</para>
        /// </summary>
        /// <returns>XmlElement（住所（街区））</returns>
        private static InvoiceXmlElement CreateTaxRepresentativeStreetName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // AddressLine1 maps to StreetName, mirroring the buyer mapping but reading
            // SellerTaxRepresentativeParty.PostalAddress through a null-safe chain.
            if (string.IsNullOrWhiteSpace(target.SellerTaxRepresentativeParty?.PostalAddress?.AddressLine1))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.StreetName);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.StreetName, target.SellerTaxRepresentativeParty.PostalAddress.AddressLine1);
        }
        /// <summary>
        /// <para>項番　：　D6.9</para>
        /// <para>要素　：　住所（通り名）（～/Invoice/cac:TaxRepresentativeParty/cac:PostalAddress/cbc:AdditionalStreetName）</para>
        /// <para>項目　：　請求情報（売り手の税理士等情報）	(i)	0..1</para>
        /// </summary>
        /// <returns>XmlElement（住所（通り名））</returns>
        private static InvoiceXmlElement CreateTaxRepresentativeAdditionalStreetName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // AddressLine2 maps to AdditionalStreetName; a blank value or a missing party or
            // address gives the empty element.
            if (string.IsNullOrWhiteSpace(target.SellerTaxRepresentativeParty?.PostalAddress?.AddressLine2))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.AdditionalStreetName);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.AdditionalStreetName, target.SellerTaxRepresentativeParty.PostalAddress.AddressLine2);
        }
        /// <summary>
        /// <para>項番　：　D6.10</para>
        /// <para>要素　：　市区町村名（～/Invoice/cac:TaxRepresentativeParty/cac:PostalAddress/cbc:CityName）</para>
        /// <para>項目　：　請求情報（売り手の税理士等情報）	(j)	0..1</para>
        /// </summary>
        /// <returns>XmlElement（市区町村名）</returns>
        private static InvoiceXmlElement CreateTaxRepresentativeCityName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // City maps to CityName; only null or whitespace is treated as absent.
            if (string.IsNullOrWhiteSpace(target.SellerTaxRepresentativeParty?.PostalAddress?.City))
            {
                return CreateXmlCbcEmptyElement(xmlDocument,
                    InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.CityName);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.CityName, target.SellerTaxRepresentativeParty.PostalAddress.City);
        }
        /// <summary>
        /// <para>項番　：　D6.11</para>
        /// <para>要素　：　郵便番号（～/Invoice/cac:TaxRepresentativeParty/cac:PostalAddress/cbc:PostalZone）</para>
        /// <para>項目　：　請求情報（売り手の税理士等情報）	(k)	0..1</para>
        /// </summary>
        /// <returns>XmlElement（郵便番号）</returns>
        private static InvoiceXmlElement CreateTaxRepresentativePostalZone(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // PostCode maps to PostalZone and is copied without any format check.
            if (string.IsNullOrWhiteSpace(target.SellerTaxRepresentativeParty?.PostalAddress?.PostCode))
            {
                return CreateXmlCbcEmptyElement(xmlDocument,
                    InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.PostalZone);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.PostalZone, target.SellerTaxRepresentativeParty.PostalAddress.PostCode);
        }
    }
}
