using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 締日を読む条件です。
    /// </summary>
    [Serializable]
    public class BESMBCondition : BusinessEntityBase
    {
        /// <summary>締日のシステム（得意先・仕入先）</summary>
        public PelrinixKanApplicationType smb_sys { get; set; }

        /// <summary>締日（0 なら全部）</summary>
        public short smb_smb { get; set; }
    }
}
