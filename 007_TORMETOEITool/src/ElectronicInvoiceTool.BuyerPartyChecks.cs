using System;
using System.Linq;
using System.Xml.Linq;

using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// 次世代e文書（仮）クラス
    /// </summary>
    public partial class ElectronicInvoiceTool
    {
        /* ---------------------------- 以下の単項目チェックの検査は、業務規約のチェック対象 ---------------------------- */

        /// <summary>
        /// 11 BR-{CO}-11
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static BusinessResult<string> ValidateBasic00088(XElement target)
        {
            //所定ノードを取得（事業者</cac:PartyTaxScheme>）
            var partyTaxSchemes = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.Party))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyTaxSchemeNames.PartyTaxScheme)).ToList();
            //エラーの判定（事業者</cac:PartyTaxScheme>が無い場合は中断）
            if (partyTaxSchemes == null || partyTaxSchemes.Count == 0)
            {
                // A supplier with no PartyTaxScheme passes, because the rule only applies to
                // schemes that exist. Only the first cac:AccountingSupplierParty and its first
                // cac:Party are examined. If either is absent, First() throws
                // InvalidOperationException before this point, not XmlException.
                return new BusinessResult<string>(); //処理中断
            }
            //所定ノード配下に所定ノードが存在するか、件数をチェック（<cbc:CompanyID>は事業者</cac:PartyTaxScheme>直下の事業者</cbc:CompanyID>）
            partyTaxSchemes.ForEach(partyTaxScheme =>
            {
                // Each supplier PartyTaxScheme must hold exactly one cbc:CompanyID directly under
                // it. A count of 0 (missing) and a count of 2 or more (duplicated) both fail.
                // CompanyID elements nested deeper are not counted, because Elements only looks at
                // direct children.
                if (partyTaxScheme.Elements(GetElementNameCbc(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyTaxSchemeNames.CompanyID)).Count() != 1)
                {
                    // Throwing inside ForEach stops at the first PartyTaxScheme that fails, so the
                    // remaining ones are never checked. The message does not say which occurrence
                    // failed.
                    throw new System.Xml.XmlException("1 instance(s) of cbc:CompanyID is mandatory.");
                }
            });
            //エラー無しの場合は処理終了
            return new BusinessResult<string>();
        }

        /// <summary>
        /// 13 BR-{CO}-13
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static BusinessResult<string> ValidateBasic00090(XElement target)
        {
            //所定ノード取得（事業者/各取引先）
            XElement accountingSupplierParty = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty))
                .First();

            //所定ノードを取得
            var partyTaxSchemes = accountingSupplierParty
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.Party))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyTaxSchemeNames.PartyTaxScheme)).ToList();
            //エラーの判定（事業者</cac:PartyTaxScheme>が無い場合は中断）
            if (partyTaxSchemes == null || partyTaxSchemes.Count == 0)
            {
                // An empty PartyTaxScheme list is treated as success. The nested TaxScheme/ID rule
                // is only enforced when at least one scheme exists.
                return new BusinessResult<string>(); //処理中断
            }

            //所定ノード配下に所定ノードが存在するか、件数をチェック（<cbc:ID>は<cac:TaxScheme>直下の事業者</cbc:ID>）
            partyTaxSchemes.ForEach(partyTaxScheme =>
            {
                // A PartyTaxScheme without any cac:TaxScheme is accepted. The exactly-one rule
                // applies only to each TaxScheme that is present.
                var taxSchemes = partyTaxScheme.Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyTaxSchemeNames.TaxSchemeNames.TaxScheme)).ToList();
                //エラーの判定（事業者/<cac:TaxScheme>が無い場合は処理継続）
                if (taxSchemes != null && taxSchemes.Count > 0)
                {
                    taxSchemes.ForEach(taxScheme =>
                    {
                        // Each supplier TaxScheme needs exactly one direct cbc:ID. For example,
                        // one PartyTaxScheme holding two TaxSchemes passes only if both contain a
                        // single ID.
                        if (taxScheme.Elements(GetElementNameCbc(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyTaxSchemeNames.TaxSchemeNames.ID)).Count() != 1)
                        {
                            throw new System.Xml.XmlException("1 instance(s) of cbc:ID is mandatory.");
                        }
                    });
                }
            });

            //エラー無しの場合は処理終了
            return new BusinessResult<string>();
        }

        /// <summary>
        /// 15 BR-{CO}-15
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static BusinessResult<string> ValidateBasic00091(XElement target)
        {
            //所定ノードを取得
            var registrationNames = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.AccountingSupplierParty))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.Party))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.PartyLegalEntity))
                .First()
                .Elements(GetElementNameCbc(InvoiceElementNames.AccountingSupplierPartyNames.PartyNames.PartyLegalEntityNames.RegistrationName));

            //所定ノード配下に所定ノードが存在するか、件数をチェック（<cbc:RegistrationName>は<cac:PartyLegalEntity>直下の事業者</cbc:RegistrationName>）
            if (registrationNames.Count() != 1)
            {
                // This check applies only to the first supplier cac:PartyLegalEntity. If that
                // element is absent, First() throws InvalidOperationException instead of this
                // XmlException. Any further PartyLegalEntity elements are never inspected.
                throw new System.Xml.XmlException("1 instance(s) of cbc:RegistrationName is mandatory.");
            }
            //エラー無しの場合は処理終了
            return new BusinessResult<string>();
        }

        /// <summary>
        /// 29 BR-{CO}-29
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static BusinessResult<string> ValidateBasic00098(XElement target)
        {
            //所定ノード配下に所定ノードが存在するか、件数をチェック（cac:Partyはcac:AccountingCustomerParty直下）
            var parties = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.AccountingCustomerParty))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.Party));
            //エラーの判定（cac:Partyが１件でない場合はエラー）
            if (parties.Count() != 1)
            {
                // This counts cac:Party elements directly under the first customer party, so a
                // customer section with two Party elements fails here. The later customer checks
                // read only the first Party and rely on this rule.
                throw new System.Xml.XmlException("1 instance(s) of cac:Party is mandatory.");
            }
            //エラー無しの場合は処理終了
            return new BusinessResult<string>();
        }

        /// <summary>
        /// 30 BR-{CO}-30
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static BusinessResult<string> ValidateBasic00099(XElement target)
        {
            //所定ノード配下に所定ノードが存在するか、件数をチェック（cbc:EndpointIDはcac:Party直下）
            var endpointIds = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.AccountingCustomerParty))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.Party))
                .First()
                .Elements(GetElementNameCbc(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.EndpointID));
            //エラーの判定（cbc:EndpointIDが１件でない場合はエラー）
            if (endpointIds.Count() != 1)
            {
                // The customer Party must carry exactly one cbc:EndpointID. The schemeID check
                // reads the first EndpointID and depends on at least one being present.
                throw new System.Xml.XmlException("1 instance(s) of cbc:EndpointID is mandatory.");
            }
            //エラー無しの場合は処理終了
            return new BusinessResult<string>();
        }

        /// <summary>
        /// 37 BR-{CO}-37
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static BusinessResult<string> ValidateBasic00101(XElement target)
        {
            //所定ノード配下に所定ノードが存在するか、件数をチェック（cac:PostalAddressはcac:Party直下）
            var postalAddresses = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.AccountingCustomerParty))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.Party))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.PostalAddress));
            //エラーの判定（cac:PostalAddressが１件でない場合はエラー）
            if (postalAddresses.Count() != 1)
            {
                // Exactly one cac:PostalAddress is required. The Country and AddressLine checks
                // take the first PostalAddress with First() and throw InvalidOperationException
                // when none exists.
                throw new System.Xml.XmlException("1 instance(s) of cac:PostalAddress is mandatory.");
            }
            //エラー無しの場合は処理終了
            return new BusinessResult<string>();
        }

        /// <summary>
        /// 44 BR-{CO}-44
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static BusinessResult<string> ValidateBasic00103(XElement target)
        {
            //所定ノードを取得（事業者　<cac:PartyLegalEntity>）
            var partyLegalEntity = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.AccountingCustomerParty))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.Party))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyLegalEntityNames.PartyLegalEntity));

            //エラーの判定「cac:PartyLegalEntity」
            if (partyLegalEntity.Count() != 1)
            {
                // The customer Party needs exactly one cac:PartyLegalEntity. The RegistrationName
                // check reads the first one through First().
                throw new System.Xml.XmlException("1 instance(s) of cac:PartyLegalEntity is mandatory.");
            }

            //エラー無しの場合は処理終了
            return new BusinessResult<string>();
        }

        /// <summary>
        /// 125 BR-{CO}-125
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static BusinessResult<string> ValidateBasic00104(XElement target)
        {
            //所定ノードを取得（<cbc:EndpointID>）
            var endpointIds = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.AccountingCustomerParty))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.Party))
                .First()
                .Elements(GetElementNameCbc(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.EndpointID));

            //エラーの判定「属性schemeID」
            if (endpointIds.First().Attribute("schemeID") == null)
            {
                // The first cbc:EndpointID must carry an attribute named schemeID; other
                // attributes do not count. If no EndpointID exists, First() throws
                // InvalidOperationException before this point.
                throw new System.Xml.XmlException("Attribute schemeID is mandatory.");
            }

            //エラー無しの場合は処理終了
            return new BusinessResult<string>();
        }

        /// <summary>
        /// 63 BR-{CO}-63
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static BusinessResult<string> ValidateBasic00106(XElement target)
        {
            //所定ノードを取得（事業者　<cac:PartyIdentification>）
            var partyIdentifications = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.AccountingCustomerParty))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.Party))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyIdentificationNames.PartyIdentification))
                .ToList();

            //所定ノードが配下が無い場合は処理終了
            if (partyIdentifications == null || partyIdentifications.Count == 0)
            {
                //エラー無しの場合は処理終了
                return new BusinessResult<string>(); //処理中断
            }

            //エラーの判定「cbc:ID」
            partyIdentifications.ForEach(partyIdentification =>
            {
                // Customer PartyIdentification is optional, but each one that is present must hold
                // exactly one direct cbc:ID. The first failing entry ends the loop with this
                // exception.
                if (partyIdentification.Elements(GetElementNameCbc(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyIdentificationNames.ID)).Count() != 1)
                {
                    throw new System.Xml.XmlException("1 instance(s) of cbc:ID is mandatory.");
                }
            });

            //エラー無しの場合は処理終了
            return new BusinessResult<string>();
        }

        /// <summary>
        /// 138 BR-{CO}-138
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static BusinessResult<string> ValidateBasic00108(XElement target)
        {
            //所定ノードを取得（事業者　<cac:PartyName>）
            var partyNames = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.AccountingCustomerParty))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.Party))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyNameNames.PartyName))
                .ToList();

            //所定ノードが配下が無い場合は処理終了
            if (partyNames == null || partyNames.Count == 0)
            {
                //エラー無しの場合は処理終了
                return new BusinessResult<string>(); //処理中断
            }

            //エラーの判定「cbc:Name」
            partyNames.ForEach(partyName =>
            {
                // Customer PartyName is optional, and each one present needs exactly one cbc:Name.
                // For example, two PartyName elements each holding one Name pass, while one
                // PartyName holding two Names fails.
                if (partyName.Elements(GetElementNameCbc(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyNameNames.Name)).Count() != 1)
                {
                    throw new System.Xml.XmlException("1 instance(s) of cbc:Name is mandatory.");
                }
            });

            //エラー無しの場合は処理終了
            return new BusinessResult<string>();
        }

        /// <summary>
        /// 156 BR-{CO}-156
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static BusinessResult<string> ValidateBasic00115(XElement target)
        {
            //所定ノードを取得（<cac:Country>）
            var countries = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.AccountingCustomerParty))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.Party))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.PostalAddress))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.CountryNames.Country));

            //エラーの判定（cac:Countryが１件でない場合エラー）
            if (countries.Count() != 1)
            {
                // Exactly one cac:Country under the first PostalAddress is required. The
                // IdentificationCode check reads that Country through First().
                throw new System.Xml.XmlException("1 instance(s) of cac:Country is mandatory.");
            }

            //エラー無しの場合は処理終了
            return new BusinessResult<string>();
        }

        /// <summary>
        /// 164 BR-{CO}-164
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static BusinessResult<string> ValidateBasic00116(XElement target)
        {
            //所定ノードを取得
            var addressLines = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.AccountingCustomerParty))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.Party))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.PostalAddress))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.AddressLineNames.AddressLine))
                .ToList();

            //エラーの判定（<cac:AddressLine>が無い場合は処理中断）
            if (addressLines == null || addressLines.Count == 0)
            {
                //エラー無しの場合は処理終了
                return new BusinessResult<string>();
            }

            //所定ノード配下に所定ノードが存在するか、件数をチェック（<cbc:Line>は<cac:AddressLine>直下）
            addressLines.ForEach(addressLine =>
            {
                // AddressLine is optional, and each one present must contain exactly one direct
                // cbc:Line. An empty address line list returns success before this loop runs.
                if (addressLine.Elements(GetElementNameCbc(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.AddressLineNames.Line)).Count() != 1)
                {
                    throw new System.Xml.XmlException("1 instance(s) of cbc:Line is mandatory.");
                }
            });

            //エラー無しの場合は処理終了
            return new BusinessResult<string>();
        }

        /// <summary>
        /// 165 BR-{CO}-165
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static BusinessResult<string> ValidateBasic00117(XElement target)
        {
            //所定ノードを取得
            var identificationCodes = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.AccountingCustomerParty))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.Party))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.PostalAddress))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.CountryNames.Country))
                .First()
                .Elements(GetElementNameCbc(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PostalAddressNames.CountryNames.IdentificationCode));

            //エラーの判定（<cbc:IdentificationCode>が１件でない場合はエラー）
            if (identificationCodes.Count() != 1)
            {
                // Exactly one cbc:IdentificationCode under the first Country is required. Only the
                // element count is tested, not its text. An empty IdentificationCode element still
                // passes.
                throw new System.Xml.XmlException("1 instance(s) of cbc:IdentificationCode is mandatory.");
            }

            //エラー無しの場合は処理終了
            return new BusinessResult<string>();
        }

        /// <summary>
        /// 168 BR-{CO}-168
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static BusinessResult<string> ValidateBasic00119(XElement target)
        {
            //所定ノードを取得
            var partyTaxSchemes = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.AccountingCustomerParty))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.Party))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyTaxSchemeNames.PartyTaxScheme))
                .ToList();

            //エラーの判定（<cac:PartyTaxScheme>が無い場合は処理中断）
            if (partyTaxSchemes == null || partyTaxSchemes.Count == 0)
            {
                //エラー無しの場合は処理終了
                return new BusinessResult<string>(); //処理中断
            }

            //所定ノード配下に所定ノードが存在するか、件数をチェック（<cbc:CompanyID>は<cac:PartyTaxScheme>直下）
            partyTaxSchemes.ForEach(partyTaxScheme =>
            {
                // Each customer PartyTaxScheme that exists needs exactly one CompanyID. A customer
                // with no PartyTaxScheme returns success before this loop.
                if (partyTaxScheme.Elements(GetElementNameCbc(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyTaxSchemeNames.CompanyID)).Count() != 1)
                {
                    throw new System.Xml.XmlException("1 instance(s) of cbc:CompanyID is mandatory.");
                }
            });
            //エラー無しの場合は処理終了
            return new BusinessResult<string>();
        }

        /// <summary>
        /// 175 BR-{CO}-175
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static BusinessResult<string> ValidateBasic00121(XElement target)
        {
            //所定ノードを取得（事業者　<cac:PartyTaxScheme>）
            var partyTaxSchemes = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.AccountingCustomerParty))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.Party))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyTaxSchemeNames.PartyTaxScheme))
                .ToList();

            //所定ノードが配下が無い場合は処理終了
            if (partyTaxSchemes == null || partyTaxSchemes.Count == 0)
            {
                //エラー無しの場合は処理終了
                return new BusinessResult<string>(); //処理中断
            }

            //エラーの判定「cbc:ID」
            partyTaxSchemes.ForEach(partyTaxScheme =>
            {
                var taxSchemes = partyTaxScheme.Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyTaxSchemeNames.TaxSchemeNames.TaxScheme)).ToList();

                //エラーの判定（<cac:TaxScheme>が無い場合は処理継続）
                if (taxSchemes != null && taxSchemes.Count > 0)
                {
                    taxSchemes.ForEach(taxScheme =>
                    {
                        //<cbc:ID>が１でない場合はエラー
                        if (taxScheme.Elements(GetElementNameCbc(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyTaxSchemeNames.TaxSchemeNames.ID)).Count() != 1)
                        {
                            // A customer PartyTaxScheme with no TaxScheme is accepted. Each
                            // TaxScheme that is present needs exactly one cbc:ID. The first
                            // failing TaxScheme ends processing.
                            throw new System.Xml.XmlException("1 instance(s) of cbc:ID is mandatory.");
                        }
                    });
                }
            });

            //エラー無しの場合は処理終了
            return new BusinessResult<string>();
        }

        /// <summary>
        /// 181 BR-{CO}-181
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static BusinessResult<string> ValidateBasic00122(XElement target)
        {
            //所定ノードを取得
            var partyNames = target.Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.AccountingCustomerParty))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.Party))
                .First()
                .Elements(GetElementNameCac(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyLegalEntityNames.PartyLegalEntity))
                .First()
                .Elements(GetElementNameCbc(InvoiceElementNames.AccountingCustomerPartyNames.PartyNames.PartyLegalEntityNames.RegistrationName));

            //<cbc:RegistrationName>が１件でない場合はエラー
            if (partyNames.Count() != 1)
            {
                // This applies only to the first customer PartyLegalEntity. If there is none,
                // First() throws InvalidOperationException, not this error.
                throw new System.Xml.XmlException("1 instance(s) of cbc:RegistrationName is mandatory.");
            }

            //エラー無しの場合は処理終了
            return new BusinessResult<string>();
        }

        /// <summary>
        /// 242 BR-{CO}-242
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static BusinessResult<string> ValidateBasic00131(XElement target)
        {
            //所定ノードを取得（<cac:PayeeParty>）
            var partyNames = target.Elements(GetElementNameCac(InvoiceElementNames.PayeePartyNames.PayeeParty)).ToList();

            //所定ノードが配下が無い場合は処理終了
            if (partyNames == null || partyNames.Count == 0)
            {
                //エラー無しの場合は処理終了
                return new BusinessResult<string>(); //処理中断
            }

            //エラーの判定「cac:PartyName」
            partyNames.ForEach(partyName =>
            {
                // Every cac:PayeeParty directly under target must have exactly one cac:PartyName.
                // A document without a payee returns success before this loop.
                if (partyName.Elements(GetElementNameCac(InvoiceElementNames.PayeePartyNames.PartyNameNames.PartyName)).Count() != 1)
                {
                    throw new System.Xml.XmlException("1 instance(s) of cac:PartyName is mandatory.");
                }
            });

            //エラー無しの場合は処理終了
            return new BusinessResult<string>();
        }

        /// <summary>
        /// 244 BR-{CO}-244
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static BusinessResult<string> ValidateBasic00133(XElement target)
        {
            //所定ノードを取得（事業者　<cac:PartyIdentification>）
            var partyIdentifications = target.Elements(GetElementNameCac(InvoiceElementNames.PayeePartyNames.PayeeParty))
                .Elements(GetElementNameCac(InvoiceElementNames.PayeePartyNames.PartyIdentificationNames.PartyIdentification))
                .ToList();

            //所定ノードが配下が無い場合は処理終了
            if (partyIdentifications == null || partyIdentifications.Count == 0)
            {
                //エラー無しの場合は処理終了
                return new BusinessResult<string>(); //処理中断
            }

            //エラーの判定「cbc:ID」
            partyIdentifications.ForEach(partyIdentification =>
            {
                // Elements is applied to the sequence of all PayeeParty elements, so the
                // identifications of every payee are gathered into one list. Because First() is
                // not used, a missing payee gives an empty list and success instead of an
                // exception.
                if (partyIdentification.Elements(GetElementNameCbc(InvoiceElementNames.PayeePartyNames.PartyIdentificationNames.ID)).Count() != 1)
                {
                    throw new System.Xml.XmlException("1 instance(s) of cbc:ID is mandatory.");
                }
            });

            //エラー無しの場合は処理終了
            return new BusinessResult<string>();
        }

        /// <summary>
        /// 246 BR-{CO}-246
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static BusinessResult<string> ValidateBasic00135(XElement target)
        {
            //所定ノードを取得（事業者　<cac:PartyIdentification>）
            var partyNames = target.Elements(GetElementNameCac(InvoiceElementNames.PayeePartyNames.PayeeParty))
                .Elements(GetElementNameCac(InvoiceElementNames.PayeePartyNames.PartyIdentificationNames.PartyIdentification))
                .ToList();

            //所定ノードが配下が無い場合は処理終了
            if (partyNames == null || partyNames.Count == 0)
            {
                //エラー無しの場合は処理終了
                return new BusinessResult<string>(); //処理中断
            }

            //エラーの判定「cbc:ID」
            partyNames.ForEach(partyName =>
            {
                // This collects the same PartyIdentification elements across all PayeeParty
                // elements and applies the same exactly-one cbc:ID rule. A missing payee or
                // identification passes.
                if (partyName.Elements(GetElementNameCbc(InvoiceElementNames.PayeePartyNames.PartyIdentificationNames.ID)).Count() != 1)
                {
                    throw new System.Xml.XmlException("1 instance(s) of cbc:ID is mandatory.");
                }
            });

            //エラー無しの場合は処理終了
            return new BusinessResult<string>();
        }

        /* ---------------------------- 以下の単項目チェックの検査は、業務規約のチェック対象 ---------------------------- */
    }
}
