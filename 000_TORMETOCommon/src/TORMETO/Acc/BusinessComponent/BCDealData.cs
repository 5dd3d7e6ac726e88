/*
 * Searches deal data and, for each result, counts other records with the same date, amount,
 * income/expenditure type and customer. It also lists such duplicates, writes transfer states with
 * an update-time check, and fetches similar transferred records for the logged-on user. Duplicates
 * are found by comparing the string from DuplicateKey across all stored deal data, not only the
 * filtered results. WithOrder supplies an ascending deal-date order whenever a condition has none.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [取引データ] のビジネス コンポーネントです。取引データの検索（重複の数つき）、重複する取引データ、
    /// 転送状態の更新、同様の明細の候補を扱います。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCDealData : BusinessComponentBase
    {
        /// <summary>
        /// 条件に合う取引データ（税内訳つき）を返します。各取引データの Duplicate には、同じ発生日・金額・収支区分・取引先の
        /// ほかの取引データの数を入れます。
        /// </summary>
        public virtual BusinessEntityResult<List<BEDealData>> Find(BEDealDataCondition condition)
        {
            var result = new BusinessEntityResult<List<BEDealData>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            var daDealData = DAFactory.Instance.CreateDADealData();
            // A null condition is treated as an empty one.
            List<BEDealData> found = daDealData.FindDataListWrapper(WithOrder(condition ?? new BEDealDataCondition()));
            // The whole set is loaded with an empty condition so that duplicates outside the
            // filter still count. Example: three stored records share a key and one of them is
            // found, so that one gets Duplicate 2.
            ILookup<string, BEDealData> all = daDealData.FindDataList(WithOrder(new BEDealDataCondition()), false).ToLookup(DuplicateKey);
            found.ForEach(dealData => dealData.Duplicate = all[DuplicateKey(dealData)].Count(other => other.Id != dealData.Id));
            result.Target = found;
            return result;
        }

        /// <summary>
        /// 取引データと重複する（同じ発生日・金額・収支区分・取引先の）ほかの取引データを、条件の並び順で返します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEDealData>> GetDuplicateData(BEDealData dealData, BEDealDataCondition condition)
        {
            var result = new BusinessEntityResult<List<BEDealData>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            var all = new BEDealDataCondition();
            // Only the sort order is taken from the condition; its filters are ignored so that any
            // stored record can be a duplicate.
            if (condition != null)
            {
                all.SortOrderType = condition.SortOrderType;
            }
            string key = DuplicateKey(dealData);
            List<BEDealData> duplicates = DAFactory.Instance.CreateDADealData().FindDataListWrapper(WithOrder(all), false)
                .Where(other => other.Id != dealData.Id && DuplicateKey(other) == key).ToList();
            // Each returned record gets the list's size. Example: two other matching records means
            // each shows 2.
            duplicates.ForEach(other => other.Duplicate = duplicates.Count);
            result.Target = duplicates;
            return result;
        }

        /// <summary>
        /// 取引データの転送状態（各取引データの State）を書き、更新日時を付けた取引データを同じ順で返します。
        /// ほかで更新された（更新日時が違う）取引データがあれば、何も書かずにエラーを返します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEDealData>> UpdateState(List<BEDealData> dealDataList)
        {
            var result = new BusinessEntityResult<List<BEDealData>> { Target = new List<BEDealData>() };
            OpenDataSession(SessionBehavior.OpenIfNot);
            var daDealData = DAFactory.Instance.CreateDADealData();
            // All records are checked before any is written, so one stale or missing record stops
            // the whole batch. A default UpdateTime skips the time check and only tests that the
            // record exists.
            foreach (BEDealData dealData in dealDataList)
            {
                BEDealData current = daDealData.Select(new BEDealDataCondition { Id = dealData.Id }).FirstOrDefault(data => data.Id == dealData.Id);
                if (current == null || (dealData.UpdateTime != default(System.DateTime) && !SameStoredTime(current.UpdateTime, dealData.UpdateTime)))
                {
                    // The error result uses Fault status and returns the caller's list unchanged.
                    result.Status = BusinessStatus.Fault;
                    result.ErrorMessage = "取引データは他で変更または削除されています。再表示してください。";
                    result.Target = dealDataList;
                    return result;
                }
            }
            foreach (BEDealData dealData in dealDataList)
            {
                // The clone is what UpdateState receives and what is returned, so the caller's
                // objects are not passed to the write.
                BEDealData updated = dealData.Clone();
                daDealData.UpdateState(updated, dealData.State);
                result.Target.Add(updated);
            }
            return result;
        }

        /// <summary>取引データと同様の明細を持つ、転送済みの取引データ（3 件まで）を返します。</summary>
        public virtual BusinessEntityResult<List<BEDealData>> GetCandidate(BEDealData dealData, BuManageMode buManageMode, bool useBelongingBase)
        {
            var result = new BusinessEntityResult<List<BEDealData>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            BPContext context = CallContextAccessor.GetBPContext();
            // The logged-on user's common-area user is looked up by UserId, and ID 0 is used when
            // none is found.
            BECommonAreaUser user = new DACommonAreaUser().Select(new BECommonAreaUserCondition { UserId = context.LogOnUserId }, false).FirstOrDefault();
            var areaUser = new BEAreaUser { Id = user == null ? 0 : user.Id };
            result.Target = DAFactory.Instance.CreateDADealData().GetCandidate(dealData, areaUser, buManageMode, useBelongingBase);
            return result;
        }

        /// <summary>並び順のない条件には、発生日の古い順（同じ日は ID 順）を付けます（条件は写して変えます）。</summary>
        private static BEDealDataCondition WithOrder(BEDealDataCondition condition)
        {
            // A nonzero sort order is kept as is. Otherwise the clone is changed, so the caller's
            // condition is left untouched.
            if (condition.SortOrderType != 0)
            {
                return condition;
            }
            BEDealDataCondition ordered = condition.Clone();
            ordered.SortOrderType = SortOrderTypeFlags.DealDate | SortOrderTypeFlags.Asc;
            return ordered;
        }

        private static string DuplicateKey(BEDealData dealData)
        {
            // The fields are joined with tabs, and a null customer becomes empty, so null and
            // empty customers match each other.
            return string.Join("\t", dealData.Date.ToString(), dealData.Money.ToString(), ((int)dealData.IncomeExpenditureType).ToString(), dealData.Customer ?? string.Empty);
        }

        /// <summary>データベースに書いた日時と同じか（データベースはマイクロ秒までを持つので、それより細かい差は同じとします）</summary>
        private static bool SameStoredTime(System.DateTime stored, System.DateTime held)
        {
            // One tick is 100 ns, so 10 ticks is one microsecond. Example: stored and held times
            // that differ by 7 ticks count as the same.
            return System.Math.Abs((stored - held).Ticks) < 10;
        }
    }
}
