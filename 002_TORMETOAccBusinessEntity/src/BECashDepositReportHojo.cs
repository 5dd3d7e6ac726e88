/*
 * Carries one subaccount's line within a cash-book report row: the subaccount ID, opening balance,
 * debit and credit amounts, closing balance and ratio. Hojo is not set here; the Join extension on
 * the owning report list fills it by looking HojoId up in a master list, falling back to
 * BEHojoSimple.Empty when the ID is absent. Validate always returns true with no message, and
 * copying and cloning go through the base class, with Clone casting the result back to this type.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;

    using TORMETO.BaseFramework;

    /// <summary>出納帳データクラスです。
    /// </summary>
    [Serializable]
    public class BECashDepositReportHojo : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        /// <summary>補助ID
        /// </summary>
        [ToStringParameter]
        public int HojoId { get; set; }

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

        /// <summary>補助
        /// </summary>
        public BEHojoSimple Hojo { get; set; }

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
        public void CopyTo(BECashDepositReportHojo obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>新しい出納帳データクラスを生成して現在の出納帳データクラスの内容をコピーします。
        /// </summary>
        /// <returns></returns>
        public new BECashDepositReportHojo Clone()
        {
            return (BECashDepositReportHojo)base.Clone();
        }

    }
}
