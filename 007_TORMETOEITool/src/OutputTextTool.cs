/*
 * Static helpers that turn invoice values into display strings for the display entities: enum
 * members, dates, date-times, addresses, tax rates and decimals. The decimal helpers share
 * GetDecimalLength, which counts the significant fraction digits so that a value is printed with
 * exactly that many decimals.
 */
using System;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BusinessComponent;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.OutputTools;

namespace TORMETO.EITool
{
    internal static class OutputTextTool
    {
        public static string GetInvoiceTypeText(InvoiceType target)
        {
            // A null field text from Tool is treated as an unknown member and throws.
            return Tool.GetEnumFieldText(target) ?? throw new TormetoBEException("想定外の値が指定されています。");
        }

        public static string GetDateText(IntDate target, bool bySlash, KoyomiMode mode = default(KoyomiMode))
        {
            string format = bySlash ? "yy/2M/2d|yyyy/2M/2d" : "yy年2M月2d日|yyyy年2M月2d日";
            // An empty date becomes an empty string instead of being formatted.
            return target.IsEmpty() == false ? StringConverter.ToDateString(format, mode, target) : string.Empty;
        }

        public static string GetDateTimeText(System.DateTime target, bool bySlash, KoyomiMode mode)
        {
            return GetDateText(new IntDate(target), bySlash, mode) + " " + target.ToString("HH:mm:ss");
        }

        public static string CreateAddressText(BEAddress target)
        {
            if (target == null)
            {
                return string.Empty;
            }

            string postCode = string.IsNullOrWhiteSpace(target.PostCode) ? string.Empty : "〒" + target.PostCode;
            // Empty parts are dropped before joining, so missing fields leave no double spaces. A
            // whitespace-only post code is also dropped, but the other parts are skipped only when
            // null or empty.
            return string.Join(" ", new string[] { postCode, target.CountrySubdivision, target.City }.Where(part => !string.IsNullOrEmpty(part)));
        }

        public static string GetTaxRateText(decimal taxRate, EInvoiceTAXCategory taxCategory)
        {
            // The category's field text is used as a composite format string. The rate is cast to
            // int, which truncates, so 8.5 would print as 8.
            return string.Format(Tool.GetEnumFieldText(taxCategory), (int)taxRate);
        }

        public static string GetTableNumberFormetWithDecimal(decimal target)
        {
            int decimalLength = GetDecimalLength(target);
            if (decimalLength == 0)
            {
                return "{0:#,##0}";
            }

            // This returns a composite format for string.Format, for example {0:#,##0.00} for
            // 3.25. The text variant below returns a bare pattern for ToString instead.
            return "{0:#,##0." + new string('0', decimalLength) + "}";
        }
        private static string GetTextNumberFormetWithDecimal(decimal target, bool withCommma)
        {
            string commaFormet = withCommma ? "###,###,###,##0" : "#####0";
            if (GetDecimalLength(target) == 0)
            {
                return commaFormet;
            }

            return commaFormet + "." + new string('0', GetDecimalLength(target));
        }
        public static string GetFormattedDecimalText(decimal target, bool withComma = true)
        {
            return target.ToString(GetTextNumberFormetWithDecimal(target, withComma));
        }
        private static int GetDecimalLength(decimal target)
        {
            // For 12.50, decimalPart is 0.50, its string trims to 0.5, and the part after the
            // point has length 1. A whole number returns 0 here, before any splitting.
            decimal decimalPart = target % 1;
            if (decimalPart == decimal.Zero)
            {
                return 0;
            }

            return decimalPart.ToString().TrimEnd(new Char[] { '0' }).Split(new Char[] { '.' }, 2)[1].Length;
        }
    }
}
