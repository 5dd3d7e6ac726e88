using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入帳・購買帳（S7600）の品名ごとの１行です（仕入先と仕入日・精算日を持ちます）。
    /// </summary>
    [Serializable]
    public class BES7600 : BE7600Line
    {
        /// <summary>仕入日</summary>
        public IntDate Shirebi { get; set; }

        /// <summary>精算日（掛の支払の締め）</summary>
        public IntDate Seisanbi { get; set; }

        /// <summary>仕入先コード</summary>
        public string ShiresakiCode { get; set; }

        /// <summary>仕入先名１</summary>
        public string ShiresakiMei1 { get; set; }

        /// <summary>仕入先名２</summary>
        public string ShiresakiMei2 { get; set; }
    }
}
