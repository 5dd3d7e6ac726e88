using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 締日マスター（SMB）の締日です。
    /// </summary>
    [Serializable]
    public class BESMB : BusinessEntityBase
    {
        /// <summary>業務</summary>
        public PelrinixKanApplicationType smb_sys { get; set; }

        /// <summary>締日</summary>
        public short smb_smb { get; set; }

        /// <summary>締日の名称</summary>
        public string smb_mei { get; set; }
    }
}
