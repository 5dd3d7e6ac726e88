#pragma warning disable 1591

namespace TORMETO.EITool
{

    public partial class ElectronicInvoiceTool
    {
        private static InvoiceXmlElement CreatePrice(BEElectronicInvoice target, BEElectronicInvoiceLine electronicInvoiceLine, System.Xml.XmlDocument xmlDocument)
        {
            var xmlPrice = CreateXmlCacElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.PriceNames.Price);

            var xmlPriceAmount = CreatePriceAmount(electronicInvoiceLine, xmlDocument);
            if (xmlPriceAmount != null)
            {
                // The currency attribute's flag is true only when the amount element is not empty.
                // An invoice without a usable currency still gets the empty attribute built by
                // CreatePriceAmountAttributeCurrencyId.
                xmlPriceAmount.AppendCbcAttribute
                (
                    CreatePriceAmountAttributeCurrencyId(target, xmlDocument),
                    !xmlPriceAmount.IsEmptyElement
                );
            }
            // PriceAmount is appended with true, while BaseQuantity and AllowanceCharge below are
            // appended with false.
            xmlPrice.AppendCbcChild(xmlPriceAmount, true);

            var xmlPriceBaseQuantity = CreatePriceBaseQuantity(electronicInvoiceLine, xmlDocument);
            if (xmlPriceBaseQuantity != null)
            {
                // Unlike the amount attributes, the unit attribute is passed false whether or not
                // the quantity element is empty.
                xmlPriceBaseQuantity.AppendCbcAttribute
                (
                    CreatePriceBaseQuantityAttributeUnitCode(electronicInvoiceLine, xmlDocument),
                    false
                );
            }
            xmlPrice.AppendCbcChild(xmlPriceBaseQuantity, false);

            // The allowance charge may come back as an empty cac element when its indicator or
            // amount is empty; it is appended either way.
            xmlPrice.AppendCacChild
            (
                CreatePriceAllowanceCharge(target, electronicInvoiceLine, xmlDocument),
                false
            );

            return xmlPrice;
        }

        private static InvoiceXmlElement CreatePriceAmount(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            // The price amount is the net price, written with decimal.ToString under the invariant
            // culture.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.PriceNames.PriceAmount, target.PriceDetails.NetPrice.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        private static InvoiceXmlAttribute CreatePriceAmountAttributeCurrencyId(BEElectronicInvoice target, System.Xml.XmlDocument xmlDocument)
        {
            // None and NotSupported both mean no currency code can be written, so an attribute
            // built with the empty flag takes the place of a value. Any other currency writes
            // InvoiceCurrencyCode.
            if (target.InvoiceCurrency == Currency.None || target.InvoiceCurrency == Currency.NotSupported)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.InvoiceLineNames.PriceNames.PriceAmountAttributeCurrencyID);
            }
            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.InvoiceLineNames.PriceNames.PriceAmountAttributeCurrencyID, target.InvoiceCurrencyCode);
        }

        private static InvoiceXmlElement CreatePriceBaseQuantity(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.PriceNames.BaseQuantity, target.PriceDetails.PriceBaseQuantity.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        private static InvoiceXmlAttribute CreatePriceBaseQuantityAttributeUnitCode(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            // NotInput and NotSupported give an empty unitCode attribute; any other unit writes
            // BaseQuantityUnitCode.
            if (target.PriceDetails.BaseQuantityUnit == Unit.NotInput || target.PriceDetails.BaseQuantityUnit == Unit.NotSupported)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.InvoiceLineNames.PriceNames.BaseQuantityAttributeUnitCode);
            }
            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.InvoiceLineNames.PriceNames.BaseQuantityAttributeUnitCode, target.PriceDetails.BaseQuantityUnitCode);
        }

        private static InvoiceXmlElement CreatePriceAllowanceCharge(BEElectronicInvoice target, BEElectronicInvoiceLine electronicInvoiceLine, System.Xml.XmlDocument xmlDocument)
        {
            var xmlIndicator = CreatePriceAllowanceChargeIndicator(electronicInvoiceLine, xmlDocument);
            var xmlAmount = CreatePriceAllowanceChargeAmount(electronicInvoiceLine, xmlDocument);

            // If either part reports IsEmptyElement, the whole allowance charge is dropped and an
            // empty cac:AllowanceCharge is returned. This way a charge with only an indicator, or
            // only an amount, is never written.
            if (xmlIndicator.IsEmptyElement || xmlAmount.IsEmptyElement)
            {
                return CreateXmlCacEmptyElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.PriceNames.AllowanceChargeNames.AllowanceCharge);
            }

            var xmlPriceAllowanceCharge = CreateXmlCacElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.PriceNames.AllowanceChargeNames.AllowanceCharge);

            // The indicator and the amount are appended with true, and the base amount further
            // down with false.
            xmlPriceAllowanceCharge.AppendCbcChild(xmlIndicator, true);

            if (xmlAmount != null)
            {
                xmlAmount.AppendCbcAttribute
                (
                CreatePriceAllowanceChargeAmountAttributeCurrencyId(target, xmlDocument),
                !xmlAmount.IsEmptyElement
                );
            }
            xmlPriceAllowanceCharge.AppendCbcChild(xmlAmount, true);

            // BaseAmount carries the gross price and Amount the price discount. A line with gross
            // 100 and discount 10 writes BaseAmount 100 and Amount 10, next to a PriceAmount taken
            // from NetPrice.
            var xmlBaseAmount = CreatePriceAllowanceChargeBaseAmount(electronicInvoiceLine, xmlDocument);
            if (xmlBaseAmount != null)
            {
                xmlBaseAmount.AppendCbcAttribute
                (
                CreatePriceAllowanceChargeBaseAmountAttributeCurrencyId(target, xmlDocument),
                !xmlBaseAmount.IsEmptyElement
                );
            }
            xmlPriceAllowanceCharge.AppendCbcChild(xmlBaseAmount, false);

            return xmlPriceAllowanceCharge;
        }

        private static InvoiceXmlElement CreatePriceAllowanceChargeIndicator(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            // ChargeIndicator is always the literal text false, so every price adjustment written
            // here is an allowance and never a charge. The line argument is not read.
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.PriceNames.AllowanceChargeNames.ChargeIndicator, "false");
        }

        private static InvoiceXmlElement CreatePriceAllowanceChargeAmount(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.PriceNames.AllowanceChargeNames.Amount, target.PriceDetails.PriceDiscount.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        private static InvoiceXmlAttribute CreatePriceAllowanceChargeAmountAttributeCurrencyId(BEElectronicInvoice target, System.Xml.XmlDocument xmlDocument)
        {
            if (target.InvoiceCurrency == Currency.None || target.InvoiceCurrency == Currency.NotSupported)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.InvoiceLineNames.PriceNames.AllowanceChargeNames.AmountAttributeCurrencyID);
            }
            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.InvoiceLineNames.PriceNames.AllowanceChargeNames.AmountAttributeCurrencyID, target.InvoiceCurrencyCode);
        }

        private static InvoiceXmlElement CreatePriceAllowanceChargeBaseAmount(BEElectronicInvoiceLine target, System.Xml.XmlDocument xmlDocument)
        {
            return CreateXmlCbcElement(xmlDocument, InvoiceElementNames.InvoiceLineNames.PriceNames.AllowanceChargeNames.BaseAmount, target.PriceDetails.GrossPrice.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        private static InvoiceXmlAttribute CreatePriceAllowanceChargeBaseAmountAttributeCurrencyId(BEElectronicInvoice target, System.Xml.XmlDocument xmlDocument)
        {
            if (target.InvoiceCurrency == Currency.None || target.InvoiceCurrency == Currency.NotSupported)
            {
                return CreateXmlCbcEmptyAttribute(xmlDocument, InvoiceElementNames.InvoiceLineNames.PriceNames.AllowanceChargeNames.BaseAmountAttributeCurrencyID);
            }
            return CreateXmlCbcAttribute(xmlDocument, InvoiceElementNames.InvoiceLineNames.PriceNames.AllowanceChargeNames.BaseAmountAttributeCurrencyID, target.InvoiceCurrencyCode);
        }

        private static string GetDateTypeText(TORMETO.BaseFramework.IntDate target)
        {
            // Writes year, month and day joined by hyphens, padding month and day to two digits,
            // so month 3 and day 7 become 03 and 07. The year is written as its plain integer text
            // with no padding.
            return $"{target.Year}-{TORMETO.BaseFramework.StringTool.PadLeft(target.Month.ToString(), 2, '0')}-{TORMETO.BaseFramework.StringTool.PadLeft(target.Day.ToString(), 2, '0')}";
        }

        private static string GetTimeTypeText(System.DateTime target)
        {
            // Each part of a 24-hour time is padded to two digits, so hour 7, minute 5 and second
            // 9 give 07:05:09. Fractions of a second are dropped.
            return $"{TORMETO.BaseFramework.StringTool.PadLeft(target.Hour.ToString(), 2, '0')}:{TORMETO.BaseFramework.StringTool.PadLeft(target.Minute.ToString(), 2, '0')}:{TORMETO.BaseFramework.StringTool.PadLeft(target.Second.ToString(), 2, '0')}";
        }


        private static string GetTaxAmountText(decimal target)
        {
            // Floor moves toward negative infinity before the value is formatted with no decimals.
            // For example, 123.9 gives 123 and -1.5 gives -2, so tax text is never rounded up.
            return System.Math.Floor(target).ToString("F0");
        }

        private static string GetDecimalText(decimal target)
        {
            var intPartFormat = "#####0";
            int decimalLength = GetDecimalLength(target);
            // The fraction gets exactly as many zero placeholders as the value has significant
            // fractional digits. For example, 12.340 has 2, so the format is #####0.00 and the
            // text is 12.34, while 5.000 has none and prints as 5. The last 0 of the integer part
            // keeps a leading zero, so 0.5 prints as 0.5.
            var format = decimalLength == 0 ? intPartFormat : intPartFormat + '.' + new string('0', GetDecimalLength(target));

            return target.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static string GetDecimalTextWith2DecimalPlaces(decimal target)
        {
            var intPartFormat = "#####0";

            var format = string.Empty;

            // Multiplying by 100, flooring and dividing back cuts the value to two places without
            // rounding. For example, 1.239 becomes 1.23, while -1.239 becomes -1.24 because Floor
            // moves toward negative infinity.
            var validTarget = System.Math.Floor(target * 100) / 100;

            int decimalLength = GetDecimalLength(validTarget);

            // After the cut at most two fractional digits remain, so these three branches cover
            // every case. A value like 1.50 has one significant digit and prints as 1.5, not 1.50.
            if (decimalLength == 0)
            {
                format = intPartFormat;
            }
            else if (decimalLength == 1)
            {
                format = intPartFormat + '.' + new string('0', 1);
            }
            else
            {
                format = intPartFormat + '.' + new string('0', 2);
            }

            return validTarget.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Counts the fractional digits left after trailing zeros are removed: 12.3400 % 1 is
        /// 0.3400, which prints as "0.34", so the count is 2. A negative value keeps its sign in
        /// the remainder, so -1.25 gives "-0.25", which also counts as 2. The remainder is
        /// formatted under the invariant culture, so splitting on '.' holds.
        /// </summary>
        private static int GetDecimalLength(decimal target)
        {
            var decimalValue = target % 1;
            // Whole numbers return here because a zero remainder such as 0 would trim to an empty
            // string. Splitting that on '.' yields no second part to read.
            if (decimalValue == 0m) return 0;
            return decimalValue.ToString(System.Globalization.CultureInfo.InvariantCulture).TrimEnd('0').Split(new char[] { '.' }, 2)[1].Length;
        }

        private static InvoiceXmlElement CreateXmlCacElement(System.Xml.XmlDocument xmlDocument, string elementName)
        {
            // The non-empty and empty factories differ only in the last constructor flag, which is
            // true for the Empty variants. Each element gets the cac or cbc prefix and the
            // namespace URI from InvoiceElementNames.
            return new InvoiceXmlElement(ElectronicInvoiceTool.InvoiceElementNames.LocalNamecac, elementName, ElectronicInvoiceTool.InvoiceElementNames.NamespaceURIcac, xmlDocument, false);
        }

        private static InvoiceXmlElement CreateXmlCacEmptyElement(System.Xml.XmlDocument xmlDocument, string elementName)
        {
            return new InvoiceXmlElement(ElectronicInvoiceTool.InvoiceElementNames.LocalNamecac, elementName, ElectronicInvoiceTool.InvoiceElementNames.NamespaceURIcac, xmlDocument, true);
        }

        private static InvoiceXmlElement CreateXmlCbcElement(System.Xml.XmlDocument xmlDocument, string elementName, string value)
        {
            // Only the non-empty cbc factory sets InnerText; the empty variant is built with no
            // text.
            return new InvoiceXmlElement(ElectronicInvoiceTool.InvoiceElementNames.LocalNamecbc, elementName, ElectronicInvoiceTool.InvoiceElementNames.NamespaceURIcbc, xmlDocument, false) { InnerText = value };
        }

        private static InvoiceXmlElement CreateXmlCbcEmptyElement(System.Xml.XmlDocument xmlDocument, string elementName)
        {
            return new InvoiceXmlElement(ElectronicInvoiceTool.InvoiceElementNames.LocalNamecbc, elementName, ElectronicInvoiceTool.InvoiceElementNames.NamespaceURIcbc, xmlDocument, true);
        }

        private static InvoiceXmlAttribute CreateXmlCbcAttribute(System.Xml.XmlDocument xmlDocument, string elementName, string value)
        {
            // The elementName argument becomes the attribute's name. The empty variant below is
            // built with no value.
            return new InvoiceXmlAttribute(elementName, xmlDocument, false) { Value = value };
        }

        private static InvoiceXmlAttribute CreateXmlCbcEmptyAttribute(System.Xml.XmlDocument xmlDocument, string elementName)
        {
            return new InvoiceXmlAttribute(elementName, xmlDocument, true);
        }

        #region Invoice Registration

        public static TORMETO.BaseFramework.BusinessEntityResult<BEParticipantIdRegistration> ConfirmParticipantIDRegistrationInformation(string corporateNumber, string registrationNumber, string companyRegistrationNumber, BEEInvoiceRegistration eInvoiceRegistration)
        {
            // Passes all four arguments through to EInvoiceApiTool unchanged and returns its
            // result.
            return EInvoiceApiTool.ConfirmParticipantIDRegistrationInformation(corporateNumber, registrationNumber, companyRegistrationNumber, eInvoiceRegistration);
        }

        #endregion
    }
}
