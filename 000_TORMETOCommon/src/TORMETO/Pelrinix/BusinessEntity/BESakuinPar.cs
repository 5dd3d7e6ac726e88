using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 製品（部品構成）マスターの参照画面で選んだ製品です。
    /// </summary>
    [Serializable]
    public class BESakuinPar : BusinessEntityBase
    {
        /// <summary>製品コード</summary>
        public string SeihinCode { get; set; }

        /// <summary>製品名</summary>
        public string SeihinMei { get; set; }
    }
}
