/*
 * Checks element-count rules on an invoice XML tree, covering the payee party, tax representative
 * party, delivery and payment means sections of the element passed in. Each static method looks at
 * the direct children of that element, walks down the nested cac and cbc elements with Elements
 * and First, and counts what it finds. A passing check returns a new, empty
 * BusinessResult<string>. A failing check throws System.Xml.XmlException, whose message names the
 * element and the required count. The methods share no state and none calls another. Each stops at
 * the first violation it meets, because the exception leaves the ForEach loop and the remaining
 * elements are not visited.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Common;
using TORMETO.BaseFramework.Utilities;
using TORMETO.BaseFramework.UOM;
using TORMETO.BusinessComponent;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BusinessEntity;
using TORMETO.Common;
using System;
using System.Linq;
using System.Xml.Linq;

namespace TORMETO.EITool
{
    public partial class ElectronicInvoiceTool
    {
        #region 通知書 - 支払請求の場合

        /// <summary>
        /// Requires the first cac:PartyName of every cac:PayeeParty to hold exactly one cbc:Name.
        /// For example, a payee party whose first party name holds two Name elements gives Count 2
        /// and fails.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00137(XElement target)
        {

            // Elements matches only direct children, so a PayeeParty nested more than one level
            // below target is not seen by this check.
            var payeeParties = target.Elements(GetElementNameCac(InvoiceElementNames.PayeePartyNames.PayeeParty)).ToList();

            if (payeeParties == null || payeeParties.Count == 0)
            {
                return new BusinessResult<string>();
            }

            payeeParties.ForEach(payeeParty =>
            {
                // First() takes only the first cac:PartyName, so a second party name is never
                // inspected. A payee party with no PartyName at all makes First() throw
                // InvalidOperationException instead of the XmlException below.
                var partyNames =
                    payeeParty.Elements(GetElementNameCac(InvoiceElementNames.PayeePartyNames.PartyNameNames.PartyName)).First()
                        .Elements(GetElementNameCbc(InvoiceElementNames.PayeePartyNames.PartyNameNames.Name));

                // Exactly one is accepted, so zero Name elements and two Name elements both fail.
                if (partyNames == null || partyNames.Count() != 1)
                {
                    throw new System.Xml.XmlException("1 instance(s) of cbc:Name is mandatory.");
                }
            });

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires each cac:PartyLegalEntity under every payee party to hold exactly one
        /// cbc:CompanyID. Payee parties without a legal entity pass, and so does a document with no
        /// payee party.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00138(XElement target)
        {

            var payeeParties = target.Elements(GetElementNameCac(InvoiceElementNames.PayeePartyNames.PayeeParty)).ToList();

            if (payeeParties == null || payeeParties.Count == 0)
            {
                return new BusinessResult<string>();
            }

            payeeParties.ForEach(payeeParty =>
            {
                var partyLegalEntitys = payeeParty.Elements(GetElementNameCac(InvoiceElementNames.PayeePartyNames.PartyLegalEntityNames.PartyLegalEntity)).ToList();

                if (partyLegalEntitys != null && partyLegalEntitys.Count > 0)
                {
                    // Every legal entity is checked, not only the first. A payee party with two
                    // legal entities, where the second has no CompanyID, still fails.
                    partyLegalEntitys.ForEach(partyLegalEntity =>
                    {
                        var companyIDs = partyLegalEntity.Elements(GetElementNameCbc(InvoiceElementNames.PayeePartyNames.PartyLegalEntityNames.CompanyID));

                        if (companyIDs == null || companyIDs.Count() != 1)
                        {
                            throw new System.Xml.XmlException("1 instance(s) of cbc:CompanyID is mandatory.");
                        }
                    });
                }
            });

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Like the payee checks, a document with no tax representative party passes; this and the
        /// following tax representative checks apply only when the party is present.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00140(XElement target)
        {
            // Any() stops at the first match, so presence alone decides whether the count below
            // runs.
            if (!target.Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty)).Any())
            {
                return new BusinessResult<string>();
            }

            // Only the first tax representative party is examined. If two are present, the
            // PartyName elements of the second are never counted.
            var partyNames =
                target.Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty)).First()
                .Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.PartyNameNames.PartyName));

            // For example, a present party with no PartyName gives Count 0 and throws, and a party
            // with two gives Count 2 and throws.
            if (partyNames == null || partyNames.Count() != 1)
            {
                throw new System.Xml.XmlException("1 instance(s) of cac:PartyName is mandatory.");
            }

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires the first tax representative party, when present, to carry exactly one
        /// cac:PostalAddress directly below it.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00141(XElement target)
        {
            if (!target.Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty)).Any())
            {
                return new BusinessResult<string>();
            }

            var postalAddress =
                 target.Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty)).First()
                 .Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.PostalAddress));

            if (postalAddress == null || postalAddress.Count() != 1)
            {
                throw new System.Xml.XmlException("1 instance(s) of cac:PostalAddress is mandatory.");
            }

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires the first tax representative party, when present, to carry exactly one
        /// cac:PartyTaxScheme directly below it.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00142(XElement target)
        {
            if (!target.Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty)).Any())
            {
                return new BusinessResult<string>();
            }

            var partyTaxSchemes =
                target.Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty)).First()
                .Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.PartyTaxSchemeNames.PartyTaxScheme));

            if (partyTaxSchemes == null || partyTaxSchemes.Count() != 1)
            {
                throw new System.Xml.XmlException("1 instance(s) of cac:PartyTaxScheme is mandatory.");
            }

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Counts the cbc:Name elements inside the first PartyName of the first tax representative
        /// party, and accepts exactly one.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00143(XElement target)
        {
            if (!target.Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty)).Any())
            {
                return new BusinessResult<string>();
            }

            // The middle First() needs at least one PartyName in the party. With none,
            // InvalidOperationException is raised before any Name is counted, so this check gives
            // its own message only when a PartyName exists.
            var partyNames =
                target.Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty)).First()
                .Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.PartyNameNames.PartyName)).First()
                .Elements(GetElementNameCbc(InvoiceElementNames.TaxRepresentativePartyNames.PartyNameNames.Name));

            if (partyNames == null || partyNames.Count() != 1)
            {
                throw new System.Xml.XmlException("1 instance(s) of cbc:Name is mandatory.");
            }

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires exactly one cac:Country in the first PostalAddress of the first tax
        /// representative party.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00150(XElement target)
        {
            if (!target.Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty)).Any())
            {
                return new BusinessResult<string>();
            }

            // A present party with no PostalAddress makes First() throw InvalidOperationException
            // before the Country count is taken.
            var countrys =
                target.Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty)).First()
                .Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.PostalAddress)).First()
                .Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.CountryNames.Country));

            if (countrys == null || countrys.Count() != 1)
            {
                throw new System.Xml.XmlException("1 instance(s) of cac:Country is mandatory.");
            }

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires exactly one cbc:IdentificationCode under the country of the tax
        /// representative's postal address.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00152(XElement target)
        {
            if (!target.Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty)).Any())
            {
                return new BusinessResult<string>();
            }

            // Three First() steps lead down through the party, its first postal address and that
            // address's first country. Each of those levels has to exist for the count to be
            // reached; otherwise InvalidOperationException comes from the first empty level.
            var identificationCodes =
                target.Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty)).First()
                .Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.PostalAddress)).First()
                .Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.CountryNames.Country)).First()
                .Elements(GetElementNameCbc(InvoiceElementNames.TaxRepresentativePartyNames.PostalAddressNames.CountryNames.IdentificationCode));

            if (identificationCodes == null || identificationCodes.Count() != 1)
            {
                throw new System.Xml.XmlException("1 instance(s) of cbc:IdentificationCode is mandatory.");
            }

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires exactly one cbc:CompanyID in the first PartyTaxScheme of the first tax
        /// representative party.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00154(XElement target)
        {
            if (!target.Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty)).Any())
            {
                return new BusinessResult<string>();
            }

            // If a present party has no PartyTaxScheme, the second First() throws
            // InvalidOperationException rather than the XmlException below.
            var companyIDs =
                target.Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty)).First()
                .Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.PartyTaxSchemeNames.PartyTaxScheme)).First()
                .Elements(GetElementNameCbc(InvoiceElementNames.TaxRepresentativePartyNames.PartyTaxSchemeNames.CompanyID));

            if (companyIDs == null || companyIDs.Count() != 1)
            {
                throw new System.Xml.XmlException("1 instance(s) of cbc:CompanyID is mandatory.");
            }

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires each cac:TaxScheme in the first PartyTaxScheme of a present tax representative
        /// party to hold exactly one cbc:ID.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00156(XElement target)
        {

            if (!target.Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty)).Any())
            {
                return new BusinessResult<string>();
            }

            // The query still calls First() on the party tax scheme, so it must exist in a present
            // party even though the tax schemes below it may be absent.
            var taxSchemes = target.Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.TaxRepresentativeParty)).First()
                .Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.PartyTaxSchemeNames.PartyTaxScheme)).First()
                .Elements(GetElementNameCac(InvoiceElementNames.TaxRepresentativePartyNames.PartyTaxSchemeNames.TaxSchemeNames.TaxScheme)).ToList();

            // Unlike the exact counts above, zero tax schemes is accepted here, because the rule
            // applies to each tax scheme that exists.
            if (taxSchemes == null || taxSchemes.Count == 0)
            {
                return new BusinessResult<string>();
            }

            // For example, with two TaxScheme elements where the first has one ID and the second
            // has none, the first passes and the second throws.
            taxSchemes.ForEach(taxScheme =>
            {
                var taxSchemeId = taxScheme.Elements(GetElementNameCbc(InvoiceElementNames.TaxRepresentativePartyNames.PartyTaxSchemeNames.TaxSchemeNames.ID));

                if (taxSchemeId == null || taxSchemeId.Count() != 1)
                {
                    throw new System.Xml.XmlException("1 instance(s) of cbc:ID is mandatory.");
                }
            });

            return new BusinessResult<string>();
        }
        #endregion

        #region 通知書 - 締日 

        /// <summary>
        /// 納品情報
        /// </summary>
        private static BusinessResult<string> ValidateBasic00169(XElement target)
        {
            // Requires every cac:Address, at any delivery location of any delivery, to hold
            // exactly one cac:Country.
            var deliveryes = target.Elements(GetElementNameCac(InvoiceElementNames.DeliveryNames.Delivery)).ToList();
            if (deliveryes == null || deliveryes.Count == 0)
            {
                return new BusinessResult<string>();
            }

            // Each empty level passes without error, such as a delivery with no location or a
            // location with no address. Only Address elements that actually exist are held to the
            // rule.
            deliveryes.ForEach(
                delivery =>
                {
                    var deliveryLocations = delivery.Elements(GetElementNameCac(InvoiceElementNames.DeliveryNames.DeliveryLocationNames.DeliveryLocation)).ToList();

                    if (deliveryLocations != null && deliveryLocations.Count > 0)
                    {
                        deliveryLocations.ForEach(deliveryLocation =>
                        {
                            var addresss = deliveryLocation.Elements(GetElementNameCac(InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.Address)).ToList();

                            if (addresss != null && addresss.Count > 0)
                            {
                                addresss.ForEach(address =>
                                 {
                                     var countrys = address.Elements(GetElementNameCac(InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.CountryNames.Country));

                                     // For example, an address with no Country gives Count 0, and
                                     // one with two gives Count 2. Both throw, and later addresses
                                     // are not visited.
                                     if (countrys == null || countrys.Count() != 1)
                                     {
                                         throw new System.Xml.XmlException("1 instance(s) of cac:Country is mandatory.");
                                     }
                                 });
                            }
                        });
                    }
                });

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires each cac:AddressLine in any delivery address to hold exactly one cbc:Line. An
        /// address without address lines passes, and so does a document without deliveries.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00170(XElement target)
        {
            var deliveryes = target.Elements(GetElementNameCac(InvoiceElementNames.DeliveryNames.Delivery)).ToList();
            if (deliveryes == null || deliveryes.Count == 0)
            {
                return new BusinessResult<string>();
            }

            deliveryes.ForEach(
                delivery =>
                {
                    var deliveryLocations = delivery.Elements(GetElementNameCac(InvoiceElementNames.DeliveryNames.DeliveryLocationNames.DeliveryLocation)).ToList();

                    if (deliveryLocations != null && deliveryLocations.Count > 0)
                    {
                        deliveryLocations.ForEach(deliveryLocation =>
                        {
                            var addresss = deliveryLocation.Elements(GetElementNameCac(InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.Address)).ToList();

                            if (addresss != null && addresss.Count > 0)
                            {
                                addresss.ForEach(address =>
                                {
                                    var addressLines = address.Elements(GetElementNameCac(InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.AddressLineNames.AddressLine)).ToList();

                                    if (addressLines != null && addressLines.Count > 0)
                                    {
                                        // For example, in an address with three AddressLine
                                        // elements where the second has two Line children, the
                                        // first passes, the second throws and the third is never
                                        // checked.
                                        addressLines.ForEach(addressLine =>
                                        {
                                            var line = addressLine.Elements(GetElementNameCbc(InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.AddressLineNames.Line));

                                            if (line == null || line.Count() != 1)
                                            {
                                                throw new System.Xml.XmlException("1 instance(s) of cbc:Line is mandatory.");
                                            }

                                        });
                                    }
                                });
                            }
                        });
                    }
                });

            return new BusinessResult<string>();
        }


        /// <summary>
        /// Requires each cac:Country found in a delivery address to hold exactly one
        /// cbc:IdentificationCode. An address without a Country passes here, because the presence
        /// of Country is the rule ValidateBasic00169 checks.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00171(XElement target)
        {
            var deliveryes = target.Elements(GetElementNameCac(InvoiceElementNames.DeliveryNames.Delivery)).ToList();
            if (deliveryes == null || deliveryes.Count == 0)
            {
                return new BusinessResult<string>();
            }

            deliveryes.ForEach(
                delivery =>
                {
                    var deliveryLocations = delivery.Elements(GetElementNameCac(InvoiceElementNames.DeliveryNames.DeliveryLocationNames.DeliveryLocation)).ToList();

                    if (deliveryLocations != null && deliveryLocations.Count > 0)
                    {
                        deliveryLocations.ForEach(deliveryLocation =>
                        {
                            var addresss = deliveryLocation.Elements(GetElementNameCac(InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.Address)).ToList();

                            if (addresss != null && addresss.Count > 0)
                            {
                                addresss.ForEach(address =>
                                {
                                    var countrys = address.Elements(GetElementNameCac(InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.CountryNames.Country)).ToList();

                                    if (countrys != null && countrys.Count > 0)
                                    {
                                        // Every country under an address is checked. If an address
                                        // carries two countries, each one needs its own single
                                        // IdentificationCode.
                                        countrys.ForEach(country =>
                                        {
                                            var identificationCode = country.Elements(GetElementNameCbc(InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.CountryNames.IdentificationCode));

                                            if (identificationCode == null || identificationCode.Count() != 1)
                                            {
                                                throw new System.Xml.XmlException("1 instance(s) of cbc:IdentificationCode is mandatory.");
                                            }
                                        });
                                    }
                                });
                            }
                        });
                    }
                });

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires each cac:DeliveryParty of any delivery to hold exactly one cac:PartyName.
        /// Deliveries without a party pass, and so does a document without deliveries.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00173(XElement target)
        {
            var deliveryes = target.Elements(GetElementNameCac(InvoiceElementNames.DeliveryNames.Delivery)).ToList();
            if (deliveryes == null || deliveryes.Count == 0)
            {
                return new BusinessResult<string>();
            }

            deliveryes.ForEach(
                delivery =>
                {
                    var deliveryPartys = delivery.Elements(GetElementNameCac(InvoiceElementNames.DeliveryNames.DeliveryPartyNames.DeliveryParty)).ToList();
                    if (deliveryPartys != null && deliveryPartys.Count > 0)
                    {
                        deliveryPartys.ForEach(deliveryParty =>
                        {
                            var partyName = deliveryParty.Elements(GetElementNameCac(InvoiceElementNames.DeliveryNames.DeliveryPartyNames.PartyNameNames.PartyName));

                            if (partyName == null || partyName.Count() != 1)
                            {
                                throw new System.Xml.XmlException("1 instance(s) of cac:PartyName is mandatory.");
                            }
                        });
                    }
                });

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires exactly one cbc:Name in the first PartyName of each delivery party, across all
        /// deliveries.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00174(XElement target)
        {
            var deliveryes = target.Elements(GetElementNameCac(InvoiceElementNames.DeliveryNames.Delivery)).ToList();
            if (deliveryes == null || deliveryes.Count == 0)
            {
                return new BusinessResult<string>();
            }

            deliveryes.ForEach(
                delivery =>
                {
                    var deliveryPartys = delivery.Elements(GetElementNameCac(InvoiceElementNames.DeliveryNames.DeliveryPartyNames.DeliveryParty)).ToList();

                    if (deliveryPartys != null && deliveryPartys.Count > 0)
                    {
                        deliveryPartys.ForEach(deliveryParty =>
                        {
                            // First() needs a PartyName in each delivery party. Without one it
                            // throws InvalidOperationException instead of the XmlException below,
                            // and PartyName elements after the first are never inspected.
                            var nameCode = deliveryParty.Elements(GetElementNameCac(InvoiceElementNames.DeliveryNames.DeliveryPartyNames.PartyNameNames.PartyName)).First().Elements(GetElementNameCbc(InvoiceElementNames.DeliveryNames.DeliveryPartyNames.PartyNameNames.Name));

                            if (nameCode == null || nameCode.Count() != 1)
                            {
                                throw new System.Xml.XmlException("1 instance(s) of cbc:Name is mandatory.");
                            }
                        });
                    }
                });

            return new BusinessResult<string>();
        }

        #endregion

        #region 通知書 - 支払商品 and サービス  and 追加書類参照     
        /// <summary>
        /// Requires each cac:PaymentMeans directly under target to hold exactly one
        /// cbc:PaymentMeansCode. A document with no payment means passes.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00176(XElement target)
        {
            var paymentMeanses = target.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PaymentMeans)).ToList();

            if (paymentMeanses == null || paymentMeanses.Count == 0)
            {
                return new BusinessResult<string>();
            }

            paymentMeanses.ForEach(
                paymentMeans =>
                {
                    var paymentMeansCode = paymentMeans.Elements(GetElementNameCbc(InvoiceElementNames.PaymentMeansNames.PaymentMeansCode));

                    // For example, with two payment means where the second has no code, the first
                    // passes and the second gives Count 0 and throws.
                    if (paymentMeansCode == null || paymentMeansCode.Count() != 1)
                    {
                        throw new System.Xml.XmlException("1 instance(s) of cbc:PaymentMeansCode is mandatory.");
                    }
                });

            return new BusinessResult<string>();
        }
        /// <summary>
        /// Every payment means present may carry at most one payment mandate, whatever its payment
        /// means code. A document with no payment means passes.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00180(XElement target)
        {
            // Only direct children of each PaymentMeans are counted, so a mandate nested deeper
            // does not add to the count.
            var paymentMeanses = target.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PaymentMeans)).ToList();

            if (paymentMeanses == null || paymentMeanses.Count == 0)
            {
                return new BusinessResult<string>();
            }

            paymentMeanses.ForEach(
                paymentMeans =>
                {
                    var paymentMandates = paymentMeans.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PaymentMandateNames.PaymentMandate));

                    // With 0 or 1 mandates the condition is false. Two mandates give Count 2,
                    // which is greater than 1, so the check throws.
                    if (paymentMandates != null && paymentMandates.Count() > 1)
                    {
                        throw new System.Xml.XmlException("1 instance(s) of cac:PaymentMandate is mandatory.");
                    }
                });

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires each cac:CardAccount of any payment means to hold exactly one
        /// cbc:PrimaryAccountNumberID. Payment means without a card account pass.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00182(XElement target)
        {
            var paymentMeanses = target.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PaymentMeans)).ToList();

            if (paymentMeanses == null || paymentMeanses.Count == 0)
            {
                return new BusinessResult<string>();
            }

            paymentMeanses.ForEach(
                paymentMeans =>
                {
                    var cardAccounts = paymentMeans.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.CardAccountNames.CardAccount)).ToList();

                    if (cardAccounts != null && cardAccounts.Count > 0)
                    {
                        // Every card account is checked. A payment means with two card accounts
                        // needs a single PrimaryAccountNumberID in each.
                        cardAccounts.ForEach(cardAccount =>
                        {
                            var primaryAccountNumberId = cardAccount.Elements(GetElementNameCbc(InvoiceElementNames.PaymentMeansNames.CardAccountNames.PrimaryAccountNumberID));

                            if (primaryAccountNumberId == null || primaryAccountNumberId.Count() != 1)
                            {
                                throw new System.Xml.XmlException("1 instance(s) of cbc:PrimaryAccountNumberID is mandatory.");
                            }
                        });
                    }
                });

            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires each cac:CardAccount of any payment means to hold exactly one cbc:NetworkID.
        /// Payment means without a card account pass.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00183(XElement target)
        {
            var paymentMeanses = target.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PaymentMeans)).ToList();

            if (paymentMeanses == null || paymentMeanses.Count == 0)
            {
                return new BusinessResult<string>();
            }

            paymentMeanses.ForEach(
                paymentMeans =>
                {
                    var cardAccounts = paymentMeans.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.CardAccountNames.CardAccount)).ToList();

                    if (cardAccounts != null && cardAccounts.Count > 0)
                    {
                        cardAccounts.ForEach(cardAccount =>
                        {
                            var networkId = cardAccount.Elements(GetElementNameCbc(InvoiceElementNames.PaymentMeansNames.CardAccountNames.NetworkID));

                            // This runs separately from ValidateBasic00182. A card account lacking
                            // both elements therefore fails in each check, and each check reports
                            // its own element name.
                            if (networkId == null || networkId.Count() != 1)
                            {
                                throw new System.Xml.XmlException("1 instance(s) of cbc:NetworkID is mandatory.");
                            }
                        });
                    }
                });

            return new BusinessResult<string>();
        }
        #endregion
    }
}
