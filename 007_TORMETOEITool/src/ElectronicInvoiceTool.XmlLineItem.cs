/*
 * Builds the allowance/charge values and the Item subtree of one invoice line in an XML electronic
 * invoice, turning line, item and tax data into InvoiceXmlElement and InvoiceXmlAttribute nodes
 * created on the shared XmlDocument. CreateItem is the entry point for the item: it calls one
 * builder per child in a fixed order, and each container builder first makes its leaf child and
 * returns a Cac placeholder when that leaf reports IsEmptyElement. Missing or unsupported values
 * become placeholder nodes from the CreateXml*Empty* helpers instead of being dropped. Only the
 * tax category path can fail: a non-success BusinessResult from EInvoiceEnumTool is passed up
 * through CreateErrorResult to CreateItem. The methods are static and share no state; amounts are
 * truncated with Math.Floor before they are written.
 */
using TORMETO;
using TORMETO.BaseFramework;
using TORMETO.BusinessComponent;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BusinessComponent.ConvertToJournal;
using TORMETO.BusinessEntity;
using TORMETO.BusinessEntity.XmlProperty;
using TORMETO.ClientProxy;
using TORMETO.ClientTemplates;
using TORMETO.Controls;
using TORMETO.EDocIntegration;
using TORMETO.EITool.DataConfig;
using TORMETO.EITool.Mails;
using TORMETO.EITool.Proxies;
using TORMETO.EITool.ReceiveInvoicesBiz;
using TORMETO.EITool.Settings;
using TORMETO.EITool.Utils;
using TORMETO.Mail;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Xml;
using static TORMETO.EITool.ElectronicInvoiceTool.InvoiceElementNames.InvoiceLineNames;

namespace TORMETO.EITool
{
    public partial class ElectronicInvoiceTool
    {
        #region InvoiceLines XML关联方法(单行)

        /// <summary>
        /// 创建百分比
        /// </summary>
        /// <param name="target">公式折扣/附加费</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的百分比Xml节点</returns>
        private static InvoiceXmlElement CreateInvoiceLineAllowanceChargeMultiplierFactorNumeric(BELineLevelAllowanceOrCharge target, XmlDocument xmlDocument)
        {
            // Percentage and BaseAmount must both be nonzero for a factor to be written. A null
            // charge, a charge with Percentage 0 or a zero base all give the placeholder.
            // CreateInvoiceLineAllowanceChargeBaseAmount uses the same test, so factor and base
            // amount are either both filled or both placeholders.
            if (null == target || 0 == target.Percentage || 0 == target.BaseAmount)
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.MultiplierFactorNumeric);
            }

            // InvariantCulture fixes the decimal separator, so a Percentage of 12.5 is written as
            // "12.5" even under a culture that uses a comma. The percentage is written as stored,
            // without the flooring applied to the amounts.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.MultiplierFactorNumeric, target.Percentage.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// 创建金额
        /// </summary>
        /// <param name="target">公式折扣/附加费</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的金额Xml节点</returns>
        private static InvoiceXmlElement CreateInvoiceLineAllowanceChargeAmount(BELineLevelAllowanceOrCharge target, XmlDocument xmlDocument)
        {
            // Math.Floor rounds toward negative infinity before formatting, so 1234.56 is written
            // as "1234" and -3.2 as "-4". There is no null or placeholder branch here:
            // target.Amount is read directly, so callers must pass an existing charge.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.Amount, Math.Floor(target.Amount).ToString());
        }

        /// <summary>
        /// 创建金额属性币种
        /// </summary>
        /// <param name="target">电子发票</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的金额属性币种Xml节点</returns>
        private static InvoiceXmlAttribute CreateInvoiceLineAllowanceChargeAmountAttributeCurrencyId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // A currency of None or NotSupported gives a placeholder attribute. Any other value
            // writes the invoice's InvoiceCurrencyCode, so the currency always comes from the
            // invoice and never from the individual charge.
            if (Currency.None == target.InvoiceCurrency || Currency.NotSupported == target.InvoiceCurrency)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AmountAttributeCurrencyID);
            }

            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.AmountAttributeCurrencyID, target.InvoiceCurrencyCode);
        }

        /// <summary>
        /// 创建基础金额占位符
        /// </summary>
        /// <param name="target">公式折扣/附加费</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的基础金额占位符Xml节点</returns>
        private static InvoiceXmlElement CreateInvoiceLineAllowanceChargeBaseAmount(BELineLevelAllowanceOrCharge target, XmlDocument xmlDocument)
        {
            // Kept in step with the multiplier factor: the base amount appears only when both
            // Percentage and BaseAmount are nonzero. A charge with Percentage 0 and BaseAmount 500
            // therefore gets a placeholder here.
            if (null == target || 0 == target.Percentage || 0 == target.BaseAmount)
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.BaseAmount);
            }

            // Floored like Amount, so a base of 1000.99 is written as "1000" while its percentage
            // keeps its fractional digits.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.BaseAmount, Math.Floor(target.BaseAmount).ToString());
        }

        /// <summary>
        /// 创建基础金额属性币种占位符
        /// </summary>
        /// <param name="target">电子发票</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的基础金额属性币种占位符Xml节点</returns>
        private static InvoiceXmlAttribute CreateInvoiceLineAllowanceChargeBaseAmountAttributeCurrencyId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Same rule as the amount's currency attribute: None or NotSupported gives a
            // placeholder, and any other value writes the invoice-level currency code.
            if (Currency.None == target.InvoiceCurrency || Currency.NotSupported == target.InvoiceCurrency)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.BaseAmountAttributeCurrencyID);
            }

            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.InvoiceLineNames.AllowanceChargeNames.BaseAmountAttributeCurrencyID, target.InvoiceCurrencyCode);
        }

        /// <summary>
        /// 创建项目
        /// </summary>
        /// <param name="target">电子发票</param>
        /// <param name="electronicInvoiceLine">电子发票行明细</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的项目Xml节点</returns>
        private static BusinessResult<InvoiceXmlElement> CreateItem(BEElectronicInvoice target, BEElectronicInvoiceLine electronicInvoiceLine, XmlDocument xmlDocument)
        {
            // The container is created first and the children are appended in the order the item
            // element expects. Optional children that have no data are still appended as
            // placeholders, so every call produces the same sequence of child slots.
            var result = CreateXmlCacElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.ItemNames.Item);
            // Description is optional and yields a placeholder when it is blank. Name, on the next
            // line, has no such branch.
            result.AppendCbcChild(CreateItemDescription(electronicInvoiceLine, xmlDocument), false);
            result.AppendCbcChild(CreateItemName(electronicInvoiceLine, xmlDocument), true);
            // The identification builders each receive the whole invoice, but only the line's
            // ItemInfo decides their content.
            result.AppendCacChild(CreateBuyersItemIdentification(target, electronicInvoiceLine, xmlDocument), false);
            result.AppendCacChild(CreateSellersItemIdentification(target, electronicInvoiceLine, xmlDocument), false);
            result.AppendCacChild(CreateStandardItemIdentification(target, electronicInvoiceLine, xmlDocument), false);
            result.AppendCacChild(CreateOriginCountry(target, electronicInvoiceLine, xmlDocument), false);
            // AppendCacChildren takes a list, because commodity classifications, tax categories
            // and additional properties can each produce several sibling elements.
            result.AppendCacChildren(CreateCommodityClassifications(target, electronicInvoiceLine, xmlDocument), false);
            // Tax categories are the only child that can fail. The check sits before the remaining
            // appends, so a failure abandons the partly built item element and returns only the
            // error.
            var classifiedTaxCategorys = CreateClassifiedTaxCategorys(target, electronicInvoiceLine, xmlDocument);
            if (classifiedTaxCategorys.Status != BusinessStatus.Success)
            {
                // The failure from the tax category lookup is re-wrapped with the item's result
                // type, so the caller sees the original status.
                return CreateErrorResult<InvoiceXmlElement>(classifiedTaxCategorys);
            }

            result.AppendCacChildren(classifiedTaxCategorys.BusinessValue, true);
            // Additional properties come after the tax categories; an item with no attributes
            // still gets one AdditionalItemProperty placeholder.
            result.AppendCacChildren(CreateAdditionalItemProperties(target, electronicInvoiceLine, xmlDocument), false);
            // The success result carries the finished element in BusinessValue; only the tax path
            // above returns anything else.
            return new BusinessResult<InvoiceXmlElement>() { BusinessValue = result };
        }

        /// <summary>
        /// 创建项目描述占位符
        /// </summary>
        /// <param name="target">电子发票行明细</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的项目描述占位符Xml节点</returns>
        private static InvoiceXmlElement CreateItemDescription(BEElectronicInvoiceLine target, XmlDocument xmlDocument)
        {
            // The null-conditional chain treats a missing line, a missing ItemInfo and a blank
            // description alike. Whitespace-only text such as "  " also gives the placeholder.
            if (string.IsNullOrWhiteSpace(target?.ItemInfo?.Description))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.ItemNames.Description);
            }

            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.ItemNames.Description, target.ItemInfo.Description);
        }

        /// <summary>
        /// 创建项目名称占位符
        /// </summary>
        /// <param name="target">电子发票行明细</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的项目名称占位符Xml节点</returns>
        private static InvoiceXmlElement CreateItemName(BEElectronicInvoiceLine target, XmlDocument xmlDocument)
        {
            // No emptiness or null check: ItemInfo is dereferenced directly, so a line without
            // ItemInfo throws a NullReferenceException here, and a null Name is passed straight to
            // CreateXmlCbcElement.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.ItemNames.Name, target.ItemInfo.Name);
        }

        /// <summary>
        /// 创建买方商品标识符
        /// </summary>
        /// <param name="target">电子发票</param>
        /// <param name="electronicInvoiceLine">电子发票行明细</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的买方商品标识符占位符Xml节点</returns>
        private static InvoiceXmlElement CreateBuyersItemIdentification(BEElectronicInvoice target, BEElectronicInvoiceLine electronicInvoiceLine, XmlDocument xmlDocument)
        {
            // The ID is built first and decides the shape of the result. If it is a placeholder,
            // the whole BuyersItemIdentification becomes a Cac placeholder, so an empty ID is
            // never wrapped in a real container.
            var buyersItemIdentificationId = CreateBuyersItemIdentificationId(electronicInvoiceLine, xmlDocument);
            if (buyersItemIdentificationId.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, ItemNames.BuyersItemIdentificationNames.BuyersItemIdentification);
            }

            var result = CreateXmlCacElement(xmlDocument, ItemNames.BuyersItemIdentificationNames.BuyersItemIdentification);
            result.AppendCbcChild(buyersItemIdentificationId, true);
            return result;
        }

        /// <summary>
        /// 创建买方商品标识符序号
        /// </summary>
        /// <param name="target">电子发票行明细</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的买方商品标识符序号占位符Xml节点</returns>
        private static InvoiceXmlElement CreateBuyersItemIdentificationId(BEElectronicInvoiceLine target, XmlDocument xmlDocument)
        {
            // A null line, a null ItemInfo or a blank IdByBuyer gives the placeholder ID that
            // makes the caller return an empty container.
            if (string.IsNullOrWhiteSpace(target?.ItemInfo?.IdByBuyer))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, ItemNames.BuyersItemIdentificationNames.ID);
            }

            return CreateXmlCbcElement(xmlDocument, ItemNames.BuyersItemIdentificationNames.ID, target.ItemInfo.IdByBuyer);
        }

        /// <summary>
        /// 创建卖方商品标识符
        /// </summary>
        /// <param name="target">电子发票</param>
        /// <param name="electronicInvoiceLine">电子发票行明细</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的卖方商品标识符占位符Xml节点</returns>
        private static InvoiceXmlElement CreateSellersItemIdentification(BEElectronicInvoice target, BEElectronicInvoiceLine electronicInvoiceLine, XmlDocument xmlDocument)
        {
            // Same pattern as the buyer identification: an empty seller ID collapses the container
            // into a placeholder.
            var sellersItemIdentificationId = CreateSellersItemIdentificationId(electronicInvoiceLine, xmlDocument);
            if (sellersItemIdentificationId.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, ItemNames.SellersItemIdentificationNames.SellersItemIdentification);
            }

            var result = CreateXmlCacElement(xmlDocument, ItemNames.SellersItemIdentificationNames.SellersItemIdentification);
            result.AppendCbcChild(sellersItemIdentificationId, true);
            return result;
        }

        /// <summary>
        /// 创建卖方商品标识符序号
        /// </summary>
        /// <param name="target">电子发票行明细</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的卖方商品标识符序号占位符Xml节点</returns>
        private static InvoiceXmlElement CreateSellersItemIdentificationId(BEElectronicInvoiceLine target, XmlDocument xmlDocument)
        {
            // A blank IdBySeller, or a missing line or ItemInfo, gives a placeholder ID, which the
            // caller tests through IsEmptyElement.
            if (string.IsNullOrWhiteSpace(target?.ItemInfo?.IdBySeller))
            {
                return CreateXmlCacEmptyElement(xmlDocument, ItemNames.SellersItemIdentificationNames.ID);
            }

            return CreateXmlCbcElement(xmlDocument, ItemNames.SellersItemIdentificationNames.ID, target.ItemInfo.IdBySeller);
        }

        /// <summary>
        /// 创建商品GTIN
        /// </summary>
        /// <param name="target">电子发票</param>
        /// <param name="electronicInvoiceLine">电子发票行明细</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的商品GTIN占位符Xml节点</returns>
        private static InvoiceXmlElement CreateStandardItemIdentification(BEElectronicInvoice target, BEElectronicInvoiceLine electronicInvoiceLine, XmlDocument xmlDocument)
        {
            // Builds the GTIN ID first. A placeholder ID turns the whole
            // StandardItemIdentification into a placeholder, and the schemeID attribute is never
            // built in that case.
            var standardItemIdentificationId = CreateStandardItemIdentificationId(electronicInvoiceLine, xmlDocument);
            if (standardItemIdentificationId.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, ItemNames.StandardItemIdentificationNames.StandardItemIdentification);
            }

            var result = CreateXmlCacElement(xmlDocument, ItemNames.StandardItemIdentificationNames.StandardItemIdentification);
            // Getting here means the ID was non-empty, so ItemInfo and StandardId are non-null.
            // The schemeID builder relies on this because it reads StandardId.Scheme without
            // checks. The attribute is attached to the ID element, not to the container.
            standardItemIdentificationId?.AppendCbcAttribute(CreateStandardItemIdentificationIdAttributeSchemeId(electronicInvoiceLine, xmlDocument), !standardItemIdentificationId.IsEmptyElement);
            result.AppendCbcChild(standardItemIdentificationId, true);
            return result;
        }

        /// <summary>
        /// 创建商品GTIN序号
        /// </summary>
        /// <param name="target">电子发票行明细</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的商品GTIN序号占位符Xml节点</returns>
        private static InvoiceXmlElement CreateStandardItemIdentificationId(BEElectronicInvoiceLine target, XmlDocument xmlDocument)
        {
            // The chain also covers a null StandardId, so an item with no standard identifier at
            // all gives the placeholder rather than throwing.
            if (string.IsNullOrWhiteSpace(target?.ItemInfo?.StandardId?.Id))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, ItemNames.StandardItemIdentificationNames.ID);
            }

            return CreateXmlCbcElement(xmlDocument, ItemNames.StandardItemIdentificationNames.ID, target.ItemInfo.StandardId.Id);
        }

        /// <summary>
        /// 创建商品GTIN序号属性计划ID
        /// </summary>
        /// <param name="target">电子发票行明细</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的商品GTIN序号属性计划ID占位符Xml节点</returns>
        private static InvoiceXmlAttribute CreateStandardItemIdentificationIdAttributeSchemeId(BEElectronicInvoiceLine target, XmlDocument xmlDocument)
        {
            // No null checks: this method is reached only after CreateStandardItemIdentificationId
            // has found a non-blank StandardId.Id. A None or NotSupported scheme gives a
            // placeholder attribute; any other scheme writes SchemeCode.
            if (ICDType.None == target.ItemInfo.StandardId.Scheme || ICDType.NotSupported == target.ItemInfo.StandardId.Scheme)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, ItemNames.StandardItemIdentificationNames.IDAttributeSchemeID);
            }

            return CreateXmlCbcAttribute(xmlDocument, ItemNames.StandardItemIdentificationNames.IDAttributeSchemeID, target.ItemInfo.StandardId.SchemeCode);
        }

        /// <summary>
        /// 创建原产地国家
        /// </summary>
        /// <param name="target">电子发票</param>
        /// <param name="electronicInvoiceLine">电子发票行明细</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的原产地国家Xml节点</returns>
        private static InvoiceXmlElement CreateOriginCountry(BEElectronicInvoice target, BEElectronicInvoiceLine electronicInvoiceLine, XmlDocument xmlDocument)
        {
            // Same leaf-first pattern: an unknown origin country collapses OriginCountry into a
            // placeholder container.
            var originCountryIdentificationCode = CreateOriginCountryIdentificationCode(electronicInvoiceLine, xmlDocument);
            if (originCountryIdentificationCode.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, ItemNames.OriginCountryNames.OriginCountry);
            }

            var result = CreateXmlCacElement(xmlDocument, ItemNames.OriginCountryNames.OriginCountry);
            result.AppendCbcChild(originCountryIdentificationCode, true);
            return result;
        }

        /// <summary>
        /// 创建国家码
        /// </summary>
        /// <param name="target">电子发票行明细</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的国家码Xml节点</returns>
        private static InvoiceXmlElement CreateOriginCountryIdentificationCode(BEElectronicInvoiceLine target, XmlDocument xmlDocument)
        {
            // ItemInfo is read without a null guard, so it must be present. None and NotSupported
            // both give a placeholder; any other country writes OriginCountryCode, the code form
            // and not the enum name.
            if (CountryType.None == target.ItemInfo.OriginCountry || CountryType.NotSupported == target.ItemInfo.OriginCountry)
            {
                return CreateXmlCbcEmptyElement(xmlDocument, ItemNames.OriginCountryNames.IdentificationCode);
            }

            return CreateXmlCbcElement(xmlDocument, ItemNames.OriginCountryNames.IdentificationCode, target.ItemInfo.OriginCountryCode);
        }

        /// <summary>
        /// 创建物品分类编码
        /// </summary>
        /// <param name="target">电子发票</param>
        /// <param name="electronicInvoiceLine">电子发票行明细</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的物品分类编码Xml节点列表</returns>
        private static List<InvoiceXmlElement> CreateCommodityClassifications(BEElectronicInvoice target, BEElectronicInvoiceLine electronicInvoiceLine, XmlDocument xmlDocument)
        {
            // A missing ItemInfo, a null list or an empty list all give a one-element list holding
            // a single placeholder. CreateItem therefore always receives at least one
            // CommodityClassification node.
            if (null == electronicInvoiceLine.ItemInfo || null == electronicInvoiceLine.ItemInfo.ClassificationIds || 0 == electronicInvoiceLine.ItemInfo.ClassificationIds.Count)
            {
                return new List<InvoiceXmlElement>()
                    {
                        CreateXmlCacEmptyElement(xmlDocument, ItemNames.CommodityClassificationNames.CommodityClassification)
                    };
            }

            // One element per classification id, in list order: two ids give two
            // CommodityClassification nodes. Duplicate entries are not merged.
            return electronicInvoiceLine.ItemInfo.ClassificationIds.Select(item => CreateCommodityClassification(target, item, xmlDocument)).ToList();
        }

        /// <summary>
        /// 创建物品分类编码
        /// </summary>
        /// <param name="target">电子发票</param>
        /// <param name="itemTypeIdInfo">物品类型信息</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的物品分类编码Xml节点</returns>
        private static InvoiceXmlElement CreateCommodityClassification(BEElectronicInvoice target, BEItemTypeIdInfo itemTypeIdInfo, XmlDocument xmlDocument)
        {
            // Unlike the identification containers, this container is always created as a real
            // element, even when its code turns out to be a placeholder.
            var result = CreateXmlCacElement(xmlDocument, ItemNames.CommodityClassificationNames.CommodityClassification);
            // The code element gets its attributes before it is appended. listID is attached with
            // a flag derived from whether the code is a placeholder; listVersionID is always
            // passed false.
            var itemClassificationCode = CreateCommodityClassificationCode(itemTypeIdInfo, xmlDocument);
            itemClassificationCode?.AppendCbcAttribute(CreateCommodityClassificationCodeAttributeListId(itemTypeIdInfo, xmlDocument), !itemClassificationCode.IsEmptyElement);
            itemClassificationCode?.AppendCbcAttribute(CreateCommodityClassificationCodeAttributeListVersionId(itemTypeIdInfo, xmlDocument), false);
            result.AppendCbcChild(itemClassificationCode, true);
            return result;
        }

        /// <summary>
        /// 创建物品分类编码
        /// </summary>
        /// <param name="target">物品类型信息</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的物品分类编码Xml节点</returns>
        private static InvoiceXmlElement CreateCommodityClassificationCode(BEItemTypeIdInfo target, XmlDocument xmlDocument)
        {
            // A null entry or a blank ClassificationId gives a placeholder code element in place
            // of a real value.
            if (string.IsNullOrWhiteSpace(target?.ClassificationId))
            {
                return CreateXmlCacEmptyElement(xmlDocument, ItemNames.CommodityClassificationNames.ItemClassificationCode);
            }

            return CreateXmlCbcElement(xmlDocument, ItemNames.CommodityClassificationNames.ItemClassificationCode, target.ClassificationId);
        }

        /// <summary>
        /// 创建物品分类编码属性计划ID
        /// </summary>
        /// <param name="target">物品类型信息</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的物品分类编码属性计划ID占位符Xml节点</returns>
        private static InvoiceXmlAttribute CreateCommodityClassificationCodeAttributeListId(BEItemTypeIdInfo target, XmlDocument xmlDocument)
        {
            // Only NotSupported gives a placeholder here. Unlike the currency, country and GTIN
            // scheme checks, a None scheme falls through and writes SchemeCode. target is read
            // without a null guard.
            if (ItemType.NotSupported == target.Scheme)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, ItemNames.CommodityClassificationNames.ItemClassificationCodeAttributeListID);
            }

            return CreateXmlCbcAttribute(xmlDocument, ItemNames.CommodityClassificationNames.ItemClassificationCodeAttributeListID, target.SchemeCode);
        }

        /// <summary>
        /// 创建物品分类编码属性计划版本ID
        /// </summary>
        /// <param name="target">物品类型信息</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的物品分类编码属性计划版本ID占位符Xml节点</returns>
        private static InvoiceXmlAttribute CreateCommodityClassificationCodeAttributeListVersionId(BEItemTypeIdInfo target, XmlDocument xmlDocument)
        {
            // A blank SchemeVersionId gives a placeholder attribute; any other value is copied as
            // is. target must be non-null.
            if (string.IsNullOrWhiteSpace(target.SchemeVersionId))
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, ItemNames.CommodityClassificationNames.ItemClassificationCodeAttributeListVersionID);
            }

            return CreateXmlCbcAttribute(xmlDocument, ItemNames.CommodityClassificationNames.ItemClassificationCodeAttributeListVersionID, target.SchemeVersionId);
        }

        /// <summary>
        /// 创建发票行被分类的税收类目
        /// </summary>
        /// <param name="target">电子发票</param>
        /// <param name="electronicInvoiceLine">电子发票行明细</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票被分类的税收类目Xml节点列表</returns>
        private static BusinessResult<List<InvoiceXmlElement>> CreateClassifiedTaxCategorys(BEElectronicInvoice target, BEElectronicInvoiceLine electronicInvoiceLine, XmlDocument xmlDocument)
        {
            // A null or empty tax list still counts as success and yields one
            // ClassifiedTaxCategory placeholder, so this branch never fails.
            if (null == electronicInvoiceLine.TAXInfos || 0 == electronicInvoiceLine.TAXInfos.Count)
            {
                return new BusinessResult<List<InvoiceXmlElement>>()
                {
                    BusinessValue = new List<InvoiceXmlElement>()
                    {
                        CreateXmlCacEmptyElement(xmlDocument, ItemNames.ClassifiedTaxCategoryNames.ClassifiedTaxCategory)
                    }
                };
            }

            var result = new List<InvoiceXmlElement>();
            // Tax infos are processed in list order. The first one whose category cannot be
            // resolved ends the loop and its error is returned, and the elements already built are
            // discarded. With three entries where the second fails, no list is returned.
            foreach (var taxInfo in electronicInvoiceLine.TAXInfos)
            {
                var classifiedTaxCategory = CreateClassifiedTaxCategory(target, electronicInvoiceLine, taxInfo, xmlDocument);
                if (classifiedTaxCategory.Status != BusinessStatus.Success)
                {
                    return CreateErrorResult<List<InvoiceXmlElement>>(classifiedTaxCategory);
                }

                result.Add(classifiedTaxCategory.BusinessValue);
            }

            return new BusinessResult<List<InvoiceXmlElement>>() { BusinessValue = result };
        }

        /// <summary>
        /// 创建发票行被分类的税收类目
        /// </summary>
        /// <param name="target">电子发票</param>
        /// <param name="electronicInvoiceLine">电子发票行明细</param>
        /// <param name="taxInfo">电子发票行税信息</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票被分类的税收类目Xml节点</returns>
        private static BusinessResult<InvoiceXmlElement> CreateClassifiedTaxCategory(BEElectronicInvoice target, BEElectronicInvoiceLine electronicInvoiceLine, BETAXInfo taxInfo, XmlDocument xmlDocument)
        {
            // Built per tax info. The ID is the only part that can fail, so it is resolved before
            // anything is appended.
            var result = CreateXmlCacElement(xmlDocument, ItemNames.ClassifiedTaxCategoryNames.ClassifiedTaxCategory);
            var classifiedTaxCategoryId = CreateClassifiedTaxCategoryId(taxInfo, xmlDocument);
            if (classifiedTaxCategoryId.Status != BusinessStatus.Success)
            {
                // Propagates the enum-mapping failure unchanged apart from the result type.
                return CreateErrorResult<InvoiceXmlElement>(classifiedTaxCategoryId);
            }

            result.AppendCbcChild(classifiedTaxCategoryId.BusinessValue, true);
            // Percent can be a placeholder (negative rate or out-of-scope category); the ID above
            // is always a real value.
            result.AppendCbcChild(CreateClassifiedTaxCategoryPercent(taxInfo, xmlDocument), false);
            // The per-unit amount has no placeholder branch, so its currency attribute is attached
            // with a flag derived from IsEmptyElement and then the element is appended.
            var perUnitAmount = CreateClassifiedTaxCategoryPerUnitAmount(taxInfo, xmlDocument);
            perUnitAmount?.AppendCbcAttribute(CreateClassifiedTaxCategoryPerUnitAmountAttributeCurrencyId(target, xmlDocument), !perUnitAmount.IsEmptyElement);
            result.AppendCbcChild(perUnitAmount, false);
            // The tax scheme is a nested Cac container; a blank TaxScheme turns it into a
            // placeholder.
            result.AppendCacChild(CreateClassifiedTaxCategoryTaxScheme(target, taxInfo, xmlDocument), false);
            return new BusinessResult<InvoiceXmlElement>() { BusinessValue = result };
        }

        /// <summary>
        /// 创建分类的税类目编码
        /// </summary>
        /// <param name="target">电子发票行税信息</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的分类的税类目编码占位符Xml节点</returns>
        private static BusinessResult<InvoiceXmlElement> CreateClassifiedTaxCategoryId(BETAXInfo target, XmlDocument xmlDocument)
        {
            // The XML category code comes from EInvoiceEnumTool.GetEInvoiceTAXCategoryCode. A
            // category it cannot map returns a non-success status, which is the only failure
            // source in the whole item subtree.
            var taxCategoryCode = EInvoiceEnumTool.GetEInvoiceTAXCategoryCode(target.TAXCategory);
            if (taxCategoryCode.Status != BusinessStatus.Success)
            {
                return CreateErrorResult<InvoiceXmlElement>(taxCategoryCode);
            }

            return new BusinessResult<InvoiceXmlElement>()
            {
                BusinessValue = CreateXmlCbcElement(xmlDocument, ItemNames.ClassifiedTaxCategoryNames.ID, taxCategoryCode.BusinessValue)
            };
        }

        /// <summary>
        /// 创建适用的税率
        /// </summary>
        /// <param name="target">电子发票行税信息</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的适用的税率占位符Xml节点</returns>
        private static InvoiceXmlElement CreateClassifiedTaxCategoryPercent(BETAXInfo target, XmlDocument xmlDocument)
        {
            // A negative rate or the OutsideScope category gives the placeholder. A rate of
            // exactly 0 is still written, so a zero rate stays distinct from having no rate. Rates
            // go through GetDecimalText and are not floored.
            if (target.TAXRate < 0m || EInvoiceTAXCategory.OutsideScope == target.TAXCategory)
            {
                return CreateXmlCbcEmptyElement(xmlDocument, ItemNames.ClassifiedTaxCategoryNames.Percent);
            }

            return CreateXmlCbcElement(xmlDocument, ItemNames.ClassifiedTaxCategoryNames.Percent, GetDecimalText(target.TAXRate));
        }

        /// <summary>
        /// 创建单位应定税额
        /// </summary>
        /// <param name="target">电子发票行税信息</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的单位应定税额占位符Xml节点</returns>
        private static InvoiceXmlElement CreateClassifiedTaxCategoryPerUnitAmount(BETAXInfo target, XmlDocument xmlDocument)
        {
            // UnitTAX is floored like the other amounts, so 0.75 is written as "0" and 12.4 as
            // "12". This element is always built with a value, even when UnitTAX is zero.
            return CreateXmlCbcElement(xmlDocument, ItemNames.ClassifiedTaxCategoryNames.PerUnitAmount, Math.Floor(target.UnitTAX).ToString());
        }

        /// <summary>
        /// 创建单位应定税额属性币种
        /// </summary>
        /// <param name="target">电子发票</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的单位应定税额属性币种占位符Xml节点</returns>
        private static InvoiceXmlAttribute CreateClassifiedTaxCategoryPerUnitAmountAttributeCurrencyId(BEElectronicInvoice target, XmlDocument xmlDocument)
        {
            // Same currency rule as the allowance/charge amounts: None or NotSupported gives a
            // placeholder, and otherwise the invoice-level code is used.
            if (Currency.None == target.InvoiceCurrency || Currency.NotSupported == target.InvoiceCurrency)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, ItemNames.ClassifiedTaxCategoryNames.PerUnitAmountAttributeCurrencyID);
            }

            return CreateXmlCbcAttribute(xmlDocument, ItemNames.ClassifiedTaxCategoryNames.PerUnitAmountAttributeCurrencyID, target.InvoiceCurrencyCode);
        }

        /// <summary>
        /// 创建分类的税法适用规定
        /// </summary>
        /// <param name="target">电子发票</param>
        /// <param name="taxInfo">电子发票行税信息</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的分类的税法适用规定Xml节点</returns>
        private static InvoiceXmlElement CreateClassifiedTaxCategoryTaxScheme(BEElectronicInvoice target, BETAXInfo taxInfo, XmlDocument xmlDocument)
        {
            // The leaf-first pattern again: a blank scheme ID collapses TaxScheme into a
            // placeholder container.
            var taxSchemeId = CreateClassifiedTaxCategoryTaxSchemeId(taxInfo, xmlDocument);
            if (taxSchemeId.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, ItemNames.ClassifiedTaxCategoryNames.TaxSchemeNames.TaxScheme);
            }

            var result = CreateXmlCacElement(xmlDocument, ItemNames.ClassifiedTaxCategoryNames.TaxSchemeNames.TaxScheme);
            result.AppendCbcChild(taxSchemeId, true);
            return result;
        }

        /// <summary>
        /// 创建分类的税法适用规定ID
        /// </summary>
        /// <param name="target">电子发票行税信息</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的分类的税法适用规定ID占位符Xml节点</returns>
        private static InvoiceXmlElement CreateClassifiedTaxCategoryTaxSchemeId(BETAXInfo target, XmlDocument xmlDocument)
        {
            // TaxScheme is read without a null check on target; a null, empty or whitespace-only
            // value gives the placeholder ID.
            if (string.IsNullOrWhiteSpace(target.TaxScheme))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, ItemNames.ClassifiedTaxCategoryNames.TaxSchemeNames.ID);
            }

            return CreateXmlCbcElement(xmlDocument, ItemNames.ClassifiedTaxCategoryNames.TaxSchemeNames.ID, target.TaxScheme);
        }

        /// <summary>
        /// 创建项目提供的附加项目属性
        /// </summary>
        /// <param name="target">电子发票</param>
        /// <param name="electronicInvoiceLine">电子发票行明细</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的项目提供的附加项目属性Xml节点列表</returns>
        private static List<InvoiceXmlElement> CreateAdditionalItemProperties(BEElectronicInvoice target, BEElectronicInvoiceLine electronicInvoiceLine, XmlDocument xmlDocument)
        {
            // Mirrors the classification list: a missing ItemInfo, a null list or an empty list
            // gives a single AdditionalItemProperty placeholder, so at least one node is always
            // returned.
            if (null == electronicInvoiceLine.ItemInfo || null == electronicInvoiceLine.ItemInfo.Attributes || 0 == electronicInvoiceLine.ItemInfo.Attributes.Count)
            {
                return new List<InvoiceXmlElement>()
                    {
                        CreateXmlCacEmptyElement(xmlDocument, ItemNames.AdditionalItemPropertyNames.AdditionalItemProperty)
                    };
            }

            // One element per attribute, in list order; attributes that lack a name or a value
            // become placeholders, not gaps.
            return electronicInvoiceLine.ItemInfo.Attributes.Select(item => CreateAdditionalItemProperty(target, item, xmlDocument)).ToList();
        }

        /// <summary>
        /// 创建项目提供的附加项目属性
        /// </summary>
        /// <param name="target">电子发票</param>
        /// <param name="itemAttribute">项目信息</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的项目提供的附加项目属性Xml节点</returns>
        private static InvoiceXmlElement CreateAdditionalItemProperty(BEElectronicInvoice target, BEItemAttribute itemAttribute, XmlDocument xmlDocument)
        {
            // Both leaves are built before the check. If either one is a placeholder, the whole
            // property becomes a placeholder: Name "Color" with Value " " produces no Name element
            // at all, only the empty AdditionalItemProperty.
            var electronicInvoiceNameNode = CreateAdditionalItemPropertyName(itemAttribute, xmlDocument);
            var electronicInvoiceValueNode = CreateAdditionalItemPropertyValue(itemAttribute, xmlDocument);
            if (electronicInvoiceNameNode.IsEmptyElement || electronicInvoiceValueNode.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, ItemNames.AdditionalItemPropertyNames.AdditionalItemProperty);
            }

            // Only reached when both name and value are real, so the container always holds a
            // complete pair.
            var result = CreateXmlCacElement(xmlDocument, ItemNames.AdditionalItemPropertyNames.AdditionalItemProperty);
            result.AppendCbcChild(electronicInvoiceNameNode, true);
            result.AppendCbcChild(electronicInvoiceValueNode, true);
            return result;
        }

        /// <summary>
        /// 创建附加属性名称
        /// </summary>
        /// <param name="target">项目信息</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的附加属性名称占位符Xml节点</returns>
        private static InvoiceXmlElement CreateAdditionalItemPropertyName(BEItemAttribute target, XmlDocument xmlDocument)
        {
            // The null-conditional chain lets a null attribute entry in the list give a
            // placeholder here instead of throwing.
            if (string.IsNullOrWhiteSpace(target?.Name))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, ItemNames.AdditionalItemPropertyNames.Name);
            }

            return CreateXmlCbcElement(xmlDocument, ItemNames.AdditionalItemPropertyNames.Name, target.Name);
        }

        /// <summary>
        /// 创建附加属性值
        /// </summary>
        /// <param name="target">项目信息</param>
        /// <param name="xmlDocument">发票XML对象</param>
        /// <returns>电子发票的附加属性值占位符Xml节点</returns>
        private static InvoiceXmlElement CreateAdditionalItemPropertyValue(BEItemAttribute target, XmlDocument xmlDocument)
        {
            // A blank or whitespace-only value gives a placeholder, which in turn makes
            // CreateAdditionalItemProperty drop the name as well.
            if (string.IsNullOrWhiteSpace(target?.Value))
            {
                return CreateXmlCbcEmptyElement(xmlDocument, ItemNames.AdditionalItemPropertyNames.Value);
            }

            return CreateXmlCbcElement(xmlDocument, ItemNames.AdditionalItemPropertyNames.Value, target.Value);
        }
        #endregion
    }
}
