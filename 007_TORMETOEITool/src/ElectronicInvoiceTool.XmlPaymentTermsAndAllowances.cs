/*
 * Builds the payment-related parts of an electronic invoice as XML elements: the payee bank
 * account identifier, the financial institution branch with its postal address, the payment
 * mandate, payment terms, prepaid payments and document-level allowances or charges. Each leaf
 * builder reads one optional field from a business entity. It returns a filled cbc element when
 * the field has a value, or an empty placeholder when the field is null, blank, an unset enum
 * value, a zero amount or an empty date. Container builders build a gating child first; when that
 * child comes back empty, they return an empty cac placeholder for the whole group and skip
 * building the other children. List builders return one element per source item, or a single empty
 * placeholder when the source list is null or empty. The allowance-charge path passes
 * BusinessResult values along, so the first failing item ends the whole list.
 */
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.DotCom.Enums;
using TORMETO.DotCom.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace TORMETO.EITool
{
    public partial class ElectronicInvoiceTool
    {
        #region 銀行口座IDの生成
        /// <summary>
        /// 銀行から付与されている銀行口座IDを生成します。
        /// </summary>
        /// <param name="target">クレジットトランスファー</param>
        /// <returns>銀行から付与されている銀行口座ID</returns>
        private static string CreatePaymentAccountId(BECreditTransfer target)
        {
            // Joins four parts with colons: bank code, branch code, the numeric value of the
            // account type enum, and account number. The three text parts are passed to
            // StringTool.PadLeft with widths 4, 3 and 7 and '0' as the fill character. If that
            // call left-fills to the width, bank code "1", branch "23", an account type whose
            // value is 1 and account number "12345" give "0001:023:1:0012345". target is
            // dereferenced without a null check, so it must not be null. The enum part is not
            // padded, so its width follows its value.
            return $"{StringTool.PadLeft(target.BankCode, 4, '0')}" +
                   $":{StringTool.PadLeft(target.BankBranchCode, 3, '0')}" +
                   $":{(int)target.AccountType}" +
                   $":{StringTool.PadLeft(target.AccountNumber, 7, '0')}";
        }
        #endregion

        #region 支払口座情報

        #region スキーマ識別子属性の生成
        /// <summary>
        /// スキーマ識別子属性を生成します。
        /// </summary>
        /// <param name="target">クレジットトランスファー</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>スキーマ識別子属性</returns>
        private static InvoiceXmlAttribute CreatePayeeFinancialAccountIdAttributeSchemeID(BECreditTransfer target, XmlDocument xmlDocument)
        {
            //不要
            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.IDAttributeSchemeID, "");
        }
        #endregion

        #region 支払除座名の生成
        /// <summary>
        /// 支払除座名を生成します。
        /// </summary>
        /// <param name="target">クレジットトランスファー</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>支払除座名</returns>
        private static InvoiceXmlElement CreatePayeeFinancialAccountName(BECreditTransfer target, XmlDocument xmlDocument)
        {
            //任意
            if (string.IsNullOrWhiteSpace(target?.PaymentAccountName))
            {
                // A null target, a null name and a name made only of whitespace all end up here. A
                // name of spaces is therefore treated as absent and gives the empty placeholder,
                // not an element with blank text.
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.Name);
            }
            else
            {
                // The name is passed as stored; the whitespace check above does not trim it, so
                // leading or trailing spaces reach the element text.
                return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.Name, target.PaymentAccountName);
            }
        }
        #endregion

        #region ファイナンシャル·インスティテュートブランチの生成
        /// <summary>
        /// ファイナンシャル·インスティテュートブランチを生成します。
        /// </summary>
        /// <param name="target">電子インボイス</param>
        /// <param name="paymentInstruction">支払指示</param>
        /// <param name="creditTransfer">クレジットトランスファ</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>ファイナンシャル·インスティテュートブランチ</returns>
        private static InvoiceXmlElement CreateFinancialInstitutionBranch(BEElectronicInvoice target, BEPaymentInstruction paymentInstruction, BECreditTransfer creditTransfer, XmlDocument xmlDocument)
        {
            // The branch ID is built first because it decides whether the branch exists at all;
            // the postal address is built only once an ID is present.
            InvoiceXmlElement financialInstitutionBranchId = CreateFinancialInstitutionBranchId(creditTransfer, xmlDocument);
            // When no payment service provider ID is set, the branch becomes an empty placeholder.
            // Any financial institution address on the payment instruction is then ignored, even
            // if it is filled in.
            if (financialInstitutionBranchId.IsEmptyElement)
            {
                //省略可能な要素の為、全て要素が空のインスタンスを戻します。
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.FinancialInstitutionBranch);
            }

            InvoiceXmlElement financialInstitutionBranch = CreateXmlCacElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.FinancialInstitutionBranch);
            // Within this group, only the ID is appended with true; the address below is passed
            // false.
            financialInstitutionBranch.AppendCbcChild(financialInstitutionBranchId, true);
            // The address can itself come back as an empty placeholder when no country is usable.
            // It is still handed to AppendCacChild, with false.
            financialInstitutionBranch.AppendCacChild(CreateFinancialAddress(target, paymentInstruction, xmlDocument), false);

            return financialInstitutionBranch;
        }
        #endregion

        #region ファイナンシャル·インスティテュートブランチ IDの生成
        /// <summary>
        /// ファイナンシャル·インスティテュートブランチ IDを生成します。
        /// </summary>
        /// <param name="target">クレジットトランスファー</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>ファイナンシャル·インスティテュートブランチ ID</returns>
        private static InvoiceXmlElement CreateFinancialInstitutionBranchId(BECreditTransfer target, XmlDocument xmlDocument)
        {
            //任意
            if (string.IsNullOrWhiteSpace(target?.PaymentServiceProviderId))
            {
                // PaymentServiceProviderId is the only source of the branch ID. Leaving it blank
                // makes CreateFinancialInstitutionBranch collapse the whole branch, address
                // included.
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.ID);
            }
            else
            {
                // The provider ID is written as stored, without padding or trimming.
                return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.ID, target.PaymentServiceProviderId);
            }
        }
        #endregion

        #region ファイナンシャル·アドレスの生成
        /// <summary>
        /// ファイナンシャル·アドレスを生成します。
        /// </summary>
        /// <param name="target">電子インボイス</param>
        /// <param name="paymentInstruction">支払指示</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>ファイナンシャル·アドレス</returns>
        private static InvoiceXmlElement CreateFinancialAddress(BEElectronicInvoice target, BEPaymentInstruction paymentInstruction, XmlDocument xmlDocument)
        {
            // Country decides whether the postal address exists, so it is built before the other
            // address parts.
            InvoiceXmlElement country = CreateFinancialCountry(target, paymentInstruction, xmlDocument);
            // With no usable country, the street, city, postal zone, subdivision and address line
            // are dropped together with it, even when the payment instruction holds them.
            if (country.IsEmptyElement)
            {
                //省略可能な要素の為、全て要素が空のインスタンスを戻します。
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.PostalAddress);
            }
            
            // Children are appended in this sequence: street, additional street, city, postal
            // zone, subdivision, address line, then country. A new field should be added at the
            // position it needs in that sequence.
            InvoiceXmlElement address = CreateXmlCacElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.PostalAddress);
            address.AppendCbcChild(CreateFinancialStreetName(paymentInstruction, xmlDocument), false);
            address.AppendCbcChild(CreateFinancialAdditionalStreetName(paymentInstruction, xmlDocument), false);
            address.AppendCbcChild(CreateFinancialCityName(paymentInstruction, xmlDocument), false);
            address.AppendCbcChild(CreateFinancialPostalZone(paymentInstruction, xmlDocument), false);
            address.AppendCbcChild(CreateFinancialCountrySubentity(paymentInstruction, xmlDocument), false);
            address.AppendCacChild(CreateFinancialAddressLine(target, paymentInstruction, xmlDocument), false);
            // Country is the only child here appended with true. It reuses the instance built and
            // checked at the start, so the country code is built once per address.
            address.AppendCacChild(country, true);

            return address;
        }
        #endregion

        #region ファイナンシャルストリートネームの生成
        /// <summary>
        /// ファイナンシャル·ストリートネームを生成します。
        /// </summary>
        /// <param name="target">支払指示</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>ファイナンシャル·ストリートネーム</returns>
        private static InvoiceXmlElement CreateFinancialStreetName(BEPaymentInstruction target, XmlDocument xmlDocument)
        {
            //条件付き
            if (string.IsNullOrWhiteSpace(target?.FinancialInstitutionAddress?.AddressLine1))
            {
                // The street name comes from AddressLine1 of the financial institution address.
                // Through the null-conditional chain, a null payment instruction and a null
                // address both give the empty placeholder.
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.StreetName);
            }
            else
            {
                // The value is read again through the full property path; the check above has
                // already proved both objects non-null.
                return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.StreetName, target.FinancialInstitutionAddress.AddressLine1);
            }
        }
        #endregion

        #region ファイナンシャルアデショナルストリートネームの生成
        /// <summary>
        /// ファイナンシャル·アデショナルストリートネームを生成します。
        /// </summary>
        /// <param name="target">支払指示</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>ファイナンシャル·アデショナルストリートネーム</returns>
        private static InvoiceXmlElement CreateFinancialAdditionalStreetName(BEPaymentInstruction target, XmlDocument xmlDocument)
        {
            //任意
            if (string.IsNullOrWhiteSpace(target?.FinancialInstitutionAddress?.AddressLine2))
            {
                // AddressLine2 feeds the additional street name, with the same null and whitespace
                // handling as AddressLine1.
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.AdditionalStreetName);
            }
            else
            {
                return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.AdditionalStreetName, target.FinancialInstitutionAddress.AddressLine2);
            }
        }
        #endregion

        #region ファイナンシャルシティーネームの生成
        /// <summary>
        /// ファイナンシャル·シティーネームを生成します。
        /// </summary>
        /// <param name="target">支払指示</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>ファイナンシャル·シティーネーム</returns>
        private static InvoiceXmlElement CreateFinancialCityName(BEPaymentInstruction target, XmlDocument xmlDocument)
        {
            //任意
            if (string.IsNullOrWhiteSpace(target?.FinancialInstitutionAddress?.City))
            {
                // City gives CityName; a blank or missing city gives only the empty placeholder
                // and does not affect the other address parts.
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.CityName);
            }
            else
            {
                return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.CityName, target.FinancialInstitutionAddress.City);
            }
        }
        #endregion

        #region ファイナンシャルポストコードの生成
        /// <summary>
        /// ファイナンシャル·ポストコードを生成します。
        /// </summary>
        /// <param name="target">支払指示</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>ファイナンシャル·ポストコード</returns>
        private static InvoiceXmlElement CreateFinancialPostalZone(BEPaymentInstruction target, XmlDocument xmlDocument)
        {
            //任意
            if (string.IsNullOrWhiteSpace(target?.FinancialInstitutionAddress?.PostCode))
            {
                // PostCode is written as text exactly as stored, so any separators in it pass
                // through unchanged.
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.PostalZone);
            }
            else
            {
                return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.PostalZone, target.FinancialInstitutionAddress.PostCode);
            }
        }
        #endregion

        #region ファイナンシャルカントリーシブディビジョンネームの生成
        /// <summary>
        /// ファイナンシャル·カントリーシブディビジョンネームを生成します。
        /// </summary>
        /// <param name="target">支払指示</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>ファイナンシャル·カントリーシブディビジョンネーム</returns>
        private static InvoiceXmlElement CreateFinancialCountrySubentity(BEPaymentInstruction target, XmlDocument xmlDocument)
        {
            //任意
            if (string.IsNullOrWhiteSpace(target?.FinancialInstitutionAddress?.CountrySubdivision))
            {
                // CountrySubdivision of the address is written under the CountrySubentity element
                // name.
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.CountrySubentity);
            }
            else
            {
                return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.CountrySubentity, target.FinancialInstitutionAddress.CountrySubdivision);
            }
        }
        #endregion

        #region ファイナンシャルアドレス行の生成
        /// <summary>
        /// ファイナンシャル·アドレス行を生成します。
        /// </summary>
        /// <param name="target">電子インボイス</param>
        /// <param name="paymentInstruction">支払指示</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>ファイナンシャル·アドレス行</returns>
        private static InvoiceXmlElement CreateFinancialAddressLine(BEElectronicInvoice target, BEPaymentInstruction paymentInstruction, XmlDocument xmlDocument)
        {
            // The inner Line is built first. The AddressLine wrapper holds nothing else, so an
            // empty Line leaves the wrapper with no content.
            InvoiceXmlElement line = CreateFinancialAddressLine(paymentInstruction, xmlDocument);
            // A missing AddressLine3 turns the whole AddressLine group into an empty placeholder.
            if (line.IsEmptyElement)
            {
                //省略可能な要素の為、全て要素が空のインスタンスを戻します。
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.AddressLineNames.AddressLine);
            }

            InvoiceXmlElement addressLine = CreateXmlCacElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.AddressLineNames.AddressLine);
            // Line is the wrapper's only child and is appended with true.
            addressLine.AppendCbcChild(line, true);

            return addressLine;
        }
        #endregion

        #region ファイナンシャル·アドレス行 行の生成
        /// <summary>
        /// ファイナンシャル·アドレス行 行を生成します。
        /// </summary>
        /// <param name="target">支払指示</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>ファイナンシャル·アドレス行 行</returns>
        private static InvoiceXmlElement CreateFinancialAddressLine(BEPaymentInstruction target, XmlDocument xmlDocument)
        {
            //任意
            if (string.IsNullOrWhiteSpace(target?.FinancialInstitutionAddress?.AddressLine3))
            {
                // The address line reads AddressLine3. AddressLine1 and AddressLine2 already went
                // to the street and additional street names, so each of the three address lines
                // lands in a different element.
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.AddressLineNames.Line);
            }
            else
            {
                return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.AddressLineNames.Line, target.FinancialInstitutionAddress.AddressLine3);
            }
        }
        #endregion

        #region ファイナンシャル·カントリーの生成
        /// <summary>
        /// ファイナンシャル·カントリーを生成します。
        /// </summary>
        /// <param name="target">電子インボイス</param>
        /// <param name="paymentInstruction">支払指示</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>ファイナンシャル·カントリー</returns>
        private static InvoiceXmlElement CreateFinancialCountry(BEElectronicInvoice target, BEPaymentInstruction paymentInstruction, XmlDocument xmlDocument)
        {
            // The identification code decides whether the Country wrapper exists, the same pattern
            // as the branch, address and address line builders.
            InvoiceXmlElement identificationCode = CreateFinancialCountryIdentificationCode(paymentInstruction, xmlDocument);
            if (identificationCode.IsEmptyElement)
            {
                //省略可能な要素の為、全て要素が空のインスタンスを戻します。
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.CountryNames.Country);
            }

            InvoiceXmlElement country = CreateXmlCacElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.CountryNames.Country);
            // The code is the wrapper's only child and is appended with true.
            country.AppendCbcChild(identificationCode, true);

            return country;
        }
        #endregion

        #region ファイナンシャルカントリー識別コードの生成
        /// <summary>
        /// ファイナンシャル·カントリー識別コードを生成します。
        /// </summary>
        /// <param name="target">支払指示</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>ファイナンシャル·カントリー識別コード</returns>
        private static InvoiceXmlElement CreateFinancialCountryIdentificationCode(BEPaymentInstruction target, XmlDocument xmlDocument)
        {
            //条件付き
            if (target?.FinancialInstitutionAddress == null
                || target.FinancialInstitutionAddress.Country == CountryType.None
                || target.FinancialInstitutionAddress.Country == CountryType.NotSupported)
            {
                // Three cases give the empty code: no address, Country set to None, or Country set
                // to NotSupported. Any other enum value counts as usable.
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.CountryNames.IdentificationCode);
            }
            else
            {
                // The text written is CountryCode, not the Country enum checked above. The enum
                // decides whether the code is present; CountryCode supplies its value.
                return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PayeeFinancialAccountNames.FinancialInstitutionBranchNames.PostalAddressNames.CountryNames.IdentificationCode, target.FinancialInstitutionAddress.CountryCode);
            }
        }
        #endregion

        #endregion

        #region 支払手段情報

        #region ペイメントマンデートの生成
        /// <summary>
        /// ペイメントマンデートを生成します。
        /// </summary>
        /// <param name="target">電子インボイス</param>
        /// <param name="paymentInstruction">支払指示</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>ペイメントマンデート</returns>
        private static InvoiceXmlElement CreatePaymentMandate(BEElectronicInvoice target, BEPaymentInstruction paymentInstruction, XmlDocument xmlDocument)
        {
            // Both children are appended to this element first. Whether to keep the element is
            // decided afterwards from what the appends report.
            InvoiceXmlElement paymentMandate = CreateXmlCacElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PaymentMandateNames.PaymentMandate);

            //任意
            bool id = paymentMandate.AppendCbcChild(CreatePaymentMandateId(paymentInstruction, xmlDocument), false);   //口座振替時の支払者の顧客口座に割り当てたIDです。ペイメントマンデートIDなので、支払者が任意で選択したもの。DebitedAccountId（口座振替指定済み口座）とは別の数字を設定できます。
            // Like the ID, the payer account may be an empty placeholder; the bool keeps what
            // AppendCacChild reports for it.
            bool payerFinancialAccount = paymentMandate.AppendCacChild(CreatePayerFinancialAccount(target, paymentInstruction, xmlDocument), false);

            // If neither append reports true, a new empty placeholder is returned instead, and the
            // element just built is discarded. A direct debit with only DebitedAccountId set still
            // keeps the mandate, as long as the append of the filled payer account reports true.
            if ((id || payerFinancialAccount) == false)
            {
                //省略可能な要素の為、全て要素が空のインスタンスを戻します。
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PaymentMandateNames.PaymentMandate);
            }

            return paymentMandate;
        }
        #endregion

        #region ペイメントマンデートIDの生成
        /// <summary>
        /// ペイメントマンデートIDを生成します。
        /// </summary>
        /// <param name="target">支払指示</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>ペイメントマンデートID</returns>
        private static InvoiceXmlElement CreatePaymentMandateId(BEPaymentInstruction target, XmlDocument xmlDocument)
        {
            //任意
            if (string.IsNullOrWhiteSpace(target?.DirectDebit?.MandateReferenceId))
            {
                // A null payment instruction, a null DirectDebit and a blank MandateReferenceId
                // all give the empty placeholder.
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PaymentMandateNames.ID);
            }
            else
            {
                // MandateReferenceId is written as stored.
                return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PaymentMandateNames.ID, target.DirectDebit.MandateReferenceId);
            }
        }
        #endregion

        #region ペイヤー·ファイナンスアカウントの生成
        /// <summary>
        /// ペイヤー·ファイナンスアカウントを生成します。
        /// </summary>
        /// <param name="target">電子インボイス</param>
        /// <param name="paymentInstruction">支払指示</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>ペイヤー·ファイナンスアカウント</returns>
        private static InvoiceXmlElement CreatePayerFinancialAccount(BEElectronicInvoice target, BEPaymentInstruction paymentInstruction, XmlDocument xmlDocument)
        {
            // DebitedAccountId is the payer account's only content, so the ID alone decides
            // whether the account element is kept.
            InvoiceXmlElement id = CreatePayerFinancialAccountId(paymentInstruction, xmlDocument);
            if (id.IsEmptyElement)
            {
                //省略可能な要素の為、全て要素が空のインスタンスを戻します。
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PaymentMandateNames.PayerFinancialAccountNames.PayerFinancialAccount);
            }
            else
            {
                InvoiceXmlElement payerFinancialAccount = CreateXmlCacElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PaymentMandateNames.PayerFinancialAccountNames.PayerFinancialAccount);
                // The ID is appended with true, the same flag the gating children in the financial
                // address path get.
                payerFinancialAccount.AppendCbcChild(id, true);

                return payerFinancialAccount;
            }
        }
        #endregion

        #region ペイヤー·ファイナンスアカウントIDの生成
        /// <summary>
        /// ペイヤー·ファイナンスアカウントIDを生成します。
        /// </summary>
        /// <param name="target">支払指示</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>ペイヤー·ファイナンスアカウントID</returns>
        private static InvoiceXmlElement CreatePayerFinancialAccountId(BEPaymentInstruction target, XmlDocument xmlDocument)
        {
            //任意
            if (string.IsNullOrWhiteSpace(target?.DirectDebit?.DebitedAccountId))
            {
                // A null payment instruction, a missing DirectDebit or a blank DebitedAccountId
                // all give the empty ID, which then collapses the payer account above.
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PaymentMandateNames.PayerFinancialAccountNames.ID);
            }
            else
            {
                return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentMeansNames.PaymentMandateNames.PayerFinancialAccountNames.ID, target.DirectDebit.DebitedAccountId);
            }
        }
        #endregion

        #endregion

        #region 支払条件

        #region 支払条件の生成
        /// <summary>
        /// 支払条件を生成します。
        /// </summary>
        /// <param name="target">電子インボイス</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>支払条件</returns>
        private static List<InvoiceXmlElement> CreatePaymentTerms(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // target itself is dereferenced without a null check; only its term list may be null.
            if (target.InvoiceTerms == null
                || target.InvoiceTerms.Count == 0)
            {
                // Callers always receive a list with at least one element: a single empty
                // PaymentTerms placeholder when there are no terms.
                return new List<InvoiceXmlElement>
                {
                    //省略可能な要素の為、全て要素が空のインスタンスを戻します。
                    CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.PaymentTermsNames.PaymentTerms)
                };
            }

            // Builds one PaymentTerms element per term, in the list's order. The invoice is passed
            // along so each term's amount can take the invoice currency. A term whose fields are
            // all absent still takes a slot, as an empty placeholder.
            return target.InvoiceTerms.Select(item => CreatePaymentTerm(target, item, xmlDocument)).ToList();
        }
        #endregion

        #region 支払条件の生成
        /// <summary>
        /// 支払条件を生成します。
        /// </summary>
        /// <param name="invoice">電子インボイス</param>
        /// <param name="target">支払条件</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>支払条件</returns>
        private static InvoiceXmlElement CreatePaymentTerm(BEElectronicInvoice invoice, BEInvoiceTerm target, XmlDocument xmlDocument)
        {
            // The element is filled first and may be replaced at the end if nothing was appended.
            InvoiceXmlElement paymentTerms = CreateXmlCacElement(xmlDocument, InvoiceElementNames.PaymentTermsNames.PaymentTerms);
            bool id = paymentTerms.AppendCbcChild(CreatePaymentTermId(target, xmlDocument), false);   //条件付き   支払条件ID
            bool note = paymentTerms.AppendCbcChild(CreatePaymentTermNote(target, xmlDocument), false);    //条件付き   支払条件説明
            // The amount is kept in a variable because its currency attribute must be attached
            // before the element is appended.
            InvoiceXmlElement amountElement = CreatePaymentTermAmount(target, xmlDocument); //任意   支払条件期限金額
            // The attribute comes from the invoice currency, not from the term. Its flag is true
            // only when the amount element has content, so an empty amount is paired with false.
            // The null-conditional also tolerates a null amount element.
            amountElement?.AppendCbcAttribute(CreatePaymentTermAmountAttributeCurrencyId(invoice, xmlDocument), amountElement.IsEmptyElement == false);
            bool amount = paymentTerms.AppendCbcChild(amountElement, false);
            bool installmentDueDate = paymentTerms.AppendCbcChild(CreatePaymentTermInstallmentDueDate(target, xmlDocument), false);  //任意   支払条件期限日

            // The built element is replaced by a fresh empty placeholder only when all four
            // appends report false. A term with only TermsAmount 1500.75 produces an Amount of
            // "1500" with the currency attribute, and the term is kept if that append reports
            // true.
            if ((id || note || amount || installmentDueDate) == false)
            {
                //省略可能な要素のみ登録されている場合、その要素が1つも設定されていない場合は
                //全て要素が空のインスタンスを戻します。
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.PaymentTermsNames.PaymentTerms);
            }

            return paymentTerms;
        }
        #endregion

        #region 支払条件IDの生成
        /// <summary>
        /// 支払条件IDを生成します。
        /// </summary>
        /// <param name="target">支払条件</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>支払条件ID</returns>
        private static InvoiceXmlElement CreatePaymentTermId(BEInvoiceTerm target, XmlDocument xmlDocument)
        {
            //条件付き
            if (string.IsNullOrWhiteSpace(target?.TermsPaymentInstructionsId))
            {
                // The term's TermsPaymentInstructionsId is written under the PaymentMeansID
                // element name.
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentTermsNames.PaymentMeansID);
            }
            else
            {
                return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentTermsNames.PaymentMeansID, target.TermsPaymentInstructionsId);
            }
        }
        #endregion

        #region 支払条件説明の生成
        /// <summary>
        /// 支払条件説明を生成します。
        /// </summary>
        /// <param name="target">支払条件</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>支支払条件説明</returns>
        private static InvoiceXmlElement CreatePaymentTermNote(BEInvoiceTerm target, XmlDocument xmlDocument)
        {
            //条件付き
            if (string.IsNullOrWhiteSpace(target?.PaymentTerms))
            {
                // The free-text PaymentTerms field of the term becomes the Note element.
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentTermsNames.Note);
            }
            else
            {
                return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentTermsNames.Note, target.PaymentTerms);
            }
        }
        #endregion

        #region 支払条件期限金額の生成
        /// <summary>
        /// 支払条件期限金額を生成します。
        /// </summary>
        /// <param name="target">支払条件</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>支払条件期限金額</returns>
        private static InvoiceXmlElement CreatePaymentTermAmount(BEInvoiceTerm target, XmlDocument xmlDocument)
        {
            //任意
            if (target == null
                || target.TermsAmount == 0)
            {
                // Zero is handled the same as missing, so a term for an amount of exactly 0 gets
                // no amount element.
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentTermsNames.Amount);
            }
            else
            {
                // Math.Floor removes the fraction, rounding toward negative infinity, before
                // formatting: 1234.99 gives "1234" and -10.5 gives "-11". ToString here uses the
                // current culture.
                return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentTermsNames.Amount, Math.Floor(target.TermsAmount).ToString());
            }
        }
        #endregion

        #region 支払条件期限金額通貨IDの生成
        /// <summary>
        /// 支払条件期限金額通貨IDを生成します。
        /// </summary>
        /// <param name="target">電子インボイス</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>支払条件期限金額通貨ID</returns>
        private static InvoiceXmlAttribute CreatePaymentTermAmountAttributeCurrencyId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            //条件付き
            if (target.InvoiceCurrency == Currency.None
                || target.InvoiceCurrency == Currency.NotSupported)
            {
                // None and NotSupported both give the empty attribute. The caller's flag depends
                // only on whether the amount has content, not on whether a currency is set.
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.PaymentTermsNames.AmountAttributeCurrencyID);
            }
            else
            {
                // Writes InvoiceCurrencyCode, the text code, while the check above tests the
                // InvoiceCurrency enum. target must be non-null because it is dereferenced
                // directly.
                return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.PaymentTermsNames.AmountAttributeCurrencyID, target.InvoiceCurrencyCode);
            }
        }
        #endregion

        #region 支払条件期限日の生成
        /// <summary>
        /// 支払条件期限日を生成します。
        /// </summary>
        /// <param name="target">支払条件</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>支支払条件期限日</returns>
        private static InvoiceXmlElement CreatePaymentTermInstallmentDueDate(BEInvoiceTerm target, XmlDocument xmlDocument)
        {
            //条件付き
            if (target == null
                || target.TermsInstallmentDueDate.IsEmpty())
            {
                // A null term, or a date for which IsEmpty() returns true, gives the empty
                // placeholder.
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PaymentTermsNames.InstallmentDueDate);
            }
            else
            {
                // The text comes from GetDateTypeText, which the prepaid received date below also
                // uses, so both dates are formatted the same way.
                return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PaymentTermsNames.InstallmentDueDate, GetDateTypeText(target.TermsInstallmentDueDate));
            }
        }
        #endregion

        #endregion

        #region 支払条件（前払支払）

        #region 前払支払（料金表）の生成
        /// <summary>
        /// 前払支払（料金表）を生成します。
        /// </summary>
        /// <param name="target">電子インボイス</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>前払支払（料金表）</returns>
        private static List<InvoiceXmlElement> CreatePrepaidPayments(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // As with payment terms, target must be non-null, and a null or empty PaidAmounts list
            // yields a list holding one empty placeholder.
            if (target.PaidAmounts == null
                || target.PaidAmounts.Count == 0)
            {
                return new List<InvoiceXmlElement>
                {
                    //省略可能な要素の為、全て要素が空のインスタンスを戻します。
                    CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.PrepaidPaymentNames.PrepaidPayment)
                };
            }

            // One PrepaidPayment element per paid amount, kept in the source order.
            return target.PaidAmounts.Select(item => CreatePrepaidPayment(target, item, xmlDocument)).ToList();
        }
        #endregion

        #region 支払条件（前払支払）の生成
        /// <summary>
        /// 支払条件（前払支払）を生成します。
        /// </summary>
        /// <param name="invoice">電子インボイス</param>
        /// <param name="target">支払条件</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>支払条件（前払支払）</returns>
        private static InvoiceXmlElement CreatePrepaidPayment(BEElectronicInvoice invoice, BEPaidAmount target, XmlDocument xmlDocument)
        {
            // Unlike CreatePaymentTerm, this builder never collapses to an empty placeholder: the
            // PrepaidPayment element is returned even when every child is absent.
            InvoiceXmlElement prepaidPayment = CreateXmlCacElement(xmlDocument, InvoiceElementNames.PrepaidPaymentNames.PrepaidPayment);
            prepaidPayment.AppendCbcChild(CreatePrepaidPaymentId(target, xmlDocument), false);
            InvoiceXmlElement paidAmount = CreatePrepaidPaymentPaidAmount(target, xmlDocument);
            // The currency attribute is attached before the amount is appended, with the flag tied
            // to the amount having content.
            paidAmount?.AppendCbcAttribute(CreatePrepaidPaymentPaidAmountAttributeCurrencyId(invoice, xmlDocument), paidAmount.IsEmptyElement == false);
            // PaidAmount is the only child here appended with true; the ID, received date and
            // instruction ID are passed false.
            prepaidPayment.AppendCbcChild(paidAmount, true);
            prepaidPayment.AppendCbcChild(CreatePrepaidPaymentReceivedDate(target, xmlDocument), false);
            prepaidPayment.AppendCbcChild(CreatePrepaidPaymentInstructionId(target, xmlDocument), false);

            return prepaidPayment;
        }
        #endregion

        #region 前払支払IDの生成
        /// <summary>
        /// 前払支払IDを生成します。
        /// </summary>
        /// <param name="target">支払条件</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>前払支払ID</returns>
        private static InvoiceXmlElement CreatePrepaidPaymentId(BEPaidAmount target, XmlDocument xmlDocument)
        {
            //任意
            if (string.IsNullOrWhiteSpace(target?.Id))
            {
                // A null entry or a blank Id gives the empty ID placeholder.
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PrepaidPaymentNames.ID);
            }
            else
            {
                return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PrepaidPaymentNames.ID, target.Id);
            }
        }
        #endregion

        #region 前払支払金額の生成
        /// <summary>
        /// 前払支払金額を生成します。
        /// </summary>
        /// <param name="target">支払条件</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>前払支払金額</returns>
        private static InvoiceXmlElement CreatePrepaidPaymentPaidAmount(BEPaidAmount target, XmlDocument xmlDocument)
        {
            //任意
            if (target == null
                || target.PaidAmount == 0)
            {
                // A paid amount of zero is omitted, the same as a zero term amount.
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PrepaidPaymentNames.PaidAmount);
            }
            else
            {
                // Floored like the term amount, so 500.4 gives "500" and any fraction never
                // reaches the XML.
                return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PrepaidPaymentNames.PaidAmount, Math.Floor(target.PaidAmount).ToString());
            }
        }
        #endregion

        #region 前払支払金額（通貨ID）の生成
        /// <summary>
        /// 前払支払金額（通貨ID）を生成します。
        /// </summary>
        /// <param name="target">電子インボイス</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>前払支払金額（通貨ID）</returns>
        private static InvoiceXmlAttribute CreatePrepaidPaymentPaidAmountAttributeCurrencyId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            //条件付き
            if (target.InvoiceCurrency == Currency.None
                || target.InvoiceCurrency == Currency.NotSupported)
            {
                // Same currency rule as the term amount: None or NotSupported gives the empty
                // attribute.
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.PrepaidPaymentNames.PaidAmountAttributeCurrencyID);
            }
            else
            {
                // Reads InvoiceCurrencyCode from the invoice, so every prepaid payment in one
                // invoice carries the same currency.
                return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.PrepaidPaymentNames.PaidAmountAttributeCurrencyID, target.InvoiceCurrencyCode);
            }
        }
        #endregion

        #region 前払支払日の生成
        /// <summary>
        /// 前払支払日を生成します。
        /// </summary>
        /// <param name="target">支払条件</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>前払支払日</returns>
        private static InvoiceXmlElement CreatePrepaidPaymentReceivedDate(BEPaidAmount target, XmlDocument xmlDocument)
        {
            //任意
            if (target == null
                || target.DebitedToTheInvoiceDate.IsEmpty())
            {
                // DebitedToTheInvoiceDate supplies the ReceivedDate element; an empty date or a
                // null entry omits it.
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PrepaidPaymentNames.ReceivedDate);
            }
            else
            {
                return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PrepaidPaymentNames.ReceivedDate, GetDateTypeText(target.DebitedToTheInvoiceDate));
            }
        }
        #endregion

        #region 前払支払指示IDの生成
        /// <summary>
        /// 前払支払指示IDを生成します。
        /// </summary>
        /// <param name="target">支払条件</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>前払支払指示ID</returns>
        private static InvoiceXmlElement CreatePrepaidPaymentInstructionId(BEPaidAmount target, XmlDocument xmlDocument)
        {
            //条件付き
            if (string.IsNullOrWhiteSpace(target?.PaymentType))
            {
                // The InstructionID element is filled from the PaymentType text field of the paid
                // amount.
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.PrepaidPaymentNames.InstructionID);
            }
            else
            {
                return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.PrepaidPaymentNames.InstructionID, target.PaymentType);
            }
        }
        #endregion

        #endregion

        #region 割増変更クラス

        #region 割増変更クラスの生成
        /// <summary>
        /// 割増変更クラスを生成します。
        /// </summary>
        /// <param name="target">電子インボイス</param>
        /// <param name="targets">文書割増変更</param>
        /// <param name="isCharge">割増変更フラグ</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>割増変更クラス</returns>
        private static BusinessResult<List<InvoiceXmlElement>> CreateAllowanceCharges(BEElectronicInvoice target, List<BEDocumentLevelAllowanceOrCharge> targets, bool isCharge, XmlDocument xmlDocument)
        {
            // An absent list is not an error. The result carries a single empty AllowanceCharge
            // placeholder, and only BusinessValue is set.
            if (targets == null
                || targets.Count == 0)
            {
                return new BusinessResult<List<InvoiceXmlElement>>
                {
                    //省略可能な要素の為、全て要素が空のインスタンスを戻します。
                    BusinessValue = new List<InvoiceXmlElement>{ CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.AllowanceChargeNames.AllowanceCharge) }
                };
            }

            // Items are collected in order, and nothing is returned until every item has
            // succeeded.
            List<InvoiceXmlElement> businessValue = new List<InvoiceXmlElement>();
            foreach (BEDocumentLevelAllowanceOrCharge item in targets)
            {
                // isCharge applies to every item in this list, so allowances and charges must be
                // passed in separate calls.
                BusinessResult<InvoiceXmlElement> result = CreateAllowanceCharge(target, item, isCharge, xmlDocument);
                // The first item whose Status is not Normal ends the loop. Elements already built
                // are discarded, and CreateErrorResult rewraps the error for the list result type.
                if (result.Status != BusinessStatus.Normal)
                {
                    return CreateErrorResult<List<InvoiceXmlElement>>(result);
                }

                businessValue.Add(result.BusinessValue);
            }

            // Only BusinessValue is set here. The Status check in this loop depends on a result
            // built this way reading as Normal, because CreateAllowanceCharge builds its success
            // result the same way.
            return new BusinessResult<List<InvoiceXmlElement>>
            {
                BusinessValue = businessValue
            };
        }
        #endregion

        #region 割増変更クラスの生成
        /// <summary>
        /// 割増変更クラスを生成します。
        /// </summary>
        /// <param name="target">電子インボイス</param>
        /// <param name="documentLevelAllowanceOrCharge">文書割増変更</param>
        /// <param name="isCharge">割増変更フラグ</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>割増変更クラス</returns>
        private static BusinessResult<InvoiceXmlElement> CreateAllowanceCharge(BEElectronicInvoice target, BEDocumentLevelAllowanceOrCharge documentLevelAllowanceOrCharge, bool isCharge, XmlDocument xmlDocument)
        {
            // All children are appended to this element, which is returned only if the tax
            // category succeeds.
            InvoiceXmlElement allowanceCharge = CreateXmlCacElement(xmlDocument, InvoiceElementNames.AllowanceChargeNames.AllowanceCharge);
            // The indicator is always present and comes from isCharge, not from the item.
            allowanceCharge.AppendCbcChild(CreateAllowanceChargeIndicator(isCharge, xmlDocument), true);    //必須
            allowanceCharge.AppendCbcChild(CreateAllowanceChargeReasonCode(documentLevelAllowanceOrCharge, xmlDocument), false);  //条件付き   文書割増変更理由コード
            allowanceCharge.AppendCbcChild(CreateAllowanceChargeReason(documentLevelAllowanceOrCharge, xmlDocument), false);    //条件付き   文書割増変更理由
            allowanceCharge.AppendCbcChild(CreateAllowanceChargeMultiplierFactorNumeric(documentLevelAllowanceOrCharge, xmlDocument), false);   //条件付き   文書割増変更割増率
            // The amount and base amount each get the invoice currency attribute before they are
            // appended. The flag is true only when the element has content.
            InvoiceXmlElement amount = CreateAllowanceChargeAmount(documentLevelAllowanceOrCharge, xmlDocument);
            amount?.AppendCbcAttribute(CreateAllowanceChargeAmountAttributeCurrencyId(target, xmlDocument), amount.IsEmptyElement == false);
            // The amount is appended with true and the base amount with false, so a missing base
            // amount is passed the same flag as the optional reason and multiplier children.
            allowanceCharge.AppendCbcChild(amount, true);
            InvoiceXmlElement baseAmount = CreateAllowanceChargeBaseAmount(documentLevelAllowanceOrCharge, xmlDocument);
            baseAmount?.AppendCbcAttribute(CreateAllowanceChargeBaseAmountAttributeCurrencyId(target, xmlDocument), baseAmount.IsEmptyElement == false);
            allowanceCharge.AppendCbcChild(baseAmount, false);
            // The tax category is the only step here that can fail, and it is the last child
            // built.
            BusinessResult<InvoiceXmlElement> taxCategory = CreateAllowanceChargeTaxCategory(target, documentLevelAllowanceOrCharge, xmlDocument);
            if (taxCategory.Status != BusinessStatus.Normal)
            {
                // On failure, the partly built allowanceCharge is dropped and the tax category's
                // error is returned in its place.
                return CreateErrorResult<InvoiceXmlElement>(taxCategory);
            }
            // The tax category is appended with true, as are the indicator and amount.
            allowanceCharge.AppendCacChild(taxCategory.BusinessValue, true);

            return new BusinessResult<InvoiceXmlElement>
            {
                BusinessValue = allowanceCharge
            };
        }
        #endregion

        #region 割増変更指標の生成
        /// <summary>
        /// 割増変更指標を生成します。
        /// </summary>
        /// <param name="target">割増変更フラグ</param>
        /// <param name="xmlDocument">XMLドキュメント</param>
        /// <returns>割増変更指標</returns>
        private static InvoiceXmlElement CreateAllowanceChargeIndicator(bool target, XmlDocument xmlDocument)
        {
            // bool.ToString() yields "True" or "False", and ToLower turns these into "true" and
            // "false", the lowercase form XML Schema booleans use. This method never returns an
            // empty placeholder.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.AllowanceChargeNames.ChargeIndicator, target.ToString().ToLower());
        }
        #endregion

        #endregion

    }
}
