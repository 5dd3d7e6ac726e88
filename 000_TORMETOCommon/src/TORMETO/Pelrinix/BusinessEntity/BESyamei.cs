using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 帳票ごとの自社名です。
    /// </summary>
    [Serializable]
    public class BESyamei : BusinessEntityBase
    {
        /// <summary>領収書の自社名</summary>
        public BESyameiDetail Ryosyusyo { get; set; } = new BESyameiDetail();
    }
}
