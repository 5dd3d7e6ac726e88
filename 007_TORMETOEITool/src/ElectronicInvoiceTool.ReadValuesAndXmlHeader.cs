/*
 * Converts between XML invoice documents built on the UBL cac and cbc namespaces and the tool's
 * business objects. In the reading direction, the tax, price, attribute and document-total
 * builders navigate with the GetCac and GetCbc helpers; raw text passes through CreateStringValue
 * and then through GetDecimal, GetIntDate or GetDateTime. Each builder returns a BusinessResult,
 * and a Status equal to UnExecute is treated as success throughout. In the writing direction,
 * ConvertToXml validates the invoice, picks a specification version from the receiver's supported
 * list and appends child elements to one XmlDocument in a fixed order. It stops at the first
 * builder that reports an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Text.RegularExpressions;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// デジタルインボイスとの相互変換を行う処理を記載したクラスです。
    /// </summary>
    public partial class ElectronicInvoiceTool
    {

        /// <summary>
        /// デジタルインボイスの税情報を作成します。
        /// </summary>
        /// <param name="invoiceLine">デジタルインボイス明細のXML要素</param>
        /// <returns>成功時:BusinessValue=デジタルインボイスの税情報/失敗時:ErrorMessage=エラー情報</returns>
        private static BusinessResult<List<BETAXInfo>> CreateTAXInfo(XElement invoiceLine)
        {
            // 返却用の変数を用意
            List<BETAXInfo> returnInfoList = new List<BETAXInfo>();

            // 部品の情報を元にBETAXInfoクラスのインスタンスの生成と設定を行う
            XElement itemXml = GetCacElement(invoiceLine, InvoiceElementNames.InvoiceLineNames.ItemNames.Item);
            // A line with no cac Item child cannot yield any tax data, so the method fails at once
            // and reports the Item element name.
            if (itemXml == null)
            {
                return CreateErrorResult<List<BETAXInfo>>(InvoiceElementNames.InvoiceLineNames.ItemNames.Item);
            }
            // Every ClassifiedTaxCategory child of the item is collected, because one item may
            // carry several tax categories.
            IEnumerable<XElement> taxCategoryXml = GetCacElements(itemXml, InvoiceElementNames.InvoiceLineNames.ItemNames.ClassifiedTaxCategoryNames.ClassifiedTaxCategory);
            // GetCacElements returns null only when itemXml is null, which the check above already
            // rules out; Count() of zero means the item has no tax category at all.
            if (taxCategoryXml == null || taxCategoryXml.Count() == 0)
            {
                return CreateErrorResult<List<BETAXInfo>>(InvoiceElementNames.InvoiceLineNames.ItemNames.ClassifiedTaxCategoryNames.ClassifiedTaxCategory);
            }
            // Categories are read in document order, and the output list keeps that order.
            foreach (XElement taxCategory in taxCategoryXml)
            {
                BETAXInfo taxInfo = new BETAXInfo();
                // The category ID text, with line breaks stripped, is mapped to the enum. A
                // category whose ID is missing or unmapped is skipped silently rather than failing
                // the whole line.
                BusinessResult<EInvoiceTAXCategory> tmpTAXCategory = EInvoiceEnumTool.GetEInvoiceTAXCategory(CreateStringValue(taxCategory, InvoiceElementNames.InvoiceLineNames.ItemNames.ClassifiedTaxCategoryNames.ID));
                if (tmpTAXCategory.Status == BusinessStatus.UnExecute)
                {
                    // Only categories whose ID mapped successfully reach this point, so
                    // TAXCategory is always set on an added entry.
                    taxInfo.TAXCategory = tmpTAXCategory.BusinessValue;
                    BusinessResult<decimal> tmpTAXRate = CreateDecimalValue(taxCategory, InvoiceElementNames.InvoiceLineNames.ItemNames.ClassifiedTaxCategoryNames.Percent);
                    // Percent is optional: a missing or unparsable value becomes 0m instead of an
                    // error. For example, a Percent of "10" gives 10m, while an absent Percent
                    // gives 0m.
                    taxInfo.TAXRate = tmpTAXRate.Status == BusinessStatus.UnExecute ? tmpTAXRate.BusinessValue : 0m;
                    BusinessResult<decimal> tmpUnitTAX = CreateDecimalValue(taxCategory, InvoiceElementNames.InvoiceLineNames.ItemNames.ClassifiedTaxCategoryNames.PerUnitAmount);
                    // PerUnitAmount follows the same optional rule as Percent and falls back to
                    // 0m.
                    taxInfo.UnitTAX = tmpUnitTAX.Status == BusinessStatus.UnExecute ? tmpUnitTAX.BusinessValue : 0m;
                    // TaxScheme is a nested cac element; if it is absent, taxSchemeXml is null.
                    XElement taxSchemeXml = GetCacElement(taxCategory, InvoiceElementNames.InvoiceLineNames.ItemNames.ClassifiedTaxCategoryNames.TaxSchemeNames.TaxScheme);
                    // With a null taxSchemeXml, CreateStringValue propagates null, so TaxScheme
                    // ends up null rather than throwing.
                    taxInfo.TaxScheme = CreateStringValue(taxSchemeXml, InvoiceElementNames.InvoiceLineNames.ItemNames.ClassifiedTaxCategoryNames.TaxSchemeNames.ID);
                    returnInfoList.Add(taxInfo);
                }
            }

            // The list can be empty here even though categories existed, when every category ID
            // failed to map; that case is reported as a ClassifiedTaxCategory error.
            if (returnInfoList == null || returnInfoList.Count == 0)
            {
                return CreateErrorResult<List<BETAXInfo>>(InvoiceElementNames.InvoiceLineNames.ItemNames.ClassifiedTaxCategoryNames.ClassifiedTaxCategory);
            }
            else
            {
                // The success result carries only BusinessValue and sets no ErrorMessage.
                return new BusinessResult<List<BETAXInfo>>()
                {
                    BusinessValue = returnInfoList
                };
            }
        }

        /// <summary>
        /// デジタルインボイスの価格情報を作成します。
        /// </summary>
        /// <param name="invoiceLine">デジタルインボイス明細のXML要素</param>
        /// <returns>成功時:BusinessValue=デジタルインボイスの価格情報/失敗時:ErrorMessage=エラー情報</returns>
        private static BusinessResult<BEPriceDetail> CreatePriceDetails(XElement invoiceLine)
        {
            // 部品の情報を元にBEPriceDetailインスタンスの生成と設定を行う
            BEPriceDetail returnInfo = new BEPriceDetail();
            // priceXml is not null-checked. If Price is missing, the null passes through
            // CreateDecimalValue, and PriceAmount is reported as the missing required value.
            XElement priceXml = GetCacElement(invoiceLine, InvoiceElementNames.InvoiceLineNames.PriceNames.Price);
            // PriceAmount is required. Empty text produces an error result from GetDecimal, and so
            // does text that decimal.TryParse rejects.
            BusinessResult<decimal> tmpPriceAmount = CreateDecimalValue(priceXml, InvoiceElementNames.InvoiceLineNames.PriceNames.PriceAmount, true);
            if (tmpPriceAmount.Status != BusinessStatus.UnExecute)
            {
                // The overload that takes a result is used, so the failure from the decimal
                // conversion is carried into the returned result.
                return CreateErrorResult<BEPriceDetail>(tmpPriceAmount);
            }
            // NetPrice is taken directly from PriceAmount.
            returnInfo.NetPrice = tmpPriceAmount.BusinessValue;
            // AllowanceCharge under Price is optional; when it is absent, both reads below receive
            // a null element.
            XElement allowanceChargeXml = GetCacElement(priceXml, InvoiceElementNames.InvoiceLineNames.PriceNames.AllowanceChargeNames.AllowanceCharge);
            BusinessResult<decimal> tmpAllowanceChargeAmount = CreateDecimalValue(allowanceChargeXml, InvoiceElementNames.InvoiceLineNames.PriceNames.AllowanceChargeNames.Amount);
            // PriceDiscount comes from AllowanceCharge/Amount. It is 0m when the element is absent
            // or the value does not parse.
            returnInfo.PriceDiscount = tmpAllowanceChargeAmount.Status == BusinessStatus.UnExecute ? tmpAllowanceChargeAmount.BusinessValue : 0m;
            BusinessResult<decimal> tmpAllowanceChargeBaseAmount = CreateDecimalValue(allowanceChargeXml, InvoiceElementNames.InvoiceLineNames.PriceNames.AllowanceChargeNames.BaseAmount);
            // GrossPrice comes from AllowanceCharge/BaseAmount, not from Price, and has the same
            // 0m fallback.
            returnInfo.GrossPrice = tmpAllowanceChargeBaseAmount.Status == BusinessStatus.UnExecute ? tmpAllowanceChargeBaseAmount.BusinessValue : 0m;
            BusinessResult<decimal> tmpBaseQuantity = CreateDecimalValue(priceXml, InvoiceElementNames.InvoiceLineNames.PriceNames.BaseQuantity);
            // BaseQuantity is optional and defaults to 0m. For example, a BaseQuantity of "1"
            // gives 1m.
            returnInfo.PriceBaseQuantity = tmpBaseQuantity.Status == BusinessStatus.UnExecute ? tmpBaseQuantity.BusinessValue : 0m;
            // The BaseQuantity element is fetched a second time so that its unit code attribute
            // can be read; the decimal helper returned only the text value.
            XElement baseQuantityXml = GetCbcElement(priceXml, InvoiceElementNames.InvoiceLineNames.PriceNames.BaseQuantity);
            // If BaseQuantity or its unit code attribute is missing, null is passed to
            // SetBaseQuantityUnitCode.
            returnInfo.SetBaseQuantityUnitCode(CreateStringAttributeValue(baseQuantityXml, InvoiceElementNames.InvoiceLineNames.PriceNames.BaseQuantityAttributeUnitCode));
            // Only a missing or unparsable PriceAmount can cause failure; every other field has a
            // default.
            return new BusinessResult<BEPriceDetail>()
            {
                BusinessValue = returnInfo
            };
        }

        /// <summary>
        /// 属性情報を作成します。
        /// </summary>
        /// <param name="item">部品情報とXML要素</param>
        /// <returns>成功時:BusinessValue=属性情報/失敗時:ErrorMessage=エラー情報</returns>
        private static BusinessResult<List<BEItemAttribute>> CreateAttributes(XElement item)
        {
            // デジタルインボイス属性を含む部品情報を追加情報要素から取得
            List<BEItemAttribute> attributes = new List<BEItemAttribute>();
            // All AdditionalItemProperty children of the item are read; a null item makes this
            // null.
            IEnumerable<XElement> attributeXml = GetCacElements(item, InvoiceElementNames.InvoiceLineNames.ItemNames.AdditionalItemPropertyNames.AdditionalItemProperty);
            // An item with no additional properties is reported as an error rather than returning
            // an empty list.
            if (attributeXml == null || attributeXml.Count() == 0)
            {
                return CreateErrorResult<List<BEItemAttribute>>(InvoiceElementNames.InvoiceLineNames.ItemNames.AdditionalItemPropertyNames.AdditionalItemProperty);
            }
            // Properties are processed in document order, and the order is kept in the result.
            foreach (XElement info in attributeXml)
            {
                // A fresh attribute object is created per property but is added only when both
                // Name and Value exist.
                BEItemAttribute attribute = new BEItemAttribute();
                XElement attributeName = GetCbcElement(info, InvoiceElementNames.InvoiceLineNames.ItemNames.AdditionalItemPropertyNames.Name);
                if (attributeName != null)
                {
                    // The name has CR and LF removed by CreateStringValue. An empty Name element
                    // still counts as present and gives an empty string.
                    attribute.Name = CreateStringValue(attributeName);
                    XElement attributeValue = GetCbcElement(info, InvoiceElementNames.InvoiceLineNames.ItemNames.AdditionalItemPropertyNames.Value);
                    if (attributeValue != null)
                    {
                        // Value follows the same rule as Name. A property with a Name but no Value
                        // element is dropped.
                        attribute.Value = CreateStringValue(attributeValue);
                        attributes.Add(attribute);
                    }
                }
            }

            // An empty list here means properties existed but none had both Name and Value; this
            // is reported the same way as having no properties.
            if (attributes == null || attributes.Count == 0)
            {
                return CreateErrorResult<List<BEItemAttribute>>(InvoiceElementNames.InvoiceLineNames.ItemNames.AdditionalItemPropertyNames.AdditionalItemProperty);
            }
            else
            {
                // On success, the list holds only complete name/value pairs.
                return new BusinessResult<List<BEItemAttribute>>()
                {
                    BusinessValue = attributes
                };
            }
        }

        /// <summary>
        /// 内訳毎合計項目情報を作成します。
        /// </summary>
        /// <param name="xmlInvoice">デジタルインボイスのXML要素</param>
        /// <returns>成功時:BusinessValue=デジタルインボイスの内訳毎合計項目情報/失敗時:ErrorMessage=エラー情報</returns>
        private static BusinessResult<BEDocumentTotal> CreateDocumentTotal(XElement xmlInvoice)
        {
            // LegalMonetaryTotalの情報を元にDocumentTotalインスタンスの生成と設定を行う
            BEDocumentTotal returnInfo = new BEDocumentTotal();
            // LegalMonetaryTotal must exist; without it, none of the totals can be read.
            XElement legalMonetaryTotalXml = GetCacElement(xmlInvoice, InvoiceElementNames.LegalMonetaryTotalNames.LegalMonetaryTotal);
            if (legalMonetaryTotalXml == null)
            {
                return CreateErrorResult<BEDocumentTotal>(InvoiceElementNames.LegalMonetaryTotalNames.LegalMonetaryTotal);
            }
            // Element returns only the first TaxTotal child, so the tax amount always comes from
            // the first TaxTotal in the document.
            XElement taxTotalXml = GetCacElement(xmlInvoice, InvoiceElementNames.TaxTotalNames.TaxTotal);
            if (taxTotalXml == null)
            {
                return CreateErrorResult<BEDocumentTotal>(InvoiceElementNames.TaxTotalNames.TaxTotal);
            }
            // Required values are checked in a fixed order: LineExtensionAmount,
            // TaxExclusiveAmount, TaxAmount, TaxInclusiveAmount, then PayableAmount. The first one
            // that is missing or unparsable decides the reported error.
            BusinessResult<decimal> tmpLineExtensionAmount = CreateDecimalValue(legalMonetaryTotalXml, InvoiceElementNames.LegalMonetaryTotalNames.LineExtensionAmount, true);
            if (tmpLineExtensionAmount.Status != BusinessStatus.UnExecute)
            {
                // An early return discards the partly filled returnInfo.
                return CreateErrorResult<BEDocumentTotal>(tmpLineExtensionAmount);
            }
            returnInfo.InvoiceLineNetAmountTotal = tmpLineExtensionAmount.BusinessValue;
            BusinessResult<decimal> tmpAllowanceTotalAmount = CreateDecimalValue(legalMonetaryTotalXml, InvoiceElementNames.LegalMonetaryTotalNames.AllowanceTotalAmount);
            // AllowanceTotalAmount is optional and becomes 0m when absent or unparsable.
            returnInfo.AllowancesOnDocumentLevelTotal = tmpAllowanceTotalAmount.Status == BusinessStatus.UnExecute ? tmpAllowanceTotalAmount.BusinessValue : 0m;
            BusinessResult<decimal> tmpChargeTotalAmount = CreateDecimalValue(legalMonetaryTotalXml, InvoiceElementNames.LegalMonetaryTotalNames.ChargeTotalAmount);
            // ChargeTotalAmount is optional and falls back to 0m in the same way.
            returnInfo.ChargesOnDocumentLevelTotal = tmpChargeTotalAmount.Status == BusinessStatus.UnExecute ? tmpChargeTotalAmount.BusinessValue : 0m;
            // TaxExclusiveAmount is required and is read between the optional allowance/charge
            // totals and the tax amount.
            BusinessResult<decimal> tmpTaxExclusiveAmoun = CreateDecimalValue(legalMonetaryTotalXml, InvoiceElementNames.LegalMonetaryTotalNames.TaxExclusiveAmount, true);
            if (tmpTaxExclusiveAmoun.Status != BusinessStatus.UnExecute)
            {
                return CreateErrorResult<BEDocumentTotal>(tmpTaxExclusiveAmoun);
            }
            // The tax-exclusive total is stored as read; it is not recomputed from the line total,
            // allowances and charges.
            returnInfo.InvoiceTotalAmountWithoutTAX = tmpTaxExclusiveAmoun.BusinessValue;
            // TaxAmount is read from TaxTotal, not from LegalMonetaryTotal, and is required.
            BusinessResult<decimal> tmpTaxAmount = CreateDecimalValue(taxTotalXml, InvoiceElementNames.TaxTotalNames.TaxAmount, true);
            if (tmpTaxAmount.Status != BusinessStatus.UnExecute)
            {
                return CreateErrorResult<BEDocumentTotal>(tmpTaxAmount);
            }
            returnInfo.InvoiceTotalTAXAmount = tmpTaxAmount.BusinessValue;
            // TaxInclusiveAmount is required; its consistency with the tax-exclusive total plus
            // tax is not checked here.
            BusinessResult<decimal> tmpTaxInclusiveAmount = CreateDecimalValue(legalMonetaryTotalXml, InvoiceElementNames.LegalMonetaryTotalNames.TaxInclusiveAmount, true);
            if (tmpTaxInclusiveAmount.Status != BusinessStatus.UnExecute)
            {
                return CreateErrorResult<BEDocumentTotal>(tmpTaxInclusiveAmount);
            }
            returnInfo.InvoiceTotalAmountWithTAX = tmpTaxInclusiveAmount.BusinessValue;
            BusinessResult<decimal> tmpPaidAmount = CreateDecimalValue(legalMonetaryTotalXml, InvoiceElementNames.LegalMonetaryTotalNames.PrepaidAmount);
            // PrepaidAmount maps to PaidAmount and defaults to 0m.
            returnInfo.PaidAmount = tmpPaidAmount.Status == BusinessStatus.UnExecute ? tmpPaidAmount.BusinessValue : 0m;
            BusinessResult<decimal> tmpRoundingAmount = CreateDecimalValue(legalMonetaryTotalXml, InvoiceElementNames.LegalMonetaryTotalNames.PayableRoundingAmount);
            // PayableRoundingAmount maps to RoundingAmount and defaults to 0m.
            returnInfo.RoundingAmount = tmpRoundingAmount.Status == BusinessStatus.UnExecute ? tmpRoundingAmount.BusinessValue : 0m;
            // PayableAmount is the last required value; if it fails, all earlier fields are
            // discarded.
            BusinessResult<decimal> tmpPayableAmount = CreateDecimalValue(legalMonetaryTotalXml, InvoiceElementNames.LegalMonetaryTotalNames.PayableAmount, true);
            if (tmpPayableAmount.Status != BusinessStatus.UnExecute)
            {
                return CreateErrorResult<BEDocumentTotal>(tmpPayableAmount);
            }
            returnInfo.AmountDueForPayment = tmpPayableAmount.BusinessValue;

            // Reaching this point means all five required amounts parsed.
            return new BusinessResult<BEDocumentTotal>()
            {
                BusinessValue = returnInfo
            };
        }

        /// <summary>
        /// デジタルインボイスの値をエレメント情報から文字列としてに取得します。
        /// </summary>
        /// <param name="xml">取得操作の起点となるXML要素</param>
        /// <param name="elementName">実際は取得したいXML要素の名称（基本はCommonBasicComponentsの名称）</param>
        /// <returns>デジタルインボイスの値（改行削除済み）</returns>
        private static string CreateStringValue(XElement xml, string elementName)
        {
            // The named element is looked up in the cbc namespace only; for a null xml or a
            // missing child, this returns null.
            return CreateStringValue(GetCbcElement(xml, elementName));
        }

        /// <summary>
        /// デジタルインボイスの値をエレメント情報から文字列としてに取得します。
        /// </summary>
        /// <param name="xml">取得操作の起点となるXML要素</param>
        /// <returns>デジタルインボイスの値（改行削除済み）</returns>
        private static string CreateStringValue(XElement xml)
        {
            // Null propagates through every step, so a missing element yields null rather than an
            // empty string. CR and LF are removed without inserting a space, so "ab\r\ncd" becomes
            // "abcd".
            return xml?.Value?.Replace("\r", "")?.Replace("\n", "");
        }

        /// <summary>
        /// デジタルインボイスの値をエレメント情報から整数型の日付としてに取得します。
        /// </summary>
        /// <param name="xml">取得操作の起点となるXML要素</param>
        /// <param name="elementName">実際は取得したいXML要素の名称（基本はCommonBasicComponentsの名称）</param>
        /// <returns>成功時:BusinessValue=EDI受領データの値（整数型の日付項目）/失敗時:ErrorMessage=エラー情報</returns>
        private static BusinessResult<IntDate> CreateIntDateValue(XElement xml, string elementName, bool isRequired = false)
        {
            // The cbc text is fetched first, then converted; elementName is reused both as the
            // lookup name and as the prefix of any error message.
            return GetIntDate(CreateStringValue(xml, elementName), elementName, isRequired);
        }

        /// <summary>
        /// デジタルインボイスの値をエレメント情報から日付型の日時としてに取得します。
        /// </summary>
        /// <param name="xml">取得操作の起点となるXML要素</param>
        /// <param name="elementName">実際は取得したいXML要素の名称（基本はCommonBasicComponentsの名称）</param>
        /// <returns>成功時:BusinessValue=EDI受領データの値（日付型の日付項目）/失敗時:ErrorMessage=エラー情報</returns>
        private static BusinessResult<DateTime> CreateDateTimeValue(XElement xml, string elementName, bool isRequired = false)
        {
            // Conversion to DateTime is left to GetDateTime, which uses DateTime.TryParse with the
            // current culture.
            return GetDateTime(CreateStringValue(xml, elementName), elementName, isRequired);
        }

        /// <summary>
        /// デジタルインボイスの値をエレメント情報から少数型としてに取得します。
        /// </summary>
        /// <param name="xml">取得操作の起点となるXML要素</param>
        /// <param name="elementName">実際は取得したいXML要素の名称（基本はCommonBasicComponentsの名称）</param>
        /// <returns>成功時:BusinessValue=EDI受領データの値（少数項目）/失敗時:ErrorMessage=エラー情報</returns>
        private static BusinessResult<decimal> CreateDecimalValue(XElement xml, string elementName, bool isRequired = false)
        {
            // Both reading and conversion feed into GetDecimal. isRequired decides whether a
            // missing or blank value is an error or an empty result.
            return GetDecimal(CreateStringValue(xml, elementName), elementName, isRequired);
        }

        /// <summary>
        /// デジタルインボイスの値をエレメント情報から文字列としてに取得します。
        /// </summary>
        /// <param name="xml">取得操作の起点となるXML要素</param>
        /// <param name="elementName">実際は取得したい属性の名称</param>
        /// <returns>デジタルインボイスの属性値</returns>
        private static string CreateStringAttributeValue(XElement xml, string elementName)
        {
            // The attribute is looked up by its plain name with no namespace; a null element or a
            // missing attribute gives null.
            return GetAttribute(xml, elementName)?.Value;
        }

        /// <summary>
        /// デジタルインボイスの値からを文字列を取得します。
        /// </summary>
        /// <param name="xml">取得操作の起点となる属性</param>
        /// <returns>デジタルインボイスの属性値</returns>
        private static string CreateStringAttributeValue(XAttribute xml)
        {
            // A null attribute yields null instead of throwing.
            return xml?.Value;
        }

        /// <summary>
        /// デジタルインボイスの値をエレメント情報から別名空間のエレメントを取得
        /// </summary>
        /// <param name="xml">取得操作の起点となるXML要素</param>
        /// <param name="elementName">XML要素の名称</param>
        /// <returns>XML要素</returns>
        private static XElement GetCacElement(XElement xml, string elementName)
        {
            // The name is qualified into the cac namespace by GetElementNameCac. Element returns
            // the first matching child, or null.
            return xml?.Element(GetElementNameCac(elementName));
        }

        /// <summary>
        /// デジタルインボイスの値をエレメント情報から別名空間のエレメントを取得
        /// </summary>
        /// <param name="xml">取得操作の起点となるXML要素</param>
        /// <param name="elementName">XML要素の名称</param>
        /// <returns>XML要素</returns>
        private static IEnumerable<XElement> GetCacElements(XElement xml, string elementName)
        {
            // Unlike Element, this returns every matching child. It is null only when xml itself
            // is null, and otherwise a possibly empty sequence.
            return xml?.Elements(GetElementNameCac(elementName));
        }

        /// <summary>
        /// デジタルインボイスの値をエレメント情報から別名空間のエエレメントを取得
        /// </summary>
        /// <param name="xml">取得操作の起点となるXML要素</param>
        /// <param name="elementName">XML要素の名称</param>
        /// <returns>XML要素</returns>
        private static XElement GetCbcElement(XElement xml, string elementName)
        {
            // The name is qualified into the cbc namespace; the first matching child or null is
            // returned.
            return xml?.Element(GetElementNameCbc(elementName));
        }

        /// <summary>
        /// デジタルインボイスの値をエレメント情報から別名空間のエレメントを取得
        /// </summary>
        /// <param name="xml">取得操作の起点となるXML要素</param>
        /// <param name="elementName">XML要素の名称</param>
        /// <returns>XML要素</returns>
        private static IEnumerable<XElement> GetCbcElements(XElement xml, string elementName)
        {
            // Returns all cbc children with the name; the result is null only when xml is null.
            return xml?.Elements(GetElementNameCbc(elementName));
        }

        /// <summary>
        /// デジタルインボイスに対して、属性を取得します。
        /// </summary>
        /// <param name="xml">取得操作の起点となるXML要素</param>
        /// <param name="elementName">XML要素の名称</param>
        /// <returns>XmlAttribute</returns>
        private static XAttribute GetAttribute(XElement xml, string elementName)
        {
            // A plain string converts to an XName with no namespace, so prefixed attributes are
            // not matched by this lookup.
            return xml?.Attribute(elementName);
        }


        /// <summary>
        /// 値からエンドポイントの文字列を取得します。
        /// </summary>
        /// <param name="target">エンドポイントの値</param>
        /// <returns>エンドポイントの文字列</returns>
        private static string GetEndPointId(string target)
        {
            // Only a prefix of exactly four ASCII digits followed by a colon at the start is
            // recognised. For example, "1234:abc" matches, while "123:abc" and "12345:abc" do not.
            // Regex.IsMatch throws ArgumentNullException if target is null.
            if (Regex.IsMatch(target, "^[0-9]{4}:"))
            {
                // Only the leading prefix is removed, so "1234:abc" becomes "abc" and
                // "1234:5678:x" becomes "5678:x".
                return Regex.Replace(target, "^[0-9]{4}:", "");
            }
            // A value without the prefix is returned unchanged.
            return target;
        }

        /// <summary>
        /// 値から整数型の日付を取得します。
        /// </summary>
        /// <param name="target">取得対象の値</param>
        /// <returns>整数型の日付</returns>
        private static BusinessResult<IntDate> GetIntDate(string target, string elementName, bool isRequired)
        {
            // Null, empty and whitespace-only input is treated as absent.
            if (string.IsNullOrWhiteSpace(target))
            {
                // isRequired is the only thing that decides whether absence is an error or an
                // empty result.
                if (isRequired)
                {
                    return new BusinessResult<IntDate>() { ErrorMessage = elementName + ":正しく変換することができませんでした" };
                }
                // An absent optional date returns a result with no error message and the default
                // IntDate value.
                return new BusinessResult<IntDate>();
            }


            // Every hyphen is removed, not only separators, so a value in yyyy-MM-dd form becomes
            // the eight digits yyyyMMdd, and a leading minus sign disappears as well.
            string tmp = target?.Replace("-", "");
            int dateValue;
            // int.TryParse with its default style accepts surrounding whitespace and rejects any
            // other non-digit text, such as slashes or a time part.
            if (string.IsNullOrWhiteSpace(tmp) || !int.TryParse(tmp, out dateValue))
            {
                return new BusinessResult<IntDate>() { ErrorMessage = elementName + ":正しく変換することができませんでした" };
            }

            // IntDate.Validate decides whether the integer forms a valid date; a number that
            // parses can still be rejected here.
            if (!IntDate.Validate(dateValue))
            {
                return new BusinessResult<IntDate>() { ErrorMessage = elementName + ":正しく変換することができませんでした" };
            }

            // Even a valid date is rejected if it falls outside the IntDate.MinDate to
            // IntDate.MaxDate range, with both ends inclusive.
            if ((IntDate)dateValue < IntDate.MinDate || IntDate.MaxDate < (IntDate)dateValue)
            {
                return new BusinessResult<IntDate>() { ErrorMessage = elementName + ":正しく変換することができませんでした" };
            }
            // Success wraps the parsed integer in a new IntDate.
            return new BusinessResult<IntDate>()
            {
                BusinessValue = new IntDate(dateValue)
            };
        }

        /// <summary>
        /// EDI受領データの値をエレメント情報から日付型の日時ととして取得します。
        /// </summary>
        /// <param name="target">取得対象の値</param>
        /// <returns>成功時:BusinessValue=デジタルインボイスの値（日付型の日付項目）/失敗時:ErrorMessage=エラー情報</returns>
        private static BusinessResult<DateTime> GetDateTime(string target, string elementName, bool isRequired)
        {


            // Blank input is handled as absent before any parsing, following the same rule as
            // GetIntDate.
            if (string.IsNullOrWhiteSpace(target))
            {
                if (isRequired)
                {
                    // A required but blank value produces the common conversion error message,
                    // prefixed with the element name.
                    return new BusinessResult<DateTime>() { ErrorMessage = elementName + ":正しく変換することができませんでした" };
                }
                return new BusinessResult<DateTime>();
            }
            DateTime tmp;
            // DateTime.TryParse uses the current culture, so the accepted formats depend on the
            // culture of the running thread.
            if (string.IsNullOrWhiteSpace(target) || !DateTime.TryParse(target, out tmp))
            {
                // Text that cannot be parsed is always an error, even when the value is optional.
                return new BusinessResult<DateTime>() { ErrorMessage = elementName + ":正しく変換することができませんでした" };
            }
            return new BusinessResult<DateTime>()
            {
                BusinessValue = tmp
            };
        }

        /// <summary>
        /// EDI受領データの値をエレメント情報から少数項目ととして取得します。
        /// </summary>
        /// <param name="target">取得対象の値</param>
        /// <returns>成功時:BusinessValue=デジタルインボイスの値（少数項目）/失敗時:ErrorMessage=エラー情報</returns>
        private static BusinessResult<decimal> GetDecimal(string target, string elementName, bool isRequired)
        {


            // Blank input counts as absent; the required flag then chooses between an error and an
            // empty result.
            if (string.IsNullOrWhiteSpace(target))
            {
                if (isRequired)
                {
                    return new BusinessResult<decimal>() { ErrorMessage = elementName + ":正しく変換することができませんでした" };
                }
                // For an optional blank value, the result carries no error and BusinessValue keeps
                // decimal's default of 0.
                return new BusinessResult<decimal>();
            }

            decimal tmp;
            // decimal.TryParse uses the current culture, so the decimal and group separators
            // follow the thread culture, and exponent notation is not accepted.
            if (string.IsNullOrWhiteSpace(target) || !decimal.TryParse(target, out tmp))
            {
                // Unparsable text is an error whether or not the value is required.
                return new BusinessResult<decimal>() { ErrorMessage = elementName + ":正しく変換することができませんでした" };
            }
            return new BusinessResult<decimal>()
            {
                BusinessValue = tmp
            };
        }

        /// <summary>
        /// コアコンポーネント型の構成単位に分解しXMLファイルを作成します。
        /// </summary>
        /// <param name="target">BEElectronicInvoiceインスタンス</param>
        /// <param name="recieverInfo">BEParticipantIdRegistrationDetailインスタンス</param>
        /// <returns>成功時:BusinessValue=デジタルインボイスで必要な情報をXMLで格納するためのドキュメント/失敗時:ErrorMessage=エラー情報</returns>
        public static BusinessResult<XmlDocument> ConvertToXml(BEElectronicInvoice target, BEParticipantIdRegistrationDetail recieverInfo)
        {
            // Null arguments are treated as a programming error and thrown, not returned as a
            // BusinessResult.
            if (target == null || recieverInfo == null)
            {
                throw new ArgumentNullException();
            }

            // クラス情報から構成単位として分解済みのXMLドキュメントを取得する
            try
            {
                // The invoice's own Validate runs before any XML is built. Any failure status, or
                // any exception thrown inside it, gives the same generic failure message.
                var validateResult = target.Validate();
                if (validateResult.Status != BusinessStatus.UnExecute)
                {
                    // The validation details are not passed on; only the fixed message is
                    // returned.
                    return new BusinessResult<XmlDocument>()
                    {
                        ErrorMessage = "デジタルインボイスへの変換に失敗しました。",
                        BusinessValue = null,
                    };
                }
            }
            catch
            {
                // This catch covers only exceptions from Validate. Exceptions from the building
                // steps below are not caught in this method.
                return new BusinessResult<XmlDocument>()
                {
                    ErrorMessage = "デジタルインボイスへの変換に失敗しました。",
                    BusinessValue = null,
                };
            }

            // The result object is created empty and filled only after every step has succeeded.
            BusinessResult<XmlDocument> returnResult = new BusinessResult<XmlDocument>();

            // 戻り値にセットするXmlDocumentの作成
            XmlDocument xmlDocument = CreateXmlDocument();

            // Xmlのルート要素の作成
            InvoiceXmlElement xmlElementInvoice = CreateInvoice(xmlDocument);
            // The root is appended after the XML declaration that CreateXmlDocument already added,
            // so the declaration comes first.
            xmlDocument.AppendChild(xmlElementInvoice);

            // ターゲットのバージョンを取得してプロフィール/カスタマイズIDに導入
            SpecificationVersion targetSpecificationVersion = GetTargetSpecificationVersion(target, recieverInfo);

            // Xml要素群の作成
            BusinessResult<InvoiceXmlElement> customizationId = CreateCustomizationId(targetSpecificationVersion, xmlDocument);
            // A failure in CustomizationID stops the conversion before any invoice content is
            // added.
            if (customizationId.Status != BusinessStatus.UnExecute)
            {
                return CreateErrorResult<XmlDocument>(customizationId);
            }
            // Children are appended in call order, so this sequence fixes the order of elements in
            // the output document.
            xmlElementInvoice.AppendCbcChild(customizationId.BusinessValue);

            // ProfileID is derived from the same specification version as CustomizationID.
            BusinessResult<InvoiceXmlElement> profileId = CreateProfileId(targetSpecificationVersion, xmlDocument);
            if (profileId.Status != BusinessStatus.UnExecute)
            {
                return CreateErrorResult<XmlDocument>(profileId);
            }
            // Once ProfileID has been appended, the root holds both version-dependent identifiers
            // and the invoice-specific elements follow.
            xmlElementInvoice.AppendCbcChild(profileId.BusinessValue);

            // Some cbc calls pass false as a second argument and others do not; the order of the
            // calls must be kept when adding elements.
            xmlElementInvoice.AppendCbcChild(CreateInvoiceId(target, xmlDocument));
            xmlElementInvoice.AppendCbcChild(CreateIssueDate(target, xmlDocument));
            xmlElementInvoice.AppendCbcChild(CreateIssueTime(target, xmlDocument), false);
            xmlElementInvoice.AppendCbcChild(CreateDueDate(target, xmlDocument), false);
            xmlElementInvoice.AppendCbcChild(CreateInvoiceTypeCode(target, xmlDocument));
            xmlElementInvoice.AppendCbcChild(CreateNote(target, xmlDocument), false);
            xmlElementInvoice.AppendCbcChild(CreateTaxPointDate(target, xmlDocument), false);
            xmlElementInvoice.AppendCbcChild(CreateDocumentCurrencyCode(target, xmlDocument));
            xmlElementInvoice.AppendCbcChild(CreateTaxCurrencyCode(target, xmlDocument), false);
            xmlElementInvoice.AppendCbcChild(CreateAccountingCost(target, xmlDocument), false);
            xmlElementInvoice.AppendCbcChild(CreateBuyerReference(target, xmlDocument), false);

            // The cac reference elements follow all cbc header elements; list-valued builders use
            // AppendCacChildren.
            xmlElementInvoice.AppendCacChild(CreateInvoicePeriod(target, xmlDocument), false);
            xmlElementInvoice.AppendCacChild(CreateOrderReference(target, xmlDocument), false);
            xmlElementInvoice.AppendCacChildren(CreateBillingReferences(target, xmlDocument), false);
            xmlElementInvoice.AppendCacChild(CreateDespatchDocumentReference(target, xmlDocument), false);
            xmlElementInvoice.AppendCacChild(CreateReceiptDocumentReference(target, xmlDocument), false);
            xmlElementInvoice.AppendCacChild(CreateOriginatorDocumentReference(target, xmlDocument), false);
            xmlElementInvoice.AppendCacChild(CreateContractDocumentReference(target, xmlDocument), false);
            xmlElementInvoice.AppendCacChildren(CreateAdditionalDocumentReferences(target, xmlDocument), false);
            xmlElementInvoice.AppendCacChild(CreateProjectReference(target, xmlDocument), false);

            // Supplier and customer parties are appended without the false argument, unlike the
            // optional reference elements around them.
            xmlElementInvoice.AppendCacChild(CreateAccountingSupplierParty(target, xmlDocument));
            xmlElementInvoice.AppendCacChild(CreateAccountingCustomerParty(target, xmlDocument));

            xmlElementInvoice.AppendCacChild(CreatePayeeParty(target, xmlDocument), false);

            xmlElementInvoice.AppendCacChild(CreateTaxRepresentativeParty(target, xmlDocument), false);
            xmlElementInvoice.AppendCacChild(CreateDelivery(target, xmlDocument), false);
            xmlElementInvoice.AppendCacChildren(CreatePaymentMeans(target, xmlDocument), false);
            xmlElementInvoice.AppendCacChildren(CreatePaymentTerms(target, xmlDocument), false);
            xmlElementInvoice.AppendCacChildren(CreatePrepaidPayments(target, xmlDocument), false);

            // The same builder produces allowances and charges; the boolean argument is false for
            // document-level allowances and true for document-level charges.
            BusinessResult<List<InvoiceXmlElement>> allowances = CreateAllowanceCharges(target, target.DocumentLevelAllowances, false, xmlDocument);
            // A failed allowance build aborts the conversion, and the partly built document is
            // discarded.
            if (allowances.Status != BusinessStatus.UnExecute)
            {
                return CreateErrorResult<XmlDocument>(allowances);
            }
            xmlElementInvoice.AppendCacChildren(allowances.BusinessValue, false);

            // Charges are appended after all allowances, so the two groups are never interleaved.
            BusinessResult<List<InvoiceXmlElement>> charges = CreateAllowanceCharges(target, target.DocumentLevelCharges, true, xmlDocument);
            if (charges.Status != BusinessStatus.UnExecute)
            {
                return CreateErrorResult<XmlDocument>(charges);
            }
            xmlElementInvoice.AppendCacChildren(charges.BusinessValue, false);

            // TaxTotal is built after the allowances and charges and is checked for failure;
            // LegalMonetaryTotal below is not checked.
            BusinessResult<InvoiceXmlElement> taxTotal = CreateTaxTotal(target, xmlDocument);
            if (taxTotal.Status != BusinessStatus.UnExecute)
            {
                return CreateErrorResult<XmlDocument>(taxTotal);
            }
            xmlElementInvoice.AppendCacChild(taxTotal.BusinessValue);
            xmlElementInvoice.AppendCacChild(CreateLegalMonetaryTotal(target, xmlDocument));
            // Invoice lines are built last and appended after the totals.
            BusinessResult<List<InvoiceXmlElement>> invoiceLines = CreateInvoiceLines(target, xmlDocument);
            if (invoiceLines.Status != BusinessStatus.UnExecute)
            {
                return CreateErrorResult<XmlDocument>(invoiceLines);
            }
            // Only after the lines are appended is the document complete.
            xmlElementInvoice.AppendCacChildren(invoiceLines.BusinessValue);

            // On success, the result carries the whole document and no error message.
            returnResult.BusinessValue = xmlDocument;
            return returnResult;
        }

        /// <summary>
        /// ドキュメントを作成します。
        /// </summary>
        /// <returns>ドキュメント</returns>
        private static XmlDocument CreateXmlDocument()
        {
            // Every element and attribute built later is created against this same XmlDocument,
            // because an XmlNode created by another document cannot be appended to it.
            XmlDocument xmlDocument = new XmlDocument();
            // The declaration states version 1.0 and UTF-8 encoding, and null leaves out the
            // standalone attribute.
            xmlDocument.AppendChild(xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null));
            return xmlDocument;
        }

        /// <summary>
        /// インボイスを作成します。
        /// </summary>
        /// <param name="xmlDocument">ドキュメント</param>
        /// <returns>作成したインボイス</returns>
        private static InvoiceXmlElement CreateInvoice(XmlDocument xmlDocument)
        {
            // The root Invoice element is created in the ubl namespace, with the ubl local-name
            // constant passed as its prefix.
            InvoiceXmlElement invoice = new InvoiceXmlElement(InvoiceElementNames.LocalNameubl, InvoiceElementNames.Invoice, InvoiceElementNames.NamespaceURIubl, xmlDocument, false);
            // The three namespace declarations are added explicitly so that the cac, cbc and ubl
            // prefixes are declared on the root element.
            invoice.Attributes.Append(CreateXmlnsCac(xmlDocument));
            invoice.Attributes.Append(CreateXmlnsCbc(xmlDocument));
            invoice.Attributes.Append(CreateXmlnsUbl(xmlDocument));
            return invoice;
        }

        /// <summary>
        /// 名前空間cacの属性番号を作成します。
        /// </summary>
        /// <param name="xmlDocument">ドキュメント</param>
        /// <returns>名前空間cacの属性番号</returns>
        private static InvoiceXmlAttribute CreateXmlnsCac(XmlDocument xmlDocument)
        {
            // A namespace declaration attribute must use the prefix xmlns together with the
            // reserved xmlns namespace URI. Here the cac constant is the declared prefix and the
            // Value is the namespace it binds to.
            return new InvoiceXmlAttribute("xmlns", InvoiceElementNames.LocalNamecac, "http://www.w3.org/2000/xmlns/", xmlDocument, false)
            {
                Value = InvoiceElementNames.NamespaceURIcac
            };
        }

        /// <summary>
        /// 名前空間cbcの属性番号を作成します。
        /// </summary>
        /// <param name="xmlDocument">ドキュメント</param>
        /// <returns>名前空間cbcの属性番号</returns>
        private static InvoiceXmlAttribute CreateXmlnsCbc(XmlDocument xmlDocument)
        {
            // This is built the same way as the cac declaration but binds the cbc prefix.
            return new InvoiceXmlAttribute("xmlns", InvoiceElementNames.LocalNamecbc, "http://www.w3.org/2000/xmlns/", xmlDocument, false)
            {
                Value = InvoiceElementNames.NamespaceURIcbc
            };
        }

        /// <summary>
        /// 名前空間Domain dependentの属性を作成します。
        /// </summary>
        /// <param name="xmlDocument">ドキュメント</param>
        /// <returns>名前空間Domain dependentの属性を</returns>
        private static InvoiceXmlAttribute CreateXmlnsUbl(XmlDocument xmlDocument)
        {
            // This binds the ubl prefix to the namespace already used by the root element itself.
            return new InvoiceXmlAttribute("xmlns", InvoiceElementNames.LocalNameubl, "http://www.w3.org/2000/xmlns/", xmlDocument, false)
            {
                Value = InvoiceElementNames.NamespaceURIubl
            };
        }

        /// <summary>
        /// デジタルインボイスのバージョン情報を取得します。
        /// </summary>
        /// <param name="target">BEElectronicInvoiceインスタンス</param>
        /// <param name="recieverInfo">BEParticipantIdRegistrationDetailインスタンス</param>
        /// <returns>バージョン情報</returns>
        private static SpecificationVersion GetTargetSpecificationVersion(BEElectronicInvoice target, BEParticipantIdRegistrationDetail recieverInfo)
        {
            // 業務プロセス種別と受信者が対応する仕様バージョンを照らし合わせて仕様バージョンを決める
            switch (target.BusinessProcessType)
            {
                // For ordinary invoices, Invoice101 is chosen when the receiver lists it, even if
                // Invoice10 is also listed.
                case BusinessProcessType.Invoice:
                    // The test is membership in the receiver's SpecificationVersionList; the order
                    // of that list does not affect the choice.
                    if (recieverInfo.SpecificationVersionList.Contains(SpecificationVersion.Invoice101))
                    {
                        return SpecificationVersion.Invoice101;
                    }
                    else if (recieverInfo.SpecificationVersionList.Contains(SpecificationVersion.Invoice10))
                    {
                        return SpecificationVersion.Invoice10;
                    }
                    else
                    {
                        // A receiver that lists neither invoice version gets NotSupported rather
                        // than an exception.
                        return SpecificationVersion.NotSupported;
                    }
                // For self-billing, SelfBilling10 is preferred over SelfBilling09 in the same way.
                case BusinessProcessType.SelfBilling:
                    if (recieverInfo.SpecificationVersionList.Contains(SpecificationVersion.SelfBilling10))
                    {
                        return SpecificationVersion.SelfBilling10;
                    }
                    else if (recieverInfo.SpecificationVersionList.Contains(SpecificationVersion.SelfBilling09))
                    {
                        return SpecificationVersion.SelfBilling09;
                    }
                    else
                    {
                        // A receiver that lists neither self-billing version gets NotSupported.
                        return SpecificationVersion.NotSupported;
                    }
                // Any other process type gets NotSupported, whatever the receiver lists.
                default:
                    return SpecificationVersion.NotSupported;
            }
        }

        /// <summary>
        /// カスタマイズIDを作成します。
        /// </summary>
        /// <param name="targetSpecificationVersion">バージョン情報</param>
        /// <param name="xmlDocument">ドキュメント</param>
        /// <returns>成功時:BusinessValue=カスタマイズIDのXML要素/失敗時:ErrorMessage=エラー情報</returns>
        private static BusinessResult<InvoiceXmlElement> CreateCustomizationId(SpecificationVersion targetSpecificationVersion, XmlDocument xmlDocument)
        {
            // Any exception from ProfileTool or from building the element becomes an error result
            // naming CustomizationID, so ConvertToXml can stop cleanly.
            try
            {
                // The text depends only on the chosen specification version, not on the invoice
                // contents.
                string customizationId = ProfileTool.GetCustomizationIDText(targetSpecificationVersion);
                return new BusinessResult<InvoiceXmlElement>()
                {
                    BusinessValue = CreateXmlCbcElement(xmlDocument, InvoiceElementNames.CustomizationID, customizationId)
                };
            }
            catch
            {
                // The original exception is discarded; only the element name is reported.
                return CreateErrorResult<InvoiceXmlElement>(InvoiceElementNames.CustomizationID);
            }
        }

        /// <summary>
        /// プロフィールIDを作成します。
        /// </summary>
        /// <param name="targetSpecificationVersion">バージョン情報</param>
        /// <param name="xmlDocument">ドキュメント</param>
        /// <returns>成功時:BusinessValue=プロフィールIDのXML要素/失敗時:ErrorMessage=エラー情報</returns>
        private static BusinessResult<InvoiceXmlElement> CreateProfileId(SpecificationVersion targetSpecificationVersion, XmlDocument xmlDocument)
        {
            // This follows the CustomizationID pattern, with exceptions turned into an error
            // result naming ProfileID.
            try
            {
                // ProfileID text is chosen from the same version value as the customization ID, so
                // the two stay consistent.
                string profileId = ProfileTool.GetProfileIDText(targetSpecificationVersion);
                return new BusinessResult<InvoiceXmlElement>()
                {
                    BusinessValue = CreateXmlCbcElement(xmlDocument, InvoiceElementNames.ProfileID, profileId)
                };
            }
            catch
            {
                // As with CustomizationID, exception details are not kept in the result.
                return CreateErrorResult<InvoiceXmlElement>(InvoiceElementNames.ProfileID);
            }
        }

        /// <summary>
        /// 請求書番号を作成します。
        /// </summary>
        /// <param name="target">BEElectronicInvoiceインスタンス</param>
        /// <param name="xmlDocument">ドキュメント</param>
        /// <returns>請求書番号</returns>
        private static InvoiceXmlElement CreateInvoiceId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The invoice number goes into the cbc ID element as is; nothing here checks it for
            // null or a particular format.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.ID, target.InvoiceNumber);
        }


        /// <summary>
        /// 発行日を作成します。
        /// </summary>
        /// <param name="target">BEElectronicInvoiceインスタンス</param>
        /// <param name="xmlDocument">ドキュメント</param>
        /// <returns>発行日</returns>
        private static InvoiceXmlElement CreateIssueDate(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // The issue date is converted to text by GetDateTypeText before it is placed in the
            // cbc IssueDate element.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.IssueDate, GetDateTypeText(target.InvoiceIssueDate));
        }
    }
}
