/*
 * Fixes the shared balance condition to the customer side and the MAEUKE account for H7B00. It
 * exposes only the first transfer flag, under a report-specific name.
 */
using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 前受金残高表（H7B00）の保存条件です（得意先ごとの前受金の残高）。
    /// </summary>
    [Serializable]
    public class BEAMCH7B00 : BEAMCBalance
    {
        /// <summary>保存された値から作ります。</summary>
        public BEAMCH7B00(BEAMC amc) : base(amc)
        {
        }

        /// <summary>業務（得意先）</summary>
        protected override PelrinixKanApplicationType SystemKubun
        {
            get { return PelrinixKanApplicationType.Uriage; }
        }

        /// <summary>科目</summary>
        protected override NSKamokuType Kamoku
        {
            // S7B00 returns the same MAEUKE value; only SystemKubun, Uriage here, separates the
            // two.
            get { return NSKamokuType.MAEUKE; }
        }

        /// <summary>振替（売掛金へ）の列を出すなら true</summary>
        public bool OutputFurikaeUrikake
        {
            // No public property exposes OutputFurikae2 here, so it keeps its saved value, or
            // true.
            get { return this.OutputFurikae1; }
            set { this.OutputFurikae1 = value; }
        }
    }
}
