/*
 * Represents a customer income-and-expenditure row keyed by an account ID and a recipient ID,
 * carrying the opening balance, debits, credits and closing balance. Kmk and Cyu hold the resolved
 * master objects and stay unset until the Join extension is applied to a list of these rows.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using TORMETO.BaseFramework;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>得意先収支データクラスです。
    /// </summary>
    [Serializable]
    public class BECustomerIncomeAndExpenditureAccounts : BusinessEntityBase, IBusinessEntityBase, ICloneable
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

        /// <summary>エラーメッセージを返します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return string.Empty;
        }

        /// <summary>得意先収支データクラスの妥当性検査を行います。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            return true;
        }

        /// <summary>得意先収支データをコピーします。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BECustomerIncomeAndExpenditureAccounts obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>新しい得意先収支データクラスを生成して現在の得意先収支データクラスの内容をコピーします。
        /// </summary>
        /// <returns></returns>
        public new BECustomerIncomeAndExpenditureAccounts Clone()
        {
            return (BECustomerIncomeAndExpenditureAccounts)base.Clone();
        }

    }
    public static class BECustomerIncomeAndExpenditureAccountsExtension
    {
        /// <summary>
        /// Indexes the account list and the subaccount list by Id, which throws ArgumentException
        /// if either list repeats an Id. Each row's KmkId is looked up among the accounts and its
        /// CyuId among the subaccounts, so the recipient is resolved against the same subaccount
        /// master used by the other report types. A missing ID gets an Empty placeholder instead of
        /// null; for example, CyuId 0 with no subaccount 0 gives BEHojoSimple.Empty.
        /// </summary>
        public static void Join(this List<BECustomerIncomeAndExpenditureAccounts> reportList, IList<BEKmk> kmkList, IList<BEHojoSimple> hojoList)
        {
            var kmk_D = kmkList.ToDictionary(k => k.Id);
            var hojo_D = hojoList.ToDictionary(h => h.Id);
            BEKmk kmk = null;
            BEHojoSimple cyu = null;
            // Rows are updated in place and nothing is returned, so afterwards the caller's own
            // list carries the joined objects.
            reportList.ForEach(row => {
                row.Kmk = kmk_D.TryGetValue(row.KmkId, out kmk) ? kmk : BEKmk.Empty;
                row.Cyu = hojo_D.TryGetValue(row.CyuId, out cyu) ? cyu : BEHojoSimple.Empty;
            });
        }
    }
}
