/*
 * One supplier address label: it adds the supplier code and two names to the label base, along
 * with test-print data and a typed Clone.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 宛名ラベル（仕入先）の１件（仕入先のコード・名称。宛名と、出力するか・枚数は BEAtenaLabelBase）です。
    /// </summary>
    [Serializable]
    public class BES5300 : BEAtenaLabelBase
    {
        /// <summary>仕入先コード</summary>
        public string ShiresakiCode { get; set; }

        /// <summary>仕入先名１</summary>
        public string ShiresakiMei1 { get; set; }

        /// <summary>仕入先名２</summary>
        public string ShiresakiMei2 { get; set; }

        /// <summary>
        /// テスト印刷用の見本の宛名を入れます（全桁を埋めた仕入先）。
        /// </summary>
        /// <param name="sysInfo">システム管理情報（仕入先コードの桁数）</param>
        public void SetTestPrintData(BESysInfo sysInfo)
        {
            // The code width falls back to 13 when sysInfo is null or ShireKeta is 0 or less. For
            // example, ShireKeta 6 gives "XXXXXX".
            int keta = sysInfo != null && sysInfo.ShireKeta > 0 ? sysInfo.ShireKeta : 13;
            this.SetTestPrintAddress();
            // The code uses half-width X, while both names use 30 full-width Ｘ.
            this.ShiresakiCode = new string('X', keta);
            this.ShiresakiMei1 = new string('Ｘ', 30);
            this.ShiresakiMei2 = new string('Ｘ', 30);
        }

        /// <summary>複製を返します。</summary>
        public new BES5300 Clone()
        {
            return (BES5300)base.Clone();
        }
    }
}
