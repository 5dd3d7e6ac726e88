using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 帳票（見積書など）に印字する自社名の５行です。
    /// </summary>
    [Serializable]
    public partial class BESyameiDetail : BusinessEntityBase
    {
        /// <summary>社名・１</summary>
        public string Syamei1 { get; set; } = string.Empty;

        /// <summary>社名・２</summary>
        public string Syamei2 { get; set; } = string.Empty;

        /// <summary>社名・３</summary>
        public string Syamei3 { get; set; } = string.Empty;

        /// <summary>社名・４</summary>
        public string Syamei4 { get; set; } = string.Empty;

        /// <summary>社名・５</summary>
        public string Syamei5 { get; set; } = string.Empty;
    }
}
