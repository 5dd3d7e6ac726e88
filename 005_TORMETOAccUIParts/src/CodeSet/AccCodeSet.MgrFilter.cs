/*
 * Adds an optional filter that limits department choices to one accounting section; CreateItems
 * calls MatchesFilterMgr for each department before adding it.
 */
using System.ComponentModel;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.CodeSet
{
    public partial class AccCodeSet
    {
        /// <summary>部門を会計区分（FilterMgr）で絞り込むか</summary>
        [DefaultValue(false), Category("ACC")]
        public bool FilterMode { get; set; }

        /// <summary>部門を絞り込む会計区分（FilterMode が true のとき）</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BEMgr FilterMgr { get; set; }

        /// <summary>部門が絞り込みの会計区分のもの（会計区分 0 はどの会計区分でも使えます）か</summary>
        private bool MatchesFilterMgr(BEBu bu)
        {
            // Passes when filtering is off or FilterMgr is null; otherwise, with a FilterMgr whose
            // Id is 3, departments with MgrId 0 and 3 pass and one with MgrId 5 is dropped.
            return !this.FilterMode || this.FilterMgr == null || bu.MgrId == 0 || bu.MgrId == this.FilterMgr.Id;
        }
    }
}
