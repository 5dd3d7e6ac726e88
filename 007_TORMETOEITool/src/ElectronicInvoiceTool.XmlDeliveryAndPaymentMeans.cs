/*
 * Turns the tax representative, delivery and payment means data of a BEElectronicInvoice into
 * invoice XML elements, each created on the XmlDocument passed in. Every method is a static
 * builder. Leaf methods read one value and return a filled Cbc element, or an empty one of the
 * same name when the value is blank, null or an unsupported enum. Parent methods create a Cac
 * container, append their children and return it. Several parents test a key child, or the flags
 * returned by the append calls, and return an empty Cac element instead, so a branch with no data
 * shrinks to one empty node. No state is shared: the target object and the document are handed
 * down through every call, and payment means produce one element per payment instruction.
 */
using TORMETO.BaseFramework;
using TORMETO.BusinessComponent;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BusinessEntity.Exception;
using TORMETO.BusinessEntity.Order;
using TORMETO.BusinessEntity.Sale;
using TORMETO.EDocIntegration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;


namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インボイス
    /// </summary>
    public partial class ElectronicInvoiceTool
    {
        #region Tax Representative Party

        /// <summary>
        /// 仕入先代理人の州を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された州</returns>
        static InvoiceXmlElement CreateTaxRepresentativeCountrySubentity(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The null-conditional chain lets a missing tax representative or postal address take
            // the same path as a blank subdivision. Both give an empty CountrySubentity element;
            // otherwise the CountrySubdivision text is written as is.
            if (String.IsNullOrWhiteSpace(target.SellerTaxRepresentativeParty?.PostalAddress?.CountrySubdivision))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.CountrySubentity);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.CountrySubentity, target.SellerTaxRepresentativeParty.PostalAddress.CountrySubdivision);
        }

        /// <summary>
        /// 仕入先代理人の住所行を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された住所行</returns>
        static InvoiceXmlElement CreateTaxRepresentativeAddressLine(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The AddressLine container is created and its Line child appended without checking
            // whether that Line is empty. The delivery version below checks first and returns an
            // empty AddressLine instead.
            var xmlAddressLine = CreateXmlCacElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.AddressLineNames.AddressLine);
            xmlAddressLine.AppendCbcChild(CreateTaxRepresentativeLine(target, xmlDocument), true);
            return xmlAddressLine;
        }

        /// <summary>
        /// 仕入先代理人の行を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された行</returns>
        static InvoiceXmlElement CreateTaxRepresentativeLine(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Only AddressLine3 of the tax representative's postal address feeds this Line
            // element. A null party, a null address or whitespace-only text all give an empty
            // Line.
            if (String.IsNullOrWhiteSpace(target.SellerTaxRepresentativeParty?.PostalAddress?.AddressLine3))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.AddressLineNames.Line);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.AddressLineNames.Line, target.SellerTaxRepresentativeParty.PostalAddress.AddressLine3);
        }

        /// <summary>
        /// 仕入先代理人の国を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された国</returns>
        static InvoiceXmlElement CreateTaxRepresentativeCountry(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Wraps the identification code in a Country container. The container is returned
            // whether or not the code element inside it is empty.
            var xmlCountry = CreateXmlCacElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.CountryNames.Country);
            xmlCountry.AppendCbcChild(CreateTaxRepresentativeCountryIdentificationCode(target, xmlDocument), true);
            return xmlCountry;
        }

        /// <summary>
        /// 仕入先代理人の国の国コードを作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された国コード</returns>
        static InvoiceXmlElement CreateTaxRepresentativeCountryIdentificationCode(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The enum value, not the code text, decides here: None and NotSupported give an empty
            // IdentificationCode. Any other Country value writes the CountryCode string. Unlike
            // the other tax representative builders, this chain has no null-conditional operators,
            // so the party and its address are dereferenced directly.
            if (target.SellerTaxRepresentativeParty.PostalAddress.Country == CountryType.None || target.SellerTaxRepresentativeParty.PostalAddress.Country == CountryType.NotSupported)
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.CountryNames.IdentificationCode);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.CountryNames.IdentificationCode, target.SellerTaxRepresentativeParty.PostalAddress.CountryCode);
        }

        /// <summary>
        /// 仕入先代理人の税タイプを作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された税タイプ</returns>
        static InvoiceXmlElement CreateTaxRepresentativePartyTaxScheme(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The order matters for the output: CompanyID is appended first and the TaxScheme
            // container second, so the children appear in that sequence inside PartyTaxScheme.
            var xmlPartyTaxScheme = CreateXmlCacElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PartyTaxSchemeNames.PartyTaxScheme);
            xmlPartyTaxScheme.AppendCbcChild(CreateTaxRepresentativeTaxSchemeCompanyId(target, xmlDocument), true);
            xmlPartyTaxScheme.AppendCacChild(CreateTaxRepresentativeTaxScheme(target, xmlDocument), true);
            return xmlPartyTaxScheme;
        }

        /// <summary>
        /// 仕入先代理人の会社IDを作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>法人番号</returns>
        static InvoiceXmlElement CreateTaxRepresentativeTaxSchemeCompanyId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // A missing party or a blank TAXId gives an empty CompanyID element; otherwise the
            // TAXId text is used unchanged.
            if (String.IsNullOrWhiteSpace(target.SellerTaxRepresentativeParty?.TAXId))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PartyTaxSchemeNames.CompanyID);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PartyTaxSchemeNames.CompanyID, target.SellerTaxRepresentativeParty.TAXId);
        }

        /// <summary>
        /// 仕入先代理人の税タイプを作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された税タイプ</returns>
        static InvoiceXmlElement CreateTaxRepresentativeTaxScheme(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // TaxScheme holds only its ID child, which comes from
            // CreateTaxRepresentativeTaxSchemeId.
            var xmlTaxScheme = CreateXmlCacElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PartyTaxSchemeNames.TaxSchemeNames.TaxScheme);
            xmlTaxScheme.AppendCbcChild(CreateTaxRepresentativeTaxSchemeId(target, xmlDocument), true);
            return xmlTaxScheme;
        }

        /// <summary>
        /// 仕入先代理人の税タイプIDを作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された税タイプID</returns>
        static InvoiceXmlElement CreateTaxRepresentativeTaxSchemeId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The scheme ID is the fixed text "VAT" and does not depend on the invoice, so it is
            // never empty.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.TaxRepresentativePartyNames.PartyTaxSchemeNames.TaxSchemeNames.ID, "VAT");
        }

        #endregion
        #region Delivery

        /// <summary>
        /// 配送を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された配送</returns>
        static InvoiceXmlElement CreateDelivery(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Each child is built and appended first. The boolean each append call returns is kept
            // and read as whether that part counted.
            var xmlDelivery = CreateXmlCacElement(xmlDocument, InvoiceElementNames.DeliveryNames.Delivery);
            var hasActualDeliveryDate = xmlDelivery.AppendCbcChild(CreateActualDeliveryDate(target, xmlDocument), false);
            var hasDeliveryLocation = xmlDelivery.AppendCacChild(CreateDeliveryLocation(target, xmlDocument), false);
            var hasDeliveryParty = xmlDelivery.AppendCacChild(CreateDeliveryParty(target, xmlDocument), false);
            // When none of date, location or party counted, the filled container is dropped and a
            // fresh empty Delivery element is returned. For example, an invoice with no
            // DeliveryInformation gets an empty date, an empty location and an empty party, so it
            // ends up here.
            if (!(hasActualDeliveryDate || hasDeliveryLocation || hasDeliveryParty))
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.DeliveryNames.Delivery);
            }
            return xmlDelivery;
        }

        /// <summary>
        /// 実際の配送日を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された実際の配送日</returns>
        static InvoiceXmlElement CreateActualDeliveryDate(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Both a null DeliveryInformation and an ActualDeliveryDate equal to IntDate.Empty
            // mean no date. Otherwise the date is turned into text by GetDateTypeText before it is
            // written.
            if (target.DeliveryInformation == null || target.DeliveryInformation.ActualDeliveryDate == IntDate.Empty)
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.DeliveryNames.ActualDeliveryDate);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.DeliveryNames.ActualDeliveryDate, GetDateTypeText(target.DeliveryInformation.ActualDeliveryDate));
        }

        /// <summary>
        /// 配送場所を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された配送場所</returns>
        static InvoiceXmlElement CreateDeliveryLocation(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // DeliveryLocation combines an optional ID, which carries a scheme attribute, and an
            // optional Address. It is reported as empty only when neither of them counted.
            var xmlDeliveryLocation = CreateXmlCacElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.DeliveryLocation);
            var xmlId = CreateDeliveryLocationId(target, xmlDocument);
            // The schemeID attribute is attached to the ID element before that element is
            // appended. This way the attribute travels with it into DeliveryLocation. The
            // attribute is built even when the ID itself is empty.
            xmlId?.AppendCbcAttribute(CreateDeliveryLocationIdAttributeSchemeId(target, xmlDocument), false);
            var hasId = xmlDeliveryLocation.AppendCbcChild(xmlId, false);
            var hasAddress = xmlDeliveryLocation.AppendCacChild(CreateDeliveryAddress(target, xmlDocument), false);
            // If neither the ID nor the address counted, the container that was already built is
            // discarded and an empty DeliveryLocation of the same name is returned.
            if (!(hasId || hasAddress))
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.DeliveryLocation);
            }
            return xmlDeliveryLocation;
        }

        /// <summary>
        /// 配送場所番号を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された配送場所番号</returns>
        static InvoiceXmlElement CreateDeliveryLocationId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Reads DeliveryInformation.Id.Id; a null at any level or whitespace-only text gives
            // an empty ID element.
            if (String.IsNullOrWhiteSpace(target.DeliveryInformation?.Id?.Id))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.ID);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.ID, target.DeliveryInformation.Id.Id);
        }

        /// <summary>
        /// 配送場所番号の付属のスキームIDを作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成されたスキームID</returns>
        static InvoiceXmlAttribute CreateDeliveryLocationIdAttributeSchemeId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Each null check runs before the scheme is read, so a missing DeliveryInformation or
            // Id gives an empty attribute. A scheme of None or NotSupported gives one too.
            // Otherwise the SchemeCode text is written, not the enum name.
            if (target.DeliveryInformation == null || target.DeliveryInformation.Id == null || target.DeliveryInformation.Id.Scheme == ICDType.None || target.DeliveryInformation.Id.Scheme == ICDType.NotSupported)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.IDAttributeSchemeID);
            }
            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.IDAttributeSchemeID, target.DeliveryInformation.Id.SchemeCode);
        }

        /// <summary>
        /// 配送先住所を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された配送先住所</returns>
        static InvoiceXmlElement CreateDeliveryAddress(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The country decides whether any address is written. If its element is empty, an
            // empty Address is returned even when street, city or postcode are filled. For
            // example, AddressLine1 set but no CountryCode gives an empty Address.
            var xmlCountry = CreateDeliveryCountry(target, xmlDocument);
            if (xmlCountry.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.Address);
            }
            var xmlAddress = CreateXmlCacElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.Address);
            // The street-level parts are appended in a fixed order: street, additional street,
            // city, postal zone, subdivision, then the address line container. That order is the
            // order they take in the output.
            xmlAddress.AppendCbcChild(CreateDeliveryStreetName(target, xmlDocument), false);
            xmlAddress.AppendCbcChild(CreateDeliveryAdditionalStreetName(target, xmlDocument), false);
            xmlAddress.AppendCbcChild(CreateDeliveryCityName(target, xmlDocument), false);
            xmlAddress.AppendCbcChild(CreateDeliveryPostalZone(target, xmlDocument), false);
            xmlAddress.AppendCbcChild(CreateDeliveryCountrySubentity(target, xmlDocument), false);
            xmlAddress.AppendCacChild(CreateDeliveryAddressLine(target, xmlDocument), false);
            // The country element, already checked to be non-empty, is appended last so it follows
            // all other address parts.
            xmlAddress.AppendCacChild(xmlCountry, true);
            return xmlAddress;
        }

        /// <summary>
        /// 配送先の道路名を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された道路名</returns>
        static InvoiceXmlElement CreateDeliveryStreetName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // StreetName comes from AddressLine1 of the delivery postal address; any null along
            // the chain or blank text gives an empty element.
            if (String.IsNullOrWhiteSpace(target.DeliveryInformation?.PostalAddress?.AddressLine1))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.StreetName);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.StreetName, target.DeliveryInformation.PostalAddress.AddressLine1);
        }

        /// <summary>
        /// 配送先の付属道路名を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された付属道路名</returns>
        static InvoiceXmlElement CreateDeliveryAdditionalStreetName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // AdditionalStreetName is taken from AddressLine2, with the same null and whitespace
            // rule as the street name.
            if (String.IsNullOrWhiteSpace(target.DeliveryInformation?.PostalAddress?.AddressLine2))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.AdditionalStreetName);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.AdditionalStreetName, target.DeliveryInformation.PostalAddress.AddressLine2);
        }

        /// <summary>
        /// 配送先の市区町村を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された市区町村</returns>
        static InvoiceXmlElement CreateDeliveryCityName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // CityName uses the City text, empty when the delivery address or the value is missing
            // or blank.
            if (String.IsNullOrWhiteSpace(target.DeliveryInformation?.PostalAddress?.City))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.CityName);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.CityName, target.DeliveryInformation.PostalAddress.City);
        }

        /// <summary>
        /// 配送先の郵便番号を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された郵便番号</returns>
        static InvoiceXmlElement CreateDeliveryPostalZone(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // PostalZone is filled from PostCode, empty when missing or blank.
            if (String.IsNullOrWhiteSpace(target.DeliveryInformation?.PostalAddress?.PostCode))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.PostalZone);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.PostalZone, target.DeliveryInformation.PostalAddress.PostCode);
        }

        /// <summary>
        /// 配送先の都道府県を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された都道府県</returns>
        static InvoiceXmlElement CreateDeliveryCountrySubentity(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // CountrySubentity is filled from CountrySubdivision, empty when missing or blank.
            if (String.IsNullOrWhiteSpace(target.DeliveryInformation?.PostalAddress?.CountrySubdivision))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.CountrySubentity);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.CountrySubentity, target.DeliveryInformation.PostalAddress.CountrySubdivision);
        }

        /// <summary>
        /// 配送先の住所行を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された住所行</returns>
        static InvoiceXmlElement CreateDeliveryAddressLine(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Unlike the tax representative version, the wrapper is only built when the Line has
            // content. A blank AddressLine3 therefore yields an empty AddressLine container rather
            // than a container holding an empty Line.
            var xmlLine = CreateDeliveryLine(target, xmlDocument);
            if (xmlLine.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.AddressLineNames.AddressLine);
            }
            var xmlAddressLine = CreateXmlCacElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.AddressLineNames.AddressLine);
            xmlAddressLine.AppendCbcChild(xmlLine, true);
            return xmlAddressLine;
        }

        /// <summary>
        /// 配送先の行を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された行</returns>
        static InvoiceXmlElement CreateDeliveryLine(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Line is filled from AddressLine3, so the three address lines map to StreetName,
            // AdditionalStreetName and this nested Line.
            if (String.IsNullOrWhiteSpace(target.DeliveryInformation?.PostalAddress?.AddressLine3))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.AddressLineNames.Line);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.AddressLineNames.Line, target.DeliveryInformation.PostalAddress.AddressLine3);
        }

        /// <summary>
        /// 配送先の国を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された国</returns>
        static InvoiceXmlElement CreateDeliveryCountry(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Country exists only to hold its identification code. An empty code therefore gives
            // an empty Country, which in turn empties the whole Address in CreateDeliveryAddress.
            var xmlIdentificationCode = CreateDeliveryCountryIdentificationCode(target, xmlDocument);
            if (xmlIdentificationCode.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.CountryNames.Country);
            }
            var xmlCountry = CreateXmlCacElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.CountryNames.Country);
            xmlCountry.AppendCbcChild(xmlIdentificationCode, true);
            return xmlCountry;
        }

        /// <summary>
        /// 配送先の国コードを作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された国コード</returns>
        static InvoiceXmlElement CreateDeliveryCountryIdentificationCode(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Here the CountryCode text is tested directly, not a Country enum as in the tax
            // representative builder. Any null or whitespace gives an empty IdentificationCode.
            if (String.IsNullOrWhiteSpace(target.DeliveryInformation?.PostalAddress?.CountryCode))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.CountryNames.IdentificationCode);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.CountryNames.IdentificationCode, target.DeliveryInformation.PostalAddress.CountryCode);
        }

        /// <summary>
        /// 配送先を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された配送先</returns>
        static InvoiceXmlElement CreateDeliveryParty(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // DeliveryParty holds only PartyName. A missing name makes both levels empty, and
            // CreateDelivery then sees the party as not counted.
            var xmlPartyName = CreateDeliveryPartyName(target, xmlDocument);
            if (xmlPartyName.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryPartyNames.DeliveryParty);
            }
            var xmlDeliveryParty = CreateXmlCacElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryPartyNames.DeliveryParty);
            xmlDeliveryParty.AppendCacChild(xmlPartyName, true);
            return xmlDeliveryParty;
        }

        /// <summary>
        /// 配送先の名称を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された名称</returns>
        static InvoiceXmlElement CreateDeliveryPartyName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // PartyName is built only around a non-empty Name, following the same collapse rule as
            // DeliveryParty.
            var xmlName = CreateDeliveryPartyNameName(target, xmlDocument);
            if (xmlName.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryPartyNames.PartyNameNames.PartyName);
            }
            var xmlPartyName = CreateXmlCacElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryPartyNames.PartyNameNames.PartyName);
            xmlPartyName.AppendCbcChild(xmlName, true);
            return xmlPartyName;
        }

        /// <summary>
        /// 配送先の名称を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された名称</returns>
        static InvoiceXmlElement CreateDeliveryPartyNameName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The Name text is DeliveryInformation.Name; a null DeliveryInformation or blank name
            // gives an empty element.
            if (String.IsNullOrWhiteSpace(target.DeliveryInformation?.Name))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryPartyNames.PartyNameNames.Name);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.DeliveryNames.DeliveryPartyNames.PartyNameNames.Name, target.DeliveryInformation.Name);
        }

        #endregion
        #region Payment Means

        /// <summary>
        /// 支払手段のリストを作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された支払手段のリスト</returns>
        static List<InvoiceXmlElement> CreatePaymentMeans(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // A null or empty instruction list still returns a list, holding one empty
            // PaymentMeans element. Callers therefore always get at least one item to append.
            if (target.PaymentInstructions == null || target.PaymentInstructions.Count == 0)
            {
                return new List<InvoiceXmlElement>() { CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PaymentMeans) };
            }
            // Builds one PaymentMeans per instruction, in list order. For example, two
            // instructions give two elements, each built from its own instruction but sharing the
            // same invoice target.
            return target.PaymentInstructions.Select(item => CreatePaymentMean(target, item, xmlDocument)).ToList();
        }

        /// <summary>
        /// 支払手段を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="paymentInstruction">支払い指図</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された支払手段</returns>
        static InvoiceXmlElement CreatePaymentMean(BEElectronicInvoice target, BEPaymentInstruction paymentInstruction, XmlDocument xmlDocument)
        {
            // Children are appended in a fixed sequence: ID, PaymentMeansCode, PaymentID entries,
            // CardAccount, PayeeFinancialAccount, then the mandate. This fixes their order inside
            // PaymentMeans.
            var xmlPaymentMeans = CreateXmlCacElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PaymentMeans);
            xmlPaymentMeans.AppendCbcChild(CreatePaymentMeansId(paymentInstruction, xmlDocument), false);
            var xmlPaymentMeansCode = CreatePaymentMeansCode(paymentInstruction, xmlDocument);
            // The name attribute is attached to the code element before that element goes into
            // PaymentMeans, so both are written together. The null-conditional means no attribute
            // call is made if no code element came back.
            xmlPaymentMeansCode?.AppendCbcAttribute(CreatePaymentMeansCodeAttributeName(paymentInstruction, xmlDocument), false);
            xmlPaymentMeans.AppendCbcChild(xmlPaymentMeansCode, true);
            // All remittance infos become PaymentID elements appended together. An empty or null
            // list contributes one empty PaymentID from CreatePaymentMeansPaymentIds.
            xmlPaymentMeans.AppendCbcChildren(CreatePaymentMeansPaymentIds(paymentInstruction.RemittanceInfos, xmlDocument), false);
            xmlPaymentMeans.AppendCacChild(CreateCardAccount(target, paymentInstruction, xmlDocument), false);
            // The instruction's CreditTransfer is passed as its own argument. Its presence alone
            // decides whether the payee account is written.
            xmlPaymentMeans.AppendCacChild(CreatePayeeFinancialAccount(target, paymentInstruction, paymentInstruction.CreditTransfer, xmlDocument), false);
            xmlPaymentMeans.AppendCacChild(CreatePaymentMandate(target, paymentInstruction, xmlDocument), false);
            return xmlPaymentMeans;
        }

        /// <summary>
        /// 支払手段のIDを作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された支払手段のID</returns>
        static InvoiceXmlElement CreatePaymentMeansId(BEPaymentInstruction target, XmlDocument xmlDocument)
        {
            // A blank or null instruction Id gives an empty ID element.
            if (String.IsNullOrWhiteSpace(target.Id))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.ID);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.ID, target.Id);
        }

        /// <summary>
        /// 支払手段のコードを作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された支払手段のコード</returns>
        static InvoiceXmlElement CreatePaymentMeansCode(BEPaymentInstruction target, XmlDocument xmlDocument)
        {
            // The code is written from PaymentMeansCode with no blank check. Unlike the sibling
            // builders, this one has no empty-element branch.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PaymentMeansCode, target.PaymentMeansCode);
        }

        /// <summary>
        /// 支払手段の付属の名称を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された名称</returns>
        static InvoiceXmlAttribute CreatePaymentMeansCodeAttributeName(BEPaymentInstruction target, XmlDocument xmlDocument)
        {
            // Only PaymentMeansType.NotSupported gives an empty name attribute. Every other value
            // writes PaymentMeansText as the attribute.
            if (target.PaymentMeans == PaymentMeansType.NotSupported)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.PaymentMeansNames.PaymentMeansCodeAttributeName);
            }
            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.PaymentMeansNames.PaymentMeansCodeAttributeName, target.PaymentMeansText);
        }

        /// <summary>
        /// 支払手段の支払番号のリストを作成します
        /// </summary>
        /// <param name="targets">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された支払番号のリスト</returns>
        static List<InvoiceXmlElement> CreatePaymentMeansPaymentIds(List<BETextIdInfo> targets, XmlDocument xmlDocument)
        {
            // A null or empty list is replaced by a single empty PaymentID element. This keeps the
            // return shape the same as in the filled case.
            if (targets == null || targets.Count == 0)
            {
                return new List<InvoiceXmlElement>() { CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PaymentID) };
            }
            return targets.Select(item => CreatePaymentId(item, xmlDocument)).ToList();
        }

        /// <summary>
        /// 支払手段の支払番号を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された支払番号</returns>
        static InvoiceXmlElement CreatePaymentId(BETextIdInfo target, XmlDocument xmlDocument)
        {
            // The null-conditional on target lets null entries in the list produce empty PaymentID
            // elements instead of failing.
            if (String.IsNullOrWhiteSpace(target?.Id))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PaymentID);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PaymentID, target.Id);
        }

        /// <summary>
        /// 支払手段の支払番号のパラメータに付属のスキームIDを作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成されたスキームID</returns>
        static InvoiceXmlAttribute CreatePaymentIdAttributeSchemeId(BETextIdInfo target, XmlDocument xmlDocument)
        {
            // Builds a schemeID attribute for a payment ID: blank Scheme gives an empty attribute,
            // otherwise the Scheme text. This method dereferences target without a null check.
            if (String.IsNullOrWhiteSpace(target.Scheme))
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.PaymentMeansNames.PaymentIDAttributeSchemeID);
            }
            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.PaymentMeansNames.PaymentIDAttributeSchemeID, target.Scheme);
        }

        /// <summary>
        /// カード口座を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="paymentInstruction">支払い指図</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成されたカード口座</returns>
        static InvoiceXmlElement CreateCardAccount(BEElectronicInvoice target, BEPaymentInstruction paymentInstruction, XmlDocument xmlDocument)
        {
            // Both required parts are built before anything is appended, so they can be tested
            // together.
            var xmlPrimaryAccountNumberId = CreateCardAccountNumberId(paymentInstruction, xmlDocument);
            var xmlNetworkId = CreateCardAccountNetworkId(paymentInstruction, xmlDocument);
            // CardAccount is written only when both the account number and the network ID are
            // non-empty. The network ID is built from fixed text, so in practice the account
            // number is the deciding input. A missing PaymentCardInfo therefore gives an empty
            // CardAccount.
            if (xmlPrimaryAccountNumberId.IsEmptyElement || xmlNetworkId.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.CardAccountNames.CardAccount);
            }
            var xmlCardAccount = CreateXmlCacElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.CardAccountNames.CardAccount);
            xmlCardAccount.AppendCbcChild(xmlPrimaryAccountNumberId, true);
            xmlCardAccount.AppendCbcChild(xmlNetworkId, true);
            // The holder name is added after the two required parts and may itself be empty
            // without affecting the container.
            xmlCardAccount.AppendCbcChild(CreateCardAccountHolderName(paymentInstruction, xmlDocument), false);
            return xmlCardAccount;
        }

        /// <summary>
        /// 口座番号を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成されたカード口座番号</returns>
        static InvoiceXmlElement CreateCardAccountNumberId(BEPaymentInstruction target, XmlDocument xmlDocument)
        {
            // The account number comes from PaymentCardInfo.PrimaryAccountNumber; a null
            // instruction, null card info or blank number gives an empty element.
            if (String.IsNullOrWhiteSpace(target?.PaymentCardInfo?.PrimaryAccountNumber))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.CardAccountNames.PrimaryAccountNumberID);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.CardAccountNames.PrimaryAccountNumberID, target.PaymentCardInfo.PrimaryAccountNumber);
        }

        /// <summary>
        /// ネットワークIDを作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成されたネットワークID</returns>
        static InvoiceXmlElement CreateCardAccountNetworkId(BEPaymentInstruction target, XmlDocument xmlDocument)
        {
            // The network ID is the fixed text "NA" whatever the instruction holds. The target
            // argument is not read.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.CardAccountNames.NetworkID, "NA");
        }

        /// <summary>
        /// カード所持者名を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された名称</returns>
        static InvoiceXmlElement CreateCardAccountHolderName(BEPaymentInstruction target, XmlDocument xmlDocument)
        {
            // The holder name comes from PaymentCardInfo.HolderName, empty when the card info is
            // missing or the name is blank.
            if (String.IsNullOrWhiteSpace(target?.PaymentCardInfo?.HolderName))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.CardAccountNames.HolderName);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.CardAccountNames.HolderName, target.PaymentCardInfo.HolderName);
        }

        /// <summary>
        /// 受取人の金融口座を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="paymentInstruction">支払い指図</param>
        /// <param name="creditTransfer">振替払い</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された受取人の金融口座</returns>
        static InvoiceXmlElement CreatePayeeFinancialAccount(BEElectronicInvoice target, BEPaymentInstruction paymentInstruction, BECreditTransfer creditTransfer, XmlDocument xmlDocument)
        {
            // The account ID is the key: when it is empty, an empty PayeeFinancialAccount is
            // returned and the name and branch are never built.
            var xmlId = CreatePayeeFinancialAccountId(creditTransfer, xmlDocument);
            if (xmlId.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.PayeeFinancialAccount);
            }
            var xmlPayeeFinancialAccount = CreateXmlCacElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.PayeeFinancialAccount);
            xmlPayeeFinancialAccount.AppendCbcChild(xmlId, true);
            xmlPayeeFinancialAccount.AppendCbcChild(CreatePayeeFinancialAccountName(creditTransfer, xmlDocument), false);
            // The branch builder receives the invoice, the instruction and the credit transfer, so
            // it can draw on all three levels.
            xmlPayeeFinancialAccount.AppendCacChild(CreateFinancialInstitutionBranch(target, paymentInstruction, creditTransfer, xmlDocument), false);
            return xmlPayeeFinancialAccount;
        }

        /// <summary>
        /// 口座番号を作成します
        /// </summary>
        /// <param name="target">値</param>
        /// <param name="xmlDocument">xmlドキュメント</param>
        /// <returns>作成された受取人の口座番号</returns>
        static InvoiceXmlElement CreatePayeeFinancialAccountId(BECreditTransfer target, XmlDocument xmlDocument)
        {
            // Only a null credit transfer gives an empty ID here. No blank-text check is made on
            // the account value itself.
            if (target == null)
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.ID);
            }
            // The ID text is produced by CreatePaymentAccountId from the credit transfer.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.ID, CreatePaymentAccountId(target));
        }
        #endregion
    }
}
