using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 得意先元帳（H7300）で得意先の情報を探す条件です。
    /// </summary>
    [Serializable]
    public class BEH7300TMSInfoCondition : BusinessEntityBase
    {
        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; }
    }
}
