/*
 * Wraps either an accounting division or a division group as one selectable entry, so both kinds
 * can share one reference list. Master and Kana expose the wrapped object's code, name and kana
 * without callers having to check its type.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 会計区分のコードセットの選択肢です。Target は会計区分（BEMgr）または会計区分グループ（BEMgrGroup）です。
    /// </summary>
    public partial class BEMgrEx : BusinessEntityBase
    {
        /// <summary>会計区分（BEMgr）または会計区分グループ（BEMgrGroup）</summary>
        public object Target { get; set; }

        /// <summary>Target のコードと名称</summary>
        internal IMasterCodeAndName Master
        {
            // Null when Target does not implement IMasterCodeAndName, which includes a null
            // Target.
            get { return this.Target as IMasterCodeAndName; }
        }

        /// <summary>Target のｶﾅ索引</summary>
        internal string Kana
        {
            get
            {
                BEMgr mgr = this.Target as BEMgr;
                if (mgr != null)
                {
                    return mgr.Kana;
                }
                BEMgrGroup group = this.Target as BEMgrGroup;
                // If Target is neither kind, or is null, this returns an empty string rather than
                // null.
                return group == null ? string.Empty : group.Kana;
            }
        }
    }
}
