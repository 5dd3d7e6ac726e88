using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 締日の履歴（SMBR）です。締日ごとの請求（支払）期間を表します。
    /// </summary>
    [Serializable]
    public class BESMBR : BusinessEntityBase
    {
        /// <summary>業務</summary>
        public PelrinixKanApplicationType smb_sys { get; set; }

        /// <summary>締日</summary>
        public short smb_smb { get; set; }

        /// <summary>期間の開始日</summary>
        public IntDate smbr_sseiymd { get; set; }

        /// <summary>期間の終了日</summary>
        public IntDate smbr_eseiymd { get; set; }
    }
}
