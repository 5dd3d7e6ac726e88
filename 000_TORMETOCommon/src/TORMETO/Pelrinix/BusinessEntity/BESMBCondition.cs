using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 締日マスター（SMB） を探す条件です。
    /// </summary>
    [Serializable]
    public class BESMBCondition : BusinessEntityBase
    {
        /// <summary>締日</summary>
        public short smb_smb { get; set; }

        /// <summary>締日の比べ方</summary>
        public WhereQueryOperator smb_smbOperator { get; set; }

        /// <summary>業務</summary>
        public PelrinixKanApplicationType smb_sys { get; set; }

        /// <summary>業務の比べ方</summary>
        public WhereQueryOperator smb_sysOperator { get; set; }
    }
}
