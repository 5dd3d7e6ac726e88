/*
 * Fixes the shared balance condition to the payment side and the MAEUKE account for S7B00. It
 * exposes both transfer flags under purchase-side names that map onto the base keys.
 */
using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 前払金残高表（S7B00）の保存条件です（仕入先ごとの前払金の残高）。
    /// </summary>
    [Serializable]
    public class BEAMCS7B00 : BEAMCBalance
    {
        /// <summary>保存された値から作ります。</summary>
        public BEAMCS7B00(BEAMC amc) : base(amc)
        {
        }

        /// <summary>業務（仕入先）</summary>
        protected override PelrinixKanApplicationType SystemKubun
        {
            get { return PelrinixKanApplicationType.Shiharai; }
        }

        /// <summary>科目（支払側では前払金）</summary>
        protected override NSKamokuType Kamoku
        {
            // Same MAEUKE value as the customer-side advance report H7B00. SystemKubun Shiharai is
            // what separates the two conditions.
            get { return NSKamokuType.MAEUKE; }
        }

        /// <summary>振替（買掛金へ）の列を出すなら true</summary>
        public bool OutputFurikaeKaikake
        {
            // OutputFurikaeKaikake and OutputFurikaeMibarai read and write the OutputFurikae1 and
            // OutputFurikae2 keys, which both default to true.
            get { return this.OutputFurikae1; }
            set { this.OutputFurikae1 = value; }
        }

        /// <summary>振替（未払金へ）の列を出すなら true</summary>
        public bool OutputFurikaeMibarai
        {
            get { return this.OutputFurikae2; }
            set { this.OutputFurikae2 = value; }
        }
    }
}
