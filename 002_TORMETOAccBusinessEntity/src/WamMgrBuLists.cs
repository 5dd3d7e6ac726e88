/*
 * Groups three lists of BEWamMgr, BEWamBuGroup and BEWamBu, each created empty with the object;
 * the lists cannot be replaced, only their contents changed.
 */
namespace TORMETO.Acc.BusinessEntity
{
    public class WamMgrBuLists
    {
        public System.Collections.Generic.List<BEWamMgr> WamMgrList { get; } = new System.Collections.Generic.List<BEWamMgr>();
        public System.Collections.Generic.List<BEWamBuGroup> WamBuGroupList { get; } = new System.Collections.Generic.List<BEWamBuGroup>();
        public System.Collections.Generic.List<BEWamBu> WamBuList { get; } = new System.Collections.Generic.List<BEWamBu>();
    }
}
