/*
 * Derives an approval rank from the five approval-level slots of a BEApprovalLevel and returns it
 * either as the ApprovalRank enum or as a plain integer. Both methods walk the same slots in the
 * same order, so their results correspond one to one.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 各レイヤーのために提供する承認段TOOLです。
    /// </summary>
    public static class ApprovalTool
    {
        /// <summary>
        /// 承認段数の設定を取得します。
        /// </summary>
        /// <param name="beApprovalLevel">確認したいBE</param>
        /// <returns>承認段数</returns>
        public static ApprovalRank GetHighestApprovalRank(BEApprovalLevel beApprovalLevel)
        {
            // Slots are tested from 1 to 5, and the first one not set to None decides the result;
            // later slots are not examined. Example: level 1 None with levels 2 and 3 set gives
            // Rank2. If all five are None, the result is ApprovalRank.None.
            var r = ApprovalRank.None;
            if (beApprovalLevel.ApprovalLevel1 != ApprovalLevel.None)
            {
                r = ApprovalRank.Rank1;
            }
            else if (beApprovalLevel.ApprovalLevel2 != ApprovalLevel.None)
            {
                r = ApprovalRank.Rank2;
            }
            else if (beApprovalLevel.ApprovalLevel3 != ApprovalLevel.None)
            {
                r = ApprovalRank.Rank3;
            }
            else if (beApprovalLevel.ApprovalLevel4 != ApprovalLevel.None)
            {
                r = ApprovalRank.Rank4;
            }
            else if (beApprovalLevel.ApprovalLevel5 != ApprovalLevel.None)
            {
                r = ApprovalRank.Rank5;
            }
            return r;
        }

        /// <summary>
        /// 承認段数の設定の整数値を取得します。
        /// </summary>
        /// <param name="beApprovalLevel">確認したいBE</param>
        /// <returns>承認段数を表す整数値</returns>
        public static int GetHighestApprovalRankAsInt32(BEApprovalLevel beApprovalLevel)
        {
            // Mirrors GetHighestApprovalRank, with 1 to 5 in place of Rank1 to Rank5 and 0 when
            // every slot is None. A change to the slot order in one method must be made in the
            // other too.
            var r = 0;
            if (beApprovalLevel.ApprovalLevel1 != ApprovalLevel.None)
            {
                r = 1;
            }
            else if (beApprovalLevel.ApprovalLevel2 != ApprovalLevel.None)
            {
                r = 2;
            }
            else if (beApprovalLevel.ApprovalLevel3 != ApprovalLevel.None)
            {
                r = 3;
            }
            else if (beApprovalLevel.ApprovalLevel4 != ApprovalLevel.None)
            {
                r = 4;
            }
            else if (beApprovalLevel.ApprovalLevel5 != ApprovalLevel.None)
            {
                r = 5;
            }
            return r;
        }
    }
}
