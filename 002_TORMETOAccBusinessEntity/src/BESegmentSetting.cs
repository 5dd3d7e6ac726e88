using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 1 つのセグメントの設定です。
    /// </summary>
    [Serializable]
    public class BESegmentSetting
    {
        /// <summary>セグメントの名称</summary>
        public string Name { get; set; }
    }
}
