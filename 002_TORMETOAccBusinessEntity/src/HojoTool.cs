/*
 * Removes duplicate BEHojo entries by HojoUnionId, keeping the first entry seen for each id, and
 * returns them as a new list.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 補助情報関係のツール
    /// </summary>
    public static class HojoTool
    {
        /// <summary>
        /// 補助リストから重複する補助を除いたリストを取得します。
        /// </summary>
        /// <param name="hojoList">補助リスト</param>
        /// <returns>補助リスト</returns>
        public static List<BEHojo> PickOutOverlappingHojo(List<BEHojo> hojoList)
        {
            Dictionary<int, BEHojo> pickOutHojoDic = new Dictionary<int, BEHojo>();

            // A null input yields a new empty list instead of null.
            if (hojoList == null)
            {
                return new List<BEHojo>();
            }

            hojoList.ForEach(delegate(BEHojo beHojo) {
                // Later entries whose id is already present are dropped, so for ids 3, 5, 3 the
                // second 3 is discarded.
                if (!pickOutHojoDic.ContainsKey(beHojo.HojoUnionId))
                {
                    pickOutHojoDic.Add(beHojo.HojoUnionId, beHojo);
                }
            });

            return pickOutHojoDic.Values.ToList();
        }
    }
}
