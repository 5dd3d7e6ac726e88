using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 締日マスターの検索条件です。
    /// </summary>
    [Serializable]
    public partial class BESMBCondition : BusinessEntityBase
    {
        /// <summary>業務（売上・支払）</summary>
        public PelrinixKanApplicationType smb_sys { get; set; }

        /// <summary>締日</summary>
        public short smb_smb { get; set; }
    }
}
