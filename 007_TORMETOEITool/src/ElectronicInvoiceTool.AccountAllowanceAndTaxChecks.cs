/*
 * Checks a UBL invoice element tree for required child elements under payment means,
 * allowance/charge and tax total blocks. Each ValidateBasic method starts from the element passed
 * in and walks down through direct children only. At the deepest level it demands that one named
 * cbc or cac element appear exactly once. Intermediate containers are optional: when one is
 * absent, that branch is skipped and counts as valid. A missing or repeated element is reported by
 * throwing XmlException, which stops the walk at the first failure; otherwise the method returns a
 * new default BusinessResult<string>.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インボイスツール
    /// </summary>
    public partial class ElectronicInvoiceTool
    {
        #region UBL検証

        /// <summary>
        /// Requires exactly one direct cbc:ID child for every cac:PayeeFinancialAccount that sits
        /// directly under a cac:PaymentMeans directly under target. Payment means or accounts that
        /// are absent leave nothing to check.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00185(XElement target)
        {
            // Elements looks only at direct children, so a PaymentMeans nested more than one level
            // below target is not visited by this check.
            List<XElement> targetElements = target.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PaymentMeans)).ToList();
            if (targetElements == null || targetElements.Count == 0)
            {
                // Having no payment means at all counts as a pass, and the same empty result as
                // the success path is returned.
                return new BusinessResult<string>();
            }
            // List.ForEach lets an exception thrown inside the lambda leave the whole method, so
            // the first faulty account ends the check and later ones are not examined.
            targetElements.ForEach(paymentMeans =>
            {
                List<XElement> innerTargetElements = paymentMeans.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.PayeeFinancialAccount)).ToList();
                // A payment means without a payee account is skipped rather than failed, so the ID
                // rule applies only where the account exists.
                if (innerTargetElements != null && innerTargetElements.Count != 0)
                {
                    innerTargetElements.ForEach(payeeFinancialAccount =>
                    {
                        // The ID is looked up with the cbc name helper because it is a leaf value,
                        // while the containers above it use the cac helper.
                        IEnumerable<XElement> result = payeeFinancialAccount.Elements(GetElementNameCbc(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.ID));
                        // Count() enumerates the lazy sequence, and both zero matches and
                        // duplicates fail. For example, an account with two cbc:ID children gives
                        // 2 and throws.
                        if (result == null || result.Count() != 1)
                        {
                            // The message names only the element, not which payment means or
                            // account held the fault.
                            throw new XmlException("1 instance(s) of cbc:ID is mandatory.");
                        }
                    });
                }
            });
            return new BusinessResult<string>();
        }

        /// <summary>
        /// Uses the same walk as ValidateBasic00185 one level deeper: each
        /// cac:FinancialInstitutionBranch inside a payee account must carry exactly one cbc:ID of
        /// its own.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00188(XElement target)
        {
            List<XElement> targetElements = target.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PaymentMeans)).ToList();
            if (targetElements == null || targetElements.Count == 0)
            {
                return new BusinessResult<string>();
            }
            targetElements.ForEach(paymentMeans =>
            {
                List<XElement> innerTargetElements = paymentMeans.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.PayeeFinancialAccount)).ToList();
                if (innerTargetElements != null && innerTargetElements.Count != 0)
                {
                    innerTargetElements.ForEach(payeeFinancialAccount =>
                    {
                        // The branch list is read from each payee account separately, so an
                        // account with no branch passes while a sibling account that has a branch
                        // is still checked.
                        List<XElement> outerInnerTargetElements = payeeFinancialAccount.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.FinancialInstitutionBranch)).ToList();
                        if (outerInnerTargetElements != null && outerInnerTargetElements.Count != 0)
                        {
                            outerInnerTargetElements.ForEach(financialInstitutionBranch =>
                            {
                                // Only the branch's own direct cbc:ID counts. The account's cbc:ID
                                // one level up is not seen here and cannot satisfy this rule.
                                IEnumerable<XElement> result = financialInstitutionBranch.Elements(GetElementNameCbc(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.ID));
                                if (result == null || result.Count() != 1)
                                {
                                    throw new XmlException("1 instance(s) of cbc:ID is mandatory.");
                                }
                            });
                        }
                    });
                }
            });
            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires exactly one cac:PostalAddress under every financial institution branch reached
        /// through PaymentMeans and PayeeFinancialAccount.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00189(XElement target)
        {
            List<XElement> targetElements = target.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PaymentMeans)).ToList();
            if (targetElements == null || targetElements.Count == 0)
            {
                return new BusinessResult<string>();
            }
            targetElements.ForEach(paymentMeans =>
            {
                List<XElement> innerTargetElements = paymentMeans.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.PayeeFinancialAccount)).ToList();
                if (innerTargetElements != null && innerTargetElements.Count != 0)
                {
                    innerTargetElements.ForEach(payeeFinancialAccount =>
                    {
                        List<XElement> outerInnerTargetElements = payeeFinancialAccount.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.FinancialInstitutionBranch)).ToList();
                        if (outerInnerTargetElements != null && outerInnerTargetElements.Count != 0)
                        {
                            outerInnerTargetElements.ForEach(financialInstitutionBranch =>
                            {
                                // The postal address is a container, so the cac name helper is
                                // used even though this is the deepest level checked.
                                IEnumerable<XElement> result = financialInstitutionBranch.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.PostalAddress));
                                // A branch with no address fails just as one with two addresses
                                // does.
                                if (result == null || result.Count() != 1)
                                {
                                    throw new XmlException("1 instance(s) of cac:PostalAddress is mandatory.");
                                }
                            });
                        }
                    });
                }
            });
            return new BusinessResult<string>();
        }

        /// <summary>
        /// Goes four levels down: every cac:PostalAddress of a branch must contain exactly one
        /// cac:Country.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00196(XElement target)
        {
            List<XElement> targetElements = target.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PaymentMeans)).ToList();
            if (targetElements == null || targetElements.Count == 0)
            {
                return new BusinessResult<string>();
            }
            targetElements.ForEach(paymentMeans =>
            {
                List<XElement> innerTargetElements = paymentMeans.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.PayeeFinancialAccount)).ToList();
                if (innerTargetElements != null && innerTargetElements.Count != 0)
                {
                    innerTargetElements.ForEach(payeeFinancialAccount =>
                    {
                        List<XElement> outerInnerTargetElements = payeeFinancialAccount.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.FinancialInstitutionBranch)).ToList();
                        if (outerInnerTargetElements != null && outerInnerTargetElements.Count != 0)
                        {
                            outerInnerTargetElements.ForEach(financialInstitutionBranch =>
                            {
                                List<XElement> outerOuterInnerTargetElements = financialInstitutionBranch.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.PostalAddress)).ToList();
                                // A branch without any postal address is skipped here, so this
                                // method alone never fails a branch for lacking an address.
                                if (outerOuterInnerTargetElements != null && outerOuterInnerTargetElements.Count != 0)
                                {
                                    outerOuterInnerTargetElements.ForEach(postalAddress =>
                                    {
                                        IEnumerable<XElement> result = postalAddress.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.CountryNames.Country));
                                        // For example, a postal address with no Country gives a
                                        // count of 0 and throws, and one with two Country elements
                                        // gives 2 and throws.
                                        if (result == null || result.Count() != 1)
                                        {
                                            throw new XmlException("1 instance(s) of cac:Country is mandatory.");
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
        /// Checks each cac:AddressLine found under the branch postal addresses for exactly one
        /// cbc:Line child.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00197(XElement target)
        {
            List<XElement> targetElements = target.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PaymentMeans)).ToList();
            if (targetElements == null || targetElements.Count == 0)
            {
                return new BusinessResult<string>();
            }
            targetElements.ForEach(paymentMeans =>
            {
                List<XElement> innerTargetElements = paymentMeans.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.PayeeFinancialAccount)).ToList();
                if (innerTargetElements != null && innerTargetElements.Count != 0)
                {
                    innerTargetElements.ForEach(payeeFinancialAccount =>
                    {
                        List<XElement> outerInnerTargetElements = payeeFinancialAccount.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.FinancialInstitutionBranch)).ToList();
                        if (outerInnerTargetElements != null && outerInnerTargetElements.Count != 0)
                        {
                            outerInnerTargetElements.ForEach(financialInstitutionBranch =>
                            {
                                List<XElement> outerOuterInnerTargetElements = financialInstitutionBranch.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.PostalAddress)).ToList();
                                if (outerOuterInnerTargetElements != null && outerOuterInnerTargetElements.Count != 0)
                                {
                                    outerOuterInnerTargetElements.ForEach(postalAddress =>
                                    {
                                        // Address lines are optional: an address with none passes,
                                        // and each line that is present is judged on its own.
                                        List<XElement> outerOuterOuterInnerTargetElements = postalAddress.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.AddressLineNames.AddressLine)).ToList();
                                        if (outerOuterOuterInnerTargetElements != null && outerOuterOuterInnerTargetElements.Count != 0)
                                        {
                                            outerOuterOuterInnerTargetElements.ForEach(addressLine =>
                                            {
                                                IEnumerable<XElement> result = addressLine.Elements(GetElementNameCbc(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.AddressLineNames.Line));
                                                // An AddressLine whose cbc:Line element is empty
                                                // still counts as one instance. Only the number of
                                                // elements is tested, not their text.
                                                if (result == null || result.Count() != 1)
                                                {
                                                    throw new XmlException("1 instance(s) of cbc:Line is mandatory.");
                                                }
                                            });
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
        /// Checks each cac:Country under a branch postal address for exactly one
        /// cbc:IdentificationCode.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00198(XElement target)
        {
            List<XElement> targetElements = target.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PaymentMeans)).ToList();
            if (targetElements == null || targetElements.Count == 0)
            {
                return new BusinessResult<string>();
            }
            targetElements.ForEach(paymentMeans =>
            {
                List<XElement> innerTargetElements = paymentMeans.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.PayeeFinancialAccount)).ToList();
                if (innerTargetElements != null && innerTargetElements.Count != 0)
                {
                    innerTargetElements.ForEach(payeeFinancialAccount =>
                    {
                        List<XElement> outerInnerTargetElements = payeeFinancialAccount.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.FinancialInstitutionBranch)).ToList();
                        if (outerInnerTargetElements != null && outerInnerTargetElements.Count != 0)
                        {
                            outerInnerTargetElements.ForEach(financialInstitutionBranch =>
                            {
                                List<XElement> outerOuterInnerTargetElements = financialInstitutionBranch.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.PostalAddress)).ToList();
                                if (outerOuterInnerTargetElements != null && outerOuterInnerTargetElements.Count != 0)
                                {
                                    outerOuterInnerTargetElements.ForEach(postalAddress =>
                                    {
                                        // The Country list is rebuilt for each postal address, so
                                        // an address lacking a country does not hide a faulty
                                        // country in another address.
                                        List<XElement> outerOuterOuterInnerTargetElements = postalAddress.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.CountryNames.Country)).ToList();
                                        if (outerOuterOuterInnerTargetElements != null && outerOuterOuterInnerTargetElements.Count != 0)
                                        {
                                            outerOuterOuterInnerTargetElements.ForEach(country =>
                                            {
                                                // Only presence and count are checked; the code
                                                // value itself is not compared with any list here.
                                                IEnumerable<XElement> result = country.Elements(GetElementNameCbc(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.CountryNames.IdentificationCode));
                                                if (result == null || result.Count() != 1)
                                                {
                                                    throw new XmlException("1 instance(s) of cbc:IdentificationCode is mandatory.");
                                                }
                                            });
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
        /// Takes a different route from the payee checks: PaymentMeans, then cac:PaymentMandate,
        /// then cac:PayerFinancialAccount, which must hold exactly one cbc:ID.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00202(XElement target)
        {
            List<XElement> targetElements = target.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PaymentMeans)).ToList();
            if (targetElements == null || targetElements.Count == 0)
            {
                return new BusinessResult<string>();
            }
            targetElements.ForEach(paymentMeans =>
            {
                // Payment means without a mandate, and mandates without a payer account, are
                // skipped rather than failed.
                List<XElement> innerTargetElements = paymentMeans.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PaymentMandateNames.PaymentMandate)).ToList();
                if (innerTargetElements != null && innerTargetElements.Count != 0)
                {
                    innerTargetElements.ForEach(paymentMandate =>
                    {
                        List<XElement> outerInnerTargetElements = paymentMandate.Elements(GetElementNameCac(InvoiceElementNames.PaymentMeansNames.PaymentMandateNames.PayerFinancialAccountNames.PayerFinancialAccount)).ToList();
                        if (outerInnerTargetElements != null && outerInnerTargetElements.Count != 0)
                        {
                            outerInnerTargetElements.ForEach(payerFinancialAccount =>
                            {
                                // Reads the ID constant from the PayerFinancialAccountNames group,
                                // which is separate from the payee account's ID constant used in
                                // ValidateBasic00185.
                                IEnumerable<XElement> result = payerFinancialAccount.Elements(GetElementNameCbc(InvoiceElementNames.PaymentMeansNames.PaymentMandateNames.PayerFinancialAccountNames.ID));
                                if (result == null || result.Count() != 1)
                                {
                                    throw new XmlException("1 instance(s) of cbc:ID is mandatory.");
                                }
                            });
                        }
                    });
                }
            });
            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires exactly one cbc:Amount directly under each cac:AllowanceCharge child of target.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00215(XElement target)
        {
            // Allowance/charge elements are searched only one level below target, and when there
            // are none the method passes.
            List<XElement> targetElements = target.Elements(GetElementNameCac(InvoiceElementNames.AllowanceChargeNames.AllowanceCharge)).ToList();
            if (targetElements == null || targetElements.Count == 0)
            {
                return new BusinessResult<string>();
            }
            targetElements.ForEach(allowanceCharge =>
            {
                IEnumerable<XElement> result = allowanceCharge.Elements(GetElementNameCbc(InvoiceElementNames.AllowanceChargeNames.Amount));
                // For example, an allowance with Amount given twice yields a count of 2 and
                // throws, as does one with no Amount.
                if (result == null || result.Count() != 1)
                {
                    throw new XmlException("1 instance(s) of cbc:Amount is mandatory.");
                }
            });
            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires exactly one cac:TaxCategory in each allowance/charge.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00217(XElement target)
        {
            List<XElement> targetElements = target.Elements(GetElementNameCac(InvoiceElementNames.AllowanceChargeNames.AllowanceCharge)).ToList();
            if (targetElements == null || targetElements.Count == 0)
            {
                return new BusinessResult<string>();
            }
            targetElements.ForEach(allowanceCharge =>
            {
                // Counted with the cac helper because TaxCategory is an aggregate. The elements
                // inside it are not inspected here.
                IEnumerable<XElement> result = allowanceCharge.Elements(GetElementNameCac(InvoiceElementNames.AllowanceChargeNames.TaxCategoryNames.TaxCategory));
                if (result == null || result.Count() != 1)
                {
                    throw new XmlException("1 instance(s) of cac:TaxCategory is mandatory.");
                }
            });
            return new BusinessResult<string>();
        }

        /// <summary>
        /// Checks that the first cac:TaxCategory of each allowance/charge has exactly one cbc:ID.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00221(XElement target)
        {
            List<XElement> targetElements = target.Elements(GetElementNameCac(InvoiceElementNames.AllowanceChargeNames.AllowanceCharge)).ToList();
            if (targetElements == null || targetElements.Count == 0)
            {
                return new BusinessResult<string>();
            }
            targetElements.ForEach(allowanceCharge =>
            {
                // First() reads only the first TaxCategory, so any further TaxCategory siblings
                // are not looked at. It also expects at least one to exist, because First throws
                // InvalidOperationException on an empty sequence rather than the XmlException used
                // elsewhere.
                IEnumerable<XElement> result = allowanceCharge.Elements(GetElementNameCac(InvoiceElementNames.AllowanceChargeNames.TaxCategoryNames.TaxCategory)).First().Elements(GetElementNameCbc(InvoiceElementNames.AllowanceChargeNames.TaxCategoryNames.ID));
                if (result == null || result.Count() != 1)
                {
                    throw new XmlException("1 instance(s) of cbc:ID is mandatory.");
                }
            });
            return new BusinessResult<string>();
        }
        /// <summary>
        /// Requires exactly one cbc:TaxAmount directly under each cac:TaxTotal.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00226(XElement target)
        {
            List<XElement> targetElements = target.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxTotal)).ToList();
            if (targetElements == null || targetElements.Count == 0)
            {
                return new BusinessResult<string>();
            }
            targetElements.ForEach(taxTotal =>
            {
                // Only direct children count, so a TaxAmount inside a TaxSubtotal does not satisfy
                // this rule, and a TaxTotal holding only subtotals fails.
                IEnumerable<XElement> result = taxTotal.Elements(GetElementNameCbc(InvoiceElementNames.TaxTotalNames.TaxAmount));
                if (result == null || result.Count() != 1)
                {
                    throw new XmlException("1 instance(s) of cbc:TaxAmount is mandatory.");
                }
            });
            return new BusinessResult<string>();
        }

        /// <summary>
        /// Checks every cac:TaxSubtotal under each TaxTotal for exactly one cbc:TaxableAmount.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00228(XElement target)
        {
            List<XElement> targetElements = target.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxTotal)).ToList();
            if (targetElements == null || targetElements.Count == 0)
            {
                return new BusinessResult<string>();
            }
            targetElements.ForEach(taxTotal =>
            {
                // TaxTotal elements without subtotals are passed over, since the subtotal rules
                // apply only where a TaxSubtotal exists.
                List<XElement> innerTargetElements = taxTotal.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxSubtotal)).ToList();
                if (innerTargetElements != null && innerTargetElements.Count != 0)
                {
                    innerTargetElements.ForEach(taxSubtotal =>
                    {
                        IEnumerable<XElement> result = taxSubtotal.Elements(GetElementNameCbc(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxableAmount));
                        if (result == null || result.Count() != 1)
                        {
                            throw new XmlException("1 instance(s) of cbc:TaxableAmount is mandatory.");
                        }
                    });
                }
            });
            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires exactly one cbc:TaxAmount in each TaxSubtotal, apart from the TaxAmount check
        /// on the TaxTotal itself in ValidateBasic00226.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00229(XElement target)
        {
            List<XElement> targetElements = target.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxTotal)).ToList();
            if (targetElements == null || targetElements.Count == 0)
            {
                return new BusinessResult<string>();
            }
            targetElements.ForEach(taxTotal =>
            {
                List<XElement> innerTargetElements = taxTotal.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxSubtotal)).ToList();
                if (innerTargetElements != null && innerTargetElements.Count != 0)
                {
                    innerTargetElements.ForEach(taxSubtotal =>
                    {
                        // Uses the TaxSubtotalNames constant for TaxAmount. With a TaxTotal that
                        // has its own TaxAmount and two subtotals each holding one, both this
                        // method and ValidateBasic00226 pass.
                        IEnumerable<XElement> result = taxSubtotal.Elements(GetElementNameCbc(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxAmount));
                        if (result == null || result.Count() != 1)
                        {
                            throw new XmlException("1 instance(s) of cbc:TaxAmount is mandatory.");
                        }
                    });
                }
            });
            return new BusinessResult<string>();
        }

        /// <summary>
        /// Requires exactly one cac:TaxCategory in each TaxSubtotal.
        /// </summary>
        private static BusinessResult<string> ValidateBasic00230(XElement target)
        {
            List<XElement> targetElements = target.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxTotal)).ToList();
            if (targetElements == null || targetElements.Count == 0)
            {
                return new BusinessResult<string>();
            }
            targetElements.ForEach(taxTotal =>
            {
                List<XElement> innerTargetElements = taxTotal.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxSubtotal)).ToList();
                if (innerTargetElements != null && innerTargetElements.Count != 0)
                {
                    innerTargetElements.ForEach(taxSubtotal =>
                    {
                        // Only the category element's count is checked; its ID and contents are
                        // not examined by this method.
                        IEnumerable<XElement> result = taxSubtotal.Elements(GetElementNameCac(InvoiceElementNames.TaxTotalNames.TaxSubtotalNames.TaxCategoryNames.TaxCategory));
                        if (result == null || result.Count() != 1)
                        {
                            throw new XmlException("1 instance(s) of cac:TaxCategory is mandatory.");
                        }
                    });
                }
            });
            // As in the other checks, success returns a fresh default result, and a failure never
            // reaches this line because it is thrown instead.
            return new BusinessResult<string>();
        }

        #endregion
    }
}
