/*
 * Converts parts of a parsed invoice XML tree into business entity objects: the seller's postal
 * address, legal ID and contact, the buyer, the payee, the seller's tax representative, and
 * delivery and invoicing-period data. Each static method takes an XElement and walks down child
 * elements with GetCacElement and GetCbcElement, using name constants from InvoiceElementNames. It
 * fills a newly created BE object and returns it wrapped in a BusinessResult. When a required
 * element is missing, the method returns CreateErrorResult named after that element instead of the
 * partly filled object. Top-level builders such as CreateBuyer, CreatePayee,
 * CreateSellerTaxRepresentativeParty and CreateDeliveryInformation start from the invoice element
 * and pass the party element they found to narrower helpers; some of those helpers' errors are
 * passed upward and others are ignored.
 */
using TORMETO.BaseFramework;
using TORMETO.ITS.EICommon;
using System.Data.Common;
using System.Runtime.Serialization.Json;
using System.Xml.Linq;

namespace TORMETO.EITool {
    public partial class ElectronicInvoiceTool {
    #region XML変換機能
        //販売者情報（郵送先住所）
        static BusinessResult<BEAddress> CreateSellerPostalAddress(
            XElement party
        ) {
            // Builds the seller's postal address from the party element passed in. Only
            // PostalAddress and the country IdentificationCode are tested for presence, and a
            // missing one returns an error result carrying that element's name constant.
            var addr = new BEAddress();
            var xmlPostalAddress = GetCacElement(party,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.PostalAddress);
            // Without PostalAddress nothing else can be read, so the method returns here before
            // any field of addr is set.
            if (xmlPostalAddress.IsNull()) {
                return CreateErrorResult<BEAddress>(
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.PostalAddress
                );
            }
            // Street, additional street, city, postal zone and subentity each get no null check of
            // their own; the value stored for an absent child is whatever CreateStringValue
            // returns for it.
            addr.AddressLine1 = CreateStringValue(
                xmlPostalAddress,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.StreetName
            );
            addr.AddressLine2 = CreateStringValue(
                xmlPostalAddress,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.AdditionalStreetName
            );
            addr.City = CreateStringValue(
                xmlPostalAddress,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.CityName
            );
            addr.PostCode = CreateStringValue(
                xmlPostalAddress,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.PostalZone
            );
            addr.CountrySubdivision = CreateStringValue(
                xmlPostalAddress,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.CountrySubentity
            );
            // AddressLine is a nested element whose Line child becomes AddressLine3; the
            // AddressLine element itself is passed on without a null test.
            var xmlAddressLine = GetCacElement(xmlPostalAddress,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.AddressLineNames.AddressLine);
            addr.AddressLine3 = CreateStringValue(
                xmlAddressLine,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.AddressLineNames.Line
            );
            // Country is not tested on its own; the single check on this branch is the
            // IdentificationCode test below.
            var xmlCountry = GetCacElement(xmlPostalAddress,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.CountryNames.Country
            );
            var xmlIdCode = GetCbcElement(xmlCountry,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.CountryNames.IdentificationCode
            );
            // The country code is required: when it is absent, the address built so far is
            // discarded and an error naming IdentificationCode is returned, even though the text
            // fields were already filled.
            if (xmlIdCode.IsNull()) {
                return CreateErrorResult<BEAddress>(
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.CountryNames.IdentificationCode
                );
            }
            // The country code is stored through SetCountryCode, while the text fields above are
            // assigned directly to properties.
            addr.SetCountryCode(CreateStringValue(xmlIdCode));
            // Success is signalled by returning a BusinessResult with only BusinessValue set;
            // every method in this file ends this way.
            return new BusinessResult<BEAddress>() {
                BusinessValue = addr
            };
        }

        //自社固有法人番号
        static BusinessResult<BEICDIdInfo> CreateSellerLegalRegistrationId(
            XElement party
        ) {
            // Reads the seller's company ID from PartyLegalEntity and then CompanyID; both levels
            // are required, and each has its own error name so the caller can tell which one was
            // missing.
            var id = new BEICDIdInfo();
            var xmlLegalEntity = GetCacElement(party,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.PartyLegalEntity
            );
            if (xmlLegalEntity.IsNull()) {
                return CreateErrorResult<BEICDIdInfo>(
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.PartyLegalEntity
                );
            }
            var xmlCompanyId = GetCbcElement(xmlLegalEntity, 
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.CompanyID
            );
            if (xmlCompanyId.IsNull()) {
                return CreateErrorResult<BEICDIdInfo>(
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.CompanyID
                );
            }
            // The ID text and its scheme attribute are read from the same CompanyID element; the
            // attribute is not tested for presence before SetSchemeCode is called.
            id.Id = CreateStringValue(xmlCompanyId);
            id.SetSchemeCode(CreateStringAttributeValue(xmlCompanyId,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.CompanyIDAttributeSchemeID));
            return new BusinessResult<BEICDIdInfo>() {
                BusinessValue = id
            };
        }

        //連絡先情報
        static BusinessResult<BEContact> CreateSellerContact(
            XElement party
        ) {
            // Only the Contact element is required; no check is made on the name, telephone or
            // e-mail children read below.
            var contact = new BEContact();
            var xmlContact = GetCacElement(party,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.ContactNames.Contact
            );
            if (xmlContact.IsNull()) {
                return CreateErrorResult<BEContact>(
                    InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.ContactNames.Contact
                );
            }
            contact.ContactPoint = CreateStringValue(xmlContact,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.ContactNames.Name
            );
            contact.TelephoneNumber = CreateStringValue(xmlContact,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.ContactNames.Telephone
            );
            contact.EmailAddress = CreateStringValue(xmlContact,
                InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.ContactNames.ElectronicMail
            );
            return new BusinessResult<BEContact>() {
                BusinessValue = contact
            };
        }

        //購入者情報
        static BusinessResult<BEBuyer> CreateBuyer(
            XElement xmlInvoice
        ) {
            // Assembles the buyer from AccountingCustomerParty and its Party child in the invoice
            // element. The two wrapper elements and the legal RegistrationName must all be present
            // before any buyer field is set.
            var buyer = new BEBuyer();
            var xmlCustomerParty = GetCacElement(xmlInvoice,
                InvoiceElementNames.AccountingCustomerPartyNames.AccountingCustomerParty);
            if (xmlCustomerParty.IsNull()) {
                return CreateErrorResult<BEBuyer>(
                    InvoiceElementNames.AccountingCustomerPartyNames.AccountingCustomerParty
                );
            }
            var xmlCustomer = GetCacElement(xmlCustomerParty,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.Party
            );
            if (xmlCustomer.IsNull()) {
                return CreateErrorResult<BEBuyer>(
                    InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.Party
                );
            }
            // PartyName and PartyTaxScheme are looked up but not tested; they only feed
            // TradingName and TAXId.
            var xmlPartyName = GetCacElement(xmlCustomer,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyNameNames.PartyName
            );
            var xmlPartyTaxScheme = GetCacElement(xmlCustomer,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyTaxSchemeNames.PartyTaxScheme
            );
            // PartyLegalEntity is not tested on its own; the RegistrationName check below is the
            // only guard on this branch.
            var xmlLegalEntity = GetCacElement(xmlCustomer,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyLegalEntityNames.PartyLegalEntity
            );
            var xmlRegistrationName = GetCbcElement(xmlLegalEntity,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyLegalEntityNames.RegistrationName);
            if (xmlRegistrationName.IsNull()) {
                return CreateErrorResult<BEBuyer>(
                    InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyLegalEntityNames.RegistrationName
                );
            }
            // The legal registration name, not PartyName, becomes Name; PartyName supplies only
            // the trading name.
            buyer.Name = CreateStringValue(xmlRegistrationName);
            buyer.TradingName = CreateStringValue(xmlPartyName,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyNameNames.Name);
            // The buyer ID, legal registration ID and contact take each helper's BusinessValue
            // without checking IsError, so a failure in any of these three helpers causes no early
            // return here.
            buyer.Id = CreateBuyerIds(xmlCustomer).BusinessValue;
            buyer.LegalRegistrationId = CreateBuyerLegalRegistrationId(xmlCustomer).BusinessValue;
            buyer.TAXId = CreateStringValue(xmlPartyTaxScheme,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyTaxSchemeNames.CompanyID);
            // The electronic address is required. Its error result is passed into
            // CreateErrorResult, so the buyer failure is built from the inner failure rather than
            // from an element name.
            var electronicAddress = CreateBuyerElectronicAddress(xmlCustomer);
            if (electronicAddress.IsError()) {
                return CreateErrorResult<BEBuyer>(electronicAddress);
            }
            buyer.ElectronicAddress = electronicAddress.BusinessValue;

            // The postal address is required in the same way; an error there discards the buyer
            // even though Name, the IDs and the electronic address were already set.
            var buyerAddress = CreateBuyerPostalAddress(xmlCustomer);
            if (buyerAddress.IsError()) {
                return CreateErrorResult<BEBuyer>(buyerAddress);
            }
            buyer.PostalAddress = buyerAddress.BusinessValue;
            // Contact is read last and, like the IDs above, its error status is not checked.
            buyer.Contact = CreateBuyerContact(xmlCustomer).BusinessValue;
            return new BusinessResult<BEBuyer>() {
                BusinessValue = buyer
            };
        }

        //購入者と請求対象者情報：通知/請求先電子アドレス
        static BusinessResult<BEElectronicAddressIdInfo> CreateBuyerElectronicAddress(
            XElement party
        ) {
            // Unlike the other helpers, this one tests its own party argument for null and reports
            // EndpointID in that case. It then requires both the EndpointID element and its scheme
            // attribute.
            var elecAddress = new BEElectronicAddressIdInfo();
            if (party.IsNull()) {
                return CreateErrorResult<BEElectronicAddressIdInfo>(
                    InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.EndpointID
                );
            }
            var xmlEndpointId = GetCbcElement(party,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.EndpointID
            );
            if (xmlEndpointId.IsNull()) {
                return CreateErrorResult<BEElectronicAddressIdInfo>(
                    InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.EndpointID
                );
            }
            // The scheme attribute is fetched separately with GetAttribute so that its absence can
            // be reported; the other helpers read scheme attributes without such a check.
            var schemeId = GetAttribute(xmlEndpointId,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.EndpointIDAttributeSchemeID);
            if (schemeId.IsNull()) {
                return CreateErrorResult<BEElectronicAddressIdInfo>(
                    InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.EndpointIDAttributeSchemeID
                );
            }
            // The endpoint text passes through GetEndPointId before it is stored. The scheme is
            // read from the attribute object fetched above through the one-argument
            // CreateStringAttributeValue.
            elecAddress.Id = GetEndPointId(CreateStringValue(xmlEndpointId));
            elecAddress.SetSchemeCode(CreateStringAttributeValue(schemeId));
            return new BusinessResult<BEElectronicAddressIdInfo>() {
                BusinessValue = elecAddress
            };
        }

        //購入者と請求対象者情報：取引先コード
        static BusinessResult<BEICDIdInfo> CreateBuyerIds(
            XElement party
        ) {
            // Reads the buyer's PartyIdentification and its ID child; both elements are required,
            // but the scheme attribute is not.
            var ids = new BEICDIdInfo();
            var xmlPartyIdentification = GetCacElement(party,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyIdentificationNames.PartyIdentification
            );
            if (xmlPartyIdentification.IsNull()) {
                return CreateErrorResult<BEICDIdInfo>(
                    InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyIdentificationNames.PartyIdentification
                );
            }
            var xmlId = GetCbcElement(xmlPartyIdentification,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyIdentificationNames.ID);
            if (xmlId.IsNull()) {
                return CreateErrorResult<BEICDIdInfo>(
                    InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyIdentificationNames.ID
                );
            }
            ids.Id = CreateStringValue(xmlId);
            // GetAttribute's result goes straight into CreateStringAttributeValue without the null
            // test that CreateBuyerElectronicAddress applies, so an ID with no scheme attribute
            // causes no early return here.
            ids.SetSchemeCode(CreateStringAttributeValue(
                GetAttribute(xmlId,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyIdentificationNames.IDAttributeSchemeID)));
            return new BusinessResult<BEICDIdInfo>() {
                BusinessValue = ids
            };
        }

        //購入者と請求対象者情報：支払買入者/請求買入者住所情報
        static BusinessResult<BEAddress> CreateBuyerPostalAddress(
            XElement party
        ) {
            // Follows the same steps as CreateSellerPostalAddress but reads customer-party element
            // names; a change to the address mapping has to be made in both methods, and in
            // CreateTaxRepresentativePartyAddress.
            var addr = new BEAddress();
            var xmlPostalAddress = GetCacElement(party,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.PostalAddress
            );
            if (xmlPostalAddress.IsNull()) {
                return CreateErrorResult<BEAddress>(
                    InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.PostalAddress
                );
            }
            addr.AddressLine1 = CreateStringValue(
                xmlPostalAddress,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.StreetName
            );
            addr.AddressLine2 = CreateStringValue(
                xmlPostalAddress,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.AdditionalStreetName
            );
            addr.City = CreateStringValue(
                xmlPostalAddress,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.CityName
            );
            addr.PostCode = CreateStringValue(
                xmlPostalAddress,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.PostalZone
            );
            addr.CountrySubdivision = CreateStringValue(
                xmlPostalAddress,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.CountrySubentity
            );
            var xmlAddressLine = GetCacElement(xmlPostalAddress,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.AddressLineNames.AddressLine);
            addr.AddressLine3 = CreateStringValue(
                xmlAddressLine,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.AddressLineNames.Line
            );
            var xmlCountry = GetCacElement(xmlPostalAddress,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.CountryNames.Country
            );
            var xmlIdCode = GetCbcElement(xmlCountry,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.CountryNames.IdentificationCode
            );
            // As for the seller, the country code is the one required leaf. Its absence fails the
            // whole buyer, because CreateBuyer returns this error.
            if (xmlIdCode.IsNull()) {
                return CreateErrorResult<BEAddress>(
                    InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.CountryNames.IdentificationCode
                );
            }
            addr.SetCountryCode(CreateStringValue(xmlIdCode));
            return new BusinessResult<BEAddress>() {
                BusinessValue = addr
            };
        }

        //購入者と請求対象者情報：登録番号
        static BusinessResult<BEICDIdInfo> CreateBuyerLegalRegistrationId(
            XElement party
        ) {
            // Same logic as CreateSellerLegalRegistrationId, using customer-party names;
            // CreateBuyer ignores this method's error status.
            var id = new BEICDIdInfo();
            var xmlLegalEntity = GetCacElement(party,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyLegalEntityNames.PartyLegalEntity
            );
            if (xmlLegalEntity.IsNull()) {
                return CreateErrorResult<BEICDIdInfo>(
                    InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyLegalEntityNames.PartyLegalEntity
                );
            }
            var xmlCompanyId = GetCbcElement(xmlLegalEntity,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyLegalEntityNames.CompanyID
            );
            if (xmlCompanyId.IsNull()) {
                return CreateErrorResult<BEICDIdInfo>(
                    InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyLegalEntityNames.CompanyID
                );
            }
            id.Id = CreateStringValue(xmlCompanyId);
            id.SetSchemeCode(CreateStringAttributeValue(xmlCompanyId,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyLegalEntityNames.CompanyIDAttributeSchemeID));
            return new BusinessResult<BEICDIdInfo>() {
                BusinessValue = id
            };
        }

        //購入者と請求対象者情報：連絡先
        static BusinessResult<BEContact> CreateBuyerContact(
            XElement party
        ) {
            // Mirrors CreateSellerContact for the customer party; a missing Contact returns an
            // error result that CreateBuyer does not check.
            var contact = new BEContact();
            var xmlContact = GetCacElement(party,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.ContactNames.Contact
            );
            if (xmlContact.IsNull()) {
                return CreateErrorResult<BEContact>(
                    InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.ContactNames.Contact
                );
            }
            contact.ContactPoint = CreateStringValue(xmlContact,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.ContactNames.Name
            );
            contact.TelephoneNumber = CreateStringValue(xmlContact,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.ContactNames.Telephone
            );
            contact.EmailAddress = CreateStringValue(xmlContact,
                InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.ContactNames.ElectronicMail
            );
            return new BusinessResult<BEContact>() {
                BusinessValue = contact
            };
        }

        //代金受取人情報
        static BusinessResult<BEPayee> CreatePayee(
            XElement xmlInvoice
        ) {
            // Builds the payee from PayeeParty in the invoice element. PayeeParty, its PartyName
            // and the Name inside it are checked in that order, and the first missing one names
            // the error.
            var payee = new BEPayee();
            var xmlPayeeParty = GetCacElement(xmlInvoice,
                InvoiceElementNames.PayeePartyNames.PayeeParty);
            if (xmlPayeeParty.IsNull()) {
                return CreateErrorResult<BEPayee>(
                    InvoiceElementNames.PayeePartyNames.PayeeParty
                );
            }
            var xmlPartyName = GetCacElement(xmlPayeeParty,
                InvoiceElementNames.PayeePartyNames.PartyNameNames.PartyName);
            if (xmlPartyName.IsNull()) {
                return CreateErrorResult<BEPayee>(
                    InvoiceElementNames.PayeePartyNames.PartyNameNames.PartyName
                );
            }
            var xmlName = GetCbcElement(xmlPartyName,
                InvoiceElementNames.PayeePartyNames.PartyNameNames.Name);
            if (xmlName.IsNull()) {
                return CreateErrorResult<BEPayee>(
                    InvoiceElementNames.PayeePartyNames.PartyNameNames.Name
                );
            }
            payee.Name = CreateStringValue(xmlName);
            // The identification and legal registration IDs take each helper's BusinessValue
            // without checking IsError, so neither can fail the payee.
            payee.Id = CreatePartyIdentificationId(xmlPayeeParty).BusinessValue;
            payee.PayeeLegalRegistrationId = CreatePayeeLegalRegistrationId(xmlPayeeParty).BusinessValue;
            return new BusinessResult<BEPayee>() {
                BusinessValue = payee
            };
        }

        //代金受取人情報：代金受取人コード
        static BusinessResult<BEICDIdInfo> CreatePartyIdentificationId(
            XElement payeeParty
        ) {
            // Requires PartyIdentification under the payee party; no other element is tested here.
            var id = new BEICDIdInfo();
            var partyIdentification = GetCacElement(payeeParty,
                InvoiceElementNames.PayeePartyNames.PartyIdentificationNames.PartyIdentification
            );
            if (partyIdentification.IsNull()) {
                return CreateErrorResult<BEICDIdInfo>(
                    InvoiceElementNames.PayeePartyNames.PartyIdentificationNames.PartyIdentification
                );
            }
            // Unlike CreateBuyerIds, the ID element is not tested for null before its text and
            // scheme attribute are read.
            var xmlId = GetCbcElement(partyIdentification,
                InvoiceElementNames.PayeePartyNames.PartyIdentificationNames.ID
            );
            id.Id = CreateStringValue(xmlId);
            id.SetSchemeCode(CreateStringAttributeValue(xmlId,
                InvoiceElementNames.PayeePartyNames.PartyIdentificationNames.IDAttributeSchemeID));
            return new BusinessResult<BEICDIdInfo>() {
                BusinessValue = id
            };
        }

        //代金受取人情報：代金受取人法人固有法人番号
        static BusinessResult<BEICDIdInfo> CreatePayeeLegalRegistrationId(
            XElement payeeParty
        ) {
            // Requires PartyLegalEntity; CompanyID and its scheme attribute are read without a
            // null test of their own.
            var id = new BEICDIdInfo();
            var xmlLegalEntity = GetCacElement(payeeParty,
                InvoiceElementNames.PayeePartyNames.PartyLegalEntityNames.PartyLegalEntity
            );
            if (xmlLegalEntity.IsNull()) {
                return CreateErrorResult<BEICDIdInfo>(
                    InvoiceElementNames.PayeePartyNames.PartyLegalEntityNames.PartyLegalEntity
                );
            }
            var xmlCompnayId = GetCbcElement(xmlLegalEntity,
                InvoiceElementNames.PayeePartyNames.PartyLegalEntityNames.CompanyID
            );
            id.Id = CreateStringValue(xmlCompnayId);
            id.SetSchemeCode(CreateStringAttributeValue(xmlCompnayId,
                InvoiceElementNames.PayeePartyNames.PartyLegalEntityNames.CompanyIDAttributeSchemeID));
            return new BusinessResult<BEICDIdInfo>() {
                BusinessValue = id
            };
        }

        //税務代理人情報
        static BusinessResult<BESellerTaxRepresentativeParty> CreateSellerTaxRepresentativeParty(
            XElement xmlInvoice
        ) {
            // Builds the seller's tax representative from TaxRepresentativeParty. The party, its
            // name, its tax CompanyID and its postal address are all required, and they are
            // checked in that order.
            var taxRepParty = new BESellerTaxRepresentativeParty();
            var xmlTaxRepParty = GetCacElement(xmlInvoice,
                InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty);
            if (xmlTaxRepParty.IsNull()) {
                return CreateErrorResult<BESellerTaxRepresentativeParty>(
                    InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty
                );
            }
            // PartyName is looked up inline and passed directly to GetCbcElement, so the Name test
            // below is the only check covering both levels.
            var xmlName = GetCbcElement(GetCacElement(xmlTaxRepParty,
                InvoiceElementNames.TaxRepresentativePartyNames.PartyNameNames.PartyName),
                InvoiceElementNames.TaxRepresentativePartyNames.PartyNameNames.Name
            );
            if (xmlName.IsNull()) {
                return CreateErrorResult<BESellerTaxRepresentativeParty>(
                    InvoiceElementNames.TaxRepresentativePartyNames.PartyNameNames.Name
                );
            }
            taxRepParty.Name = CreateStringValue(xmlName);
            // The tax ID comes from PartyTaxScheme and its CompanyID child through the same inline
            // lookup, so only the CompanyID test guards this branch.
            var xmlTaxSchemeId = GetCbcElement(GetCacElement(xmlTaxRepParty,
                InvoiceElementNames.TaxRepresentativePartyNames.PartyTaxSchemeNames.PartyTaxScheme),
                InvoiceElementNames.TaxRepresentativePartyNames.PartyTaxSchemeNames.CompanyID
            );
            if (xmlTaxSchemeId.IsNull()) {
                return CreateErrorResult<BESellerTaxRepresentativeParty>(
                    InvoiceElementNames.TaxRepresentativePartyNames.PartyTaxSchemeNames.CompanyID
                );
            }
            taxRepParty.TAXId = CreateStringValue(xmlTaxSchemeId);
            // An address error is wrapped and returned, so a tax representative whose address
            // lacks the country IdentificationCode fails as a whole.
            var taxRepPartyAddress = CreateTaxRepresentativePartyAddress(xmlTaxRepParty);
            if (taxRepPartyAddress.IsError()) {
                return CreateErrorResult<BESellerTaxRepresentativeParty>(taxRepPartyAddress);
            }
            taxRepParty.PostalAddress = taxRepPartyAddress.BusinessValue;
            return new BusinessResult<BESellerTaxRepresentativeParty>() {
                BusinessValue = taxRepParty
            };
        }

        //税務代理人情報：住所
        static BusinessResult<BEAddress> CreateTaxRepresentativePartyAddress(
            XElement taxRepresentativeParty
        ) {
            // A third copy of the postal address mapping, here using TaxRepresentativeParty names.
            // The same fields go unchecked and the same country code is required.
            var addr = new BEAddress();
            var xmlPostalAddress = GetCacElement(taxRepresentativeParty,
                InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.PostalAddress
            );
            if (xmlPostalAddress.IsNull()) {
                return CreateErrorResult<BEAddress>(
                    InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.PostalAddress
                );
            }
            addr.AddressLine1 = CreateStringValue(
                xmlPostalAddress,
                InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.StreetName
            );
            addr.AddressLine2 = CreateStringValue(
                xmlPostalAddress,
                InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.AdditionalStreetName
            );
            addr.City = CreateStringValue(
                xmlPostalAddress,
                InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.CityName
            );
            addr.PostCode = CreateStringValue(
                xmlPostalAddress,
                InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.PostalZone
            );
            addr.CountrySubdivision = CreateStringValue(
                xmlPostalAddress,
                InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.CountrySubentity
            );
            var xmlAddressLine = GetCacElement(xmlPostalAddress,
                InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.AddressLineNames.AddressLine);
            addr.AddressLine3 = CreateStringValue(
                xmlAddressLine,
                InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.AddressLineNames.Line
            );
            var xmlCountry = GetCacElement(xmlPostalAddress,
                InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.CountryNames.Country
            );
            var xmlIdCode = GetCbcElement(xmlCountry,
                InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.CountryNames.IdentificationCode
            );
            if (xmlIdCode.IsNull()) {
                return CreateErrorResult<BEAddress>(
                    InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.CountryNames.IdentificationCode
                );
            }
            addr.SetCountryCode(CreateStringValue(xmlIdCode));
            return new BusinessResult<BEAddress>() {
                BusinessValue = addr
            };
        }

        //配送先情報
        static BusinessResult<BEDeliveryInformation> CreateDeliveryInformation(
            XElement xmlInvoice
        ) {
            // Delivery and InvoicePeriod are read independently of each other.
            var delivery = new BEDeliveryInformation();
            var xmlDelivery = GetCacElement(xmlInvoice, 
                InvoiceElementNames.DeliveryNames.Delivery);
            var xmlInvoicePeriod = GetCacElement(xmlInvoice,
                InvoiceElementNames.InvoicePeriodNames.InvoicePeriod);
            // Either element is enough. The error is raised only when both are absent, and its
            // name joins the two element names with a plus sign. For example, with InvoicePeriod
            // present and Delivery absent, the Delivery block below is skipped, so only
            // InvoicingPeriod is set on the new object.
            if (xmlDelivery.IsNull() && xmlInvoicePeriod.IsNull()) {
                return CreateErrorResult<BEDeliveryInformation>(
                    InvoiceElementNames.DeliveryNames.Delivery + "+" +
                    InvoiceElementNames.InvoicePeriodNames.InvoicePeriod
                );
            }

            if (xmlDelivery.IsNotNull()) {
                // DeliveryParty is resolved inline and its PartyName taken from it; neither level
                // is null-checked, and the name is optional.
                var xmlDeliveryParty = GetCacElement(
                    GetCacElement(xmlDelivery,
                        InvoiceElementNames.DeliveryNames.DeliveryPartyNames.DeliveryParty),
                    InvoiceElementNames.DeliveryNames.DeliveryPartyNames.PartyNameNames.PartyName);
                delivery.Name = CreateStringValue(xmlDeliveryParty,
                    InvoiceElementNames.DeliveryNames.DeliveryPartyNames.PartyNameNames.Name
                );
                // The location ID and the address come from helpers whose error status is not
                // checked here, so neither can fail the delivery information.
                delivery.Id = CreateDeliveryLocationId(xmlDelivery).BusinessValue;
                // The date is requested with the third argument false. Any status other than
                // Success from CreateIntDateValue is replaced by IntDate.Empty instead of failing
                // the delivery.
                var deliveryDate = CreateIntDateValue(xmlDelivery,
                    InvoiceElementNames.DeliveryNames.ActualDeliveryDate, false);
                delivery.ActualDeliveryDate = deliveryDate.Status == BusinessStatus.Success ? 
                    deliveryDate.BusinessValue : IntDate.Empty;

                //配送先住所
                delivery.PostalAddress = CreateDeliveryInformationAddress(xmlDelivery).BusinessValue;
            }
            // InvoicePeriod is handled apart from Delivery. CreateInvoicingPeriod's error status
            // is ignored, and its null branch cannot be reached from here because the element was
            // just tested.
            if (xmlInvoicePeriod.IsNotNull()) {
                //請求期間
                delivery.InvoicingPeriod = CreateInvoicingPeriod(xmlInvoicePeriod).BusinessValue;

            }
            return new BusinessResult<BEDeliveryInformation>() {
                BusinessValue = delivery
            };
        }

        //請求明細期間
        static BusinessResult<BEPeriod> CreateInvoicingPeriod(
            XElement invoicePeriod
        ) {
            // Returns an error only when the InvoicePeriod element itself is null; the dates
            // inside never fail the period.
            var period = new BEPeriod();
            if (invoicePeriod.IsNull()) {
                return CreateErrorResult<BEPeriod>(
                    InvoiceElementNames.InvoicePeriodNames.InvoicePeriod
                );
            }
            //請求期間（開始）
            var strtDate = CreateIntDateValue(
                invoicePeriod,
                InvoiceElementNames.InvoicePeriodNames.StartDate,
                false
            );
            // Start and end dates fall back to IntDate.Empty independently. For example, a period
            // whose start date returns a non-Success status but whose end date succeeds yields
            // StartDate = IntDate.Empty and the parsed EndDate. No order between the two dates is
            // checked.
            period.StartDate = strtDate.Status == BusinessStatus.Success ? 
                strtDate.BusinessValue :
                IntDate.Empty;
            //請求期間（終了）
            var endDate = CreateIntDateValue(
                invoicePeriod,
                InvoiceElementNames.InvoicePeriodNames.EndDate,
                false
            );
            period.EndDate = endDate.Status == BusinessStatus.Success ? 
                endDate.BusinessValue :
                IntDate.Empty;
            return new BusinessResult<BEPeriod>() {
                BusinessValue = period
            };
        }

        //配送先情報：配送先法人固有法人番号
        static BusinessResult<BEICDIdInfo> CreateDeliveryLocationId(
            XElement delivery
        ) {
            // Requires DeliveryLocation and its ID child, each reported under its own name when
            // missing; the scheme attribute is read through the two-argument
            // CreateStringAttributeValue with no presence check.
            var id = new BEICDIdInfo();
            var xmlDeliveryLocation = GetCacElement(delivery,
                InvoiceElementNames.DeliveryNames.DeliveryLocationNames.DeliveryLocation
            );
            if (xmlDeliveryLocation.IsNull()) {
                return CreateErrorResult<BEICDIdInfo>(
                    InvoiceElementNames.DeliveryNames.DeliveryLocationNames.DeliveryLocation
                );
            }
            var xmlLocationId = GetCbcElement(xmlDeliveryLocation,
                InvoiceElementNames.DeliveryNames.DeliveryLocationNames.ID
            );
            if (xmlLocationId.IsNull()) {
                return CreateErrorResult<BEICDIdInfo>(
                    InvoiceElementNames.DeliveryNames.DeliveryLocationNames.ID
                );
            }
            id.Id = CreateStringValue(xmlLocationId);
            id.SetSchemeCode(CreateStringAttributeValue(xmlLocationId,
                InvoiceElementNames.DeliveryNames.DeliveryLocationNames.IDAttributeSchemeID));
            return new BusinessResult<BEICDIdInfo>() {
                BusinessValue = id
            };
        }

    #endregion
    }
}
