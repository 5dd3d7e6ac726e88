using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 出力条件で選べる出力様式(出力デザインのカタログから作ります)
    /// </summary>
    [Serializable]
    public class BEFormatFile : BusinessEntityBase
    {
        /// <summary>出力デザインのフラグ</summary>
        public int Flag { get; set; }

        /// <summary>表示名</summary>
        public string DisplayName { get; set; } = string.Empty;

        /// <summary>出力の種類</summary>
        public OutputDesignType OutpuType { get; set; }
    }
}
