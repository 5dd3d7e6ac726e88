/*
 * Turns the seller and buyer data of a BEElectronicInvoice into UBL 2.1 party elements. On the
 * seller side these are the endpoint, identifications, name, postal address, tax scheme, legal
 * entity and contact; on the buyer side, an AccountingCustomerParty with its endpoint,
 * identification and name. Most leaf methods read one source value and return either a cbc element
 * holding it or an empty cbc placeholder when the value is null or whitespace. Container methods
 * create a cac element and append the leaf results. Several of them swap themselves for an empty
 * cac placeholder when a needed child reports IsEmptyElement. Every node is created from the one
 * XmlDocument passed down through each call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インポート・エクスポートツールのクラスです。(UBL2.1)
    /// </summary>
    public partial class ElectronicInvoiceTool
    {
        /// <summary>
        /// 出品者の電子アドレスを作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierEndpointId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The null-conditional chain makes a null target, Seller or ElectronicAddress behave
            // like a blank Id, so any of them leads to the empty EndpointID placeholder instead of
            // a NullReferenceException.
            if (string.IsNullOrWhiteSpace(target?.Seller?.ElectronicAddress?.Id))
            {
                return CreateXmlCbcEmptyElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.EndpointID);
            }
            // Reached only with a non-blank Id, which is passed on as it is stored, without any
            // trimming in this method.
            return CreateXmlCbcElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.EndpointID,
                target.Seller.ElectronicAddress.Id);
        }

        /// <summary>
        /// 出品者の電子アドレスの属性 (schemeID)を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlAttribute</returns>
        private static InvoiceXmlAttribute CreateSupplierEndpointIdAttributeSchemeId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // 出品者の電子アドレスのスキーム (Scheme)
            if (target.Seller.ElectronicAddress.Scheme == ElectronicAddressType.NotSupported)
            {
                // Only ElectronicAddressType.NotSupported selects the empty schemeID attribute,
                // and every other Scheme value goes to the SchemeCode branch. Unlike the ICD
                // checks further down, the enum's zero value is not tested separately. Seller and
                // ElectronicAddress are dereferenced without null checks, so this method needs
                // both set on target, whereas CreateSupplierEndpointId tolerates their absence.
                return CreateXmlCbcEmptyAttribute(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.EndpointIDAttributeSchemeID);
            }
            else
            {
                // The attribute text comes from SchemeCode; the Scheme enum only decides whether
                // it is written at all.
                return CreateXmlCbcAttribute(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.EndpointIDAttributeSchemeID,
                    target.Seller.ElectronicAddress.SchemeCode);
            }
        }

        /// <summary>
        /// 出品者の識別情報 (ID)列を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static List<InvoiceXmlElement> CreateSupplierPartyIdentifications(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // This empty PartyIdentification placeholder is created up front and is returned,
            // wrapped in a one-item list, only when the seller has no Ids.
            InvoiceXmlElement listItem = CreateXmlCacEmptyElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyIdentificationNames.PartyIdentification);
            // A null Seller, a null Ids collection or an empty one all lead here. Together with
            // the two paths below, this means the returned list always holds at least one element.
            if (target.Seller?.Ids == null || target.Seller.Ids.Count == 0)
            {
                return new List<InvoiceXmlElement>() { listItem };
            }
            // SEPAの場合は先頭の識別情報のみを出力する
            if (target.Seller.Ids.FirstOrDefault().SchemeCode == "SEPA")
            {
                // Example: Ids [{Id "A1", SchemeCode "SEPA"}, {Id "B2", SchemeCode "X"}] gives one
                // PartyIdentification holding ID "A1", and "B2" is dropped. The test looks only at
                // the first entry's SchemeCode, so a "SEPA" entry in second place does not trigger
                // this branch, and then every entry is written by the Select below.
                InvoiceXmlElement parentElement = CreateXmlCacElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyIdentificationNames.PartyIdentification);
                // Ids has at least one entry on this path, so FirstOrDefault returns that first
                // entry.
                BEICDIdInfo targetItem = target.Seller.Ids.FirstOrDefault();
                // CreateSupplierPartyIdentificationId returns its empty ID placeholder for a null
                // entry or a blank Id, so this call always yields an element to attach the
                // attribute to.
                InvoiceXmlElement childElement = CreateSupplierPartyIdentificationId(targetItem, xmlDocument);
                // The schemeID attribute is attached without first testing IsEmptyElement, so it
                // is built even for a blank ID. The attribute builder falls back to an empty
                // attribute when Scheme is the zero value or NotSupported.
                childElement?.AppendCbcAttribute(CreateSupplierPartyIdentificationIdAttributeSchemeId(
                    targetItem,
                    xmlDocument), false);
                parentElement.AppendCbcChild(childElement, true);
                // The single-entry result has the same shape as the empty-Ids result, so callers
                // handle one list type for all three outcomes.
                return new List<InvoiceXmlElement>() { parentElement };

            }
            // Non-SEPA case: one PartyIdentification is produced per entry, in the order of Ids.
            // ToList runs the lambda for each entry at once, so every element exists before the
            // method returns. Example: three Ids give a list of three PartyIdentification
            // elements, each with its own ID child and schemeID attribute.
            return target.Seller.Ids.Select<BEICDIdInfo, InvoiceXmlElement>(
                item =>
                {
                    // A new container is created for each entry, so every ID sits under its own
                    // PartyIdentification.
                    InvoiceXmlElement itemRowElement = CreateXmlCacElement(
                        xmlDocument,
                        InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyIdentificationNames.PartyIdentification);
                    InvoiceXmlElement childElement = CreateSupplierPartyIdentificationId(
                        item,
                        xmlDocument);
                    // Each entry goes to the schemeID builder, which reads item.Scheme directly,
                    // so every entry in Ids must be non-null here even though the ID builder
                    // accepts null.
                    childElement?.AppendCbcAttribute(CreateSupplierPartyIdentificationIdAttributeSchemeId(
                        item,
                        xmlDocument), false);
                    itemRowElement.AppendCbcChild(childElement, true);
                    return itemRowElement;
                }).ToList();
        }

        /// <summary>
        /// 出品者の識別情報 (ID)を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierPartyIdentificationId(BEICDIdInfo target, XmlDocument xmlDocument)
        {
            // target?.Id treats a null BEICDIdInfo the same as a blank Id, producing the empty ID
            // placeholder.
            if (string.IsNullOrWhiteSpace(target?.Id))
            {
                return CreateXmlCbcEmptyElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyIdentificationNames.ID);
            }
            return CreateXmlCbcElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyIdentificationNames.ID,
                target.Id);
        }

        /// <summary>
        /// 出品者の識別情報 (ID)の属性 (schemeID)を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlAttribute</returns>
        private static InvoiceXmlAttribute CreateSupplierPartyIdentificationIdAttributeSchemeId(BEICDIdInfo target, XmlDocument xmlDocument)
        {
            // Both the zero value of ICDType, which is what a field holds if never assigned, and
            // ICDType.NotSupported map to the empty attribute. Any other value writes SchemeCode.
            // target is dereferenced directly, so a null entry is not accepted here.
            if (target.Scheme == 0 || target.Scheme == ICDType.NotSupported)
            {
                return CreateXmlCbcEmptyAttribute(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyIdentificationNames.IDAttributeSchemeID);
            }
            else
            {
                return CreateXmlCbcAttribute(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyIdentificationNames.IDAttributeSchemeID,
                    target.SchemeCode);
            }
        }

        /// <summary>
        /// 出品者名を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierPartyName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // PartyName wraps a single Name child built from TradingName, and the wrapper keeps
            // content only if that child carries some.
            InvoiceXmlElement name = CreateSupplierPartyNameName(target, xmlDocument);
            if (name.IsEmptyElement)
            {
                // When Name reports IsEmptyElement, as it is built for a missing or blank
                // TradingName, an empty PartyName is returned and the Name placeholder is
                // discarded.
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyNameNames.PartyName);
            }
            InvoiceXmlElement partyName = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyNameNames.PartyName);
            partyName.AppendCbcChild(name, true);
            return partyName;
        }

        /// <summary>
        /// 出品者の通称を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierPartyNameName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The seller's TradingName feeds PartyName/Name, while Seller.Name goes to
            // PartyLegalEntity/RegistrationName in CreateSupplierRegistrationName. Only Seller is
            // null-checked here; target itself is not.
            if (string.IsNullOrWhiteSpace(target.Seller?.TradingName))
            {
                return CreateXmlCbcEmptyElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyNameNames.Name);
            }
            return CreateXmlCbcElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyNameNames.Name,
                target.Seller.TradingName);
        }

        /// <summary>
        /// 出品者の住所を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierPostalAddress(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The PostalAddress container is returned in every case, even when all fields are
            // blank. Its parts are added in a fixed order: StreetName, AdditionalStreetName,
            // CityName, PostalZone, CountrySubentity, AddressLine, then Country. Only Country is
            // passed true as the second argument.
            InvoiceXmlElement postalAddress = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.PostalAddress);
            postalAddress.AppendCbcChild(CreateSupplierStreetName(target, xmlDocument), false);
            postalAddress.AppendCbcChild(CreateSupplierAdditionalStreetName(target, xmlDocument), false);
            postalAddress.AppendCbcChild(CreateSupplierCityName(target, xmlDocument), false);
            postalAddress.AppendCbcChild(CreateSupplierPostalZone(target, xmlDocument), false);
            postalAddress.AppendCbcChild(CreateSupplierCountrySubentity(target, xmlDocument), false);
            // AddressLine and Country are cac containers and so go through AppendCacChild, while
            // the five parts before them are cbc leaves.
            postalAddress.AppendCacChild(CreateSupplierAddressLine(target, xmlDocument), false);
            // CreateSupplierCountry and its code builder read Seller.PostalAddress without null
            // checks, so this step requires Seller and PostalAddress to be set, while the earlier
            // field builders accept null for either.
            postalAddress.AppendCacChild(CreateSupplierCountry(target, xmlDocument), true);
            return postalAddress;
        }

        /// <summary>
        /// 出品者の住所行１を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierStreetName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // AddressLine1 maps to StreetName. AddressLine2 and AddressLine3 go to
            // AdditionalStreetName and AddressLine/Line in the methods below.
            if (string.IsNullOrWhiteSpace(target.Seller?.PostalAddress?.AddressLine1))
            {
                return CreateXmlCbcEmptyElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.StreetName);
            }
            return CreateXmlCbcElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.StreetName,
                target.Seller.PostalAddress.AddressLine1);
        }

        /// <summary>
        /// 出品者の住所行２を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierAdditionalStreetName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Same null and whitespace rule as StreetName, applied to AddressLine2.
            if (string.IsNullOrWhiteSpace(target.Seller?.PostalAddress?.AddressLine2))
            {
                return CreateXmlCbcEmptyElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.AdditionalStreetName);
            }
            return CreateXmlCbcElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.AdditionalStreetName,
                target.Seller.PostalAddress.AddressLine2);
        }

        /// <summary>
        /// 出品者の市区町村のフリースペースを作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierCityName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // A null Seller or PostalAddress, or a City made only of spaces, gives the empty
            // CityName placeholder.
            if (string.IsNullOrWhiteSpace(target.Seller?.PostalAddress?.City))
            {
                return CreateXmlCbcEmptyElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.CityName);
            }
            return CreateXmlCbcElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.CityName,
                target.Seller.PostalAddress.City);
        }

        /// <summary>
        /// 出品者の郵便番号のフリースペースを作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierPostalZone(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // PostCode is not format-checked here, so any non-blank text becomes PostalZone.
            if (string.IsNullOrWhiteSpace(target.Seller?.PostalAddress?.PostCode))
            {
                return CreateXmlCbcEmptyElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.PostalZone);
            }
            return CreateXmlCbcElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.PostalZone,
                target.Seller.PostalAddress.PostCode);
        }

        /// <summary>
        /// 出品者の州、都道府県、市郡などのフリースペースを作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierCountrySubentity(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // CountrySubdivision is the source of CountrySubentity, and a blank or missing value
            // gives the placeholder.
            if (string.IsNullOrWhiteSpace(target.Seller?.PostalAddress?.CountrySubdivision))
            {
                return CreateXmlCbcEmptyElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.CountrySubentity);
            }
            return CreateXmlCbcElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.CountrySubentity,
                target.Seller.PostalAddress.CountrySubdivision);
        }

        /// <summary>
        /// 出品者の住所行を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierAddressLine(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // AddressLine holds a single Line child built from AddressLine3. The container
            // collapses to an empty placeholder when that Line reports IsEmptyElement, as it is
            // built for a blank AddressLine3.
            InvoiceXmlElement item = CreateSupplierPartyLine(target, xmlDocument);
            if (item.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.AddressLineNames.AddressLine);
            }
            InvoiceXmlElement addressLine = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.AddressLineNames.AddressLine);
            addressLine.AppendCbcChild(item, true);
            return addressLine;
        }

        /// <summary>
        /// 出品者の住所行３を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierPartyLine(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // AddressLine3 is the only free-text line written as an AddressLine entry; the first
            // two lines become StreetName and AdditionalStreetName.
            if (string.IsNullOrWhiteSpace(target.Seller?.PostalAddress?.AddressLine3))
            {
                return CreateXmlCbcEmptyElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.AddressLineNames.Line);
            }
            return CreateXmlCbcElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.AddressLineNames.Line,
                target.Seller.PostalAddress.AddressLine3);
        }

        /// <summary>
        /// 出品者の国を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierCountry(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Country is created unconditionally, so even with no usable code the output has a
            // Country element wrapping the empty IdentificationCode placeholder.
            InvoiceXmlElement country = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.CountryNames.Country);
            country.AppendCbcChild(CreateSupplierCountryCode(target, xmlDocument), true);
            return country;
        }

        /// <summary>
        /// 出品者の国コードを作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierCountryCode(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Example: a Country left at its zero value, or set to CountryType.NotSupported, gives
            // the empty IdentificationCode, and any other enum value writes the CountryCode
            // string. Seller and PostalAddress are dereferenced directly and must be set.
            if (target.Seller.PostalAddress.Country == 0 || target.Seller.PostalAddress.Country == CountryType.NotSupported)
            {
                return CreateXmlCbcEmptyElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.CountryNames.IdentificationCode);
            }
            else
            {
                // The enum only decides whether a code is written; the text itself comes from
                // CountryCode.
                return CreateXmlCbcElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.CountryNames.IdentificationCode,
                    target.Seller.PostalAddress.CountryCode);
            }
        }

        /// <summary>
        /// 出品者の課税スキームに関する情報を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierPartyTaxScheme(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Both children are built first so both can be tested, and PartyTaxScheme keeps
            // content only when neither is empty.
            InvoiceXmlElement companyId = CreateSupplierTaxSchemeCompanyId(target, xmlDocument);
            InvoiceXmlElement taxScheme = CreateSupplierTaxScheme(target, xmlDocument);
            // When either child reports IsEmptyElement, such as the CompanyID placeholder built
            // for a blank TAXId, the whole PartyTaxScheme becomes an empty placeholder and both
            // built children are dropped. The TaxScheme side reads nothing from target, so TAXId
            // is the only seller field this method depends on.
            if (companyId.IsEmptyElement || taxScheme.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyTaxSchemeNames.PartyTaxScheme);
            }
            InvoiceXmlElement partyTaxScheme = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyTaxSchemeNames.PartyTaxScheme);
            partyTaxScheme.AppendCbcChild(companyId, true);
            partyTaxScheme.AppendCacChild(taxScheme, true);
            return partyTaxScheme;
        }

        /// <summary>
        /// 出品者の会社識別番号を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierTaxSchemeCompanyId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // A null target or Seller counts as a blank TAXId here, giving the empty CompanyID
            // placeholder.
            if (string.IsNullOrWhiteSpace(target?.Seller?.TAXId))
            {
                return CreateXmlCbcEmptyElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyTaxSchemeNames.CompanyID);
            }
            return CreateXmlCbcElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyTaxSchemeNames.CompanyID,
                target.Seller.TAXId);
        }

        /// <summary>
        /// 出品者の課税スキームを作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierTaxScheme(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // TaxScheme wraps a single ID child and follows the same collapse rule as the other
            // single-child containers, even though that ID comes from a constant.
            InvoiceXmlElement taxSchemeIdElement = CreateSupplierTaxSchemeId(target, xmlDocument);
            if (taxSchemeIdElement.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyTaxSchemeNames.TaxSchemeNames.TaxScheme);
            }
            InvoiceXmlElement taxScheme = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyTaxSchemeNames.TaxSchemeNames.TaxScheme);
            taxScheme.AppendCbcChild(taxSchemeIdElement, true);
            return taxScheme;
        }

        /// <summary>
        /// 出品者の課税スキーム ID を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierTaxSchemeId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The scheme id is the constant text "VAT", and target is not read.
            return CreateXmlCbcElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyTaxSchemeNames.TaxSchemeNames.ID,
                "VAT");
        }

        /// <summary>
        /// 出品者の法人情報を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierPartyLegalEntity(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // PartyLegalEntity is always returned, with no collapse check. RegistrationName is
            // appended first with true, then CompanyID carrying its schemeID attribute, then
            // CompanyLegalForm, both of the last two with false.
            InvoiceXmlElement partyLegalEntity = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.PartyLegalEntity);
            partyLegalEntity.AppendCbcChild(CreateSupplierRegistrationName(target, xmlDocument), true);
            // CompanyID is created before its attribute so the attribute can be attached to it.
            // The attribute builder checks the Id again on its own and returns an empty attribute
            // when it is blank.
            InvoiceXmlElement companyId = CreateSupplierPartyLegalEntityCompanyId(target, xmlDocument);
            companyId?.AppendCbcAttribute(CreateSupplierPartyLegalEntityCompanyIdAttributeSchemeId(
                target,
                xmlDocument), false);
            partyLegalEntity.AppendCbcChild(companyId, false);
            partyLegalEntity.AppendCbcChild(CreateSupplierCompanyLegalForm(target, xmlDocument), false);
            return partyLegalEntity;
        }

        /// <summary>
        /// 出品者の事業所名を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierRegistrationName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Seller.Name feeds RegistrationName. A null target, a null Seller or a whitespace
            // name gives the placeholder.
            if (string.IsNullOrWhiteSpace(target?.Seller?.Name))
            {
                return CreateXmlCbcEmptyElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.RegistrationName);
            }
            return CreateXmlCbcElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.RegistrationName,
                target.Seller.Name);
        }

        /// <summary>
        /// 出品者の事業所の登録番号を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierPartyLegalEntityCompanyId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // LegalRegistrationId may be null, and the chain treats that the same as a blank Id.
            if (string.IsNullOrWhiteSpace(target.Seller?.LegalRegistrationId?.Id))
            {
                return CreateXmlCbcEmptyElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.CompanyID);
            }
            return CreateXmlCbcElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.CompanyID,
                target.Seller.LegalRegistrationId.Id);
        }

        /// <summary>
        /// 出品者の事業所の登録番号の属性 (schemeID)を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlAttribute</returns>
        private static InvoiceXmlAttribute CreateSupplierPartyLegalEntityCompanyIdAttributeSchemeId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Three conditions give an empty schemeID: a blank or missing Id, Scheme at its zero
            // value, or ICDType.NotSupported. The blank check runs first and short-circuits, so
            // when Seller or LegalRegistrationId is null the later Scheme reads are never reached.
            // Example: Id "123" with Scheme NotSupported gives an empty attribute, and Id "" with
            // any scheme does too.
            if (string.IsNullOrWhiteSpace(target.Seller?.LegalRegistrationId?.Id) ||
                target.Seller.LegalRegistrationId.Scheme == 0 ||
                target.Seller.LegalRegistrationId.Scheme == ICDType.NotSupported)
            {
                return CreateXmlCbcEmptyAttribute(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.CompanyIDAttributeSchemeID);
            }
            else
            {
                return CreateXmlCbcAttribute(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.CompanyIDAttributeSchemeID,
                    target.Seller.LegalRegistrationId.SchemeCode);
            }
        }

        /// <summary>
        /// 出品者の会社の法的形態を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierCompanyLegalForm(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // AdditionalLegalInfo is written as CompanyLegalForm, and a blank or missing value
            // gives the placeholder.
            if (string.IsNullOrWhiteSpace(target.Seller?.AdditionalLegalInfo))
            {
                return CreateXmlCbcEmptyElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.CompanyLegalForm);
            }
            return CreateXmlCbcElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.CompanyLegalForm,
                target.Seller.AdditionalLegalInfo);
        }

        /// <summary>
        /// 出品者の担当者を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierContact(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The Contact container is filled first and judged afterwards from what the appends
            // report.
            InvoiceXmlElement contact = CreateXmlCacElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.ContactNames.Contact);
            // AppendCbcChild returns a bool for each child. The three results are kept to decide
            // below whether the container is kept or replaced.
            bool hasName = contact.AppendCbcChild(CreateSupplierContactName(target, xmlDocument), false);
            bool hasTelephone = contact.AppendCbcChild(CreateSupplierContactTelephone(target, xmlDocument), false);
            bool hasElectronicMail = contact.AppendCbcChild(CreateSupplierContactElectronicMail(target, xmlDocument), false);
            // Only when none of the three appends returned true is the filled contact replaced by
            // an empty Contact placeholder. If any one of them returned true, contact is returned
            // with everything that was appended.
            if (!(hasName || hasTelephone || hasElectronicMail))
            {
                return CreateXmlCacEmptyElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.ContactNames.Contact);
            }
            return contact;
        }

        /// <summary>
        /// 出品者の連絡先のフリースペースを作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierContactName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // ContactPoint is written as the contact's Name.
            if (string.IsNullOrWhiteSpace(target.Seller?.Contact?.ContactPoint))
            {
                return CreateXmlCbcEmptyElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.ContactNames.Name);
            }
            return CreateXmlCbcElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.ContactNames.Name,
                target.Seller.Contact.ContactPoint);
        }

        /// <summary>
        /// 出品者の電話番号のフリースペースを作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierContactTelephone(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // TelephoneNumber becomes Telephone as free text, with no format check.
            if (string.IsNullOrWhiteSpace(target.Seller?.Contact?.TelephoneNumber))
            {
                return CreateXmlCbcEmptyElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.ContactNames.Telephone);
            }
            return CreateXmlCbcElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.ContactNames.Telephone,
                target.Seller.Contact.TelephoneNumber);
        }

        /// <summary>
        /// 出品者の電子メールアドレスのフリースペースを作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateSupplierContactElectronicMail(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // EmailAddress becomes ElectronicMail. A missing Seller, Contact or address gives the
            // placeholder.
            if (string.IsNullOrWhiteSpace(target.Seller?.Contact?.EmailAddress))
            {
                return CreateXmlCbcEmptyElement(
                    xmlDocument,
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.ContactNames.ElectronicMail);
            }
            return CreateXmlCbcElement(
                xmlDocument,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.ContactNames.ElectronicMail,
                target.Seller.Contact.EmailAddress);
        }
        /// <summary>
        /// 顧客請求先を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateAccountingCustomerParty(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // AccountingCustomerParty always wraps exactly one Party, built from target.Buyer.
            InvoiceXmlElement accountingCustomerParty = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.AccountingCustomerParty);
            accountingCustomerParty.AppendCacChild(CreateCustomerParty(target, xmlDocument), true);
            return accountingCustomerParty;
        }

        /// <summary>
        /// 顧客を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateCustomerParty(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The customer Party parts are added in a fixed order: EndpointID with its schemeID,
            // PartyIdentification, PartyName, PostalAddress, PartyTaxScheme, PartyLegalEntity and
            // Contact. EndpointID, PostalAddress and PartyLegalEntity are appended with true, and
            // the others with false.
            InvoiceXmlElement party = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.Party);
            InvoiceXmlElement endpointId = CreateCustomerEndpointId(target, xmlDocument);
            // Unlike the supplier-side calls, the second argument here is
            // !endpointId.IsEmptyElement, so it depends on whether the endpoint carries content.
            // The schemeID builder reads target.Buyer.ElectronicAddress directly.
            endpointId?.AppendCbcAttribute(CreateCustomerEndpointIdAttributeSchemeId(
                target,
                xmlDocument), !endpointId.IsEmptyElement);
            party.AppendCbcChild(endpointId, true);
            party.AppendCacChild(CreateCustomerPartyIdentification(target, xmlDocument), false);
            party.AppendCacChild(CreateCustomerPartyName(target, xmlDocument), false);
            party.AppendCacChild(CreateCustomerPostalAddress(target, xmlDocument), true);
            party.AppendCacChild(CreateCustomerPartyTaxScheme(target, xmlDocument), false);
            party.AppendCacChild(CreateCustomerPartyLegalEntity(target, xmlDocument), true);
            party.AppendCacChild(CreateCustomerContact(target, xmlDocument), false);
            return party;
        }

        /// <summary>
        /// 顧客の電子アドレスを作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateCustomerEndpointId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // There is no blank check here: Buyer.ElectronicAddress.Id is passed straight to
            // CreateXmlCbcElement, and both Buyer and ElectronicAddress are dereferenced, so both
            // must be set.
            return CreateXmlCbcElement(
                xmlDocument,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.EndpointID,
                target.Buyer.ElectronicAddress.Id);
        }

        /// <summary>
        /// 顧客の電子アドレスの属性 (schemeID)を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlAttribute</returns>
        private static InvoiceXmlAttribute CreateCustomerEndpointIdAttributeSchemeId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // 顧客の電子アドレスのスキーム (Scheme)
            if (target.Buyer.ElectronicAddress.Scheme == ElectronicAddressType.NotSupported)
            {
                // Same rule as the supplier endpoint: only NotSupported gives the empty attribute,
                // and every other Scheme value writes SchemeCode.
                return CreateXmlCbcEmptyAttribute(
                    xmlDocument,
                    InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.EndpointIDAttributeSchemeID);
            }
            else
            {
                return CreateXmlCbcAttribute(
                    xmlDocument,
                    InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.EndpointIDAttributeSchemeID,
                    target.Buyer.ElectronicAddress.SchemeCode);
            }
        }

        /// <summary>
        /// 顧客の識別情報 (ID)を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateCustomerPartyIdentification(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Buyer has a single Id rather than a list, so at most one PartyIdentification is
            // produced. target.Buyer is dereferenced, but a null Buyer.Id is tolerated by
            // CreateCustomerPartyIdentificationId.
            InvoiceXmlElement id = CreateCustomerPartyIdentificationId(target.Buyer.Id, xmlDocument);
            if (id.IsEmptyElement)
            {
                // When id reports IsEmptyElement, as it is built for a null or blank Buyer.Id, an
                // empty PartyIdentification placeholder is returned and no schemeID is built.
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyIdentificationNames.PartyIdentification);
            }
            InvoiceXmlElement partyidentification = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyIdentificationNames.PartyIdentification);
            // The attribute is built only after the IsEmptyElement check has passed.
            // CreateCustomerPartyIdentificationIdAttributeSchemeId, which reads target.Scheme
            // without a null check, therefore runs only on this path. The supplier list differs:
            // there the attribute is attached even to a blank ID.
            id?.AppendCbcAttribute(CreateCustomerPartyIdentificationIdAttributeSchemeId(
                target.Buyer.Id,
                xmlDocument), false);
            partyidentification.AppendCbcChild(id, true);
            return partyidentification;
        }

        /// <summary>
        /// 顧客の識別情報 (ID)を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateCustomerPartyIdentificationId(BEICDIdInfo target, XmlDocument xmlDocument)
        {
            // A null BEICDIdInfo or a whitespace Id gives the empty ID placeholder; otherwise the
            // Id text is written.
            if (string.IsNullOrWhiteSpace(target?.Id))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyIdentificationNames.ID);
            }
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyIdentificationNames.ID, target.Id);
        }

        /// <summary>
        /// 顧客の識別情報 (ID)の属性 (schemeID)を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlAttribute</returns>
        private static InvoiceXmlAttribute CreateCustomerPartyIdentificationIdAttributeSchemeId(BEICDIdInfo target, XmlDocument xmlDocument)
        {
            // The zero value and ICDType.NotSupported both give an empty attribute, and any other
            // scheme writes SchemeCode. Example: Scheme NotSupported with SchemeCode set still
            // produces the empty attribute, because only the enum is tested.
            if (target.Scheme == 0 || target.Scheme == ICDType.NotSupported)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyIdentificationNames.IDAttributeSchemeID);
            }
            else
            {
                return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyIdentificationNames.IDAttributeSchemeID, target.SchemeCode);
            }
        }

        /// <summary>
        /// 顧客名を作成します。
        /// </summary>
        /// <param name="target">電子インポート・エクスポートデータ</param>
        /// <param name="xmlDocument">XmlDocument</param>
        /// <returns>InvoiceXmlElement</returns>
        private static InvoiceXmlElement CreateCustomerPartyName(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Same shape as the supplier PartyName: one Name child, collapsed to an empty
            // PartyName when that child reports IsEmptyElement.
            InvoiceXmlElement name = CreateCustomerPartyNameName(target, xmlDocument);
            if (name.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyNameNames.PartyName);
            }
            // Reached only with a Name that carries content, and that Name becomes the container's
            // single child.
            InvoiceXmlElement partyName = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyNameNames.PartyName);
            partyName.AppendCbcChild(name, true);
            return partyName;
        }
    }
}
