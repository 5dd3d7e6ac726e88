using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 得意先マスター（TMS）の参照画面で選んだ得意先です。
    /// </summary>
    [Serializable]
    public class BESakuinTms : BusinessEntityBase
    {
        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; }

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; }

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; }
    }
}
