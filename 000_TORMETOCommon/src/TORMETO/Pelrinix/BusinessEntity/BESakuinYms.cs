using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 直送先マスター（YMS）の参照画面で選んだ直送先です。
    /// </summary>
    [Serializable]
    public class BESakuinYms : BusinessEntityBase
    {
        /// <summary>直送先コード</summary>
        public string ChokusosakiCode { get; set; }

        /// <summary>直送先名</summary>
        public string ChokusosakiMei { get; set; }
    }
}
