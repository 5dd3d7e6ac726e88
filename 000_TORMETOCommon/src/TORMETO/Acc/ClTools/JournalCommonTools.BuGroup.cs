/*
 * Builds "code:name" for the mgr, then a full-width space and "code:name" for the bu group,
 * dropping whichever part is null; two nulls give an empty string.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    public static partial class JournalCommonTools
    {
        /// <summary>
        /// ログオンユーザの会計区分に、所属する会計部門グループを添えた表示文字列を作ります（どちらかがなければその部分は出しません）。
        /// </summary>
        public static string GetAttachedBuGroupText(BEMgr mgr, BEBuGroup buGroup)
        {
            string mgrText = mgr != null ? mgr.Code + ":" + mgr.Name : string.Empty;
            if (buGroup == null)
            {
                return mgrText;
            }
            string buGroupText = buGroup.Code + ":" + buGroup.Name;
            return string.IsNullOrEmpty(mgrText) ? buGroupText : mgrText + "　" + buGroupText;
        }
    }
}
