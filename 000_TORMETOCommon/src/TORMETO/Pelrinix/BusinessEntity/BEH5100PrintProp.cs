using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 請求書の印刷の設定（呼出元、印刷するか、画面からの印刷か、色）です。
    /// </summary>
    [Serializable]
    public class BEH5100PrintProp : BusinessEntityBase
    {
        /// <summary>呼出元ID</summary>
        public string CallerId { get; set; } = string.Empty;

        /// <summary>印刷する請求先コード</summary>
        public string SeikyusakiCode { get; set; } = string.Empty;

        /// <summary>印刷するなら true</summary>
        public bool IsPrint { get; set; }

        /// <summary>印刷を出力したなら true</summary>
        public bool IsOutputPrint { get; set; }

        /// <summary>画面からの印刷なら true</summary>
        public bool IsGamenToPrint { get; set; }

        /// <summary>カラーで印刷するなら true</summary>
        public bool ColorMode { get; set; }
    }
}
