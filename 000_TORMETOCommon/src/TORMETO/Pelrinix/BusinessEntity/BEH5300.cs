/*
 * Holds one customer address label, adding a customer code and two name lines to the inherited
 * address and print settings.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 宛名ラベル（得意先）の１件（得意先のコード・名称。宛名と、出力するか・枚数は BEAtenaLabelBase）です。
    /// </summary>
    [Serializable]
    public class BEH5300 : BEAtenaLabelBase
    {
        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; }

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; }

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; }

        /// <summary>
        /// テスト印刷用の見本の宛名を入れます（全桁を埋めた得意先）。
        /// </summary>
        /// <param name="sysInfo">システム管理情報（得意先コードの桁数）</param>
        public void SetTestPrintData(BESysInfo sysInfo)
        {
            // Code length is the system setting when sysInfo is present and the value is positive,
            // else 13: TokuisakiKeta 6 gives "XXXXXX", while a null sysInfo or a value of 0 gives
            // thirteen X characters.
            int keta = sysInfo != null && sysInfo.TokuisakiKeta > 0 ? sysInfo.TokuisakiKeta : 13;
            this.SetTestPrintAddress();
            this.TokuisakiCode = new string('X', keta);
            // Both name lines are always 30 full-width characters, whatever sysInfo holds.
            this.TokuisakiMei1 = new string('Ｘ', 30);
            this.TokuisakiMei2 = new string('Ｘ', 30);
        }

        /// <summary>複製を返します。</summary>
        public new BEH5300 Clone()
        {
            return (BEH5300)base.Clone();
        }
    }
}
