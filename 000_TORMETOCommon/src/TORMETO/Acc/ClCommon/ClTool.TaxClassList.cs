/*
 * Narrows tax class lists for lookup screens and builds a numeric text item for money fields.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Acc.ClCommon
{
    public static partial class ClTool
    {
        /// <summary>参照画面に出す消費税区分（表示する区分）を返します。</summary>
        public static List<BETaxClass> GetFilteredTaxClassList(List<BETaxClass> taxClassList, BEComp comp)
        {
            // FindAll returns a new list, so the caller's list is left unchanged.
            return taxClassList.FindAll(taxClass => taxClass.DisplayMode);
        }

        /// <summary>
        /// 参照画面に出す消費税区分を、コード <paramref name="code"/> の区分と同じ参照グループのものに絞って返します（その区分がなければ空）。
        /// </summary>
        public static List<BETaxClass> GetFilteredTaxClassList(List<BETaxClass> taxClassList, string code, BEComp comp)
        {
            // The first class with that code sets the group. An unknown code returns a new empty
            // list rather than null.
            BETaxClass target = taxClassList.Find(taxClass => taxClass.Code == code);
            if (target == null)
            {
                return new List<BETaxClass>();
            }
            // Filtering runs over the displayed classes, so the target itself drops out when its
            // DisplayMode is false.
            return GetFilteredTaxClassList(taxClassList, comp).FindAll(taxClass => taxClass.RefGroupType == target.RefGroupType);
        }

        /// <summary>金額のテキスト項目（整数部 <paramref name="integerDigits"/> 桁、小数部 <paramref name="decimalDigits"/> 桁、符号の１桁を含む幅）を作ります。</summary>
        public static TextItem CreateDecimalTextItem(string name, int integerDigits, int decimalDigits)
        {
            // Example: 9 integer and 2 decimal digits give 1 + 9 + 3 = 13, counting the sign and
            // the decimal point. With 0 decimals no point is counted, giving 10.
            int length = 1 + integerDigits + (decimalDigits > 0 ? decimalDigits + 1 : 0);
            return new TextItem(name, length, TextItemType.Number) { DecimalDigits = decimalDigits };
        }
    }
}
