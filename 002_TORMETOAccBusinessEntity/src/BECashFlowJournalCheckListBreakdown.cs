/*
 * Represents one line of a cash flow journal check list: the attribute and display item it falls
 * under, the account and sub-account it refers to, and its target, adjustment and cash flow
 * amounts. MakeCashFlowBreakdown builds such lines from axes, journal details and conditions by
 * handing them to a breakdown maker. The extension Join later fills Kmk and Hojo from their ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BEキャッシュフロー仕訳明細書 明細 
    /// </summary>
    [Serializable()]
    public class BECashFlowJournalCheckListBreakdown : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>区分</summary>
        [ToStringParameter]
        public CfAttributeType AttributeType { get; set; }

        /// <summary>詳細</summary>
        [ToStringParameter]
        public FundsDisplayItemType DisplayItemType { get; set; }

        /// <summary>区分データタイプ</summary>
        [ToStringParameter]
        public DataType KmkDataType { get; set; }
        
        /// <summary>科目ID</summary>
        [ToStringParameter]
        public int KmkId { get; set; }

        /// <summary>科目情報</summary>
        public BEKmk Kmk { get; set; }

        /// <summary>補助科目ID</summary>
        [ToStringParameter]
        public int HojoId { get; set; }

        /// <summary>補助科目情報</summary>
        public BEHojo Hojo { get; set; }
        
        /// <summary>項目名</summary>
        [ToStringParameter]
        public string ItemName { get; set; }

        /// <summary>貸借+インデント</summary>
        [ToStringParameter]
        public IndentCount Indent { get ; set; }

        /// <summary>貸借+色付け</summary>
        [ToStringParameter]
        public MoneyColumnBracket MoneyColumnBracket { get; set; }

        /// <summary>対象額</summary>
        [ToStringParameter]
        public decimal FundTransactionValue { get; set; }
        
        /// <summary>調整額</summary>
        [ToStringParameter]
        public decimal Adjustment { get; set; }

        /// <summary>キャッシュフロー</summary>
        [ToStringParameter]
        public decimal CashFlowMoney { get; set; }

        /// <summary>入力チェック</summary>
        public string GetInvalidMessage() {
            // Always empty; lines carry no input rules.
            return string.Empty;
        }
        /// <summary>入力チェック</summary>
        public bool Validate() {
            return true;
        }
        #region 実装メソッド

        /// <summary>自分としてコピー</summary>
        public void CopyTo(BECashFlowJournalCheckListBreakdown obj) {
            // Delegates wholly to the base copy.
            base.CopyTo(obj);
        }
        /// <summary>自分のオブジェクトを作成</summary>
        /// <returns>自分</returns>
        public new BECashFlowJournalCheckListBreakdown Clone() {
            return (BECashFlowJournalCheckListBreakdown)base.Clone();
        }

        /// <summary>
        /// Packs all six inputs, unchanged and in order, into one CashFlowBreakdownMaster and
        /// returns the list CashFlowBreakdownMaker.Make builds from it; no filtering or validation
        /// happens at this level.
        /// </summary>
        public static List<BECashFlowJournalCheckListBreakdown> MakeCashFlowBreakdown(List<BECashFlowAxis> axisList, IList<BEKmk> kmkCollection, IList<BEHojo> hojoCollection, List<BECashFlowJournalCheckListDetail> detailList, BEAccCondition condition, List<int> buIdList)
        {
            return CashFlowBreakdownMaker.Make(new CashFlowBreakdownMaster(axisList, kmkCollection, hojoCollection, detailList, condition, buIdList));
        }

        #endregion
    }

    public static class BECashFlowJournalCheckListBreakdownExtension
    {
        /// <summary>
        /// Resolves account and sub-account entities for each line by id; both lists are indexed
        /// once, so the cost is linear in the list sizes.
        /// </summary>
        public static void Join(this List<BECashFlowJournalCheckListBreakdown> reportList, IList<BEKmk> kmkList, IList<BEHojo> hojoList)
        {
            // Duplicate Ids in either list throw ArgumentException, and a null list throws, before
            // any row is touched.
            Dictionary<int, BEKmk> kmkDictionary = kmkList.ToDictionary(kmk => kmk.Id);
            Dictionary<int, BEHojo> hojoDictionary = hojoList.ToDictionary(hojo => hojo.Id);
            // Shared out variables; each lookup writes them before they are read, so a value from
            // an earlier row is never used.
            BEKmk targetKmk = null;
            BEHojo targetHojo = null;
            reportList.ForEach(row => {
                // Unmatched ids, such as a HojoId of 0 when no sub-account has Id 0, get the Empty
                // placeholder instead of null.
                row.Kmk = kmkDictionary.TryGetValue(row.KmkId, out targetKmk) ? targetKmk : BEKmk.Empty;
                row.Hojo = hojoDictionary.TryGetValue(row.HojoId, out targetHojo) ? targetHojo : BEHojo.Empty;
            });
        }
    }
}
