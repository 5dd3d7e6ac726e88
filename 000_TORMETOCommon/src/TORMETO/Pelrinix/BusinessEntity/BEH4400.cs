using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 納品書発行の一覧の一行（得意先・直送先の一覧）です。
    /// </summary>
    [Serializable]
    public class BEH4400 : BusinessEntityBase
    {
        /// <summary>あて先のコード</summary>
        public string AtesakiCode { get; set; } = string.Empty;

        /// <summary>あて先の名前</summary>
        public string AtesakiMei { get; set; } = string.Empty;
    }
}
