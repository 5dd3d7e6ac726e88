/*
 * Holds one row of cash-book report data for an account: opening balance, debit and credit
 * amounts, closing balance and ratio, plus a list of per-subaccount rows with the same shape. Rows
 * arrive carrying only numeric IDs. The Join extension then sets the master objects by looking
 * each ID up in the supplied account and subaccount lists, so Kmk and each nested Hojo remain
 * unset until Join has run on the list.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;

    using TORMETO.BaseFramework;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>出納帳データクラスです。
    /// </summary>
    [Serializable]
    public class BECashDepositReport : BusinessEntityBase, IBusinessEntityBase, ICloneable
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
        
        /// <summary>科目インデント
        /// </summary>
        [ToStringParameter]
        public IndentCount IndentCount { get; set; }
        
        /// <summary>前残高
        /// </summary>
        [ToStringParameter]
        public Decimal ZenZan { get; set; }
        
        /// <summary>借方金額
        /// </summary>
        [ToStringParameter]
        public Decimal DrMoney { get; set; }
        
        /// <summary>貸方金額
        /// </summary>
        [ToStringParameter]
        public Decimal CrMoney { get; set; }
        
        /// <summary>残高
        /// </summary>
        [ToStringParameter]
        public Decimal Zan { get; set; }

        /// <summary>増減倍率（実際に借方と貸方が入替るわけではない）
        /// </summary>
        [ToStringParameter]
        public Decimal Ratio { get; set; }

        /// <summary>
        /// Read-only reference to a list that is created with the row, so callers add subaccount
        /// rows to it instead of replacing it, and Join walks it to resolve each nested HojoId.
        /// </summary>
        public List<BECashDepositReportHojo> HojoList {
            get {
                return m_HojoList;
            }
        }
        private List<BECashDepositReportHojo> m_HojoList = new List<BECashDepositReportHojo>();
        /// <summary>勘定科目
        /// </summary>
        public BEKmk Kmk { get; set; }

        /// <summary>エラーメッセージを返します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return string.Empty;
        }

        /// <summary>出納帳データクラスの妥当性検査を行います。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            return true;
        }

        /// <summary>出納帳データをコピーします。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BECashDepositReport obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>新しい出納帳データクラスを生成して現在の出納帳データクラスの内容をコピーします。
        /// </summary>
        /// <returns></returns>
        public new BECashDepositReport Clone()
        {
            return (BECashDepositReport)base.Clone();
        }

    }
    public static class BECashDepositReportExtension
    {
        /// <summary>
        /// Builds an Id-keyed dictionary from each master list, so a duplicate Id in either list
        /// makes ToDictionary throw ArgumentException before any row is touched. Each report row
        /// then gets its account from KmkId, and each nested subaccount row gets its master from
        /// HojoId. An ID with no match gets BEKmk.Empty or BEHojoSimple.Empty instead of null; for
        /// example, KmkId 12 with no account 12 in kmkList yields BEKmk.Empty.
        /// </summary>
        public static void Join(this List<BECashDepositReport> reports, IList<BEKmk> kmkList, IList<BEHojoSimple> hojoList)
        {
            var kmk_D = kmkList.ToDictionary(k => k.Id);
            var hojo_D = hojoList.ToDictionary(k => k.Id);
            BEKmk kmk = null;
            BEHojoSimple hojo = null;
            reports.ForEach(row => {
                row.Kmk = kmk_D.TryGetValue(row.KmkId, out kmk) ? kmk : BEKmk.Empty;
                foreach (var h in row.HojoList)
                {
                    h.Hojo = hojo_D.TryGetValue(h.HojoId, out hojo) ? hojo : BEHojoSimple.Empty;
                }
            });
        }
    }
}
