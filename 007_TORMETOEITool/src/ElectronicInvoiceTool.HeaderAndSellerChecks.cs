/*
 * Checks an invoice XML element for the presence and count of header and seller elements, and
 * throws an XmlException with a cardinality message when a rule fails. Each static method takes
 * the invoice element and looks up direct children by names built from InvoiceElementNames through
 * GetElementNameCbc or GetElementNameCac. It counts them and returns a BusinessResult<string>
 * built with no arguments when the rule holds, so failure is signalled only by the exception. The
 * seller checks walk from AccountingSupplierParty through Party and deeper elements with First(),
 * so they need the count check for each parent to have passed earlier; otherwise First() throws
 * InvalidOperationException instead. Optional repeating groups pass when absent, and when present
 * each occurrence must carry exactly one required child.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// Class used to check XML file is EI invoice message or not.
    /// </summary>
    public partial class ElectronicInvoiceTool
    {
        #region Static Function

        /// <summary>
        /// Requires exactly one IssueDate directly under the invoice element, so zero and two both
        /// throw. Only direct children are counted, so an IssueDate nested inside another element
        /// does not satisfy it.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00004(XElement target)
        {

            var _issueDates = target.Elements(GetElementNameCbc(InvoiceElementNames.IssueDate));
            if ((_issueDates == null) || (_issueDates.Count() != 1))
            {

                // The failure is reported as an XmlException rather than through the returned
                // result, so a caller must catch it to learn which rule failed.
                throw new XmlException(
                        "1 instance(s) of cbc:IssueDate is mandatory.");

            }

            // On success the result is built with no arguments, so nothing about the checked
            // element is carried back.
            return new BusinessResult<string>();

        }

        /// <summary>
        /// Same exactly-one rule as the IssueDate check, applied to InvoiceTypeCode. The code's
        /// value itself is not inspected here.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00007(XElement target)
        {

            var _invoiceTypeCodes = target.Elements(GetElementNameCbc(InvoiceElementNames.InvoiceTypeCode));
            if ((_invoiceTypeCodes == null) || (_invoiceTypeCodes.Count() != 1))
            {

                throw new XmlException(
                        "1 instance(s) of cbc:InvoiceTypeCode is mandatory.");

            }

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Exactly one DocumentCurrencyCode must appear directly under the invoice. Its content is
        /// not compared against any list of currencies here.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00011(XElement target)
        {

            var _documentCurrencyCodes = target.Elements(GetElementNameCbc(InvoiceElementNames.DocumentCurrencyCode));
            if ((_documentCurrencyCodes == null) || (_documentCurrencyCodes.Count() != 1))
            {

                throw new XmlException(
                        "1 instance(s) of cbc:DocumentCurrencyCode is mandatory.");

            }
            return new BusinessResult<string>();
        }

        /// <summary>
        /// Exactly one AccountingSupplierParty is required. Every seller check further down starts
        /// its element chain with First() on this element, so this rule must pass before them.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00021(XElement target)
        {

            var _accountingSupplierParties = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty));
            if ((_accountingSupplierParties == null) || (_accountingSupplierParties.Count() != 1))
            {
                throw new XmlException(
                        "1 instance(s) of cac:AccountingSupplierParty is mandatory.");

            }

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Exactly one AccountingCustomerParty is required. None of the checks in this part
        /// descends into it.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00022(XElement target)
        {

            var _accountingCustomerParties = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.AccountingCustomerParty));
            if ((_accountingCustomerParties == null) || (_accountingCustomerParties.Count() != 1))
            {

                throw new XmlException(
                        "1 instance(s) of cac:AccountingCustomerParty is mandatory.");

            }

            return new BusinessResult<string>();
        }

        /// <summary>
        /// TaxRepresentativeParty is optional, so a document with none passes; more than one direct
        /// TaxRepresentativeParty child throws.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00024(XElement target)
        {

            var _taxRepresentativeParties = target.Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty));
            if ((_taxRepresentativeParties == null) || (_taxRepresentativeParties.Count() > 1))
            {

                throw new XmlException(
                        "1 instance(s) of cac:TaxRepresentativeParty is mandatory.");

            }

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Exactly one TaxTotal may sit directly under the invoice. For example, an invoice
        /// carrying two TaxTotal elements fails here, because their contents are never looked at.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00027(XElement target)
        {

            var _taxTotals = target.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxTotal));
            if ((_taxTotals == null) || (_taxTotals.Count() != 1))
            {


                throw new XmlException(
                        "1 instance(s) of cac:TaxTotal is mandatory.");

            }

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Exactly one LegalMonetaryTotal is required. Its amounts are not compared with the lines
        /// or the tax total here.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00028(XElement target)
        {

            var _legalMonetaryTotals = target.Elements(GetElementNameCac(InvoiceElementNames.LegalMonetaryTotalNames.LegalMonetaryTotal));
            if ((_legalMonetaryTotals == null) || (_legalMonetaryTotals.Count() != 1))
            {

                throw new XmlException(
                        "1 instance(s) of cac:LegalMonetaryTotal is mandatory.");

            }

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Unlike the exactly-one checks, this sets a lower bound only: one or more InvoiceLine
        /// children pass and zero throws. For example, an invoice with 3 lines passes.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00029(XElement target)
        {

            var _legalMonetaryTotals = target.Elements(GetElementNameCac(InvoiceElementNames.InvoiceLineNames.InvoiceLine));
            if ((_legalMonetaryTotals == null) || _legalMonetaryTotals.Count() < 1)
            {

                throw new XmlException(
                        "Minimum 1 instance(s) of cac:InvoiceLine is mandatory.");

            }
            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires the text of the invoice ID to be at least three characters long.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00030(XElement target)
        {

            // First() throws InvalidOperationException, not XmlException, when there is no ID
            // child, so this assumes an ID is present.
            var _id = target.Elements(GetElementNameCbc(InvoiceElementNames.ID)).First();
            // Value joins the text of the element and its descendants without trimming. For
            // example, "AB" has length 2 and throws, while "ABC" has length 3 and passes; leading
            // or trailing spaces count toward the length.
            if (_id.Value.Length < 3)
            {

                throw new XmlException(
                        "Content must contain minimum 3 characters.");

            }

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Applies no content rule. Its only effect is that a missing ID makes First() throw
        /// InvalidOperationException, and any invoice with an ID passes.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00031(XElement target)
        {

            var _idDocument = target.Elements(GetElementNameCbc(InvoiceElementNames.ID)).First();

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Applies only when BillingReference elements exist. Each InvoiceDocumentReference inside
        /// each BillingReference must then carry exactly one direct ID child.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00042(XElement target)
        {

            // ToList() materialises the matches so that List.ForEach can walk them below.
            var _billingReferences = target.Elements(GetElementNameCac(InvoiceElementNames.BillingReferenceNames.BillingReference)).ToList();
            if ((_billingReferences == null) || _billingReferences.Count <= 0)
            {
                // With no BillingReference there is nothing to check, so the invoice passes.
                return new BusinessResult<string>();
            }

            _billingReferences.ForEach(billingReference =>
            {
                var _invoiceDocumentReferences = billingReference.Elements(GetElementNameCac(InvoiceElementNames.BillingReferenceNames.InvoiceDocumentReferenceNames.InvoiceDocumentReference)).ToList();
                if ((_invoiceDocumentReferences == null) || _invoiceDocumentReferences.Count <= 0)
                {
                    // Returning from the lambda skips only this BillingReference, and the outer
                    // ForEach carries on with the next one. A BillingReference without any
                    // InvoiceDocumentReference therefore passes.
                    return;
                }
                _invoiceDocumentReferences.ForEach(invoiceDocumentReference =>
                {
                    // Only ID children directly under the InvoiceDocumentReference are counted, so
                    // an ID placed elsewhere in the BillingReference does not satisfy the rule.
                    var _id = invoiceDocumentReference.Elements(GetElementNameCbc(InvoiceElementNames.BillingReferenceNames.InvoiceDocumentReferenceNames.ID));
                    if ((_id == null) || (_id.Count() != 1))
                    {

                        // The exception leaves both ForEach loops at once, so references after the
                        // first failing one are never examined.
                        throw new XmlException(
                                "1 instance(s) of cbc:ID is mandatory.");

                    }
                });
            });

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Each AdditionalDocumentReference must carry exactly one direct ID child. An invoice
        /// without any such reference passes.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00048(XElement target)
        {
            var additionalDocumentReferences = target.Elements(GetElementNameCac(InvoiceElementNames.AdditionalDocumentReferenceNames.AdditionalDocumentReference)).ToList();
            if ((additionalDocumentReferences == null) || additionalDocumentReferences.Count <= 0)
            {
                return new BusinessResult<string>();
            }

            // References are checked in document order, and the first one with zero or several IDs
            // stops the walk with the exception.
            additionalDocumentReferences.ForEach(additionalDocumentReference =>
            {
                var _id = additionalDocumentReference.Elements(GetElementNameCbc(InvoiceElementNames.AdditionalDocumentReferenceNames.ID));
                if ((_id == null) || (_id.Count() != 1))
                {

                    throw new XmlException(
                            "1 instance(s) of cbc:ID is mandatory.");

                }
            });

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Runs the same per-reference ID count as the method above it, with the same message, so a
        /// document that fails one fails both.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00051(XElement target)
        {

            var additionalDocumentReferences = target.Elements(GetElementNameCac(InvoiceElementNames.AdditionalDocumentReferenceNames.AdditionalDocumentReference)).ToList();
            if ((additionalDocumentReferences == null) || additionalDocumentReferences.Count <= 0)
            {
                return new BusinessResult<string>();
            }

            additionalDocumentReferences.ForEach(additionalDocumentReference =>
            {
                var _id = additionalDocumentReference.Elements(GetElementNameCbc(InvoiceElementNames.AdditionalDocumentReferenceNames.ID));
                if ((_id == null) || (_id.Count() != 1))
                {

                    throw new XmlException(
                            "1 instance(s) of cbc:ID is mandatory.");

                }
            });

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires exactly one Party under the seller. First() on AccountingSupplierParty throws
        /// InvalidOperationException when the seller is absent, so the supplier count check is its
        /// precondition.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00059(XElement target)
        {

            var partyInfoOfAccountingSupplierPartys = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.Party));
            if ((partyInfoOfAccountingSupplierPartys == null) || partyInfoOfAccountingSupplierPartys.Count() != 1)
            {

                throw new XmlException(
                        "1 instance(s) of cac:Party is mandatory.");

            }

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires exactly one EndpointID directly under the seller's Party. Only the first
        /// AccountingSupplierParty and its first Party are inspected.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00060(XElement target)
        {

            // Two First() calls deep, so this needs both the supplier check and the Party check to
            // have passed.
            var endpointOfAccountingSuppliers = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.Party)).First().Elements(GetElementNameCbc(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.EndpointID));
            if ((endpointOfAccountingSuppliers == null) || (endpointOfAccountingSuppliers.Count() != 1))
            {

                throw new XmlException(
                        "1 instance(s) of cbc:EndpointID is mandatory.");

            }

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Uses the same chain as the EndpointID check but counts PostalAddress under the seller's
        /// Party. The Country, AddressLine and IdentificationCode checks below depend on this one
        /// passing.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00063(XElement target)
        {

            var postalAddresses = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.Party)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.PostalAddress));
            if ((postalAddresses == null) || (postalAddresses.Count() != 1))
            {

                throw new XmlException(
                        "1 instance(s) of cac:PostalAddress is mandatory.");

            }
            return new BusinessResult<string>();
        }

        /// <summary>
        /// Exactly one PartyLegalEntity must sit under the seller's Party. Its contents are not
        /// examined here.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00066(XElement target)
        {

            var partyLegalEntities = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.Party)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.PartyLegalEntity));
            if ((partyLegalEntities == null) || (partyLegalEntities.Count() != 1))
            {

                throw new XmlException(
                        "1 instance(s) of cac:PartyLegalEntity is mandatory.");

            }
            return new BusinessResult<string>();
        }

        /// <summary>
        /// Only a schemeID attribute on the EndpointID satisfies this check; other attributes do
        /// not count. The element chain needs the EndpointID check to
        /// have passed first, or First() throws.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00068(XElement target)
        {

            // The attribute name has no namespace, so a schemeID qualified with any namespace does
            // not count. Only the attribute's presence is tested, not its value.
            if (target.Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.Party)).First().Elements(GetElementNameCbc(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.EndpointID)).First().Attribute("schemeID") == null)
            {

                throw new XmlException(
                        "Attribute schemeID is mandatory.");

            }

            return new BusinessResult<string>();
        }

        /// <summary>
        /// PartyIdentification is optional under the seller's Party. When present, each one must
        /// hold exactly one ID.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00070(XElement target)
        {

            var partyIdentifications = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.Party)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyIdentificationNames.PartyIdentification)).ToList();
            if ((partyIdentifications == null) || partyIdentifications.Count <= 0)
            {
                return new BusinessResult<string>();
            }

            // Each identification is checked on its own. For example, two PartyIdentification
            // elements with one ID each pass, but a single one with two IDs throws.
            partyIdentifications.ForEach(partyIdentification =>
            {

                var ids = partyIdentification.Elements(GetElementNameCbc(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyIdentificationNames.ID));
                if ((ids == null) || (ids.Count() != 1))
                {

                    throw new XmlException(
                            "1 instance(s) of cbc:ID is mandatory.");

                }
            });


            return new BusinessResult<string>();
        }

        /// <summary>
        /// Repeats the PartyIdentification ID rule of the method above against the same elements,
        /// so both pass or fail together.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00072(XElement target)
        {

            var partyIdentifications = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.Party)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyIdentificationNames.PartyIdentification)).ToList();
            if ((partyIdentifications == null) || partyIdentifications.Count <= 0)
            {
                return new BusinessResult<string>();
            }

            partyIdentifications.ForEach(partyIdentification =>
            {

                var ids = partyIdentification.Elements(GetElementNameCbc(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyIdentificationNames.ID));
                if ((ids == null) || (ids.Count() != 1))
                {

                    throw new XmlException(
                            "1 instance(s) of cbc:ID is mandatory.");

                }
            });

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Each optional PartyName under the seller's Party must hold exactly one Name element. A
        /// seller without any PartyName passes.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00074(XElement target)
        {

            var partyNames = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.Party)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyNameNames.PartyName)).ToList();
            if ((partyNames == null) || (partyNames.Count <= 0))
            {
                return new BusinessResult<string>();
            }

            partyNames.ForEach(partyName =>
            {

                var ids = partyName.Elements(GetElementNameCbc(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyNameNames.Name));
                if ((ids == null) || (ids.Count() != 1))
                {

                    throw new XmlException(
                            "1 instance(s) of cbc:Name is mandatory.");

                }
            });

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Counts Country inside the seller's first PostalAddress. A missing PostalAddress makes
        /// First() throw InvalidOperationException, so the PostalAddress check must pass first.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00081(XElement target)
        {

            var countries = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.Party)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.PostalAddress)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.CountryNames.Country));
            if ((countries == null) || (countries.Count() != 1))
            {


                throw new XmlException(
                        "1 instance(s) of cac:Country is mandatory.");

            }
            return new BusinessResult<string>();
        }

        /// <summary>
        /// AddressLine is optional under the seller's first PostalAddress. Each one present must
        /// contain exactly one Line.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00082(XElement target)
        {

            var addressLines = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.Party)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.PostalAddress)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.AddressLineNames.AddressLine)).ToList();
            if ((addressLines == null) || (addressLines.Count <= 0))
            {
                return new BusinessResult<string>();
            }

            addressLines.ForEach(addressLine =>
            {

                // For example, an AddressLine with no Line child, or with two, throws even when
                // the other AddressLine elements are well formed.
                var ids = addressLine.Elements(GetElementNameCbc(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.AddressLineNames.Line));
                if ((ids == null) || (ids.Count() != 1))
                {

                    throw new XmlException(
                            "1 instance(s) of cbc:Line is mandatory.");

                }
            });

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Goes one level below the Country check and needs it to pass first, because First() on
        /// Country throws InvalidOperationException when Country is absent.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00083(XElement target)
        {

            var countries = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.Party)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.PostalAddress)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.CountryNames.Country)).First().Elements(GetElementNameCbc(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PostalAddressNames.CountryNames.IdentificationCode));
            if ((countries == null) || (countries.Count() != 1))
            {

                throw new XmlException(
                        "1 instance(s) of cbc:IdentificationCode is mandatory.");

            }

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Each optional PartyTaxScheme under the seller's Party must contain exactly one
        /// CompanyID. A seller without PartyTaxScheme passes.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00085(XElement target)
        {

            var partyTaxSchemes = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.Party)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyTaxSchemeNames.PartyTaxScheme)).ToList();
            if ((partyTaxSchemes == null) || (partyTaxSchemes.Count <= 0))
            {
                return new BusinessResult<string>();
            }

            partyTaxSchemes.ForEach(partyTaxScheme =>
            {
                var companyIDs = partyTaxScheme.Elements(GetElementNameCbc(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyTaxSchemeNames.CompanyID));
                if ((companyIDs == null) || (companyIDs.Count() != 1))
                {

                    throw new XmlException(
                            "1 instance(s) of cbc:CompanyID is mandatory.");
                }
            });

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Checks IDs two levels down: every TaxScheme inside every PartyTaxScheme of the seller's
        /// Party must have exactly one ID.
        /// </summary>
        private static BusinessResult<String> ValidateBasic00087(XElement target)
        {

            var partyTaxSchemes = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.Party)).First().Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyTaxSchemeNames.PartyTaxScheme)).ToList();
            if ((partyTaxSchemes == null) || (partyTaxSchemes.Count <= 0))
            {
                return new BusinessResult<string>();
            }

            partyTaxSchemes.ForEach(partyTaxScheme =>
            {

                var taxSchemes = partyTaxScheme.Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyTaxSchemeNames.TaxSchemeNames.TaxScheme)).ToList();
                // A PartyTaxScheme without any TaxScheme is skipped rather than rejected, so only
                // TaxScheme elements that exist are tested.
                if ((taxSchemes != null) && (taxSchemes.Count > 0))
                {

                    taxSchemes.ForEach(taxScheme =>
                    {

                        var ids = taxScheme.Elements(GetElementNameCbc(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyTaxSchemeNames.TaxSchemeNames.ID));
                        if ((ids == null) || ids.Count() != 1)
                        {

                            throw new XmlException(
                                    "1 instance(s) of cbc:ID is mandatory.");

                        }
                    });
                }
            });
            // Reached only when no nested TaxScheme check threw.
            return new BusinessResult<string>();
        }
         #endregion
    }
}
