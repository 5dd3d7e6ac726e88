using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上伝票（見出し・明細・合計）と、その直送先・先方担当者です。納品書発行が一伝票ずつ印字します。
    /// </summary>
    [Serializable]
    public class BEInputSYK : BusinessEntityBase
    {
        /// <summary>伝票の見出し</summary>
        public BEInputSYKH InputSYKH { get; set; } = new BEInputSYKH();

        /// <summary>伝票の明細（行の順）</summary>
        public List<BEInputSYKM> InputSYKM { get; set; } = new List<BEInputSYKM>();

        /// <summary>伝票の合計</summary>
        public BEInputSYKT InputSYKT { get; set; } = new BEInputSYKT();

        /// <summary>直送先（直送先マスターの値、直送でなければ空）</summary>
        public BEChokusosakiCMS ChokusosakiCMS { get; set; } = new BEChokusosakiCMS();

        /// <summary>直送先の先方担当者（直送でなければ空）</summary>
        public BEChokusosakiFMS ChokusosakiFMS { get; set; } = new BEChokusosakiFMS();
    }
}
