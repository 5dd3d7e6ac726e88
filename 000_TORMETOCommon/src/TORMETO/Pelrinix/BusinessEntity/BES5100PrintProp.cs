using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払明細書の印刷の設定（呼出元、画面からの印刷か、色）です。
    /// </summary>
    [Serializable]
    public class BES5100PrintProp : BusinessEntityBase
    {
        /// <summary>呼出元ID</summary>
        public string CallerId { get; set; } = string.Empty;

        /// <summary>印刷する支払先コード</summary>
        public string ShiharaisakiCode { get; set; } = string.Empty;

        /// <summary>画面からの印刷なら true</summary>
        public bool IsGamenToPrint { get; set; }

        /// <summary>カラーで印刷するなら true</summary>
        public bool ColorMode { get; set; }
    }
}
