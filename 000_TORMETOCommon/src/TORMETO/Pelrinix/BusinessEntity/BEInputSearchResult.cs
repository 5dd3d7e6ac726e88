using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 伝票の一覧の一行（伝票の見出しだけ）です。
    /// </summary>
    [Serializable]
    public class BEInputSearchResult : BusinessEntityBase
    {
        /// <summary>伝票No</summary>
        public int DenpyoNo { get; set; }

        /// <summary>伝票日付</summary>
        public IntDate DenpyoHizuke { get; set; } = IntDate.Empty;

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; } = string.Empty;

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; } = string.Empty;
    }
}
