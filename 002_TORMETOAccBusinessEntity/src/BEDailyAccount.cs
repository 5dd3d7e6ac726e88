/*
 * Models one line of the daily account report: account, recipient and level IDs, an indent level,
 * and the opening balance, debit, credit and closing amounts. Two Join overloads turn those IDs
 * into master objects. One fills only the account; the other also fills the recipient and the
 * level from a single subaccount list.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using TORMETO.BaseFramework;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>日計表データクラスです。
    /// </summary>
    [Serializable]
    public class BEDailyAccount : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        /// <summary>データ形態
        /// </summary>
        [ToStringParameter]
        public DataType Type { get; set; }

        /// <summary>仕訳ロック
        /// </summary>
        [ToStringParameter]
        public bool Lock { get; set; }

        /// <summary>科目ID
        /// </summary>
        [ToStringParameter]
        public int KmkId { get; set; }
        
        /// <summary>宛先ID
        /// </summary>
        [ToStringParameter]
        public int CyuId { get; set; }

        /// <summary>出力水準
        /// </summary>
        [ToStringParameter]
        public int ShoId { get; set; }

        /// <summary>科目インデント
        /// </summary>
        [ToStringParameter]
        public IndentCount OutLevel { get; set; }

        /// <summary>前残高
        /// </summary>
        [ToStringParameter]
        public decimal ZenZan { get; set; }
        
        /// <summary>借方金額
        /// </summary>
        [ToStringParameter]
        public decimal DrMoney { get; set; }
        
        /// <summary>貸方金額
        /// </summary>
        [ToStringParameter]
        public decimal CrMoney { get; set; }
        
        /// <summary>残高
        /// </summary>
        [ToStringParameter]
        public decimal Zan { get; set; }

        /// <summary>科目</summary>
        public BEKmk Kmk { get; set; }

        /// <summary>補助</summary>
        public BEHojoSimple Cyu { get; set; }

        /// <summary>補助</summary>
        public BEHojoSimple Sho { get; set; }

        /// <summary>エラーメッセージを返します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return string.Empty;
        }

        /// <summary>日計表データクラスの妥当性検査を行います。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            return true;
        }

        /// <summary>日計表データをコピーします。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BEDailyAccount obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>新しい日計表データクラスを生成して現在の日計表データクラスの内容をコピーします。
        /// </summary>
        /// <returns></returns>
        public new BEDailyAccount Clone()
        {
            return (BEDailyAccount)base.Clone();
        }

    }
    public static class BEDailyAccountExtension
    {
        /// <summary>
        /// Resolves only the account for each row and leaves Cyu and Sho untouched, for callers
        /// that have no subaccount list. A duplicate Id in kmkList throws ArgumentException from
        /// ToDictionary.
        /// </summary>
        public static void Join(this List<BEDailyAccount> reportList, IList<BEKmk> kmkList)
        {
            var kmk_D = kmkList.ToDictionary(k => k.Id);
            BEKmk kmk = null;
            reportList.ForEach(row => {
                row.Kmk = kmk_D.TryGetValue(row.KmkId, out kmk) ? kmk : BEKmk.Empty;
            });
        }
        /// <summary>
        /// Looks up both CyuId and ShoId in the same Id-keyed subaccount dictionary, so recipient
        /// and level subaccounts share one Id space in hojoList. Each unmatched ID yields the
        /// matching Empty object. For instance, a row with KmkId 5, CyuId 0 and ShoId 0, where only
        /// account 5 exists, ends with its account set and both Cyu and Sho set to
        /// BEHojoSimple.Empty.
        /// </summary>
        public static void Join(this List<BEDailyAccount> reportList, IList<BEKmk> kmkList, IList<BEHojoSimple> hojoList)
        {
            var kmk_D = kmkList.ToDictionary(k => k.Id);
            var hojo_D = hojoList.ToDictionary(h => h.Id);
            BEKmk kmk = null;
            BEHojoSimple cyu = null;
            BEHojoSimple sho = null;
            reportList.ForEach(row => {
                row.Kmk = kmk_D.TryGetValue(row.KmkId, out kmk) ? kmk : BEKmk.Empty;
                row.Cyu = hojo_D.TryGetValue(row.CyuId, out cyu) ? cyu : BEHojoSimple.Empty;
                row.Sho = hojo_D.TryGetValue(row.ShoId, out sho) ? sho : BEHojoSimple.Empty;
            });
        }
    }
}
