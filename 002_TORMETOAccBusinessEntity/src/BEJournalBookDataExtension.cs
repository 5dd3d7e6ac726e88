/*
 * Resolves the department, account, auxiliary and tax-class IDs on each journal line into entity
 * references. It builds an Id-keyed dictionary from each lookup list once, then probes it for
 * every debit and credit field. Lines whose ID has no match get the type's Empty instance rather
 * than null. The passed list is changed in place and nothing is returned.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Journal 関連の Entity に対する拡張メソッド
    /// </summary>
    public static class BEJournalBookDataExtension
    {
        /// <summary>
        /// 具体的な Entity と JournalBookDataList から任意に指定してもらってくっつける
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="buList"></param>
        /// <param name="kmkList"></param>
        /// <param name="hojoList"></param>
        /// <param name="taxClassList"></param>
        public static void Join(this List<BEJournalBookData> dataList,
                                  IList<BEBu> buList,
                                  IList<BEKmk> kmkList,
                                  IList<BEHojoSimple> hojoList,
                                  IList<BETaxClass> taxClassList)
        {
            // ToDictionary throws on a null list or on two entries with the same Id. Building all
            // four up front makes each later lookup a single hash probe.
            Dictionary<int, BEKmk> kmk_D = kmkList.ToDictionary(k => k.Id);
            Dictionary<int, BEHojoSimple> hojo_D = hojoList.ToDictionary(k => k.Id);
            Dictionary<int, BETaxClass> tax_D = taxClassList.ToDictionary(k => k.Id);
            Dictionary<int, BEBu> bu_D = buList.ToDictionary(k => k.Id);

            // The lambda captures these out targets and reuses them for every line; each is read
            // right after its TryGetValue, so no value carries over between lines.
            BEKmk kmk = null;
            BEHojoSimple hojo = null;
            BETaxClass tax = null;
            BEBu bu = null;
            dataList.ForEach(data =>
            {
                data.DrBu = bu_D.TryGetValue(data.DrBuId, out bu) ? bu : BEBu.Empty;
                data.DrKmk = kmk_D.TryGetValue(data.DrKmkId, out kmk) ? kmk : BEKmk.Empty;
                data.DrHojo = hojo_D.TryGetValue(data.DrHojoId, out hojo) ? hojo : BEHojoSimple.Empty;
                data.DrTax = tax_D.TryGetValue(data.DrTaxClassId, out tax) ? tax : BETaxClass.Empty;
                // Tax accounts resolve against the same account dictionary: DrTaxKmkId 7 yields
                // the BEKmk with Id 7, or BEKmk.Empty if the list has none.
                data.DrTaxKmk = kmk_D.TryGetValue(data.DrTaxKmkId, out kmk) ? kmk : BEKmk.Empty;
                data.CrBu = bu_D.TryGetValue(data.CrBuId, out bu) ? bu : BEBu.Empty;
                data.CrKmk = kmk_D.TryGetValue(data.CrKmkId, out kmk) ? kmk : BEKmk.Empty;
                data.CrHojo = hojo_D.TryGetValue(data.CrHojoId, out hojo) ? hojo : BEHojoSimple.Empty;
                data.CrTax = tax_D.TryGetValue(data.CrTaxClassId, out tax) ? tax : BETaxClass.Empty;
                data.CrTaxKmk = kmk_D.TryGetValue(data.CrTaxKmkId, out kmk) ? kmk : BEKmk.Empty;
            });
        }
    }
}
