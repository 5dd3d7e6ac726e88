/*
 * Supplies the transfer 1 column of a balance report through IBalanceOutputTarget, with a fixed
 * Name, a Title chosen by the business side, and the row amount from BEBalance.Furikae1.
 */
using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 残高表の振替１（売掛金・買掛金への振替）の列です。
    /// </summary>
    [Serializable]
    public class BEOutputTargetFurikae1 : IBalanceOutputTarget
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="systemKubun">業務（売上側は売掛金、仕入側は買掛金への振替）</param>
        public BEOutputTargetFurikae1(PelrinixKanApplicationType systemKubun)
        {
            // The side is fixed here; only Shiharai gives the title 買掛金振替, and any other value
            // gives 売掛金振替.
            this.SystemKubun = systemKubun;
        }

        /// <summary>業務</summary>
        public PelrinixKanApplicationType SystemKubun { get; private set; }

        /// <summary>列の名前</summary>
        public string Name { get { return "Furikae1"; } }

        /// <summary>見出し</summary>
        public string Title { get { return this.SystemKubun == PelrinixKanApplicationType.Shiharai ? "買掛金振替" : "売掛金振替"; } }

        /// <summary>行のこの列の金額を返します。</summary>
        public decimal GetValue(BEBalance balance)
        {
            // Returns the stored amount with no calculation; a null balance throws
            // NullReferenceException.
            return balance.Furikae1;
        }
    }
}
