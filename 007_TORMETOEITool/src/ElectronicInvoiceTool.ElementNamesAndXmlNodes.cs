using System.Xml;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TORMETO.BaseFramework;
using TORMETO.BusinessComponent;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BusinessEntity;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.OutputTools;
using TORMETO.EDocIntegration;
using TORMETO.Mail;

namespace TORMETO.EITool
{
    public partial class ElectronicInvoiceTool
    {
        internal static partial class InvoiceElementNames
        {
            public static partial class AccountingSupplierPartyNames
            {
                public static partial class PartyNames
                {
                    public static partial class PostalAddressNames
                    {
                        /// <summary>
                        /// Country element names for the supplier's postal address; the enclosing
                        /// address and party names live in other parts of this partial class.
                        /// </summary>
                        public static class CountryNames
                        {
                            public static string Country = "Country";
                            public static string IdentificationCode = "IdentificationCode";
                        }
                    }
                    /// <summary>
                    /// Supplier tax scheme names. CompanyID here is the tax registration number,
                    /// distinct from the legal-entity CompanyID below.
                    /// </summary>
                    public static class PartyTaxSchemeNames
                    {
                        public static string PartyTaxScheme = "PartyTaxScheme";
                        public static string CompanyID = "CompanyID";
                        public static class TaxSchemeNames
                        {
                            public static string TaxScheme = "TaxScheme";
                            public static string ID = "ID";
                        }
                    }
                    /// <summary>
                    /// Supplier legal entity names. CompanyLegalForm exists only on the supplier
                    /// side; the customer's legal entity has no such name.
                    /// </summary>
                    public static class PartyLegalEntityNames
                    {
                        public static string PartyLegalEntity = "PartyLegalEntity";
                        public static string RegistrationName = "RegistrationName";
                        public static string CompanyID = "CompanyID";
                        public static string CompanyIDAttributeSchemeID = "schemeID";
                        public static string CompanyLegalForm = "CompanyLegalForm";
                    }
                    public static class ContactNames
                    {
                        public static string Contact = "Contact";
                        public static string Name = "Name";
                        public static string Telephone = "Telephone";
                        public static string ElectronicMail = "ElectronicMail";
                    }
                }
            }
            /// <summary>
            /// Element and attribute names for the buyer party. Each nested class mirrors the
            /// element nesting, so a name's path in code matches its path in the XML.
            /// </summary>
            public static class AccountingCustomerPartyNames
            {
                public static string AccountingCustomerParty = "AccountingCustomerParty";
                public static class PartyNames
                {
                    public static string Party = "Party";
                    /// <summary>
                    /// EndpointID carries the electronic address; its schemeID attribute qualifies
                    /// the identifier.
                    /// </summary>
                    public static string EndpointID = "EndpointID";
                    public static string EndpointIDAttributeSchemeID = "schemeID";
                    public static class PartyIdentificationNames
                    {
                        public static string PartyIdentification = "PartyIdentification";
                        public static string ID = "ID";
                        public static string IDAttributeSchemeID = "schemeID";
                    }
                    public static class PartyNameNames
                    {
                        public static string PartyName = "PartyName";
                        public static string Name = "Name";
                    }
                    /// <summary>
                    /// Buyer postal address. AddressLine wraps Line, so the address line needs two
                    /// elements, not one.
                    /// </summary>
                    public static class PostalAddressNames
                    {
                        public static string PostalAddress = "PostalAddress";
                        public static string StreetName = "StreetName";
                        public static string AdditionalStreetName = "AdditionalStreetName";
                        public static string CityName = "CityName";
                        public static string PostalZone = "PostalZone";
                        public static string CountrySubentity = "CountrySubentity";
                        public static class AddressLineNames
                        {
                            public static string AddressLine = "AddressLine";
                            public static string Line = "Line";
                        }
                        public static class CountryNames
                        {
                            public static string Country = "Country";
                            public static string IdentificationCode = "IdentificationCode";
                        }
                    }
                    public static class PartyTaxSchemeNames
                    {
                        public static string PartyTaxScheme = "PartyTaxScheme";
                        public static string CompanyID = "CompanyID";
                        public static class TaxSchemeNames
                        {
                            public static string TaxScheme = "TaxScheme";
                            public static string ID = "ID";
                        }
                    }
                    public static class PartyLegalEntityNames
                    {
                        public static string PartyLegalEntity = "PartyLegalEntity";
                        public static string RegistrationName = "RegistrationName";
                        public static string CompanyID = "CompanyID";
                        public static string CompanyIDAttributeSchemeID = "schemeID";
                    }
                    public static class ContactNames
                    {
                        public static string Contact = "Contact";
                        public static string Name = "Name";
                        public static string Telephone = "Telephone";
                        public static string ElectronicMail = "ElectronicMail";
                    }
                }
            }
            /// <summary>
            /// Payee names. This party has no postal address or tax scheme names.
            /// </summary>
            public static class PayeePartyNames
            {
                public static string PayeeParty = "PayeeParty";
                public static class PartyIdentificationNames
                {
                    public static string PartyIdentification = "PartyIdentification";
                    public static string ID = "ID";
                    public static string IDAttributeSchemeID = "schemeID";
                }
                public static class PartyNameNames
                {
                    public static string PartyName = "PartyName";
                    public static string Name = "Name";
                }
                public static class PartyLegalEntityNames
                {
                    public static string PartyLegalEntity = "PartyLegalEntity";
                    public static string CompanyID = "CompanyID";
                    public static string CompanyIDAttributeSchemeID = "schemeID";
                }
            }
            /// <summary>
            /// Tax representative names. There is no legal entity or contact group, unlike the
            /// buyer party.
            /// </summary>
            public static class TaxRepresentativePartyNames
            {
                public static string TaxRepresentativeParty = "TaxRepresentativeParty";
                public static class PartyNameNames
                {
                    public static string PartyName = "PartyName";
                    public static string Name = "Name";
                }
                public static class PostalAddressNames
                {
                    public static string PostalAddress = "PostalAddress";
                    public static string StreetName = "StreetName";
                    public static string AdditionalStreetName = "AdditionalStreetName";
                    public static string CityName = "CityName";
                    public static string PostalZone = "PostalZone";
                    public static string CountrySubentity = "CountrySubentity";
                    public static class AddressLineNames
                    {
                        public static string AddressLine = "AddressLine";
                        public static string Line = "Line";
                    }
                    public static class CountryNames
                    {
                        public static string Country = "Country";
                        public static string IdentificationCode = "IdentificationCode";
                    }
                }
                public static class PartyTaxSchemeNames
                {
                    public static string PartyTaxScheme = "PartyTaxScheme";
                    public static string CompanyID = "CompanyID";
                    public static class TaxSchemeNames
                    {
                        public static string TaxScheme = "TaxScheme";
                        public static string ID = "ID";
                    }
                }
            }
            /// <summary>
            /// Delivery names. DeliveryLocation nests its own Address, which uses "Address" rather
            /// than "PostalAddress".
            /// </summary>
            public static class DeliveryNames
            {
                public static string Delivery = "Delivery";
                public static string ActualDeliveryDate = "ActualDeliveryDate";
                public static class DeliveryLocationNames
                {
                    public static string DeliveryLocation = "DeliveryLocation";
                    public static string ID = "ID";
                    public static string IDAttributeSchemeID = "schemeID";
                    public static class AddressNames
                    {
                        public static string Address = "Address";
                        public static string StreetName = "StreetName";
                        public static string AdditionalStreetName = "AdditionalStreetName";
                        public static string CityName = "CityName";
                        public static string PostalZone = "PostalZone";
                        public static string CountrySubentity = "CountrySubentity";
                        public static class AddressLineNames
                        {
                            public static string AddressLine = "AddressLine";
                            public static string Line = "Line";
                        }
                        public static class CountryNames
                        {
                            public static string Country = "Country";
                            public static string IdentificationCode = "IdentificationCode";
                        }
                    }
                }
                public static class DeliveryPartyNames
                {
                    public static string DeliveryParty = "DeliveryParty";
                    public static class PartyNameNames
                    {
                        public static string PartyName = "PartyName";
                        public static string Name = "Name";
                    }
                }
            }
            /// <summary>
            /// Payment means names. PaymentMeansCode carries a "name" attribute, not a schemeID, so
            /// its attribute constant is named differently.
            /// </summary>
            public static class PaymentMeansNames
            {
                public static string PaymentMeans = "PaymentMeans";
                public static string ID = "ID";
                public static string PaymentMeansCode = "PaymentMeansCode";
                public static string PaymentMeansCodeAttributeName = "name";
                public static string PaymentID = "PaymentID";
                public static string PaymentIDAttributeSchemeID = "schemeID";
                public static class CardAccountNames
                {
                    public static string CardAccount = "CardAccount";
                    public static string PrimaryAccountNumberID = "PrimaryAccountNumberID";
                    public static string NetworkID = "NetworkID";
                    public static string HolderName = "HolderName";
                }
                public static class PayeeFinancialAccountNames
                {
                    public static string PayeeFinancialAccount = "PayeeFinancialAccount";
                    public static string ID = "ID";
                    public static string IDAttributeSchemeID = "schemeID";
                    public static string Name = "Name";
                    /// <summary>
                    /// Bank branch names, nested in the payee account. The address group repeats
                    /// the same element names as the party addresses at a deeper path.
                    /// </summary>
                    public static class FinancialInstitutionBranchNames
                    {
                        public static string FinancialInstitutionBranch = "FinancialInstitutionBranch";
                        public static string ID = "ID";
                        public static class PostalAddressNames
                        {
                            public static string PostalAddress = "PostalAddress";
                            public static string StreetName = "StreetName";
                            public static string AdditionalStreetName = "AdditionalStreetName";
                            public static string CityName = "CityName";
                            public static string PostalZone = "PostalZone";
                            public static string CountrySubentity = "CountrySubentity";
                            public static class AddressLineNames
                            {
                                public static string AddressLine = "AddressLine";
                                public static string Line = "Line";
                            }
                            public static class CountryNames
                            {
                                public static string Country = "Country";
                                public static string IdentificationCode = "IdentificationCode";
                            }
                        }
                    }
                }
                /// <summary>
                /// Direct debit mandate names; the payer account holds only an ID.
                /// </summary>
                public static class PaymentMandateNames
                {
                    public static string PaymentMandate = "PaymentMandate";
                    public static string ID = "ID";
                    public static class PayerFinancialAccountNames
                    {
                        public static string PayerFinancialAccount = "PayerFinancialAccount";
                        public static string ID = "ID";
                    }
                }
            }
            /// <summary>
            /// Payment terms names. The currencyID name is kept per amount so each amount element
            /// has its own constant.
            /// </summary>
            public static class PaymentTermsNames
            {
                public static string PaymentTerms = "PaymentTerms";
                public static string PaymentMeansID = "PaymentMeansID";
                public static string Note = "Note";
                public static string Amount = "Amount";
                public static string AmountAttributeCurrencyID = "currencyID";
                public static string InstallmentDueDate = "InstallmentDueDate";
            }
            public static class PrepaidPaymentNames
            {
                public static string PrepaidPayment = "PrepaidPayment";
                public static string ID = "ID";
                public static string PaidAmount = "PaidAmount";
                public static string PaidAmountAttributeCurrencyID = "currencyID";
                public static string ReceivedDate = "ReceivedDate";
                public static string InstructionID = "InstructionID";
            }
            /// <summary>
            /// Document-level allowance or charge. ChargeIndicator separates an allowance from a
            /// charge within one element type.
            /// </summary>
            public static class AllowanceChargeNames
            {
                public static string AllowanceCharge = "AllowanceCharge";
                public static string ChargeIndicator = "ChargeIndicator";
                public static string AllowanceChargeReasonCode = "AllowanceChargeReasonCode";
                public static string AllowanceChargeReason = "AllowanceChargeReason";
                public static string MultiplierFactorNumeric = "MultiplierFactorNumeric";
                public static string Amount = "Amount";
                public static string AmountAttributeCurrencyID = "currencyID";
                public static string BaseAmount = "BaseAmount";
                public static string BaseAmountAttributeCurrencyID = "currencyID";
                public static class TaxCategoryNames
                {
                    public static string TaxCategory = "TaxCategory";
                    public static string ID = "ID";
                    public static string Percent = "Percent";
                    public static class TaxSchemeNames
                    {
                        public static string TaxScheme = "TaxScheme";
                        public static string ID = "ID";
                    }
                }
            }
            /// <summary>
            /// Tax total names. TaxAmount appears both on the total and on each subtotal, with
            /// separate constants per level.
            /// </summary>
            public static class TaxTotalNames
            {
                public static string TaxTotal = "TaxTotal";
                public static string TaxAmount = "TaxAmount";
                public static string TaxAmountAttributeCurrencyID = "currencyID";
                public static class TaxSubtotalNames
                {
                    public static string TaxSubtotal = "TaxSubtotal";
                    public static string TaxableAmount = "TaxableAmount";
                    public static string TaxableAmountAttributeCurrencyID = "currencyID";
                    public static string TaxAmount = "TaxAmount";
                    public static string TaxAmountAttributeCurrencyID = "currencyID";
                    public static class TaxCategoryNames
                    {
                        public static string TaxCategory = "TaxCategory";
                        public static string TaxExemptionReasonCode = "TaxExemptionReasonCode";
                        public static string TaxExemptionReason = "TaxExemptionReason";
                        public static string ID = "ID";
                        public static string Percent = "Percent";
                        public static class TaxSchemeNames
                        {
                            public static string TaxScheme = "TaxScheme";
                            public static string ID = "ID";
                        }
                    }
                }
            }
            /// <summary>
            /// Monetary totals of the whole document. Every amount has its own currencyID attribute
            /// name, although all of them are "currencyID".
            /// </summary>
            public static class LegalMonetaryTotalNames
            {
                public static string LegalMonetaryTotal = "LegalMonetaryTotal";
                public static string LineExtensionAmount = "LineExtensionAmount";
                public static string LineExtensionAmountAttributeCurrencyID = "currencyID";
                public static string TaxExclusiveAmount = "TaxExclusiveAmount";
                public static string TaxExclusiveAmountAttributeCurrencyID = "currencyID";
                public static string TaxInclusiveAmount = "TaxInclusiveAmount";
                public static string TaxInclusiveAmountAttributeCurrencyID = "currencyID";
                public static string AllowanceTotalAmount = "AllowanceTotalAmount";
                public static string AllowanceTotalAmountAttributeCurrencyID = "currencyID";
                public static string ChargeTotalAmount = "ChargeTotalAmount";
                public static string ChargeTotalAmountAttributeCurrencyID = "currencyID";
                public static string PrepaidAmount = "PrepaidAmount";
                public static string PrepaidAmountAttributeCurrencyID = "currencyID";
                public static string PayableRoundingAmount = "PayableRoundingAmount";
                public static string PayableRoundingAmountAttributeCurrencyID = "currencyID";
                public static string PayableAmount = "PayableAmount";
                public static string PayableAmountAttributeCurrencyID = "currencyID";
            }
            /// <summary>
            /// Names for one invoice line and the line-level groups beneath it.
            /// </summary>
            public static class InvoiceLineNames
            {
                public static string InvoiceLine = "InvoiceLine";
                public static string ID = "ID";
                public static string Note = "Note";
                public static string InvoicedQuantity = "InvoicedQuantity";
                public static string InvoicedQuantityAttributeUnitCode = "unitCode";
                public static string LineExtensionAmount = "LineExtensionAmount";
                public static string LineExtensionAmountAttributeCurrencyID = "currencyID";
                public static string AccountingCost = "AccountingCost";
                public static class InvoicePeriodNames
                {
                    public static string InvoicePeriod = "InvoicePeriod";
                    public static string StartDate = "StartDate";
                    public static string EndDate = "EndDate";
                }
                public static class OrderLineReferenceNames
                {
                    public static string OrderLineReference = "OrderLineReference";
                    public static string LineID = "LineID";
                    public static class OrderReferenceNames
                    {
                        public static string OrderReference = "OrderReference";
                        public static string ID = "ID";
                    }
                }
                public static class DespatchLineReferenceNames
                {
                    public static string DespatchLineReference = "DespatchLineReference";
                    public static string LineID = "LineID";
                    public static class DocumentReferenceNames
                    {
                        public static string DocumentReference = "DocumentReference";
                        public static string ID = "ID";
                    }
                }
                /// <summary>
                /// Line document reference. Unlike the despatch reference, this one has a schemeID
                /// and a DocumentTypeCode.
                /// </summary>
                public static class DocumentReferenceNames
                {
                    public static string DocumentReference = "DocumentReference";
                    public static string ID = "ID";
                    public static string IDAttributeSchemeID = "schemeID";
                    public static string DocumentTypeCode = "DocumentTypeCode";
                }
                /// <summary>
                /// Line-level allowance or charge. Unlike the document-level group, it has no
                /// TaxCategory child.
                /// </summary>
                public static class AllowanceChargeNames
                {
                    public static string AllowanceCharge = "AllowanceCharge";
                    public static string ChargeIndicator = "ChargeIndicator";
                    public static string AllowanceChargeReasonCode = "AllowanceChargeReasonCode";
                    public static string AllowanceChargeReason = "AllowanceChargeReason";
                    public static string MultiplierFactorNumeric = "MultiplierFactorNumeric";
                    public static string Amount = "Amount";
                    public static string AmountAttributeCurrencyID = "currencyID";
                    public static string BaseAmount = "BaseAmount";
                    public static string BaseAmountAttributeCurrencyID = "currencyID";
                }
                public static class ItemNames
                {
                    public static string Item = "Item";
                    public static string Description = "Description";
                    public static string Name = "Name";
                    public static class BuyersItemIdentificationNames
                    {
                        public static string BuyersItemIdentification = "BuyersItemIdentification";
                        public static string ID = "ID";
                    }
                    public static class SellersItemIdentificationNames
                    {
                        public static string SellersItemIdentification = "SellersItemIdentification";
                        public static string ID = "ID";
                    }
                    public static class StandardItemIdentificationNames
                    {
                        public static string StandardItemIdentification = "StandardItemIdentification";
                        public static string ID = "ID";
                        public static string IDAttributeSchemeID = "schemeID";
                    }
                    public static class OriginCountryNames
                    {
                        public static string OriginCountry = "OriginCountry";
                        public static string IdentificationCode = "IdentificationCode";
                    }
                    /// <summary>
                    /// Commodity classification. The code carries listID and listVersionID
                    /// attributes instead of a schemeID.
                    /// </summary>
                    public static class CommodityClassificationNames
                    {
                        public static string CommodityClassification = "CommodityClassification";
                        public static string ItemClassificationCode = "ItemClassificationCode";
                        public static string ItemClassificationCodeAttributeListID = "listID";
                        public static string ItemClassificationCodeAttributeListVersionID = "listVersionID";
                    }
                    /// <summary>
                    /// Per-line tax category. PerUnitAmount and the exemption names are present
                    /// here but not in the document-level allowance tax category.
                    /// </summary>
                    public static class ClassifiedTaxCategoryNames
                    {
                        public static string ClassifiedTaxCategory = "ClassifiedTaxCategory";
                        public static string ID = "ID";
                        public static string Percent = "Percent";
                        public static string PerUnitAmount = "PerUnitAmount";
                        public static string PerUnitAmountAttributeCurrencyID = "currencyID";
                        public static string TaxExemptionReasonCode = "TaxExemptionReasonCode";
                        public static string TaxExemptionReason = "TaxExemptionReason";
                        public static class TaxSchemeNames
                        {
                            public static string TaxScheme = "TaxScheme";
                            public static string ID = "ID";
                        }
                    }
                    public static class AdditionalItemPropertyNames
                    {
                        public static string AdditionalItemProperty = "AdditionalItemProperty";
                        public static string Name = "Name";
                        public static string Value = "Value";
                    }
                }
                /// <summary>
                /// Price names. The price's allowance or charge keeps only the indicator and the
                /// amounts, with no reason or factor.
                /// </summary>
                public static class PriceNames
                {
                    public static string Price = "Price";
                    public static string PriceAmount = "PriceAmount";
                    public static string PriceAmountAttributeCurrencyID = "currencyID";
                    public static string BaseQuantity = "BaseQuantity";
                    public static string BaseQuantityAttributeUnitCode = "unitCode";
                    public static class AllowanceChargeNames
                    {
                        public static string AllowanceCharge = "AllowanceCharge";
                        public static string ChargeIndicator = "ChargeIndicator";
                        public static string Amount = "Amount";
                        public static string AmountAttributeCurrencyID = "currencyID";
                        public static string BaseAmount = "BaseAmount";
                        public static string BaseAmountAttributeCurrencyID = "currencyID";
                    }
                }
            }
        }

        /// <summary>
        /// XmlElement that remembers whether it was built with no content. The Append helpers use
        /// this flag to leave empty optional parts out and to reject empty required ones.
        /// </summary>
        private class InvoiceXmlElement : XmlElement
        {
            /// <summary>
            /// isEmptyElement is fixed at construction and cannot change later, because the setter
            /// is private.
            /// </summary>
            public InvoiceXmlElement(string prefix, string localName, string namespaceURI, XmlDocument doc, bool isEmptyElement = false)
                : base(prefix, localName, namespaceURI, doc)
            {
                this.IsEmptyElement = isEmptyElement;
            }

            /// <summary>
            /// Builds an element with a placeholder local name and no prefix or namespace, attached
            /// to its own fresh XmlDocument. IsEmptyElement stays false.
            /// </summary>
            public InvoiceXmlElement()
                : base(string.Empty, nameof(InvoiceXmlElement), string.Empty, new XmlDocument())
            {
            }

            public bool IsEmptyElement { get; private set; }

            /// <summary>
            /// Adds an aggregate child unless it is empty. An empty child is dropped silently when
            /// optional and raises EInvoiceException when required. Returns whether the child was
            /// added.
            /// </summary>
            public bool AppendCacChild(InvoiceXmlElement newChild, bool isRequired = false)
            {
                // A null child is always an error, even when the element is optional; empty is
                // signalled only through the flag.
                if (newChild == null)
                {
                    throw new EInvoiceException("引数[newChild]が空です。");
                }

                if (!newChild.IsEmptyElement)
                {
                    this.AppendChild(newChild);
                }
                else if (isRequired)
                {
                    // The message names the offending element by prefix and local name.
                    throw new EInvoiceException(
                        string.Format(@"必須項目[{0}:{1}]が空です。",
                            newChild.Prefix, newChild.LocalName));
                }

                // Returns false for a skipped optional child so the caller can tell whether
                // anything was written.
                return !newChild.IsEmptyElement;
            }

            /// <summary>
            /// Adds every non-empty child of a list in list order. A null or zero-length list
            /// always throws, whatever isRequired says.
            /// </summary>
            public bool AppendCacChildren(List<InvoiceXmlElement> newChildren, bool isRequired = false)
            {
                if (newChildren == null || newChildren.Count == 0)
                {
                    throw new EInvoiceException("引数[newChildren]が空です。");
                }

                // Children are appended only if at least one is non-empty. Empty members are
                // skipped without affecting the others.
                if (newChildren.Any(item => !(item.IsEmptyElement)))
                {
                    newChildren.ForEach(delegate (InvoiceXmlElement newChild)
                    {
                        if (!newChild.IsEmptyElement)
                        {
                            this.AppendChild(newChild);
                        }
                    });
                }
                else if (isRequired)
                {
                    // When every child is empty, the error reports the first child's name, taking
                    // it as representative of the list.
                    var first = newChildren.First();
                    throw new EInvoiceException(
                        string.Format(@"必須項目[{0}:{1}]が空です。",
                            first.Prefix, first.LocalName));
                }

                // Returns true when at least one child was appended.
                return newChildren.Any(item => !(item.IsEmptyElement));
            }

            /// <summary>
            /// Basic-component counterpart of AppendCacChild with the same rules: null throws, an
            /// empty optional child is skipped, an empty required child throws.
            /// </summary>
            public bool AppendCbcChild(InvoiceXmlElement newChild, bool isRequired = false)
            {
                if (newChild == null)
                {
                    throw new EInvoiceException("引数[newChild]が空です。");
                }

                if (!newChild.IsEmptyElement)
                {
                    this.AppendChild(newChild);
                }
                else if (isRequired)
                {
                    throw new EInvoiceException(
                        string.Format(@"必須項目[{0}:{1}]が空です。",
                            newChild.Prefix, newChild.LocalName));
                }

                return !newChild.IsEmptyElement;
            }

            /// <summary>
            /// Basic-component counterpart of AppendCacChildren. For example, with [empty, "A",
            /// empty] only "A" is appended and true is returned.
            /// </summary>
            public bool AppendCbcChildren(List<InvoiceXmlElement> newChildren, bool isRequired)
            {
                if (newChildren == null || newChildren.Count == 0)
                {
                    throw new EInvoiceException("引数[newChildren]が空です。");
                }

                if (newChildren.Any(item => !(item.IsEmptyElement)))
                {
                    newChildren.ForEach(delegate (InvoiceXmlElement newChild)
                    {
                        if (!newChild.IsEmptyElement)
                        {
                            this.AppendChild(newChild);
                        }
                    });
                }
                else if (isRequired)
                {
                    var first = newChildren.First();
                    throw new EInvoiceException(
                        string.Format(@"必須項目[{0}:{1}]が空です。",
                            first.Prefix, first.LocalName));
                }

                return newChildren.Any(item => !(item.IsEmptyElement));
            }

            /// <summary>
            /// Sets an attribute unless it is empty. An empty required attribute throws; an empty
            /// optional one is left off. Returns whether it was set.
            /// </summary>
            public bool AppendCbcAttribute(InvoiceXmlAttribute newAttribute, bool isRequired)
            {
                if (newAttribute == null)
                {
                    throw new EInvoiceException("引数[newAttribute]が空です。");
                }

                if (!newAttribute.IsEmptyAttribute)
                {
                    // SetAttributeNode replaces any attribute with the same name already on the
                    // element.
                    this.SetAttributeNode(newAttribute);
                }
                else if (isRequired)
                {
                    // The message uses only the local name, since these attributes are built
                    // without a prefix.
                    throw new EInvoiceException(
                        string.Format(@"必須項目[{0}]が空です。",
                            newAttribute.LocalName));
                }

                return !newAttribute.IsEmptyAttribute;
            }
        }

        /// <summary>
        /// XmlAttribute that carries an emptiness flag for AppendCbcAttribute.
        /// </summary>
        private class InvoiceXmlAttribute : XmlAttribute
        {
            public InvoiceXmlAttribute(string prefix, string localName, string namespaceURI, XmlDocument doc, bool isEmptyAttribute = false)
                : base(prefix, localName, namespaceURI, doc)
            {
                this.IsEmptyAttribute = isEmptyAttribute;
            }

            /// <summary>
            /// Builds an unqualified attribute with no prefix and no namespace, like "currencyID"
            /// or "schemeID".
            /// </summary>
            public InvoiceXmlAttribute(string localName, XmlDocument doc, bool isEmptyAttribute = false)
                : base(string.Empty, localName, string.Empty, doc)
            {
                this.IsEmptyAttribute = isEmptyAttribute;
            }

            public bool IsEmptyAttribute { get; private set; }
        }
    }
}
