/*
 * Fills display-only references on budget entities from master lists the caller passes in,
 * changing the objects in place. The first Join indexes accounts, sub-accounts and area users by
 * Id. It then resolves the five approver slots of every approval record and runs one shared
 * routine over the expenditure and income detail lists. The second Join resolves the input user
 * and the approvers for a list of headers, and clears both on rows whose type is Sum.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
    public static class BEBudgetCheckListExtension
    {
        /// <summary>
        /// 承認者情報をセットする
        /// </summary>
        /// <param name="beBudgetCheckList"></param>
        /// <param name="kmkList"></param>
        /// <param name="hojoList"></param>
        /// <param name="areaUserList"></param>
        public static void Join(this BEBudgetCheckList beBudgetCheckList, IList<BEKmk> kmkList, IList<BEHojoSimple> hojoList, IList<BEAreaUser> areaUserList)
        {
            // ToDictionary throws ArgumentException on a duplicate Id and ArgumentNullException on
            // a null list, so each master list must be non-null with unique ids.
            Dictionary<int, BEKmk> kmkDict = kmkList.ToDictionary(k => k.Id);
            Dictionary<int, BEHojoSimple> hojoDict = hojoList.ToDictionary(k => k.Id);
            Dictionary<int, BEAreaUser> areaUser_D = areaUserList.ToDictionary(k => k.Id);
            BEAreaUser areaUser = null;
            beBudgetCheckList.BudgetApprovalList
                .ForEach(beBudgetApproval =>
                {
                    // An unknown approver id gives null, not BEAreaUser.Empty. The header Join
                    // treats its input user differently.
                    beBudgetApproval.ApprovalAreaUser1 = areaUser_D.TryGetValue(beBudgetApproval.ApprovalAreaUserId1, out areaUser) ? areaUser : null;
                    beBudgetApproval.ApprovalAreaUser2 = areaUser_D.TryGetValue(beBudgetApproval.ApprovalAreaUserId2, out areaUser) ? areaUser : null;
                    beBudgetApproval.ApprovalAreaUser3 = areaUser_D.TryGetValue(beBudgetApproval.ApprovalAreaUserId3, out areaUser) ? areaUser : null;
                    beBudgetApproval.ApprovalAreaUser4 = areaUser_D.TryGetValue(beBudgetApproval.ApprovalAreaUserId4, out areaUser) ? areaUser : null;
                    beBudgetApproval.ApprovalAreaUser5 = areaUser_D.TryGetValue(beBudgetApproval.ApprovalAreaUserId5, out areaUser) ? areaUser : null;
                });
            BEKmk kmk = null;
            // A single routine serves both detail lists, so income and expenditure rows are
            // resolved by the same rules.
            Action<List<BEBudgetCheckListDetail>> ret_main = budgetCheckListDetailList =>
            {
                budgetCheckListDetailList
                    .ForEach(row =>
                    {
                        // Only account lines get lookups. Every other line has Kmk and Hojo set to
                        // null, which also drops any references left from an earlier call.
                        if (row.DisplayItemType != DisplayItemType.Kmk)
                        {
                            row.Kmk = null;
                            row.Hojo = null;
                            return;
                        }
                        row.Kmk = kmkDict.TryGetValue(row.KmkId, out kmk) ? kmk : BEKmk.Empty;
                        BEHojoSimple hojo = null;
                        // ShoId wins over CyuId. For example, with ShoId 12 and CyuId 5 only 12 is
                        // looked up, and a missing 12 gives BEHojoSimple.Empty without trying 5.
                        if (row.ShoId != 0)
                        {
                            row.Hojo = hojoDict.TryGetValue(row.ShoId, out hojo) ? hojo : BEHojoSimple.Empty;
                        }
                        else if (row.CyuId != 0)
                        {
                            row.Hojo = hojoDict.TryGetValue(row.CyuId, out hojo) ? hojo : BEHojoSimple.Empty;
                        }
                    });
                        
            };
            // Each list is skipped when null; the approval list above has no such check.
            if (beBudgetCheckList.IeDetailList != null)
                ret_main(beBudgetCheckList.IeDetailList);
            if (beBudgetCheckList.NvDetailList != null)
                ret_main(beBudgetCheckList.NvDetailList);
        }

        /// <summary>
        /// 予算承認者情報をセットする
        /// </summary>
        /// <param name="budgetCheckListHeaderList"></param>
        /// <param name="areaUserList"></param>
        public static void Join(this List<BEBudgetCheckListHeader> budgetCheckListHeaderList, IList<BEAreaUser> areaUserList)
        {
            // The same unique-id rule as above applies to the area-user list.
            Dictionary<int, BEAreaUser> areaUser_D = areaUserList.ToDictionary(k => k.Id);
            budgetCheckListHeaderList
                .ForEach(row =>
                {
                    // Rows of type Sum get no lookups: both the input user and the whole
                    // BudgetApproval object are set to null on those rows.
                    if (row.BudgetCheckListHeaderDataType == BudgetCheckListHeaderDataType.Sum)
                    {
                        row.InputAreaUser = null;
                        row.BudgetApproval = null;
                        return;
                    }
                    BEAreaUser areaUser = null;
                    // A missing input user becomes BEAreaUser.Empty, while missing approvers
                    // become null. BudgetApproval must already be non-null here, because the lines
                    // below write into it.
                    row.InputAreaUser = areaUser_D.TryGetValue(row.InputAreaUserId, out areaUser) ? areaUser : BEAreaUser.Empty;
                    row.BudgetApproval.ApprovalAreaUser1 = areaUser_D.TryGetValue(row.BudgetApproval.ApprovalAreaUserId1, out areaUser) ? areaUser : null;
                    row.BudgetApproval.ApprovalAreaUser2 = areaUser_D.TryGetValue(row.BudgetApproval.ApprovalAreaUserId2, out areaUser) ? areaUser : null;
                    row.BudgetApproval.ApprovalAreaUser3 = areaUser_D.TryGetValue(row.BudgetApproval.ApprovalAreaUserId3, out areaUser) ? areaUser : null;
                    row.BudgetApproval.ApprovalAreaUser4 = areaUser_D.TryGetValue(row.BudgetApproval.ApprovalAreaUserId4, out areaUser) ? areaUser : null;
                    row.BudgetApproval.ApprovalAreaUser5 = areaUser_D.TryGetValue(row.BudgetApproval.ApprovalAreaUserId5, out areaUser) ? areaUser : null;
                        
                });
        }
    }
}
