/*
 * Holds one slip line for the bank transfer request form, together with the records its ids point
 * to on the Dr and Cr sides: Bu, Kmk, Hojo, Sho, tax class, matched Kmk, Hojo and Sho, the label
 * and the header. Two Join extensions fill these reference properties in place from dictionaries
 * keyed by id. The larger Join resolves every reference; the smaller one resolves only the header
 * and the Kmk, Hojo and Sho references, both direct and matched.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [Serializable]
    public class BEBankTransferRequestFormDetail : BusinessEntityBase, IBusinessEntityBase
    {
        [ToStringParameter]
        public BEInputSlipData SlipData { get; set; }
        [ToStringParameter]
        public BankTransferState BankTransferState { get; set; }
        [ToStringParameter]
        public bool Lock { get; set; }

        [ToStringParameter]
        public bool DrHojoTransferTarget { get; set; }
        /// <summary>
        /// The three Dr match ids are resolved by Join into DrMatchKmk, DrMatchHojo and DrMatchSho;
        /// the Cr ids below work the same way for the Cr side.
        /// </summary>
        [ToStringParameter]
        public int DrMatchKmkId { get; set; }
        [ToStringParameter]
        public int DrMatchHojoId { get; set; }
        [ToStringParameter]
        public int DrMatchShoId { get; set; }

        [ToStringParameter]
        public bool CrHojoTransferTarget { get; set; }
        [ToStringParameter]
        public int CrMatchKmkId { get; set; }
        [ToStringParameter]
        public int CrMatchHojoId { get; set; }
        [ToStringParameter]
        public int CrMatchShoId { get; set; }

        [ToStringParameter]
        public BEBu DrBu { get; set; }
        [ToStringParameter]
        public BEKmk DrKmk { get; set; }
        [ToStringParameter]
        public BEHojo DrHojo { get; set; }
        /// <summary>
        /// Sho values are BEHojo records that Join looks up in the same Hojo dictionary as the Hojo
        /// ids.
        /// </summary>
        public BEHojo DrSho { get; set; }
        [ToStringParameter]
        public BETaxClass DrTax { get; set; }
        [ToStringParameter]
        public BEKmk DrMatchKmk { get; set; }
        [ToStringParameter]
        public BEHojo DrMatchHojo { get; set; }
        public BEHojo DrMatchSho { get; set; }

        [ToStringParameter]
        public BEBu CrBu { get; set; }
        [ToStringParameter]
        public BEKmk CrKmk { get; set; }
        [ToStringParameter]
        public BEHojo CrHojo { get; set; }
        public BEHojo CrSho { get; set; }
        [ToStringParameter]
        public BETaxClass CrTax { get; set; }
        [ToStringParameter]
        public BEKmk CrMatchKmk { get; set; }
        [ToStringParameter]
        public BEHojo CrMatchHojo { get; set; }
        public BEHojo CrMatchSho { get; set; }

        [ToStringParameter]
        public BELabel Label { get; set; }
        [ToStringParameter]
        public BEBankTransferRequestFormHeader Header { get; set; }

        public void CopyTo(BEBankTransferRequestFormDetail obj)
        {
            base.CopyTo(obj);
        }

        public BEBankTransferRequestFormDetail Clone()
        {
            return (BEBankTransferRequestFormDetail)base.Clone();
        }

        public string GetInvalidMessage()
        {
            return string.Empty;
        }

        public bool Validate()
        {
            return true;
        }
    }

    public static class BEBankTransferRequestFormDetailExtension
    {
        /// <summary>
        /// All dictionaries are built before any row is touched, so a repeated id in any list makes
        /// ToDictionary throw and leaves every row unchanged. Headers are keyed by JournalHeaderId
        /// and matched on SlipData.HeaderId.
        /// </summary>
        internal static void Join(
            this List<BEBankTransferRequestFormDetail> reportList,
            IList<BEBankTransferRequestFormHeader> headerList,
            IList<BEKmk> kmkList,
            IList<BEHojo> hojoList,
            IList<BETaxClass> taxClassList,
            IList<BELabel> labelList,
            IList<BEBu> buList
            )
        {

            var kmk_D = kmkList.ToDictionary(k => k.Id);
            var head_D = headerList.ToDictionary(k => k.JournalHeaderId);
            var hojo_D = hojoList.ToDictionary(k => k.Id);
            var label_D = labelList.ToDictionary(k => k.Id);
            var tax_D = taxClassList.ToDictionary(k => k.Id);
            var bu_D = buList.ToDictionary(k => k.Id);

            // These locals take the TryGetValue output and are shared by every row; each result is
            // assigned before the next lookup replaces it.
            BEBankTransferRequestFormHeader head = null;
            BEKmk kmk = null;
            BEHojo hojo = null;
            BETaxClass tax = null;
            BELabel label = null;
            BEBu bu = null;
            reportList.ForEach(row =>
            {
                // An unmatched header becomes null, while every other unmatched reference becomes
                // its type's Empty value, so code that reads Header has to check it for null.
                row.Header = head_D.TryGetValue(row.SlipData.HeaderId, out head) ? head : null;

                row.DrKmk = kmk_D.TryGetValue(row.SlipData.DrKmkId, out kmk) ? kmk : BEKmk.Empty;
                row.CrKmk = kmk_D.TryGetValue(row.SlipData.CrKmkId, out kmk) ? kmk : BEKmk.Empty;
                row.DrMatchKmk = kmk_D.TryGetValue(row.DrMatchKmkId, out kmk) ? kmk : BEKmk.Empty;
                row.CrMatchKmk = kmk_D.TryGetValue(row.CrMatchKmkId, out kmk) ? kmk : BEKmk.Empty;


                row.DrHojo = hojo_D.TryGetValue(row.SlipData.DrHojoId, out hojo) ? hojo : BEHojo.Empty;
                row.CrHojo = hojo_D.TryGetValue(row.SlipData.CrHojoId, out hojo) ? hojo : BEHojo.Empty;
                row.DrMatchHojo = hojo_D.TryGetValue(row.DrMatchHojoId, out hojo) ? hojo : BEHojo.Empty;
                row.CrMatchHojo = hojo_D.TryGetValue(row.CrMatchHojoId, out hojo) ? hojo : BEHojo.Empty;

                // The Sho ids go through hojo_D, so a Sho id has to appear in hojoList to resolve.
                row.DrSho = hojo_D.TryGetValue(row.SlipData.DrShoId, out hojo) ? hojo : BEHojo.Empty;
                row.CrSho = hojo_D.TryGetValue(row.SlipData.CrShoId, out hojo) ? hojo : BEHojo.Empty;
                row.DrMatchSho = hojo_D.TryGetValue(row.DrMatchShoId, out hojo) ? hojo : BEHojo.Empty;
                row.CrMatchSho = hojo_D.TryGetValue(row.CrMatchShoId, out hojo) ? hojo : BEHojo.Empty;

                row.DrTax = tax_D.TryGetValue(row.SlipData.DrTaxClassId, out tax) ? tax : BETaxClass.Empty;
                row.CrTax = tax_D.TryGetValue(row.SlipData.CrTaxClassId, out tax) ? tax : BETaxClass.Empty;
                // The label and the Dr and Cr Bu are keyed from SlipData, like the tax classes
                // above.
                row.Label = label_D.TryGetValue(row.SlipData.LabelId, out label) ? label : BELabel.Empty;
                row.DrBu = bu_D.TryGetValue(row.SlipData.DrBuId, out bu) ? bu : BEBu.Empty;
                row.CrBu = bu_D.TryGetValue(row.SlipData.CrBuId, out bu) ? bu : BEBu.Empty;
            });
        }

        /// <summary>
        /// Leaves DrTax, CrTax, Label, DrBu and CrBu as they were. A repeated id in any of the
        /// three lists makes ToDictionary throw before any row is changed.
        /// </summary>
        internal static void Join(
            this List<BEBankTransferRequestFormDetail> reportList,
            List<BEBankTransferRequestFormHeader> headerList,
            IList<BEHojo> hojoList,
            IList<BEKmk> kmkList
            )
        {
            var head_D = headerList.ToDictionary(k => k.JournalHeaderId);
            var hojo_D = hojoList.ToDictionary(k => k.Id);
            var kmk_D = kmkList.ToDictionary(k => k.Id);

            BEBankTransferRequestFormHeader head = null;
            BEHojo hojo = null;
            BEKmk kmk = null;

            reportList.ForEach(row =>
            {
                // As in the larger Join, a missing header gives null rather than an Empty value.
                row.Header = head_D.TryGetValue(row.SlipData.HeaderId, out head) ? head : null;

                row.DrHojo = hojo_D.TryGetValue(row.SlipData.DrHojoId, out hojo) ? hojo : BEHojo.Empty;
                row.CrHojo = hojo_D.TryGetValue(row.SlipData.CrHojoId, out hojo) ? hojo : BEHojo.Empty;

                row.DrKmk = kmk_D.TryGetValue(row.SlipData.DrKmkId, out kmk) ? kmk : BEKmk.Empty;
                row.CrKmk = kmk_D.TryGetValue(row.SlipData.CrKmkId, out kmk) ? kmk : BEKmk.Empty;

                row.DrSho = hojo_D.TryGetValue(row.SlipData.DrShoId, out hojo) ? hojo : BEHojo.Empty;
                row.CrSho = hojo_D.TryGetValue(row.SlipData.CrShoId, out hojo) ? hojo : BEHojo.Empty;

                row.DrMatchKmk = kmk_D.TryGetValue(row.DrMatchKmkId, out kmk) ? kmk : BEKmk.Empty;
                row.CrMatchKmk = kmk_D.TryGetValue(row.CrMatchKmkId, out kmk) ? kmk : BEKmk.Empty;

                row.DrMatchHojo = hojo_D.TryGetValue(row.DrMatchHojoId, out hojo) ? hojo : BEHojo.Empty;
                row.CrMatchHojo = hojo_D.TryGetValue(row.CrMatchHojoId, out hojo) ? hojo : BEHojo.Empty;

                row.DrMatchSho = hojo_D.TryGetValue(row.DrMatchShoId, out hojo) ? hojo : BEHojo.Empty;
                row.CrMatchSho = hojo_D.TryGetValue(row.CrMatchShoId, out hojo) ? hojo : BEHojo.Empty;
            });
        }
    }
}
