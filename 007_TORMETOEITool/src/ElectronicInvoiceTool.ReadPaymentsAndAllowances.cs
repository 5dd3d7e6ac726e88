/*
 * Reads the payment, payment-term, prepayment, document-level allowance and charge, and tax-total
 * sections of an invoice XElement into BE* business objects, with one static builder per section.
 * Each builder returns a BusinessResult. A missing required element gives a result from
 * CreateErrorResult that names that element, and a missing optional number or date falls back to
 * 0m or IntDate.Empty. CreatePaymentInstructions calls the per-PaymentMeans sub-builders and keeps
 * only their BusinessValue. CreateDocumentLevelAllowances and CreateDocumentLevelCharges read the
 * same AllowanceCharge elements and split them by ChargeIndicator. The builders share no state, so
 * they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// 電子請求書ツールクラスです。
    /// </summary>
    public partial class ElectronicInvoiceTool
    {
        #region private static メソッドの定義
        /// <summary>
        /// #2.10.2 受注者納入情報のクラスを作成します。
        /// </summary>
        private static BusinessResult<BEAddress> CreateDeliveryInformationAddress(XElement delivery)
        {
            // Builds the delivery address. DeliveryLocation, Address and the country
            // IdentificationCode are required, and each is checked in path order so the first
            // missing one is named in the error. Street, additional street, city, postal zone and
            // subentity are passed to CreateStringValue with no presence check.
            BEAddress value = new BEAddress();

            XElement deliveryLocation = GetCacElement(delivery, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.DeliveryLocation);
            // This check and the Address check below must stay in this order, because each lookup
            // uses the element found by the step before it.
            if (deliveryLocation == null)
            {
                return CreateErrorResult<BEAddress>(InvoiceElementNames.DeliveryNames.DeliveryLocationNames.DeliveryLocation);
            }
            XElement address = GetCacElement(deliveryLocation, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.Address);
            if (address == null)
            {
                return CreateErrorResult<BEAddress>(InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.Address);
            }

            value.AddressLine1 = CreateStringValue(address, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.StreetName);
            value.AddressLine2 = CreateStringValue(address, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.AdditionalStreetName);
            value.City = CreateStringValue(address, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.CityName);
            value.PostCode = CreateStringValue(address, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.PostalZone);
            value.CountrySubdivision = CreateStringValue(address, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.CountrySubentity);

            // AddressLine is optional here, and its lookup result goes straight into
            // CreateStringValue without a null check, unlike the required elements.
            XElement addressLines = GetCacElement(address, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.AddressLineNames.AddressLine);
            value.AddressLine3 = CreateStringValue(addressLines, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.AddressLineNames.Line);

            // The Country lookup is nested inside the IdentificationCode lookup. Only the result
            // of the outer GetCbcElement call is checked, and the error always names
            // IdentificationCode.
            XElement country = GetCbcElement(GetCacElement(address, InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.CountryNames.Country), InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.CountryNames.IdentificationCode);
            if (country == null)
            {
                return CreateErrorResult<BEAddress>(InvoiceElementNames.DeliveryNames.DeliveryLocationNames.AddressNames.CountryNames.IdentificationCode);
            }
            // The country code is set through SetCountryCode, and only after the required-code
            // check above has passed.
            value.SetCountryCode(CreateStringValue(country));

            return new BusinessResult<BEAddress>
            {
                BusinessValue = value
            };
        }

        /// <summary>
        /// #3.4.11 支払手段 のリストを作成します。
        /// </summary>
        private static BusinessResult<List<BEPaymentInstruction>> CreatePaymentInstructions(XElement xmlInvoice)
        {
            // Builds one BEPaymentInstruction for each PaymentMeans element that has a
            // PaymentMeansCode. The code value and its attribute text are read first, and then the
            // remittance, credit transfer, institution address, card and direct debit sub-builders
            // fill the rest from the same PaymentMeans element.
            List<BEPaymentInstruction> paymentMeans = new List<BEPaymentInstruction>();

            IEnumerable<XElement> cacPaymentMeans = GetCacElements(xmlInvoice, InvoiceElementNames.PaymentMeansNames.PaymentMeans);
            // At least one PaymentMeans element is required, otherwise the whole result is an
            // error naming PaymentMeans.
            if (cacPaymentMeans == null || cacPaymentMeans.Count() == 0) // required
            {
                return CreateErrorResult<List<BEPaymentInstruction>>(InvoiceElementNames.PaymentMeansNames.PaymentMeans);
            }

            foreach (XElement item in cacPaymentMeans)
            {
                BEPaymentInstruction paymentInstruction = new BEPaymentInstruction();

                //#3.4.11.1
                paymentInstruction.Id = CreateStringValue(item, InvoiceElementNames.PaymentMeansNames.ID);

                //#3.4.11.2
                XElement cbcPaymentMeansCode = GetCbcElement(item, InvoiceElementNames.PaymentMeansNames.PaymentMeansCode);
                // A PaymentMeans without a PaymentMeansCode is dropped silently, not reported.
                // Inside this branch each sub-builder's BusinessValue is assigned without checking
                // its Status, so a missing card account, mandate or payee account does not stop
                // the entry from being added.
                if (cbcPaymentMeansCode != null)
                {
                    //#3.4.12.2, リスト5-113
                    paymentInstruction.SetPaymentMeansCode(CreateStringValue(cbcPaymentMeansCode));
                    //#3.4.12.3, リスト5-113
                    paymentInstruction.PaymentMeansText = CreateStringAttributeValue(cbcPaymentMeansCode, InvoiceElementNames.PaymentMeansNames.PaymentMeansCodeAttributeName);

                    //#3.4.16, リスト5-114
                    paymentInstruction.RemittanceInfos = CreateRemittanceInfo(item).BusinessValue;

                    //#3.4.17～#3.4.25, リスト5-114
                    paymentInstruction.CreditTransfer = CreateCreditTransfer(item).BusinessValue;

                    //#3.4.27～#3.4.89, リスト5-114
                    paymentInstruction.FinancialInstitutionAddress = CreateFinancialInstitutionAddress(item).BusinessValue;

                    //#3.4.27～#3.4.89, リスト5-114
                    paymentInstruction.PaymentCardInfo = CreatePaymentCardInfo(item).BusinessValue;

                    //#3.4.90～#3.4.99, リスト5-114
                    paymentInstruction.DirectDebit = CreateDirectDebit(item).BusinessValue;

                    // The add sits inside the code branch, so the list holds only coded entries.
                    paymentMeans.Add(paymentInstruction);
                }
            }

            // The list can still be empty here when every PaymentMeans lacked a PaymentMeansCode.
            // In that case the method fails with the same PaymentMeans error as when there are no
            // elements at all.
            if (paymentMeans == null || paymentMeans.Count == 0) // required
            {
                return CreateErrorResult<List<BEPaymentInstruction>>(InvoiceElementNames.PaymentMeansNames.PaymentMeans);
            }
            else
            {
                return new BusinessResult<List<BEPaymentInstruction>>
                {
                    BusinessValue = paymentMeans
                };
            }
        }

        /// <summary>
        /// #3.4.16 支払情報 のリストを作成します。
        /// </summary>
        private static BusinessResult<List<BETextIdInfo>> CreateRemittanceInfo(XElement paymentMean)
        {
            // Gathers the PaymentID values of one PaymentMeans element into BETextIdInfo items,
            // each carrying only its Id.
            List<BETextIdInfo> infos = new List<BETextIdInfo>();

            IEnumerable<XElement> cbcPaymentIDs = GetCbcElements(paymentMean, InvoiceElementNames.PaymentMeansNames.PaymentID);
            // At least one PaymentID element is required.
            if (cbcPaymentIDs == null || cbcPaymentIDs.Count() == 0) // required
            {
                return CreateErrorResult<List<BETextIdInfo>>(InvoiceElementNames.PaymentMeansNames.PaymentID);
            }

            foreach (XElement cbcPaymentID in cbcPaymentIDs)
            {
                string paymentID = CreateStringValue(cbcPaymentID);
                // Null, empty and whitespace-only IDs are skipped. For example, PaymentIDs "ABC"
                // and "  " produce a single info with Id "ABC".
                if (!string.IsNullOrWhiteSpace(paymentID))
                {
                    infos.Add(new BETextIdInfo { Id = paymentID });
                }
            }

            // If every PaymentID was blank, the result is the same PaymentID error as when none
            // exist.
            if (infos == null || infos.Count == 0) // required
            {
                return CreateErrorResult<List<BETextIdInfo>>(InvoiceElementNames.PaymentMeansNames.PaymentID);
            }
            else
            {
                return new BusinessResult<List<BETextIdInfo>>
                {
                    BusinessValue = infos
                };
            }
        }

        /// <summary>
        /// #3.4.26 カード情報, #3.4.27 カード番号, #3.4.28 カード所有者名 の作成を行います。
        /// </summary>
        private static BusinessResult<BEPaymentCardInfo> CreatePaymentCardInfo(XElement paymentMean)
        {
            // Reads the card account of one PaymentMeans element. CardAccount and its primary
            // account number are required, and the holder name is optional.
            BEPaymentCardInfo value = new BEPaymentCardInfo();

            XElement cardAccount = GetCacElement(paymentMean, InvoiceElementNames.PaymentMeansNames.CardAccountNames.CardAccount);
            if (cardAccount == null)
            {
                return CreateErrorResult<BEPaymentCardInfo>(InvoiceElementNames.PaymentMeansNames.CardAccountNames.CardAccount);
            }
            XElement cbcPAN = GetCbcElement(cardAccount, InvoiceElementNames.PaymentMeansNames.CardAccountNames.PrimaryAccountNumberID);
            if (cbcPAN == null)
            {
                return CreateErrorResult<BEPaymentCardInfo>(InvoiceElementNames.PaymentMeansNames.CardAccountNames.PrimaryAccountNumberID);
            }

            // The number is taken from the already checked element, while HolderName is looked up
            // by name under CardAccount with no presence check.
            value.PrimaryAccountNumber = CreateStringValue(cbcPAN);
            value.HolderName = CreateStringValue(cardAccount, InvoiceElementNames.PaymentMeansNames.CardAccountNames.HolderName);

            return new BusinessResult<BEPaymentCardInfo>
            {
                BusinessValue = value
            };
        }

        /// <summary>
        /// #3.4.17 振込情報, #3.4.18 口座情報, #3.4.27 金融機関口座情報 の作成を行います。
        /// </summary>
        private static BusinessResult<BECreditTransfer> CreateCreditTransfer(XElement paymentMean)
        {
            // PayeeFinancialAccount and its ID are required and are checked before the rest is
            // read. The ID string is then split into bank code, branch code, account type and
            // account number by the regex helpers below.
            XElement cacPayeeFinancialAccount = GetCacElement(paymentMean, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.PayeeFinancialAccount);
            if (cacPayeeFinancialAccount == null)
            {
                return CreateErrorResult<BECreditTransfer>(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.PayeeFinancialAccount);
            }

            BECreditTransfer value = new BECreditTransfer();

            XElement cbcID = GetCbcElement(cacPayeeFinancialAccount, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.ID);
            if (cbcID == null)
            {
                return CreateErrorResult<BECreditTransfer>(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.ID);
            }

            #region #3.4.17.2, #3.1.8.3, #3.1.8.4, #3.1.8.5, #3.1.8.6 口座情報ID, 銀行コード, 支店コード, 口座種類コード, 口座番号の作成を行います。
            // Example trace for the id "0001:123:1:1234567": BankCode is "0001", BankBranchCode is
            // "123", AccountType is (AccountType)1 and AccountNumber is "1234567". An id with none
            // of these shapes gives empty strings and AccountType.Other.
            string id = CreateStringValue(cbcID);
            value.BankCode = GetBankCode(id);
            value.BankBranchCode = GetBankBranchCode(id);
            value.AccountType = GetAccountType(id);
            value.AccountNumber = GetAccountNumber(id);
            #endregion

            #region #3.4.17.3
            // The account name is optional.
            value.PaymentAccountName = CreateStringValue(cacPayeeFinancialAccount, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.Name);
            #endregion

            #region #3.4.17.5, #3.4.22 支払サービスプロバイダID, 支払サービスプロバイダの作成を行います。
            // FinancialInstitutionBranch is optional, and its lookup result is passed to
            // CreateStringValue unchecked to read the provider ID.
            XElement cacFinancial = GetCacElement(cacPayeeFinancialAccount, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.FinancialInstitutionBranch);
            value.PaymentServiceProviderId = CreateStringValue(cacFinancial, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.ID);
            #endregion

            return new BusinessResult<BECreditTransfer>
            {
                BusinessValue = value
            };
        }

        /// <summary>
        /// 銀行コードを抽出します。
        /// </summary>
        private static string GetBankCode(string id)
        {
            // The ^ anchors the match to the start, so only four digits followed by a colon at the
            // very beginning count. ExtractStringValue then strips the colon, so "0001:123:..."
            // gives "0001", and "X0001:..." gives an empty string.
            return ExtractStringValue(id, "^\\d\\d\\d\\d:");
        }

        /// <summary>
        /// 銀行支店コードを抽出します。
        /// </summary>
        private static string GetBankBranchCode(string id)
        {
            // This pattern is not anchored, so any three digits between two colons match. Matches
            // are concatenated, and each one consumes its trailing colon, so "0001:123:456:"
            // yields only "123", while "0001:123::456:" yields "123456".
            return ExtractStringValue(id, ":\\d\\d\\d:");
        }

        /// <summary>
        /// 口座の種類コードを抽出します。
        /// </summary>
        private static AccountType GetAccountType(string id)
        {
            int value;
            // ExtractStringValue returns an empty string when nothing matches, TryParse then
            // fails, and the result is AccountType.Other. A matched single digit is cast directly,
            // whether or not AccountType names that value.
            if (!int.TryParse(ExtractStringValue(id, ":\\d:"), out value))
            {
                return AccountType.Other;
            }
            return (AccountType)value;
        }

        /// <summary>
        /// 口座番号値を抽出します。
        /// </summary>
        private static string GetAccountNumber(string id)
        {
            // A colon followed by seven digits, with no end bound. ":12345678" therefore gives
            // "1234567", and a six-digit segment gives an empty string.
            return ExtractStringValue(id, ":\\d\\d\\d\\d\\d\\d\\d");
        }

        /// <summary>
        /// コロンを抜いた連続値を抽出します。
        /// </summary>
        private static string ExtractStringValue(string target, string pattern)
        {
            // Null or whitespace input returns an empty string before any regex is built.
            if (string.IsNullOrWhiteSpace(target))
            {
                return string.Empty;
            }

            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);

            string value = string.Empty;
            // Concatenates every non-overlapping match in order, then removes all colons from the
            // joined text. When there is no match the result stays empty.
            if (regex.IsMatch(target))
            {
                for (System.Text.RegularExpressions.Match m = regex.Match(target); m.Success; m = m.NextMatch())
                {
                    value += m.Value;
                }
                value = value.Replace(":", "");
            }

            return value;
        }

        /// <summary>
        /// #3.4.27 金融機関口座情報, #3.1.7 住所 のを作成を行います。
        /// </summary>
        private static BusinessResult<BEAddress> CreateFinancialInstitutionAddress(XElement paymentMean)
        {
            // Reads the postal address of the payee's financial institution branch. PostalAddress
            // is required, and every field below it, including the country code, is optional.
            BEAddress value = new BEAddress();

            // The postal address is looked up under the FinancialInstitutionBranch element of the
            // payee financial account.
            XElement cacPayeeAccount = GetCacElement(paymentMean, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.PayeeFinancialAccount);
            // The conditional chain never calls GetCacElement with a null parent. A missing
            // account, branch or postal address all end in the same PostalAddress error.
            XElement cacBranch = (cacPayeeAccount == null) ? null : GetCacElement(cacPayeeAccount, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.FinancialInstitutionBranch);
            XElement acaPostalAddress = (cacBranch == null) ? null : GetCacElement(cacBranch, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.PostalAddress);
            if (acaPostalAddress == null)
            {
                return CreateErrorResult<BEAddress>(InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.PostalAddress);
            }
            value.AddressLine1 = CreateStringValue(acaPostalAddress, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.StreetName);
            value.AddressLine2 = CreateStringValue(acaPostalAddress, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.AdditionalStreetName);
            value.City = CreateStringValue(acaPostalAddress, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.CityName);
            value.PostCode = CreateStringValue(acaPostalAddress, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.PostalZone);
            value.CountrySubdivision = CreateStringValue(acaPostalAddress, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.CountrySubentity);

            // AddressLine and Country are passed to CreateStringValue unchecked, so unlike the
            // delivery address the country code is not required here.
            XElement acaAddressLine = GetCacElement(acaPostalAddress, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.AddressLineNames.AddressLine);
            value.AddressLine3 = CreateStringValue(acaAddressLine, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.AddressLineNames.Line);
            XElement acaCountry = GetCacElement(acaPostalAddress, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.CountryNames.Country);
            value.SetCountryCode(CreateStringValue(acaCountry, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.CountryNames.IdentificationCode));

            return new BusinessResult<BEAddress>
            {
                BusinessValue = value
            };
        }

        /// <summary>
        /// #3.4.90 口座振替情報 のを作成を行います。
        /// </summary>
        private static BusinessResult<BEDirectDebit> CreateDirectDebit(XElement paymentMean)
        {
            // Reads the direct debit data. PaymentMandate is required, while the mandate ID and
            // the payer account ID are optional.
            BEDirectDebit value = new BEDirectDebit();

            XElement cacPaymentMandat = GetCacElement(paymentMean, InvoiceElementNames.PaymentMeansNames.PaymentMandateNames.PaymentMandate);
            if (cacPaymentMandat == null)
            {
                return CreateErrorResult<BEDirectDebit>(InvoiceElementNames.PaymentMeansNames.PaymentMandateNames.PaymentMandate);
            }
            value.MandateReferenceId = CreateStringValue(cacPaymentMandat, InvoiceElementNames.PaymentMeansNames.PaymentMandateNames.ID);
            // PayerFinancialAccount is not checked for presence before its ID is read.
            XElement cacPayerFinancialAccount = GetCacElement(cacPaymentMandat, InvoiceElementNames.PaymentMeansNames.PaymentMandateNames.PayerFinancialAccountNames.PayerFinancialAccount);
            value.DebitedAccountId = CreateStringValue(cacPayerFinancialAccount, InvoiceElementNames.PaymentMeansNames.PaymentMandateNames.PayerFinancialAccountNames.ID);

            return new BusinessResult<BEDirectDebit>
            {
                BusinessValue = value
            };
        }

        /// <summary>
        /// #3.5.3 支払条件のリストを作成します。 (#3.5.4～#3.5.6)
        /// </summary>
        private static BusinessResult<List<BEInvoiceTerm>> CreateInvoiceTerms(XElement xmlInvoice)
        {
            // Builds one BEInvoiceTerm for each PaymentTerms element. Every element yields a term,
            // and missing fields fall back to defaults.
            List<BEInvoiceTerm> terms = new List<BEInvoiceTerm>();

            IEnumerable<XElement> invoiceTerms = GetCacElements(xmlInvoice, InvoiceElementNames.PaymentTermsNames.PaymentTerms);
            // The marker says not required, yet an invoice without PaymentTerms still gets an
            // error result naming PaymentTerms.
            if (invoiceTerms == null || invoiceTerms.Count() == 0) // not required
            {
                #region 支払条件情報が存在しない場合
                return CreateErrorResult<List<BEInvoiceTerm>>(InvoiceElementNames.PaymentTermsNames.PaymentTerms);
                #endregion
            }

            foreach (XElement item in invoiceTerms)
            {
                BEInvoiceTerm term = new BEInvoiceTerm();

                //#5.4.8, リスト6-25 既定の数値, 支払条件に結合します。
                term.TermsPaymentInstructionsId = CreateStringValue(item, InvoiceElementNames.PaymentTermsNames.PaymentMeansID);

                //#5.4.8, リスト6-25
                term.PaymentTerms = CreateStringValue(item, InvoiceElementNames.PaymentTermsNames.Note);

                //#5.4.8, リスト6-25
                BusinessResult<decimal> amount = CreateDecimalValue(item, InvoiceElementNames.PaymentTermsNames.Amount, false);
                // The amount is read with the required flag false. Any non-Normal status stores
                // 0m, so a missing amount and an unparsable amount look the same.
                term.TermsAmount = (amount.Status == BusinessStatus.Normal) ? amount.BusinessValue : 0m;

                //#5.4.8, リスト6-25
                BusinessResult<IntDate> dueDate = CreateIntDateValue(item, InvoiceElementNames.PaymentTermsNames.InstallmentDueDate, false);
                // The due date falls back to IntDate.Empty in the same way.
                term.TermsInstallmentDueDate = (dueDate.Status == BusinessStatus.Normal) ? dueDate.BusinessValue : IntDate.Empty;

                // No term is filtered out, so the list has as many entries as there are
                // PaymentTerms elements.
                terms.Add(term);
            }

            if (terms == null || terms.Count == 0) // not required
            {
                return CreateErrorResult<List<BEInvoiceTerm>>(InvoiceElementNames.PaymentTermsNames.PaymentTerms);
            }
            else
            {
                return new BusinessResult<List<BEInvoiceTerm>>
                {
                    BusinessValue = terms
                };
            }
        }

        /// <summary>
        /// #3.5.9 前払金額のリストを作成します。
        /// </summary>
        private static BusinessResult<List<BEPaidAmount>> CreatePaidAmounts(XElement xmlInvoice)
        {
            // Builds one BEPaidAmount for each PrepaidPayment element. PaidAmount is required,
            // while the ID and the received date are optional.
            List<BEPaidAmount> paidAmounts = new List<BEPaidAmount>();

            IEnumerable<XElement> prePaidPayments = GetCacElements(xmlInvoice, InvoiceElementNames.PrepaidPaymentNames.PrepaidPayment);
            // At least one PrepaidPayment element is required.
            if (prePaidPayments == null || prePaidPayments.Count() == 0)
            {
                return CreateErrorResult<List<BEPaidAmount>>(InvoiceElementNames.PrepaidPaymentNames.PrepaidPayment);
            }

            foreach (XElement item in prePaidPayments)
            {
                BEPaidAmount paidAmount = new BEPaidAmount();

                paidAmount.Id = CreateStringValue(item, InvoiceElementNames.PrepaidPaymentNames.ID); //#3.5.18.1

                BusinessResult<decimal> paidAmountValue = CreateDecimalValue(item, InvoiceElementNames.PrepaidPaymentNames.PaidAmount, true); //#3.5.18.2
                // The first entry with a missing or bad PaidAmount aborts the whole list, and its
                // failed result is passed on to CreateErrorResult. Entries already built are
                // discarded, unlike the allowance and charge builders, which skip bad entries.
                if (paidAmountValue.Status != BusinessStatus.Normal)
                {
                    return CreateErrorResult<List<BEPaidAmount>>(paidAmountValue);
                }
                paidAmount.PaidAmount = paidAmountValue.BusinessValue;

                BusinessResult<IntDate> dateValue = CreateIntDateValue(item, InvoiceElementNames.PrepaidPaymentNames.ReceivedDate, false); //#3.5.18.3
                // The received date falls back to IntDate.Empty when it is absent or unreadable.
                paidAmount.DebitedToTheInvoiceDate = (dateValue.Status == BusinessStatus.Normal) ? dateValue.BusinessValue : IntDate.Empty;

                paidAmounts.Add(paidAmount);
            }

            if (paidAmounts == null || paidAmounts.Count == 0)
            {
                return CreateErrorResult<List<BEPaidAmount>>(InvoiceElementNames.PrepaidPaymentNames.PrepaidPayment);
            }
            else
            {
                return new BusinessResult<List<BEPaidAmount>>
                {
                    BusinessValue = paidAmounts
                };
            }
        }

        /// <summary>
        /// #3.5.11 請求書レベルの値引きを作成します。　
        /// </summary>
        private static BusinessResult<List<BEDocumentLevelAllowanceOrCharge>> CreateDocumentLevelAllowances(XElement xmlInvoice)
        {
            // Collects document-level allowances, meaning AllowanceCharge elements whose
            // ChargeIndicator parses as false. CreateDocumentLevelCharges repeats this logic for
            // true, so a change to one usually needs the same change in the other.
            List<BEDocumentLevelAllowanceOrCharge> allowanceOrCharges = new List<BEDocumentLevelAllowanceOrCharge>();

            IEnumerable<XElement> cacAllowanceCharges = GetCacElements(xmlInvoice, InvoiceElementNames.AllowanceChargeNames.AllowanceCharge);
            if (cacAllowanceCharges == null || cacAllowanceCharges.Count() == 0)
            {
                return CreateErrorResult<List<BEDocumentLevelAllowanceOrCharge>>(InvoiceElementNames.AllowanceChargeNames.AllowanceCharge);
            }

            foreach (XElement item in cacAllowanceCharges)
            {
                #region #3.5.28 割引フラグが存在するかどうか
                XElement cbcChargeIndicator = GetCbcElement(item, InvoiceElementNames.AllowanceChargeNames.ChargeIndicator);
                bool allowanceFlog;
                // bool.TryParse accepts "true" and "false" regardless of case and surrounding
                // whitespace. An indicator that is missing, "0" or "1" places the element in
                // neither the allowance list nor the charge list.
                if (cbcChargeIndicator != null && bool.TryParse(cbcChargeIndicator.Value, out allowanceFlog) && !allowanceFlog)
                #endregion
                {
                    BEDocumentLevelAllowanceOrCharge allowanceOrCharge = new BEDocumentLevelAllowanceOrCharge();

                    BusinessResult<decimal> amountValue = CreateDecimalValue(item, InvoiceElementNames.AllowanceChargeNames.Amount, true); ; //#3.5.29
                    // A missing or invalid Amount skips this entry and moves on to the next.
                    if (amountValue.Status != BusinessStatus.Normal)
                    {
                        continue;
                    }
                    allowanceOrCharge.Amount = amountValue.BusinessValue;

                    BusinessResult<decimal> baseAmountValue = CreateDecimalValue(item, InvoiceElementNames.AllowanceChargeNames.BaseAmount, false); ; //#3.5.30
                    // The base amount and the multiplier both default to 0m when absent or
                    // unreadable.
                    allowanceOrCharge.BaseAmount = (baseAmountValue.Status == BusinessStatus.Normal) ? baseAmountValue.BusinessValue : 0m;

                    BusinessResult<decimal> percentValue = CreateDecimalValue(item, InvoiceElementNames.AllowanceChargeNames.MultiplierFactorNumeric, false); ; //3.5.32
                    allowanceOrCharge.Percentage = (percentValue.Status == BusinessStatus.Normal) ? percentValue.BusinessValue : 0m;

                    allowanceOrCharge.Reason = CreateStringValue(item, InvoiceElementNames.AllowanceChargeNames.AllowanceChargeReason); //#3.5.33
                    // The reason code is passed to SetReasonTypeCode as a string.
                    allowanceOrCharge.SetReasonTypeCode(CreateStringValue(item, InvoiceElementNames.AllowanceChargeNames.AllowanceChargeReasonCode)); //3.5.34

                    XElement cacTaxCategory = GetCacElement(item, InvoiceElementNames.AllowanceChargeNames.TaxCategoryNames.TaxCategory);
                    // The TaxCategory lookup result is not checked. Its ID is converted by
                    // EInvoiceEnumTool.GetEInvoiceTAXCategory, and the Status of that conversion
                    // decides whether the entry is kept.
                    BusinessResult<EInvoiceTAXCategory> taxValue = EInvoiceEnumTool.GetEInvoiceTAXCategory(CreateStringValue(cacTaxCategory, InvoiceElementNames.AllowanceChargeNames.TaxCategoryNames.ID));
                    // With a recognised category the tax rate is read, defaulting to 0m. With an
                    // unrecognised one, the else branch skips the whole entry.
                    if (taxValue.Status == BusinessStatus.Normal)
                    {
                        allowanceOrCharge.TAXCategory = taxValue.BusinessValue; // #3.5.35

                        BusinessResult<decimal> taxRateValue = CreateDecimalValue(cacTaxCategory, InvoiceElementNames.AllowanceChargeNames.TaxCategoryNames.Percent, false);//#3.5.35.3
                        allowanceOrCharge.TAXRate = (taxRateValue.Status == BusinessStatus.Normal) ? taxRateValue.BusinessValue : 0m;
                    }
                    else
                    {
                        continue;
                    }

                    allowanceOrCharges.Add(allowanceOrCharge);
                }
            }

            // The list is empty when every element was filtered out by indicator, amount or tax
            // category. That returns the same AllowanceCharge error as having no elements at all.
            if (allowanceOrCharges == null || allowanceOrCharges.Count == 0)
            {
                return CreateErrorResult<List<BEDocumentLevelAllowanceOrCharge>>(InvoiceElementNames.AllowanceChargeNames.AllowanceCharge);
            }
            else
            {
                return new BusinessResult<List<BEDocumentLevelAllowanceOrCharge>>
                {
                    BusinessValue = allowanceOrCharges
                };
            }
        }

        /// <summary>
        /// #3.5.11 請求書レベルの割増を作成します。　
        /// </summary>
        private static BusinessResult<List<BEDocumentLevelAllowanceOrCharge>> CreateDocumentLevelCharges(XElement xmlInvoice)
        {
            // Collects document-level charges, meaning AllowanceCharge elements whose
            // ChargeIndicator parses as true. The filtering, defaults and skipping rules mirror
            // CreateDocumentLevelAllowances.
            List<BEDocumentLevelAllowanceOrCharge> allowanceOrCharges = new List<BEDocumentLevelAllowanceOrCharge>();

            IEnumerable<XElement> cacAllowanceCharges = GetCacElements(xmlInvoice, InvoiceElementNames.AllowanceChargeNames.AllowanceCharge);
            if (cacAllowanceCharges == null || cacAllowanceCharges.Count() == 0)
            {
                return CreateErrorResult<List<BEDocumentLevelAllowanceOrCharge>>(InvoiceElementNames.AllowanceChargeNames.AllowanceCharge);
            }

            foreach (XElement item in cacAllowanceCharges)
            {
                #region #3.5.28 割増フラグが存在するかどうか
                XElement cbcChargeIndicator = GetCbcElement(item, InvoiceElementNames.AllowanceChargeNames.ChargeIndicator);
                bool allowanceFlog;
                // Only an indicator that parses as true is taken. A false, missing or unparsable
                // indicator leaves the element out.
                if (cbcChargeIndicator != null && bool.TryParse(cbcChargeIndicator.Value, out allowanceFlog) && allowanceFlog)
                #endregion
                {
                    BEDocumentLevelAllowanceOrCharge allowanceOrCharge = new BEDocumentLevelAllowanceOrCharge();

                    BusinessResult<decimal> amountValue = CreateDecimalValue(item, InvoiceElementNames.AllowanceChargeNames.Amount, true); ; //#3.5.29
                    // A missing or invalid Amount skips the entry.
                    if (amountValue.Status != BusinessStatus.Normal)
                    {
                        continue;
                    }
                    allowanceOrCharge.Amount = amountValue.BusinessValue;

                    BusinessResult<decimal> baseAmountValue = CreateDecimalValue(item, InvoiceElementNames.AllowanceChargeNames.BaseAmount, false); ; //#3.5.30
                    allowanceOrCharge.BaseAmount = (baseAmountValue.Status == BusinessStatus.Normal) ? baseAmountValue.BusinessValue : 0m;

                    BusinessResult<decimal> percentValue = CreateDecimalValue(item, InvoiceElementNames.AllowanceChargeNames.MultiplierFactorNumeric, false); ; //3.5.32
                    allowanceOrCharge.Percentage = (percentValue.Status == BusinessStatus.Normal) ? percentValue.BusinessValue : 0m;

                    allowanceOrCharge.Reason = CreateStringValue(item, InvoiceElementNames.AllowanceChargeNames.AllowanceChargeReason); //#3.5.33
                    allowanceOrCharge.SetReasonTypeCode(CreateStringValue(item, InvoiceElementNames.AllowanceChargeNames.AllowanceChargeReasonCode)); //3.5.34

                    XElement cacTaxCategory = GetCacElement(item, InvoiceElementNames.AllowanceChargeNames.TaxCategoryNames.TaxCategory);
                    BusinessResult<EInvoiceTAXCategory> taxValue = EInvoiceEnumTool.GetEInvoiceTAXCategory(CreateStringValue(cacTaxCategory, InvoiceElementNames.AllowanceChargeNames.TaxCategoryNames.ID));
                    // An unrecognised tax category skips the entry, and a missing rate becomes 0m.
                    if (taxValue.Status == BusinessStatus.Normal)
                    {
                        allowanceOrCharge.TAXCategory = taxValue.BusinessValue; // #3.5.35

                        BusinessResult<decimal> taxRateValue = CreateDecimalValue(cacTaxCategory, InvoiceElementNames.AllowanceChargeNames.TaxCategoryNames.Percent, false);//#3.5.35.3
                        allowanceOrCharge.TAXRate = (taxRateValue.Status == BusinessStatus.Normal) ? taxRateValue.BusinessValue : 0m;
                    }
                    else
                    {
                        continue;
                    }

                    allowanceOrCharges.Add(allowanceOrCharge);
                }
            }

            // Fails with the AllowanceCharge error when no charge survived the filters.
            if (allowanceOrCharges == null || allowanceOrCharges.Count == 0)
            {
                return CreateErrorResult<List<BEDocumentLevelAllowanceOrCharge>>(InvoiceElementNames.AllowanceChargeNames.AllowanceCharge);
            }
            else
            {
                return new BusinessResult<List<BEDocumentLevelAllowanceOrCharge>>
                {
                    BusinessValue = allowanceOrCharges
                };
            }
        }

        /// <summary>
        /// #3.5.36, リスト5-253 ～ #3.5.43, リスト5-269を作成します。
        /// </summary>
        private static BusinessResult<BEDocumentTotalInTaxAccountingCurrency> CreateTaxInNationalCurrency(XElement xmlInvoice)
        {
            // Reads the invoice-level tax total in the tax accounting currency. The TaxTotal
            // element is required, and its tax breakdown list must build successfully.
            BEDocumentTotalInTaxAccountingCurrency value = new BEDocumentTotalInTaxAccountingCurrency();

            XElement cacInvoiceTaxTotal = GetCacElement(xmlInvoice, InvoiceElementNames.TaxTotalNames.TaxTotal);
            if (cacInvoiceTaxTotal == null)
            {
                return CreateErrorResult<BEDocumentTotalInTaxAccountingCurrency>(InvoiceElementNames.TaxTotalNames.TaxTotal);
            }

            // TaxAmount is optional and falls back to 0m.
            BusinessResult<decimal> taxAmountValue = CreateDecimalValue(cacInvoiceTaxTotal, InvoiceElementNames.TaxTotalNames.TaxAmount, false);
            value.InvoiceTaxTotal = (taxAmountValue.Status == BusinessStatus.Normal) ? taxAmountValue.BusinessValue : 0m;

            BusinessResult<List<BETaxBreakdownInTaxAccountingCurrency>> taxBreakdownValue = CreateTaxBreakdownInTaxAccountingCurrency(cacInvoiceTaxTotal);
            // A failed breakdown is passed on through CreateErrorResult, so the whole tax total
            // fails even when the tax amount was read.
            if (taxBreakdownValue.Status != BusinessStatus.Normal)
            {
                return CreateErrorResult<BEDocumentTotalInTaxAccountingCurrency>(taxBreakdownValue);
            }
            value.TaxBreakdowns = taxBreakdownValue.BusinessValue;

            return new BusinessResult<BEDocumentTotalInTaxAccountingCurrency>
            {
                BusinessValue = value
            };
        }
        #endregion // End of private static メソッドの定義
    }
}
